/*
 * Keeps one persistent sound player that other scripts reach through the static instance: Awake
 * registers the first copy, keeps it across scene loads and destroys any later copy. PlayBGM looks
 * up a clip in bgmList by the enum's integer value, sets it on the BGM source and plays it. PlaySE
 * looks up seList the same way and layers the clip on the SE source as a one-shot. The
 * parameterless wrappers each call PlayBGM or PlaySE with one fixed value, so a caller needs no
 * enum argument.
 */
using UnityEngine;

/// <summary>
/// サウンドを管理するクラス
/// </summary>
public class AudioManager : MonoBehaviour
{
    public AudioSource audioSourceBGM;//BGM用のAudioSource
    public AudioSource audioSourceSE;//SE用のAudioSource
    public AudioClip[] bgmList;//BGM用AudioClip配列
    public AudioClip[] seList;//SE用AudioClip配列

    /// <summary>
    /// Set by the first Awake to run and never cleared here. Other scripts call through it in their
    /// Start, so an AudioManager must already be registered or those calls hit a null reference.
    /// </summary>
    public static AudioManager instance; // インスタンスをpublic staticで宣言

    //BGM列挙型
    public enum BGM {
        /// <summary>
        /// Each value's integer is used as an index into bgmList, so this order must match the clip
        /// order in that array; for example Horaa is 5, so bgmList needs at least six clips.
        /// </summary>
        Kakkoii,
        Sabishii,
        Kanashii,
        YukinoMura,
        Zenmetu,
        Horaa
    }

    public enum SE {
        /// <summary>
        /// OnButton is 0 and Hakken is 1, and PlaySE uses these values as indices into seList.
        /// </summary>
        OnButton,
        Hakken,
    }
    void Awake()
    {
        // フィールドにあるインスタンスがnull（まだ登録されていない）の場合
        if (instance == null)
        {
            // 自身をインスタンスとして登録
            instance = this;

            //シーン遷移してもオブジェクト破棄しない
            DontDestroyOnLoad(gameObject);
        }
        // フィールドにインスタンスがすでにある場合
        else
        {
            //自身を破棄
            Destroy(gameObject);
        }
    }
    /// <summary>
    /// BGM再生
    /// </summary>
    /// <param name="bgm">BGMの種類</param>
    public void PlayBGM(BGM bgm){
       int index = (int)bgm;
       audioSourceBGM.clip = bgmList[index];
       // Setting the clip and calling Play starts the track from the beginning, so asking for the
       // track that is already playing restarts it.
       audioSourceBGM.Play();
    }

    public void StopBGM(){
        audioSourceBGM.Stop();
    }
    /// <summary>
    /// SE再生
    /// </summary>
    /// <param name="se">SEの種類</param>
    public void PlaySE(SE se){
        int index = (int)se;
        AudioClip clip = seList[index];
        // PlayOneShot leaves the source's clip unchanged, so effects started close together
        // overlap instead of cutting each other off.
        audioSourceSE.PlayOneShot(clip);
    }

    public void SEOnHakken(){
        PlaySE(SE.Hakken);
    }

      public void SEOnButton(){
        PlaySE(SE.OnButton);
    }

    public void BGMKakkoii() {
    PlayBGM(BGM.Kakkoii);
    }
    public void BGMSabishii() {
    PlayBGM(BGM.Sabishii);
    }
    public void BGMYukinoMura() {
    PlayBGM(BGM.YukinoMura);
    }
    public void BGMZenmetu() {
    PlayBGM(BGM.Zenmetu);
    }
    public void BGMKanashii() {
    PlayBGM(BGM.Kanashii);
    }
    public void BGMHoraa() {
    PlayBGM(BGM.Horaa);
    }
}
