// Stand-in for Unity's Video module (UnityEngine.Video). The screen is not drawn: each start and stop
// of a player prints one line naming its GameObject and the clip's asset key.
using System;
using System.Globalization;

namespace UnityEngine.Video
{
    public class VideoClip : Object
    {
        public double length { get; }

        public VideoClip(string name, double length)
        {
            this.name = name;
            this.length = length;
        }
    }

    public class VideoPlayer : Behaviour
    {
        private VideoClip _clip;
        private bool _playWhenPrepared;

        public delegate void EventHandler(VideoPlayer source);

        public event EventHandler loopPointReached;

        public double time { get; set; }
        public bool isPrepared { get; private set; }
        public bool isPlaying { get; private set; }
        public RenderTexture targetTexture { set { } }

        /// <summary>A new clip must be prepared again; a player that was playing goes on with it once prepared.</summary>
        public VideoClip clip
        {
            get => _clip;
            set
            {
                if (isPlaying)
                {
                    Print("stop");
                    _playWhenPrepared = true;
                }
                isPlaying = false;
                isPrepared = false;
                _clip = value;
            }
        }

        /// <summary>Prepares the clip and plays it from time.</summary>
        public void Play()
        {
            _playWhenPrepared = false;
            if (_clip == null || isPlaying) return;
            isPrepared = true;
            isPlaying = true;
            Print("start");
        }

        internal override void EngineStep(float deltaTime)
        {
            if (_playWhenPrepared) Play();
            else if (isPlaying)
            {
                time += deltaTime;
                if (time < _clip.length) return;
                time %= _clip.length;
                loopPointReached?.Invoke(this);
            }
        }

        private void Print(string what) =>
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "[video] {0} {1} {2} at {3:F2}", gameObject.name, what, _clip.name, time));
    }
}
