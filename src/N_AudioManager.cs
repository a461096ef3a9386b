/*
 * The scene's single audio component. In Awake it registers itself as Instance, creates the BGM,
 * ambient and voice managers on its own object, and loads the saved BGM volume. AudioSettingSave
 * writes the current volume back. Nothing saves automatically, so a caller must save after
 * changing the volume.
 */
using System.Runtime.Serialization;
using Dranonor;
using UnityEngine;

/// <summary>
/// シーン全体の音声の入口。BGM 音量は save.json の隣の audio.json に保存し、起動時に読み戻す
/// </summary>
public class N_AudioManager : Singleton_MonoBehaviour<N_AudioManager>
{
    [DataContract]
    public class AudioSettingData
    {
        [DataMember(Name = "bgmVolume")]
        public float bgmVolume = 0.5f;
    }

    public const string FileName = "audio.json";

    public AudioManager.BgmManager BGM { get; private set; }
    public AudioManager.BgsManager BGS { get; private set; }
    public AudioManager.VoiceManager Voice { get; private set; }

    /// <summary>
    /// 0～1
    /// </summary>
    public float BGMVolume
    {
        get { return BGM.Volume; }
        set { BGM.Volume = value; }
    }

    public override void Awake()
    {
        // Runs first so Instance is set before the managers are created.
        base.Awake();
        BGM = new AudioManager.BgmManager(this);
        BGS = new AudioManager.BgsManager(transform);
        Voice = new AudioManager.VoiceManager(transform);
        // 初回は既定値で始める
        var setting = NJsonSave.LoadData<AudioSettingData>(FileName, true) ?? new AudioSettingData();
        // Set before any Play, so the first BGM fade climbs to the saved volume.
        BGMVolume = setting.bgmVolume;
    }

    public void AudioSettingSave()
    {
        // Saved relative to the persistent data folder, the same place Awake reads from.
        NJsonSave.SaveData(FileName, new AudioSettingData { bgmVolume = BGMVolume }, true);
    }
}
