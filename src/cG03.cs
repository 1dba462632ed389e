/*
 * Starts Kanashii when the scene begins, replacing whatever the persistent AudioManager was
 * playing. Parameterless forwarding methods let the scene stop the music or pick another track,
 * and each one needs AudioManager.instance to be registered.
 */
using UnityEngine;

public class cG03 : MonoBehaviour
{
    private void Start()
    {
        AudioManager.instance.BGMKanashii();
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
