/*
 * Stores the version label's text to mark the build as trial or full and, on first run, creates
 * zeroed clear flags and from-flags for ten stages before the start button opens the select scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class cTitle : MonoBehaviour
{
    public GameObject txtTaiSei; // 正式版か体験版
    public GameObject TextTaiOnly; // 体験版限定の文字
    private string strTaiSei;

    void Start()
    {
        AudioManager.instance.PlayBGM(AudioManager.BGM.Zenmetu); // IN 
        strTaiSei = txtTaiSei.GetComponent<Text>().text;
        PlayerPrefs.SetString(cCom.CONS_TAIKENBAN, strTaiSei); // 体験版かどうかを記憶
        // Any text other than "0" shows the trial-only label, though cSelect locks stages only
        // when the stored text is "1".
        if (strTaiSei == "0")
        {
            TextTaiOnly.SetActive(false);
        }
        else
        {
            TextTaiOnly.SetActive(true);
        }

        // 100 is a sentinel default that comes back only when the stage-0 flag key is absent, as
        // on a first run or after a full wipe.
        int myFlag = PlayerPrefs.GetInt(cCom.CONS_SEIKAI_FLAG + 0, 100); // 0が無かったら100って決めるデフォ値
        Debug.Log(myFlag);
        if (myFlag == 100) // SelectのFlagが無かったらつくるよ
        {
            for (int i = 0; i < 10; i++) // Selectクリアフラグ作り
            {
                PlayerPrefs.SetInt(cCom.CONS_SEIKAI_FLAG + i, 0);
            }
            for (int i = 0; i < 10; i++) //Selectから来たフラグ作り
            {
                PlayerPrefs.SetInt(cCom.CONS_SEIKAI_FROM + i, 0);
            }
        }
    }

    void Update()
    {

    }

    public void PushStartButton()
    {
        AudioManager.instance.PlaySE(AudioManager.SE.OnButton);
        SceneManager.LoadScene("scSelect");
    }
}
