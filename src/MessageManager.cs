using UnityEngine;
using UnityEngine.UI;

///<summary>メッセージ表示</summary>
public class MessageManager : MonoBehaviour
{
    //publicなフィールド
    public GameObject panel;//パネル
    public Text message;//メッセージ
    public static MessageManager instance;//このクラスのインスタンス

    /// <summary>
    /// Registers only the first instance; later copies stay unused instead of being destroyed.
    /// </summary>
    void Awake() {
        //フィールドにあるインスタンスがnull（まだ登録されていない）の場合
        if (instance == null){
            //自身をインスタンスとして登録
            instance = this;
        }
    }

    /// <summary>メッセージを表示するパネルを表示 </summary>
    private void ShowPanel(){
        panel.SetActive(true);
    }

    /// <summary>メッセージパネル非表示 </summary>
    public void HidePanel(){
        panel.SetActive(false);
    }

    /// <summary>パネルの中にメッセージをセットしてパネルを表示 </summary>
    /// <param name = "msg"> 表示するメッセージ </param>
    public void ShowMessege(string msg) {
        message.text = msg;
        ShowPanel();//パネルを表示
    }
}
