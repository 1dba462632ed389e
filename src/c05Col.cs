/*
 * Runs a color-matching puzzle. Each click advances one slot through RED, BLUE, YELLOW, GREEN and
 * WHITE and back to RED, then repaints that slot's Image. The check button compares every slot
 * with clearCOLOR and invokes ClearedAction on a full match. Starting colors come from
 * currentCOLOR as set in the Inspector, and Start only paints them.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;


public class c05Col : MonoBehaviour
{
    public enum SEL_COLOR {
        RED,
        BLUE,
        YELLOW,
        GREEN,
        WHITE,        
        /// <summary>
        /// Max is the wrap marker for ChangeColor and has no color. A new color goes before it and
        /// also needs a case in ShowColorImage.
        /// </summary>
        Max
    }

   
    public Image[] InImageColor;
    public SEL_COLOR[] currentCOLOR;  //選ばれた色
    public SEL_COLOR[] clearCOLOR;//クリアの条件
    public UnityEvent ClearedAction;//クリアアクション

    // Start is called before the first frame update
    void Start()
    {
        
        // The loop is bounded by currentCOLOR, so InImageColor needs at least as many entries, and
        // clearCOLOR does too for IsClear.
        for(int i=0;i < currentCOLOR.Length;i++){
            ShowColorImage(i);
        }
    }

    public void onClickButton(int position){
        AudioManager.instance.PlaySE(AudioManager.SE.OnButton);
        ChangeColor(position);
        ShowColorImage(position);
}

    public void onCheckButton(){
        AudioManager.instance.PlaySE(AudioManager.SE.OnButton);
        if(IsClear()){
            Cleared();
        }
    }

     private bool IsClear(){
        for(int i = 0; i<currentCOLOR.Length; i++){//currentCOLORの配列の数だけ繰り返す
            if(currentCOLOR[i] != clearCOLOR[i]){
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
    /// 色を変更
    /// </summary>
    /// <param name="position">変更するボタンの位置</param>
    private void ChangeColor(int position){
        // For example, WHITE (4) becomes 5, which equals Max, so it wraps back to RED (0).
        currentCOLOR[position]++;//次のｃｏｌｏｒに変える(+1する)
        if(currentCOLOR[position] >= SEL_COLOR.Max){//Maxに到達したら
            currentCOLOR[position] = SEL_COLOR.RED;//赤に戻る
        }
    } 
    
    private void ShowColorImage(int position){
        Image temp;
        temp = InImageColor[position];//ボタン全員さんがここ以降お仕事さんです
         // The switch maps each SEL_COLOR to a fixed Unity Color; Max has no case and leaves the
         // color unchanged.
         switch (currentCOLOR[position]) {//現在の選ばれた色を判定
                case SEL_COLOR.RED:
                     temp.GetComponentInChildren<Image>().color = Color.red;//円を赤に
                    break;
                case  SEL_COLOR.BLUE:
                     temp.GetComponentInChildren<Image>().color = Color.blue;//円を青に
                    break;
                case  SEL_COLOR.YELLOW:
                     temp.GetComponentInChildren<Image>().color = Color.yellow;//円を黄に
                    break;
                case  SEL_COLOR.GREEN:
                     temp.GetComponentInChildren<Image>().color = Color.green;//円を緑に
                    break;
                case  SEL_COLOR.WHITE:
                     temp.GetComponentInChildren<Image>().color = Color.white;//円を白に
                    break;
                default:
                    break;
            }
    }

}
