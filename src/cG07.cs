/*
 * Stops the music left playing by the previous scene when this scene starts. The parameterless
 * methods forward stop and track requests to the shared AudioManager and keep no state of their
 * own.
 */
using UnityEngine;

public class cG07 : MonoBehaviour
{
    private void Start()
    {
        AudioManager.instance.StopBGM();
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
}
