/*
 * A ScriptableObject asset, created from the asset menu, that holds global sound and music volumes
 * and named clip lists with a tag and volume per clip.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using Sirenix.OdinInspector;

[CreateAssetMenu(fileName = "MKAudioManagerSetting", menuName = "QuareVik/MKAudioManagerSetting", order = 1)]
public class MKAudioManagerSetting : ScriptableObject
{
    [Serializable]
    public class SoundData
    {
        public String Name;
        public AudioClip Clip;

        [Tooltip("Needs to play random sound")]
        public String Tag;

        /// <summary>
        /// Each clip's volume defaults to 1.
        /// </summary>
        public float Volume = 1;
    }

    public float SoundVolume;
    public float MusicVolume;
    
    public SoundData[] Sounds;
    public SoundData[] Musics;
}
