/*
 * Checks the title, select and thank-you scenes through the save file and the console. Each test
 * starts from the title that GameTest's constructor booted on an empty temp save. It presses
 * buttons with GameTest.Press, which fails on any button that is missing, hidden or shut. It then
 * reads PlayerPrefs, Engine.sceneName, button and image state, and the AudioSource lines that
 * Heard returns. Some tests set save keys first and reload a scene through SceneManager and
 * Host.Settle, so the scene's Start reads the new values.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>Title, stage select, thank-you scene and the sound manager (jobs 1 to 6, 22, 23).</summary>
public class MenuTests : GameTest
{
    [Fact]
    public void TitlePlaysZenmetuSavesTrialAndCreatesFlags()
    {
        // The constructor's Boot has already loaded scTitle, so Heard still holds what the title
        // played.
        Assert.Contains("audioSourceBGM plays Zenmetu", Heard());
        Assert.Equal("1", PlayerPrefs.GetString(cCom.CONS_TAIKENBAN));
        Assert.True(Shown("TextTaiOnly"));
        for (int i = 0; i < 10; i++)
        {
            // A default of 100 tells a missing key from a stored 0; the test passes only if the
            // title wrote 0 for each of the ten stages.
            Assert.Equal(0, PlayerPrefs.GetInt(cCom.CONS_SEIKAI_FLAG + i, 100));
            Assert.Equal(0, PlayerPrefs.GetInt(cCom.CONS_SEIKAI_FROM + i, 100));
        }
    }

    [Fact]
    public void TitleKeepsProgressOnLaterLaunchAndHidesTrialTextForZero()
    {
        PlayerPrefs.SetInt(cCom.CONS_SEIKAI_FLAG + 3, 1);
        // Booting again reuses the same save file, so the flag written above must survive the
        // title's Start.
        Host.Boot(false);
        Assert.Equal(1, PlayerPrefs.GetInt(cCom.CONS_SEIKAI_FLAG + 3));

        // The full edition's title text, set by the test.
        var build = Engine.scenes["scTitle"];
        // Engine.Load calls the builder and then runs Start in the same frame, so the text is
        // already "0" when cTitle's Start reads it.
        Engine.scenes["scTitle"] = () => { build(); Text("txtTaiSei", "0"); };
        SceneManager.LoadScene("scTitle");
        Host.Settle(false);
        Assert.Equal("0", PlayerPrefs.GetString(cCom.CONS_TAIKENBAN));
        Assert.False(Shown("TextTaiOnly"));
    }

    [Fact]
    public void StartPlaysOnButtonAndOpensSelect()
    {
        Press("PushStartButton");
        Assert.Contains("audioSourceSE plays OnButton once", Heard());
        Assert.Equal("scSelect", Engine.sceneName);
    }

    [Fact]
    public void SelectOpensNextStageAfterClearAndColoursClearedCyan()
    {
        PlayerPrefs.SetInt(cCom.CONS_SEIKAI_FLAG + 0, 1);
        Press("PushStartButton");
        // With only stage 0 cleared, buttons 0 and 1 are open and 2 stays shut; the cleared stage
        // is cyan and the open one white.
        Assert.True(Button("PushButton 0").interactable);
        Assert.True(Button("PushButton 1").interactable);
        Assert.False(Button("PushButton 2").interactable);
        Assert.Equal(Color.cyan, Image("PushButton 0").color);
        Assert.Equal(Color.white, Image("PushButton 1").color);
        Assert.Equal("YukinoMura", Bgm.clip.name);
        Assert.False(Shown("PushArigatou"));
        Assert.False(Shown("ImageDra"));
    }

    [Fact]
    public void SelectKeepsTrialLockAndOpensThankYouOnAllClear()
    {
        // Nine stages are cleared, on the trial edition that the title saved, and buttons past 2
        // still stay shut.
        for (int i = 0; i < 9; i++) PlayerPrefs.SetInt(cCom.CONS_SEIKAI_FLAG + i, 1);
        Press("PushStartButton");
        Assert.True(Button("PushButton 2").interactable);
        Assert.False(Button("PushButton 3").interactable);
        Assert.False(Button("PushButton 9").interactable);
        Assert.Equal("Sabishii", Bgm.clip.name);
        Assert.True(Shown("PushArigatou"));
        Assert.False(Shown("ImageDra"));

        // The full edition and a seen thank-you scene, set by the test.
        PlayerPrefs.SetString(cCom.CONS_TAIKENBAN, "0");
        PlayerPrefs.SetString("Arigatou", "mita");
        // Reloading scSelect makes its Start read the keys just changed.
        SceneManager.LoadScene("scSelect");
        Host.Settle(false);
        Assert.True(Button("PushButton 9").interactable);
        Assert.True(Shown("ImageDra"));
        Assert.True(Shown("ImageDra2"));
    }

    [Fact]
    public void HiddenOrShutButtonsCannotBePressed()
    {
        Press("PushStartButton");
        // Host.Press returns a reason instead of clicking. PushArigatou is hidden, PushButton 1 is
        // shut with nothing cleared, and PushButton 10 does not exist because Select builds only 0
        // to 9.
        Assert.NotNull(Host.Press("PushArigatou"));
        Assert.NotNull(Host.Press("PushButton 1"));
        Assert.NotNull(Host.Press("PushButton 10"));
        // Settling shows that none of the refused presses queued a scene load.
        Host.Settle(false);
        Assert.Equal("scSelect", Engine.sceneName);
    }

    [Fact]
    public void EnterStageSavesStageAndResetsHintFlags()
    {
        PlayerPrefs.SetInt(cCom.CONS_SEIKAI_FLAG + 0, 1);
        PlayerPrefs.SetInt(cCom.CONS_FLAG_HINT, 1);
        PlayerPrefs.SetInt(cCom.CONS_FLAG_KOTAE, 1);
        Press("PushStartButton");
        // Clears the title and select output so the check below sees only this press.
        Heard();
        Press("PushButton 1");
        Assert.Contains("audioSourceSE plays OnButton once", Heard());
        Assert.Equal(1, PlayerPrefs.GetInt(cCom.NOW_STAGE_NUMBER));
        Assert.Equal("scG02", PlayerPrefs.GetString(cCom.NOW_STAGE_NAME));
        Assert.Equal(0, PlayerPrefs.GetInt(cCom.CONS_FLAG_HINT));
        Assert.Equal(0, PlayerPrefs.GetInt(cCom.CONS_FLAG_KOTAE));
        Assert.Equal("scG02", Engine.sceneName);
    }

    [Fact]
    public void ThankYouButtonSavesMitaAndOpensScene()
    {
        for (int i = 0; i < 9; i++) PlayerPrefs.SetInt(cCom.CONS_SEIKAI_FLAG + i, 1);
        Press("PushStartButton", "PushArigatou");
        Assert.Equal("mita", PlayerPrefs.GetString("Arigatou"));
        Assert.Equal("scArigatou", Engine.sceneName);
    }

    [Fact]
    public void BackToTitleWipesSavesAndTitleCreatesFreshFlags()
    {
        PlayerPrefs.SetInt(cCom.CONS_SEIKAI_FLAG + 0, 1);
        PlayerPrefs.SetString("Arigatou", "mita");
        Press("PushStartButton", "PushToTitle");
        Assert.Equal("scTitle", Engine.sceneName);
        Assert.Equal("", PlayerPrefs.GetString("Arigatou"));
        // The default 100 is not returned, so after the wipe the title's Start wrote the key again
        // as 0.
        Assert.Equal(0, PlayerPrefs.GetInt(cCom.CONS_SEIKAI_FLAG + 0, 100));
    }

    [Fact]
    public void ThankYouScenePlaysYukinoMuraSwitchesMusicAndReturns()
    {
        for (int i = 0; i < 9; i++) PlayerPrefs.SetInt(cCom.CONS_SEIKAI_FLAG + i, 1);
        Press("PushStartButton", "PushArigatou");
        Assert.Equal("YukinoMura", Bgm.clip.name);
        // Presses the buttons that Scenes.Hooks made from the thank-you script's public methods.
        AssertMusicHooks();
        Heard();
        Press("SEKATI");
        Assert.Contains("audioSourceSE plays OnButton once", Heard());
        Press("PushSelectButton");
        Assert.Contains("audioSourceSE plays OnButton once", Heard());
        Assert.Equal("scSelect", Engine.sceneName);
    }

    [Fact]
    public void OneSoundManagerSurvivesScenesAndReplacesTrack()
    {
        var first = AudioManager.instance;
        Press("PushStartButton", "PushToTitle");
        Assert.Same(first, AudioManager.instance);
        // The title builder makes a second AudioManager on each load, yet only one object of that
        // name remains.
        Assert.Single(Engine.objects, go => go.name == "AudioManager");
        Assert.Equal("Zenmetu", Bgm.clip.name);
        Heard();
        Press("PushStartButton");
        Assert.Contains("audioSourceSE plays OnButton once", Heard());
        Assert.Equal("YukinoMura", Bgm.clip.name);
    }

    /// <summary>
    /// Writes a label's text, unlike GameTest's one-argument Text, which reads it.
    /// </summary>
    static void Text(string name, string text) => Find(name).GetComponent<Text>().text = text;
}
