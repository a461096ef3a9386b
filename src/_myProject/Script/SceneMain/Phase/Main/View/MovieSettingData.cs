/*
 * Holds serializable per-character movie settings: the target window and a file name set in the
 * Inspector, plus hidden runtime state made of indices and lists of video, SE and voice clips,
 * each with an end variant.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Video;

namespace _myProject.Script.SceneMain.Phase.Main.View
{
    [System.Serializable]
    public class MovieSettingData
    {
        public CharaWindowView charaWindowViews;
        /// <summary>
        /// Defaults to an empty string rather than null.
        /// </summary>
        public string movieFileName = "";
        [HideInInspector] public int charaNo;
        [HideInInspector] public int playVideoNo;
        /// <summary>
        /// The hidden clip lists start empty, so callers can add to them without null checks.
        /// </summary>
        [HideInInspector] public List<VideoClip> saveVideoClips = new();
        [HideInInspector] public List<VideoClip> saveEndVideoClips = new();
        [HideInInspector] public List<AudioClip> saveSeAudioClips = new();
        [HideInInspector] public List<AudioClip> saveEndSeAudioClips = new();
        [HideInInspector] public List<AudioClip> saveVoiceAudioClips = new();
        [HideInInspector] public List<AudioClip> saveEndVoiceAudioClips = new();
    }

}
