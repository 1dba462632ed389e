/*
 * Stops any carried-over music when the scene starts. Besides forwarding stop and track-switch
 * requests, it can play the button effect through SEKATI; effects use the separate SE source, so
 * they play even while the music is stopped.
 */
using UnityEngine;

public class cG09 : MonoBehaviour
{
    private void Start()
    {
        AudioManager.instance.StopBGM();
    }
    public void BGMSTOP()  //BGM
    {
        AudioManager.instance.StopBGM();
    }
    public void SEKATI()//SE
    {
        AudioManager.instance.SEOnButton();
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
