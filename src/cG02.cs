/*
 * Switches the music to Zenmetu when the scene starts; if that track was already playing it
 * restarts. The other methods forward to AudioManager to change tracks. No stop method is offered
 * here.
 */
using UnityEngine;

public class cG02 : MonoBehaviour
{
    private void Start()
    {
        AudioManager.instance.BGMZenmetu();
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
