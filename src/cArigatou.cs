/*
 * Starts the YukinoMura track when the scene begins and offers parameterless methods that forward
 * to AudioManager to play the button effect, stop the music or switch tracks. PushSelectButton
 * plays the button sound and then loads the scene named scSelect. The AudioManager object is kept
 * across that load.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class cArigatou : MonoBehaviour
{
    private void Start()
    {
        AudioManager.instance.BGMYukinoMura();
    }

    public void SEKATI()//SE
    {
        AudioManager.instance.SEOnButton();
    }

    public void BGMSTOP()  //BGM
    {
        AudioManager.instance.StopBGM();
    }
    public void BGMKakkoii() //効果音
    {
        AudioManager.instance.BGMKakkoii();
    }
    public void BGMSabishii() //効果音
    {
        AudioManager.instance.BGMSabishii();
    }
    public void BGMYukinoMura() //効果音
    {
        AudioManager.instance.BGMYukinoMura();
    }
    public void BGMZenmetu() //効果音
    {
        AudioManager.instance.BGMZenmetu();
    }
    public void BGMKanashii() //効果音
    {
        AudioManager.instance.BGMKanashii();
    }
    public void BGMHoraa() //効果音
    {
        AudioManager.instance.BGMHoraa();
    }
    public void PushSelectButton() //効果音
    {
        AudioManager.instance.PlaySE(AudioManager.SE.OnButton);
        // Loading is requested right after the one-shot starts, so the sound is not waited on.
        SceneManager.LoadScene("scSelect");
    }
}
