/*
 * Builds the stage select screen from the per-stage clear flags in PlayerPrefs. Each of the ten
 * buttons is coloured by its flag, each cleared stage unlocks the next button, and clearing the
 * first nine reveals the thank-you button. Pressing a stage saves its index and its label, and the
 * label is also the name of the scene that gets loaded.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class cSelect : MonoBehaviour
{
    /// <summary>
    /// Both arrays are indexed by stage number 0 to 9 and must be filled in matching order.
    /// </summary>
    public GameObject[] txtStageName = new GameObject[10]; // ステージの名前取るよ
    public GameObject[] buttonStage = new GameObject[10]; // 他色んな処理
    public GameObject panelOya;
    public GameObject buttonArigatou; // ありがとう
    public GameObject ImageDra; // 進行中に表示エフェクト
    public GameObject ImageDra2; // 進行中に表示エフェクト

    private string[] strStageName = new string[10]; // ステージの名前記憶用
    private int[] intSeikaiFlag = new int[10];

    private string strTaikenban;

    private void Start() //ボタンの名前変えるやつ
    {
        strTaikenban = PlayerPrefs.GetString(cCom.CONS_TAIKENBAN); // Stringで記憶した値を引っ張ってくる
        string flagName; // 該当者作成用
        string mita = PlayerPrefs.GetString("Arigatou"); // ありがとうを見たか
        bool allClear = true;

        for (int i = 0; i < 10; i++) // ButtonStageの中の何かのテキスト
        {
            strStageName[i] = txtStageName[i].GetComponent<Text>().text; // Stageテキストを入れる
            // An absent key reads as 0, not cleared.
            flagName = cCom.CONS_SEIKAI_FLAG + i;
            intSeikaiFlag[i] = PlayerPrefs.GetInt(flagName); //intSeikaiFlagを配列であてる
            SeikaiButton(i); // cyan once cleared, else white
            // SeikaiButtonInteractable reads button i+1, so it runs only for 0 to 8; stage 9
            // therefore unlocks nothing, and its flag is left out of allClear.
            if (i < 9) //  ボタンが9でありがとう出したい
            {
                SeikaiButtonInteractable(i);
                Debug.Log("表示は" + i);
            }
            if (intSeikaiFlag[i] == 0 && i < 9) // 一つでも0ならだめだめ
            {
                allClear = false;
            }
        }

        if (allClear == false) // ボタンなし
        {
            AudioManager.instance.BGMYukinoMura();
            buttonArigatou.SetActive(false);
            ImageDra.SetActive(false);
            ImageDra2.SetActive(false);

        }
        else // ボタンあり
        {
            AudioManager.instance.BGMSabishii();
            buttonArigatou.SetActive(true);
            // The two images appear only after the thank-you scene has been opened once, because
            // PushArigatou writes "mita".
            if (mita == "mita")
            {
                ImageDra.SetActive(true);
                ImageDra2.SetActive(true);
            }
            else
            {
                ImageDra.SetActive(false);
                ImageDra2.SetActive(false);
            }
        }
    }

    void Update()
    {

    }

    public void PushArigatou()
    {
        AudioManager.instance.SEOnButton();
        PlayerPrefs.SetString("Arigatou", "mita");
        SceneManager.LoadScene("scArigatou"); // 次に進む
    }

    public void PushButton(int intStage) // ボタンを紐でつ（义∀文）
    {
        AudioManager.instance.SEOnButton();
        // The label text is also the scene name, so it must match a scene in the build. The hint
        // and answer flags are reset for each new attempt.
        string strStageName = this.strStageName[intStage]; //strStageNameにこのalの値
        PlayerPrefs.SetInt(cCom.NOW_STAGE_NUMBER, intStage); // ※関連書式作成
        PlayerPrefs.SetString(cCom.NOW_STAGE_NAME, strStageName); // 保持、このスクリプトの値を別スクリプトで使いたいなんて毎回あるわけやん？
        PlayerPrefs.SetInt(cCom.CONS_FLAG_HINT, 0); // どちらも０から始める
        PlayerPrefs.SetInt(cCom.CONS_FLAG_KOTAE, 0);
        SceneManager.LoadScene(strStageName); // 次に進む
    }

    private void SeikaiButton(int intButton)
    {
        GameObject buttonA = buttonStage[intButton];
        if (intSeikaiFlag[intButton] == 1)
        {
            buttonA.GetComponentInChildren<Image>().color = Color.cyan;
        }
        else
        {
            buttonA.GetComponentInChildren<Image>().color = Color.white;
        }
    }
    /// <summary>
    /// Button 0 is always opened, and button i+1 opens only when stage i is cleared. With flags 1,
    /// 1, 0, buttons 0 to 2 are usable and button 3 is not. With the trial value "1", buttons from
    /// 3 on stay closed whatever the flags.
    /// </summary>
    private void SeikaiButtonInteractable(int intButton)
    {
        GameObject buttonA = buttonStage[intButton];
        GameObject buttonB = buttonStage[intButton + 1]; //チェックするbがa+1番目

        if (intButton == 0)
        {
            buttonA.GetComponent<Button>().interactable = true; // １
        }

        if (intSeikaiFlag[intButton] == 1)
        {
            buttonB.GetComponent<Button>().interactable = true; //次の問題も開く
        }
        else
        {
            buttonB.GetComponent<Button>().interactable = false; //次も閉じるよ
        }
        //旧体験版のところ
        if (strTaikenban == "1" && intButton >= 2) // 体験版処理
        {
            buttonB.GetComponent<Button>().interactable = false;
        }
    }

    public void PushToTitle() // ◇作成(仮)
    {
        AudioManager.instance.SEOnButton();
        // Wipes every saved key, including the clear flags and the thank-you mark; the title scene
        // then finds no stage-0 flag and recreates all flags as 0.
        PlayerPrefs.DeleteAll(); // データやばかったので消しました
        SceneManager.LoadScene("scTitle");
    }

    // 作成(仮)
    private void MoveSelect() // 選択パネルを移動する
    {
        panelOya.transform.localPosition = new Vector3(0, 0, 0);
    }

    private void Page01() // 選択に戻る
    {
        panelOya.transform.localPosition = new Vector3(0, 1400, 0);
    }
}
