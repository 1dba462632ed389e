/*
 * Runs an order puzzle. Each press records its button number in inputJunban. Once as many presses
 * as clearJunban's length are collected, the sequence is compared with clearJunban. A match fires
 * ClearedAction; a miss resets the count and restores the prompt, so the player enters the whole
 * sequence again.
 */
using UnityEngine.UI;//UIにつながる
using UnityEngine;
using UnityEngine.Events;

public class c04Junban : MonoBehaviour
{   
    public Text MissText;
    public int[] clearJunban;//順番の答え合わせ
    public int[] inputJunban;//順番の記録を一時的に記録しておく
    /// <summary>
    /// Position of the next press within the current attempt, from 0 up to clearJunban.Length - 1.
    /// </summary>
    private int intJunCount;
    private bool bJunClear;//順番クリア判定
    public UnityEvent ClearedAction;

    // Start is called before the first frame update
    void Start()
    {
       Syokika();
    }

    private void Syokika(){
        intJunCount = 0;
        bJunClear = true;
        MissText.text = "正しい順番で押下せよ";
    }

    public void PushButton(int intButton){
        AudioManager.instance.PlaySE(AudioManager.SE.OnButton);
        CheckJun(intButton);
    }

    private void CheckJun(int intButton){
        MissText.text = "";//一旦犯行ににメッセージを解除。クリアメッセージは別に用意する
        // inputJunban must be at least as long as clearJunban, since intJunCount reaches
        // clearJunban.Length - 1 before it is reset.
        inputJunban[intJunCount]= intButton;
        intJunCount ++;
         if(intJunCount >= clearJunban.Length){//これまでおした順番が全角数に比べて大ききかったら、つぎ
            bJunClear = Check();
            // The count resets on both outcomes. For example, with clearJunban {2,0,1} the third
            // press triggers the check, and the next press starts a fresh attempt either way.
            intJunCount = 0;
            if(bJunClear){
                Debug.Log("クリア");
                ClearedAction.Invoke();
            }else{
                Debug.Log("NG:リセット　初期化");
                Syokika();
            }
        }
    }

    //答え合わせメソッド
    public bool Check(){
        for(int i = 0; i < clearJunban.Length; i++){
            // Only exact position-by-position equality passes: {0,2,1} fails against {2,0,1} even
            // though it contains the same buttons.
            if(inputJunban[i] != clearJunban[i]){//入力した順不同はｘ　正解の順不同はｘ
                return false;//falseなら処理を止める
            } 
        }
        return true; //順番入力の記録と、正解の順番の記録がすべて一緒ならクリア判定
    }
}
