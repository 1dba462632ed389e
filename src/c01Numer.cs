/*
 * Runs a digit-lock puzzle whose state lives only in the Text fields. Each click parses the digit
 * shown at one position, adds one and writes it back, wrapping 9 to 0. The check button parses
 * every field, compares it with seikai_num and invokes ClearedAction when all of them match.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// 数字を表示するクラス
/// </summary>

public class c01Numer : MonoBehaviour
{
    public Text[] InNumTextObj;
    public int[] seikai_num;
    public UnityEvent ClearedAction;

    // Start is called before the first frame update
    void Start()
    {

    }

     public void onClickButton(int position){
        AudioManager.instance.PlaySE(AudioManager.SE.OnButton);
        ChengeNum(position);
    }

    public void onCheckButton(){
        AudioManager.instance.PlaySE(AudioManager.SE.OnButton);
        if(IsClear()){
            Cleared();
        }
    }

   private void ChengeNum(int position){
       int tmp_num;
       // int.Parse throws unless the text is an integer, so each Text must begin with a digit set
       // in the scene.
       tmp_num = int.Parse(InNumTextObj[position].GetComponent<Text>().text);
       tmp_num++;
       // Only a value of exactly 10 wraps, so 9 becomes 0.
       if (tmp_num == 10){ tmp_num = 0;}
       InNumTextObj[position].GetComponent<Text>().text = tmp_num.ToString();
    }

    private bool IsClear(){
        for(int i = 0; i<InNumTextObj.Length; i++){//InNumTextObjの配列の数だけ繰り返す
            // seikai_num needs at least as many entries as InNumTextObj.
            if(int.Parse(InNumTextObj[i].GetComponent<Text>().text) != seikai_num[i]){
                return false;
            }
        }
        return true;
    }

    private void Cleared(){
        Debug.Log("クリアしたよ");
        ClearedAction.Invoke();//登録された処理を実行する
    }

}
