/*
 * Drives one puzzle stage by sliding a parent panel so one screen at a time is in view. Every move
 * goes through ShowPanel, which stores the target in the static currentPanel, offsets panelOya
 * from the enum value, and enables only the arrows and item box that screen allows. The arrow
 * handlers read currentPanel to pick their next target. Play runs through four opening screens and
 * then the puzzle grid. On success it waits two seconds behind a click blocker before the first
 * clear screen, which marks the stage chosen in the select scene as cleared in PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class cCom : MonoBehaviour
{
    /// <summary>
    /// PlayerPrefs keys shared with the title and select scenes; the clear-flag and from-flag keys
    /// get the stage index appended, so stage 3's clear flag is stored under CONS_SEIKAI_FLAG3.
    /// </summary>
    public const string CONS_TAIKENBAN = "CONS_TAIKENBAN"; // 体験版<>=3月
    public const string NOW_STAGE_NAME = "NOW_STAGE_NAME"; // 今のステージの名前
    public const string CONS_GO_INPUT = "CONS_GO_INPUT"; // 3月
    public const string CONS_FLAG_HINT = "CONS_FLAG_HINT"; // ヒントみれるか 3月
    public const string CONS_FLAG_KOTAE = "CONS_FLAG_KOTAE"; // 答え2回目みれるか 3月
    public const string CONS_SEIKAI_FROM = "CONS_SEIKAI_FROM"; // ステージセレクトから来たかどうか
    public const string CONS_SEIKAI_FLAG = "CONS_SEIKAI_FLAG"; // クリアしたかどうか
    public const string NOW_STAGE_NUMBER = "NOW_STAGE_NUMBER"; // 今のステージの数字番号

    private string strNowStageName; //ステージ名を取る用
    private int intHintFlag; // ヒント見れる
    private int intKotaeFlag; // 答え見れる初回か？
    private int intStageNumber; // 番号で作りなおす


    /// <summary>
    /// Each value encodes a place: for the puzzle grid the tens digit is the row and the ones digit
    /// the column, while negative values mark the opening and clear screens and are turned into
    /// offsets by the same arithmetic in ShowPanel.
    /// </summary>
    public enum Panel // 問題用
    {
        Pane00 = 0,
        Pane01 = 1,
        Pane02 = 2,
        Pane03 = 3,
        Pane10 = 10,
        Pane11 = 11,
        Pane12 = 12,
        Pane13 = 13,
        Pane20 = 20,
        Pane21 = 21,
        Pane22 = 22,
        Pane23 = 23,
        PaneOP = -10,
        PaneOP2 = -11,
        PaneOP3 = -12,
        PaneOP4 = -13,
        PaneClear1 = -1,
        PaneClear2 = -2,
        PaneClear3 = -3,
        PaneClear4 = -4
    }
    public GameObject panelOya; // これを移動する
    public GameObject buttonMigi;
    public GameObject buttonHidari;
    public GameObject buttonModoru; // ボタン差し替え作業

    public GameObject ItemBoxImage;
    public GameObject imageNoClick; // クリアした時のクリックされないように
    public GameObject ItemSabuMessage; // インプットさぶいメッセージ
    public GameObject ItemSabuInput; // インプットさぶい
    public GameObject ItemKey; // 鍵

    /// <summary>
    /// Static, so it is shared by every cCom and keeps its value across scene loads; Start resets
    /// it to the first opening screen.
    /// </summary>
    public static Panel currentPanel; // パネルの現在値
    /// <summary>
    /// Used only as integer constants for the size of one screen step.
    /// </summary>
    public enum PanelSize // パネルサイズ
    {
        x = 1000,
        y = 700
    }

    /// <summary>
    /// Set in Awake, which runs before any Start, so other scripts can reach the stage controller
    /// from their own Start; a later instance replaces it.
    /// </summary>
    public static cCom instance;  // 自分自身
    void Awake()
    {
        instance = this; // 問題内用のスクリプト
    }

    // Use this for initialization
    void Start()
    {
        // Resets the visible state: no message, no click blocker, the first opening screen, and
        // the broken input item with its message shown while the key stays hidden until
        // SubOnePointWait swaps them.
        MessageManager.instance.HidePanel(); // 全メッセージ非表示
        imageNoClick.SetActive(false); // 非表示だってば
        currentPanel = Panel.PaneOP;
        ShowPanel(currentPanel);
        ItemSabuInput.SetActive(true); // インプットの壊れたバージョンを初回だけ表示
        ItemKey.SetActive(false); // 鍵なし状態
        ItemSabuMessage.SetActive(true);  // メッセージ変わるよ
    }

    void HideYajirushi()   //  自分の好きなところに矢印つけたから
    {
        buttonMigi.SetActive(false);
        buttonHidari.SetActive(false);
        buttonModoru.SetActive(false);

        ItemBoxImage.SetActive(false); // ボックス全体を隠す
    }

    public void ShowPanel(Panel nextPanel)  //移動先パネルに移動する
    {
        currentPanel = nextPanel; // 自分の変数に

        // C# division and remainder truncate toward zero, so negative values split too: PaneOP2
        // (-11) gives col -1 and row -1, and Pane12 gives col 2 and row 1.
        int col = (int)currentPanel % 10;  // パネルをPanelで制御して横生成
                                           // おっきい数/10の余り
        int row = (int)currentPanel / 10; //縦生成
                                          //おっきい数/10
        col = -(int)PanelSize.x * col; // PanelSize.xを-1かけた
        // Each column moves the parent 1000 to the left and each row 700 up, so Pane12 puts
        // panelOya at (-2000, 700) and PaneOP2 at (1000, -700) before the sign flip below.
        row = (int)PanelSize.y * row; // PanelSize.yをかけた
        // Opening screens get their column sign flipped so they also run leftward: PaneOP2 ends at
        // (-1000, -700). Clear screens keep the positive value, so PaneClear2 sits at (2000, 0).
        if (currentPanel == Panel.PaneOP || currentPanel == Panel.PaneOP2 ||
            currentPanel == Panel.PaneOP3 || currentPanel == Panel.PaneOP4)
        {
            col = -col;
        }

        Debug.Log("x = " + col);
        Debug.Log("y = " + row);
        panelOya.transform.localPosition = new Vector2(col, row); // Vector2 はxとyしかねぇよ

        // Everything is hidden first, and the opening and clear screens have no case below, so
        // they show no arrows and no item box. Row-1 screens get only the back button, with the
        // item box on all of them except Pane10, and row-2 screens get arrows but no item box.
        HideYajirushi();
        switch (nextPanel)
        {
            case Panel.Pane00:
                buttonMigi.SetActive(true);
                ItemBoxImage.SetActive(true);
                break;
            case Panel.Pane01:
                buttonMigi.SetActive(true);
                buttonHidari.SetActive(true);
                ItemBoxImage.SetActive(true);
                break;
            case Panel.Pane02:
                buttonMigi.SetActive(true);
                buttonHidari.SetActive(true);
                ItemBoxImage.SetActive(true);
                break;
            case Panel.Pane03:
                buttonHidari.SetActive(true);
                ItemBoxImage.SetActive(true);
                break;

            case Panel.Pane10:
                buttonModoru.SetActive(true);
                break;
            case Panel.Pane11:
                buttonModoru.SetActive(true);
                ItemBoxImage.SetActive(true);
                break;
            case Panel.Pane12:
                buttonModoru.SetActive(true);
                ItemBoxImage.SetActive(true);
                break;
            case Panel.Pane13:
                buttonModoru.SetActive(true);
                ItemBoxImage.SetActive(true);
                break;

            case Panel.Pane20:
                buttonMigi.SetActive(true);
                break;
            case Panel.Pane21:
                buttonMigi.SetActive(true);
                buttonHidari.SetActive(true);
                break;
            case Panel.Pane22:
                buttonMigi.SetActive(true);
                buttonHidari.SetActive(true);
                break;
            case Panel.Pane23:
                buttonHidari.SetActive(true);
                break;
        }
    }

    // OPから移行する 3月
    public void OnOpNextButton()
    {
        OpSeni(0);
    }
    public void OnOpNextButton2()
    {
        OpSeni(1);
    }
    public void OnOpNextButton3()
    {
        OpSeni(2);
    }
    public void OnOpNextButton4()
    {
        OpSeni(3);
    }
    /// <summary>
    /// Steps through OP2, OP3, OP4 and then the first puzzle screen. Each button passes a fixed
    /// step, so the target does not depend on currentPanel. Any other number only plays the click
    /// sound.
    /// </summary>
    void OpSeni(int seni)
    {
        AudioManager.instance.SEOnButton();
        if (seni == 0)
        {
            ShowPanel(Panel.PaneOP2);
        }
        else if (seni == 1)
        {
            ShowPanel(Panel.PaneOP3);
        }
        else if (seni == 2)
        {
            ShowPanel(Panel.PaneOP4);
        }
        else if (seni == 3)
        {
            ShowPanel(Panel.Pane00); // 問題に移動
        }
    }

    /// <summary>
    /// Steps right along the top row from 00 to 03; from 03, or from any screen off that row, it
    /// wraps to Pane00.
    /// </summary>
    public void OnMigiYajirushi() //前にすすむ
    {
        MessageManager.instance.HidePanel();
        AudioManager.instance.SEOnButton();
        Debug.Log(currentPanel);
        if (currentPanel == Panel.Pane00)
        {
            ShowPanel(Panel.Pane01);
        }
        else if (currentPanel == Panel.Pane01)
        {
            ShowPanel(Panel.Pane02);
        }
        else if (currentPanel == Panel.Pane02)
        {
            ShowPanel(Panel.Pane03);
        }
        else
            ShowPanel(Panel.Pane00);
    }

    /// <summary>
    /// Mirrors the right arrow without wrapping: screens 03 to 01 step left, while Pane00 and any
    /// screen off the top row land on Pane00.
    /// </summary>
    public void OnHidariYajirushi()//前に戻る
    {
        MessageManager.instance.HidePanel();
        AudioManager.instance.SEOnButton();
        if (currentPanel == Panel.Pane03)
        {
            ShowPanel(Panel.Pane02);
        }
        else if (currentPanel == Panel.Pane02)
        {
            ShowPanel(Panel.Pane01);
        }
        else if (currentPanel == Panel.Pane01)
        {
            ShowPanel(Panel.Pane00);
        }
        else
            ShowPanel(Panel.Pane00);
    }

    /// <summary>
    /// Returns from a row-1 screen to the top-row screen in the same column, for example Pane12 to
    /// Pane02; anything else falls back to Pane00.
    /// </summary>
    public void OnShitaYajirushi() //問題に戻る 本来はお宝内容
    {
        MessageManager.instance.HidePanel();
        AudioManager.instance.SEOnButton();
        if (currentPanel == Panel.Pane10) // ヒント画面から
        {
            ShowPanel(Panel.Pane00);
        }
        else if (currentPanel == Panel.Pane11)
        {
            ShowPanel(Panel.Pane01);
        }
        else if (currentPanel == Panel.Pane12)
        {
            ShowPanel(Panel.Pane02);
        }
        else if (currentPanel == Panel.Pane13) // 二回目答え画面から
        {
            ShowPanel(Panel.Pane03);
        }
        else
            ShowPanel(Panel.Pane00);
    }

    /// <summary>
    /// Maps a two-digit string to the matching grid screen. Opening and clear screens cannot be
    /// reached here, and unknown strings go to Pane00.
    /// </summary>
    public void GotToPanel(string strInPanelNum) // 予定
    {
        MessageManager.instance.HidePanel();
        AudioManager.instance.SEOnButton();
        switch (strInPanelNum)
        {
            case "00":
                ShowPanel(Panel.Pane00);
                break;
            case "01":
                ShowPanel(Panel.Pane01);
                break;
            case "02":
                ShowPanel(Panel.Pane02);
                break;
            case "03":
                ShowPanel(Panel.Pane03);
                break;
            case "10":   // ヒント画面
                ShowPanel(Panel.Pane10);
                break;
            case "11":
                ShowPanel(Panel.Pane11);
                break;
            case "12":
                ShowPanel(Panel.Pane12);
                break;
            case "13": // 回答画面
                ShowPanel(Panel.Pane13);
                break;
            case "20":
                ShowPanel(Panel.Pane20);
                break;
            case "21":
                ShowPanel(Panel.Pane21);
                break;
            case "22":
                ShowPanel(Panel.Pane22);
                break;
            case "23":
                ShowPanel(Panel.Pane23);
                break;
            default:
                ShowPanel(Panel.Pane00);
                break;
        }
    }

    /// <summary>
    /// Only the first clear screen records the clear; GotoClear2 to 4 just page on with a click
    /// sound.
    /// </summary>
    public void GotoClear1() // スペシャルな処理 3月
    {
        ShowPanel(Panel.PaneClear1);
        Seikai_Set_Global_flag();
    }
    public void GotoClear2()
    {
        AudioManager.instance.SEOnButton();
        ShowPanel(Panel.PaneClear2);
    }
    public void GotoClear3()
    { 
        AudioManager.instance.SEOnButton();
        ShowPanel(Panel.PaneClear3);
    }
    public void GotoClear4()
    {
        AudioManager.instance.SEOnButton();
        ShowPanel(Panel.PaneClear4);
    }

    public void PushStageSelect() // ステージセレクトに戻る
    {
        AudioManager.instance.SEOnButton();
        SceneManager.LoadScene("scSelect");
    }
    /// <summary>
    /// Reads the stage index that cSelect.PushButton saved, so the flag lands on the stage actually
    /// chosen; a missing index reads as 0. Writing 1 under CONS_SEIKAI_FLAG plus that index turns
    /// the stage's button cyan and unlocks the next one in the select scene.
    /// </summary>
    void Seikai_Set_Global_flag()
    {
        int intClearStage = PlayerPrefs.GetInt(NOW_STAGE_NUMBER); // Nameじゃなくて番号で
        PlayerPrefs.SetInt(CONS_SEIKAI_FLAG + intClearStage, 1); // CONS_SEIKAI_FLAG+番号に1を挿入
    }

    public void ClearSyori() // ここで止めとくの
    {
        StartCoroutine(OnePointWait());
    }

    /// <summary>
    /// The click blocker stays up for the whole wait so no other button can move the panel, and it
    /// is lowered before GotoClear1 saves the clear.
    /// </summary>
    IEnumerator OnePointWait()
    {
        AudioManager.instance.SEOnHakken();
        imageNoClick.SetActive(true);
        yield return new WaitForSeconds(2.0f); //1point分の間隔を2秒にする
        Debug.Log("クリアしたよ");
        imageNoClick.SetActive(false);
        GotoClear1();
    }

    public void Seikai() //after
    {
    }

    public void OnInputSoutiSecound() // あまりにも不親切すぎる
    {
        AudioManager.instance.SEOnButton();
        ShowPanel(Panel.Pane13);
    }
    public void ClearSyoriSub()
    {
        StartCoroutine(SubOnePointWait());
    }

    /// <summary>
    /// Swaps the broken input item and its message for the key, blocks clicks for two seconds, then
    /// returns to Pane03.
    /// </summary>
    IEnumerator SubOnePointWait()
    {
        AudioManager.instance.SEOnHakken();
        imageNoClick.SetActive(true);
        ItemSabuInput.SetActive(false); // インプットさぶい
        ItemKey.SetActive(true); // 鍵
        ItemSabuMessage.SetActive(false);
        yield return new WaitForSeconds(2.0f); //1point分の間隔を2秒にする
        imageNoClick.SetActive(false);
        ShowPanel(Panel.Pane03);
    }


    /// <summary>
    /// Opens Pane12 only when ItemBox reports the key as usable; otherwise a hint message shows and
    /// the screen stays where it is.
    /// </summary>
    public void OnTaTeKagituki() // 最終問題でアイテムないとき警告　
    {
        MessageManager.instance.HidePanel();

        if (!ItemBox.instance.CanUseItem(ItemMane.Item.Key))
        {
            MessageManager.instance.ShowMessege("鍵があれば・・・");
        }
        else
            ShowPanel(Panel.Pane12);
    }

    /// <summary>
    /// Same check for the magic item, which opens Pane11.
    /// </summary>
    public void OnToMainHint()
    {
        MessageManager.instance.HidePanel();

        if (!ItemBox.instance.CanUseItem(ItemMane.Item.MahouNoMoto))
        {
            MessageManager.instance.ShowMessege("魔力をあたえれば・・・");
        }
        else
            ShowPanel(Panel.Pane11);
    }

}
