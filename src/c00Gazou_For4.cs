/*
 * Runs the same picture-matching puzzle with four pictures per slot. A click advances one slot and
 * wraps after Gazou04, and the sprite is redrawn from currentMark through markSource. The check
 * button fires ClearedAction only when every slot equals clearMarks. The slot count stays at
 * three, so only the picture cycle is longer.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// 絵を表示するクラス
/// </summary>
public class c00Gazou_For4 : MonoBehaviour
{
    public enum Mark {//絵１から絵２絵３でくるくるループさせたい　　マーク列球
        Gazou01,
        Gazou02,
        Gazou03,
        Gazou04,
        /// <summary>
        /// Max (4) is only the wrap marker for ChangeMark and has no picture of its own. markSource
        /// needs four sprites, one for each value from Gazou01 to Gazou04.
        /// </summary>
        Max, //列挙子の最大値を取得
    }

    public Image[] button;
    public Sprite[] markSource;//取得したMark番号がここに入ってる
    //コマンド（処理の命令）
    private Mark[] currentMark = new Mark[3];
    /// <summary>
    /// IsClear walks all three currentMark entries, so this array needs at least three elements.
    /// </summary>
    public Mark[] clearMarks;//新しく、クリア条件を配列で取得　選択したマークがこの並びを同じだったらクリア
    public UnityEvent ClearedAction;//クリアしたときのアクションを登録するためのうつわを用意

    void Start()
    {
        // Bounded by button.Length but writes into the three-slot currentMark array, so at most
        // three Images can be assigned.
        for(int i = 0;i<this.button.Length;i++){//buttonの配列の数だけ処理を繰り返す
            // Because slots start on Gazou03 (2), the first click moves to Gazou04 (3) and the
            // second click reaches Max, which wraps to Gazou01.
            currentMark[i] = Mark.Gazou03;//currentMarkの[i]番目から順番にGazou03を入れて、元画像として扱う。
            ShowMarkImage(i);
        }
    }

    public void onClickButton(int position){
        AudioManager.instance.PlaySE(AudioManager.SE.OnButton);
        ChangeMark(position);
        ShowMarkImage(position);//押したボタンの位置と同じ見たｔ位置に画像を表示する
    }

    public void onCheckButton(){
        AudioManager.instance.PlaySE(AudioManager.SE.OnButton);
        if(IsClear()){
            Cleared();
        }
    }

    private bool IsClear(){
        for(int i = 0; i<currentMark.Length; i++){//currentMarkの配列の数だけ繰り返す
            if(currentMark[i] != clearMarks[i]){
                return false;
            }
        }
        return true;
    }

    private void Cleared(){
        Debug.Log("クリアしたよ");
        ClearedAction.Invoke();//登録された処理を実行する
    }

    /// <summary>
    /// 次のマークに変更する
    /// </summary>
    /// <param name="position">変更するボタンの位置</param>
    private void ChangeMark(int position){
        // Adds one to the underlying int; only reaching 4 (Max) triggers the wrap below.
        currentMark[position]++;//次のMarkに変える(+1する)
        if(currentMark[position] >= Mark.Max){//Maxに到達したら
            currentMark[position] = Mark.Gazou01;//絵１に戻る
        }
    }
    
    /// <summary>
    /// マークに合った画像を渡すメソッドGetSpource
    /// </summary>
    /// <param name="position">表示するボタンの位置</param>
    private void ShowMarkImage(int position){
        this.button[position].sprite = Getsource(currentMark[position]);
    }
    
    /// <summary>
    /// Imageコンポーネント（部品）の型は、Spriteクラスになっています。
    /// 「Spriteクラス」の中身は画像で、それを「変更」しようとしている
    /// 中身がカラなのだから、入れてあげる画像の名前を入れてあげれば良い
    /// これを実現するメソッド
    /// </summary>
    /// <param name="mark">Ｍark型の全部の値の画像</param>
    private Sprite Getsource(Mark mark){
        int index = (int)mark;//数値型の変数{index}に、入力されたmarkを置き換える
        return markSource[index];
    }
}
