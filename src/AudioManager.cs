using UnityEngine;

/// <summary>
/// Plays music and sound effects from "Audio/&lt;MusicType&gt;" through two sources kept across
/// scene loads.
/// </summary>
public class AudioManager : IManager
{
    private const string Sound_Prefix = "Audio/";
    //背景音乐
    private AudioSource bgmSource;
    //音效
    private AudioSource effectSource;

    public override void OnInit()
    {
        GameObject audioGo = new GameObject("AudioSource(GameObject)");
        Object.DontDestroyOnLoad(audioGo);
        bgmSource = audioGo.AddComponent<AudioSource>();
        effectSource = audioGo.AddComponent<AudioSource>();
    }

    public void PlayBGM(MusicType musicType)
    {
        bgmSource.clip = LoadClip(musicType);
        bgmSource.loop = true;
        bgmSource.Play();
    }

    public void PlayEffect(MusicType musicType)
    {
        effectSource.PlayOneShot(LoadClip(musicType));
    }

    /// <summary>
    /// False mutes the music, true turns it back on.
    /// </summary>
    public void SetBGM(bool isOn)
    {
        bgmSource.mute = !isOn;
    }

    public void SetSound(bool isOn)
    {
        effectSource.mute = !isOn;
    }

    private AudioClip LoadClip(MusicType musicType)
    {
        return Resources.Load<AudioClip>(Sound_Prefix + musicType);
    }
}
