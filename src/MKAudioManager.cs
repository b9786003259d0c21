using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the sounds and music of its setting on two sources; the mute flags are kept in
/// PlayerPrefs.
/// </summary>
public class MKAudioManager : MKSingletonMB<MKAudioManager>
{
    public MKAudioManagerSetting Setting;

    private AudioSource m_SoundSource;
    private AudioSource m_MusicSource;

    const string k_PlayerPrefSoundMute = nameof(MKAudioManager) + ".k_PlayerPrefSoundMute";
    const string k_PlayerPrefMusicMute = nameof(MKAudioManager) + ".k_PlayerPrefMusicMute";

    public bool IsSoundMute
    {
        get { return PlayerPrefs.GetInt(k_PlayerPrefSoundMute, 0) == 1; }
        set { PlayerPrefs.SetInt(k_PlayerPrefSoundMute, value ? 1 : 0); }
    }

    /// <summary>
    /// Muting the music also mutes the music that is playing.
    /// </summary>
    public bool IsMusicMute
    {
        get { return PlayerPrefs.GetInt(k_PlayerPrefMusicMute, 0) == 1; }
        set
        {
            PlayerPrefs.SetInt(k_PlayerPrefMusicMute, value ? 1 : 0);
            m_MusicSource.mute = value;
        }
    }

    private void Awake()
    {
        m_SoundSource = gameObject.AddComponent<AudioSource>();
        m_MusicSource = gameObject.AddComponent<AudioSource>();
    }

    /// <summary>
    /// Plays the sound of that Name or, where none has it, a random one of those whose Tag is
    /// that name.
    /// </summary>
    public void PlaySound(string i_Name)
    {
        if (IsSoundMute)
        {
            return;
        }

        MKAudioManagerSetting.SoundData sound = find(Setting.Sounds, i_Name);
        if (sound == null)
        {
            List<MKAudioManagerSetting.SoundData> tagged = new List<MKAudioManagerSetting.SoundData>();
            foreach (var item in Setting.Sounds)
            {
                if (item.Tag == i_Name)
                {
                    tagged.Add(item);
                }
            }
            if (tagged.Count == 0)
            {
                return;
            }
            sound = tagged[Random.Range(0, tagged.Count)];
        }
        m_SoundSource.PlayOneShot(sound.Clip, sound.Volume * Setting.SoundVolume);
    }

    public void PlayMusic(string i_Name)
    {
        MKAudioManagerSetting.SoundData music = find(Setting.Musics, i_Name);
        if (music != null)
        {
            m_MusicSource.clip = music.Clip;
            m_MusicSource.loop = true;
            m_MusicSource.volume = music.Volume * Setting.MusicVolume;
            m_MusicSource.mute = IsMusicMute;
            m_MusicSource.Play();
        }
    }

    private MKAudioManagerSetting.SoundData find(MKAudioManagerSetting.SoundData[] i_Sounds, string i_Name)
    {
        foreach (var item in i_Sounds)
        {
            if (item.Name == i_Name)
            {
                return item;
            }
        }
        return null;
    }
}
