/*
 * Plays whole stages through GameTest helpers, pressing named objects and advancing Engine time.
 * It then checks the view position, which objects are shown, message texts, sounds collected by
 * Heard, saved PlayerPrefs flags and the loaded scene. Delayed rewards are checked on both sides
 * of a wait that ends between 1.9 and 2.1 seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>A stage's room, items, rewards, clear screens and music (jobs 7 to 14, 21).</summary>
public class StageTests : GameTest
{
    [Fact]
    public void OpeningScreensLeadToFirstPanel()
    {
        // The start and stage buttons land on the opening strip at y = -700. Each OnOpNext step
        // moves x by -1000, and the fourth returns to the room at (0, 0) with its right arrow and
        // the item box.
        Press("PushStartButton", "PushButton 0");
        AssertAt(0, -700);
        Assert.False(Shown("OnMigiYajirushi"));
        Assert.False(Shown("ItemBox"));
        Press("OnOpNextButton");
        AssertAt(-1000, -700);
        Press("OnOpNextButton2");
        AssertAt(-2000, -700);
        Press("OnOpNextButton3");
        AssertAt(-3000, -700);
        Press("OnOpNextButton4");
        AssertAt(0, 0);
        Assert.True(Shown("OnMigiYajirushi"));
        Assert.False(Shown("OnHidariYajirushi"));
        Assert.True(Shown("ItemBox"));
    }

    [Fact]
    public void RoomNavigationMovesPanelsAndShowsTheirArrows()
    {
        EnterStage(1);
        // This press only raises the message panel, so the arrow press after it can show that
        // moving hides the panel.
        Press("OnTaTeKagituki");
        Press("OnMigiYajirushi");
        AssertAt(-1000, 0);
        Assert.False(Shown("panel"));
        Assert.True(Shown("OnMigiYajirushi") && Shown("OnHidariYajirushi"));
        // At x = -3000 the right arrow is hidden, marking the last room panel.
        Press("OnMigiYajirushi", "OnMigiYajirushi");
        AssertAt(-3000, 0);
        Assert.False(Shown("OnMigiYajirushi"));
        Press("OnHidariYajirushi");
        AssertAt(-2000, 0);
        // The codes fit a two-digit pattern: "20" gives (0, 1400), "10" gives (0, 700) and "21"
        // gives (-1000, 1400). So the first digit steps y by 700 and the second steps x by -1000,
        // while "99" lands back on (0, 0).
        Press("GotToPanel 20");
        AssertAt(0, 1400);
        Assert.False(Shown("ItemBox"));
        Press("GotToPanel 10");
        AssertAt(0, 700);
        Assert.True(Shown("OnShitaYajirushi"));
        Assert.False(Shown("OnMigiYajirushi") || Shown("OnHidariYajirushi"));
        Press("OnShitaYajirushi");
        AssertAt(0, 0);
        cCom.instance.GotToPanel("21");
        AssertAt(-1000, 1400);
        cCom.instance.GotToPanel("99");
        AssertAt(0, 0);
    }

    [Fact]
    public void PickupGoesIntoItemBox()
    {
        EnterStage(1);
        // Heard drains earlier sounds so the Hakken check applies to the pickup alone.
        Heard();
        Press("MahouNoMoto");
        Assert.Contains("audioSourceSE plays Hakken once", Heard());
        Assert.False(Shown("MahouNoMoto"));
        Assert.True(Shown("boxes MahouNoMoto"));
        Assert.False(Shown("boxes Key"));
        Assert.True(Shown("panel"));
        Assert.Equal("魔法の素を手に入れた", Text("message"));
    }

    [Fact]
    public void ItemLockedPanelsOpenOnlyWithTheirItem()
    {
        EnterStage(1);
        // Without Key or MahouNoMoto, each locked control shows its hint message and the view
        // stays at (0, 0).
        Press("OnTaTeKagituki");
        Assert.Equal("鍵があれば・・・", Text("message"));
        AssertAt(0, 0);
        Press("OnToMainHint");
        Assert.Equal("魔力をあたえれば・・・", Text("message"));
        AssertAt(0, 0);
        Press("MahouNoMoto", "OnToMainHint");
        AssertAt(-1000, 700);
        // One press on button 0 and two on button 1 solve the picture puzzle, the same net steps
        // as the four presses in PuzzleTests.
        Press("c00Gazou onClickButton 0", "c00Gazou onClickButton 1", "c00Gazou onClickButton 1", "c00Gazou onCheckButton", "Key");
        Press("OnTaTeKagituki");
        AssertAt(-2000, 700);
    }

    [Fact]
    public void HidePanelHidesMessage()
    {
        EnterStage(1);
        Press("OnTaTeKagituki");
        Assert.True(Shown("panel"));
        Press("HidePanel");
        Assert.False(Shown("panel"));
    }

    [Fact]
    public void SubPuzzleRewardShowsKeyBehindCoverThenPane03()
    {
        EnterStage(1);
        Press("c00Gazou onClickButton 0", "c00Gazou onClickButton 1", "c00Gazou onClickButton 1");
        Heard();
        // The check press returns null from Host.Press; its Hakken sound plays at once, but the
        // reward move waits.
        Assert.Null(Host.Press("c00Gazou onCheckButton"));
        Assert.Contains("audioSourceSE plays Hakken once", Heard());
        // At 1.9 seconds imageNoClick is up, Key is shown and the view has not moved. After 0.2
        // seconds more the blocker is gone and the view is at (-3000, 0).
        Engine.Frame(1.9f);
        Assert.True(Shown("imageNoClick"));
        Assert.True(Shown("Key"));
        Assert.False(Shown("ItemSabuInput"));
        Assert.False(Shown("ItemSabuMessage"));
        AssertAt(0, 0);
        Engine.Frame(0.2f);
        Assert.False(Shown("imageNoClick"));
        AssertAt(-3000, 0);
        Press("Key");
        Assert.Equal("古い鍵を手に入れた", Text("message"));
        Assert.True(Shown("boxes Key"));
    }

    [Fact]
    public void StageClearSavesFlagOfThisStageOnlyAfterWait()
    {
        EnterStage(2);
        Press("c04Junban PushButton 2", "c04Junban PushButton 0");
        Heard();
        Assert.Null(Host.Press("c04Junban PushButton 1"));
        Assert.Contains("audioSourceSE plays Hakken once", Heard());
        Engine.Frame(1.9f);
        Assert.True(Shown("imageNoClick"));
        // Stage 2's flag is read under CONS_SEIKAI_FLAG + 1. It is still 0 at 1.9 seconds and
        // becomes 1 only after the further 0.2 seconds, together with the move to (1000, 0).
        Assert.Equal(0, PlayerPrefs.GetInt(cCom.CONS_SEIKAI_FLAG + 1));
        AssertAt(0, 0);
        Engine.Frame(0.2f);
        Assert.False(Shown("imageNoClick"));
        Assert.Equal(1, PlayerPrefs.GetInt(cCom.CONS_SEIKAI_FLAG + 1));
        AssertAt(1000, 0);
    }

    [Fact]
    public void ClearScreensLeadBackToSelect()
    {
        EnterStage(1);
        Press("OnInputSoutiSecound");
        AssertAt(-3000, 700);
        // Switches 0 and 2 form the matching pattern from the switch puzzle. Heard is drained
        // afterwards so only the clear-screen presses are counted.
        Press("c03OnOff PushButton 0", "c03OnOff PushButton 2");
        Heard();
        // Each GotoClear press moves x by 1000 and plays one OnButton sound, giving the count of
        // 3.
        Press("GotoClear2");
        AssertAt(2000, 0);
        Press("GotoClear3");
        AssertAt(3000, 0);
        Press("GotoClear4");
        AssertAt(4000, 0);
        Assert.Equal(3, Count(Heard(), "audioSourceSE plays OnButton once"));
        Press("PushStageSelect");
        Assert.Equal("scSelect", Engine.sceneName);
    }

    [Fact]
    public void EachStageStartsItsMusicAndItsHooksSwitchIt()
    {
        // Entry n - 1 holds the expected opening clip of scene scG0n. A null entry means Bgm must
        // not be playing, as for scG01, scG05, scG07 and scG09.
        string[] opening = { null, "Zenmetu", "Kanashii", "Zenmetu", null, "Sabishii", null, "Horaa", null };
        for (int n = 1; n <= 9; n++)
        {
            SceneManager.LoadScene("scG0" + n);
            Host.Settle(false);
            Assert.Equal(opening[n - 1] != null, Bgm.isPlaying);
            if (opening[n - 1] != null) Assert.Equal(opening[n - 1], Bgm.clip.name);
            AssertMusicHooks();
        }
        Heard();
        // SEKATI is pressed in the last scene the loop loaded, scG09.
        Press("SEKATI");
        Assert.Contains("audioSourceSE plays OnButton once", Heard());
    }
}
