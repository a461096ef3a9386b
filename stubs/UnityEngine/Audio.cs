// Stand-in for Unity (UnityEngine core): audio clips and sources. The speakers are not driven: each
// start and stop of a source prints one line naming its GameObject, the clip's asset key and the volume.
using System;
using System.Globalization;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; }

        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    public class AudioSource : Behaviour
    {
        private float _volume = 1;

        public AudioClip clip { get; set; }
        public float time { get; set; }
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }

        public float volume
        {
            get => _volume;
            set => _volume = Math.Clamp(value, 0, 1);
        }

        public void Play()
        {
            if (clip == null) return;
            isPlaying = true;
            Print("start");
        }

        public void Stop()
        {
            if (isPlaying) Print("stop");
            isPlaying = false;
            time = 0;
        }

        internal override void EngineStep(float deltaTime)
        {
            if (!isPlaying) return;
            time += deltaTime;
            if (time < clip.length) return;
            if (loop) time %= clip.length;
            else Stop();
        }

        private void Print(string what) =>
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "[audio] {0} {1} {2} volume {3:F2}", gameObject.name, what, clip.name, volume));
    }
}
