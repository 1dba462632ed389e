/*
 * Runs a switch puzzle. Each press flips one entry in bOnOffNow, colors the matching Image green
 * for on or white for off, and then checks every switch against clearOnOff. There is no separate
 * check button: ClearedAction fires after any press that leaves the pattern matching, so toggling
 * away and back can fire it again.
 */
using UnityEngine.UI;//UIにつながる
using UnityEngine;
using UnityEngine.Events;

public class c03OnOff : MonoBehaviour
{
    public Image[] InImageOnOff;
    public bool[] clearOnOff;
    /// <summary>
    /// Start overwrites the first InImageOnOff.Length entries with false, so any values set in the
    /// Inspector are replaced. This array and clearOnOff each need at least that many entries.
    /// </summary>
    public bool[] bOnOffNow;

    public UnityEvent ClearedAction;//クリアしたときの処理
    // Start is called before the first frame update
    void Start()
    {
        for(int i = 0;i<this.InImageOnOff.Length;i++){//ImageOnOff.Lengthの数だけ、繰り返し処理
            // All switches start off, so a clearOnOff that is entirely false is never reached by a
            // press, because each press leaves one switch on or flips another.
            bOnOffNow[i] = false; //最初に配列のi番目にfalse（白）
            ShowOnOffImage(i);
        }
    }

    public void PushButton(int intButton){
        AudioManager.instance.PlaySE(AudioManager.SE.OnButton);
         ChengeOnOff(intButton); //intButtonって何番目って知らせてあげるにょ
         // The check runs on every press, right after the flip and the recolor.
         CheckOnOff(); //入力したbOnOffNowが正解のと比べて全部一緒か確認しに行ってね
    }

    private void ChengeOnOff(int intButton){//int intButtonにはＹたボタン番号はいってる
        if(bOnOffNow[intButton]){ //もし押し下げられたら
           bOnOffNow[intButton] = false;//あげる
        }else{
            bOnOffNow[intButton] = true;
        }
        ShowOnOffImage(intButton);
    }

    private void ShowOnOffImage(int intButton){//int intButtonにはＹたボタン番号はいってる
         //変更したいボタン名.色変えるメソッド= UnityEngine.Color.その色にしたいなら文字指定;
        Image temp = InImageOnOff[intButton];//tempにボタン情報保存

        if(bOnOffNow[intButton]){//もし、この配列（ボタンに入っている真偽が正しかったら）
            temp.color = UnityEngine.Color.green;//トレーニングの色を変える
        } else{
            temp.color = UnityEngine.Color.white;//前回のだけにしたい。STARTだけ普通（白）にして　だからスタート白色に変えてしまう
        }
        
    }

        /// <summary>
        /// ゲームクリアかどうか
        /// </summary>
        public void CheckOnOff (){
            bool tempOK = true;//クリア状態ですと宣言する
            for(int i=0;i<InImageOnOff.Length;i++){
                //もし、待機状態とクリア状態が一つでも一致していなかったら（＝答え合わせでどのＯｎＯｆｆが一つでも違ってたら）
                if(bOnOffNow[i] != clearOnOff[i]){
                //クリア状態じゃないですね、とTempをfalseに変えてあげる
                tempOK = false;
                // The first mismatch decides the result, so the loop stops there.
                break;//for文終わり
            }     
            }
            if(tempOK){
                Debug.Log("オンオフクリアしたよ");
                ClearedAction.Invoke();//登録された処理を実行する
            }
        }

        /// <summary>
        /// クリアしたいアクションを起こす
        /// </summary>
       private void Cleared(){
        Debug.Log("クリアしたよ");
        ClearedAction.Invoke();//登録された処理を実行する
    }
}
