/*
 * Plays BGM, ambient loops and voices, each on AudioSources created as child objects of a given
 * transform. BgmManager owns one source and swaps clips on it. It loads each clip by key and fades
 * from silence up to the stored volume, in a coroutine run on a host MonoBehaviour. It keeps the
 * running fade, so a later Play or a Volume change can stop it. ChannelManager, the base of the
 * ambient and voice managers, creates one source per channel ID on first use. Plays with the same
 * ID therefore replace each other, while plays with different IDs overlap.
 */
using System.Collections;
using System.Collections.Generic;
using Script.Addressable;
using UnityEngine;

namespace Dranonor
{
    /// <summary>
    /// BGM・BGS・ボイスの再生。AudioSource は親オブジェクトの子に一つずつ作る
    /// </summary>
    public class AudioManager
    {
        private static AudioSource CreateSource(Transform parent, string name)
        {
            var obj = new GameObject(name);
            obj.transform.parent = parent;
            return obj.AddComponent<AudioSource>();
        }

        /// <summary>
        /// BGM は一曲だけ。新しい曲は今の曲と入れ替わる
        /// </summary>
        public class BgmManager
        {
            public class PlayParam
            {
                public float FadeInTime;
            }

            private readonly MonoBehaviour _host;
            private readonly AudioSource _source;
            /// <summary>
            /// The fade last started, kept only so it can be stopped.
            /// </summary>
            private IEnumerator _fade;
            /// <summary>
            /// The level a fade climbs to. It stays 0 until set; N_AudioManager sets it in Awake.
            /// </summary>
            private float _volume;

            public BgmManager(MonoBehaviour host)
            {
                _host = host;
                _source = CreateSource(host.transform, "BGM");
            }

            /// <summary>
            /// 0～1。再生中の曲にすぐ反映する（フェード中ならフェードを止める）
            /// </summary>
            public float Volume
            {
                get { return _volume; }
                set
                {
                    _volume = value;
                    // Stopping the fade keeps its next step from overwriting the volume just set.
                    if (_fade != null) _host.StopCoroutine(_fade);
                    _source.volume = _volume;
                }
            }

            /// <summary>
            /// Addressable のキーで曲を読み込み、ループでフェードインして再生する
            /// </summary>
            public void Play(string key, PlayParam param)
            {
                // The old clip is swapped only inside the load callback, so until the load
                // finishes the previous song keeps playing.
                AddressableAsset<AudioClip>.LoadAsync(key, (clip, loadData) =>
                {
                    // Stops any earlier fade, so two fades never write to the same source.
                    if (_fade != null) _host.StopCoroutine(_fade);
                    _source.Stop();
                    _source.clip = clip;
                    _source.loop = true;
                    // Starts silent so the fade begins from 0.
                    _source.volume = 0;
                    _source.Play();
                    _fade = FadeIn(param.FadeInTime);
                    _host.StartCoroutine(_fade);
                });
            }

            private IEnumerator FadeIn(float time)
            {
                // The volume rises linearly with the elapsed time summed from deltaTime. With time
                // 2 and volume 0.5, after one second the volume is 0.25. A time of 0 or less skips
                // the loop entirely, so nothing divides by it.
                for (float addTime = 0; addTime < time; addTime += Time.deltaTime)
                {
                    _source.volume = _volume * addTime / time;
                    yield return null;
                }
                // The loop stops before addTime reaches time, so this sets the exact target at the
                // end.
                _source.volume = _volume;
            }
        }

        public class ChannelPlayParam
        {
            /// <summary>
            /// チャンネルの ID（キャラクターごとに一つ）
            /// </summary>
            public string ID = "";
            public float StartTime;
            public float Volume = 1.0f;
            public bool LoopFlg;
        }

        /// <summary>
        /// ID ごとのチャンネルで再生する。同じ ID の再生はそのチャンネルの曲を入れ替える
        /// </summary>
        public abstract class ChannelManager
        {
            private readonly Transform _parent;
            private readonly string _prefix;
            /// <summary>
            /// A source is added per new ID and never removed.
            /// </summary>
            private readonly Dictionary<string, AudioSource> _channels = new Dictionary<string, AudioSource>();

            protected ChannelManager(Transform parent, string prefix)
            {
                _parent = parent;
                _prefix = prefix;
            }

            protected void PlayChannel(AudioClip clip, ChannelPlayParam param)
            {
                if (!_channels.TryGetValue(param.ID, out var source))
                {
                    // Named after the prefix and ID: "BGS" with ID "1" gives "BGS_1".
                    source = CreateSource(_parent, _prefix + "_" + param.ID);
                    _channels.Add(param.ID, source);
                }
                // Stopping first makes every play restart from StartTime, even when the same clip
                // is already playing.
                source.Stop();
                source.clip = clip;
                source.time = param.StartTime;
                source.volume = param.Volume;
                source.loop = param.LoopFlg;
                source.Play();
            }

            /// <summary>
            /// まだチャンネルの無い ID では何もしない
            /// </summary>
            public void VolumeChange(string id, float volume)
            {
                // Changes only the current source; the next play on this channel resets the volume
                // to param.Volume.
                if (_channels.TryGetValue(id, out var source)) source.volume = volume;
            }
        }

        public class BgsManager : ChannelManager
        {
            /// <summary>
            /// 環境音は既定でループする
            /// </summary>
            public class PlayParam : ChannelPlayParam
            {
                public PlayParam()
                {
                    // Only a default: a caller can set LoopFlg to false after construction.
                    LoopFlg = true;
                }
            }

            public BgsManager(Transform parent) : base(parent, "BGS")
            {
            }

            public void Play(AudioClip clip, PlayParam param)
            {
                PlayChannel(clip, param);
            }
        }

        public class VoiceManager : ChannelManager
        {
            public class PlayParam : ChannelPlayParam
            {
            }

            public VoiceManager(Transform parent) : base(parent, "Voice")
            {
            }

            public void Play(AudioClip clip, PlayParam param)
            {
                PlayChannel(clip, param);
            }
        }
    }
}
