// Stand-in for Unity's Universal Render Pipeline volumes (UnityEngine.Rendering and
// UnityEngine.Rendering.Universal). The renderer is not rebuilt: the values are kept, not drawn.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Rendering
{
    public class Volume : Behaviour
    {
        public VolumeProfile profile { get; } = new VolumeProfile();
    }

    public class VolumeProfile : Object
    {
        private readonly List<VolumeComponent> _components = new List<VolumeComponent>();

        /// <summary>
        /// A second Add of one type is appended here, and TryGet returns the first of them; URP's
        /// VolumeProfile.Add throws when the profile already holds that type.
        /// </summary>
        public T Add<T>() where T : VolumeComponent, new()
        {
            var component = new T();
            _components.Add(component);
            return component;
        }

        public bool TryGet<T>(out T component) where T : VolumeComponent
        {
            component = _components.OfType<T>().FirstOrDefault();
            return component != null;
        }
    }

    public class VolumeComponent
    {
        public bool active { get; set; } = true;
    }

    public class ClampedFloatParameter
    {
        private readonly float _min, _max;
        private float _value;

        public ClampedFloatParameter(float value, float min, float max)
        {
            _min = min;
            _max = max;
            this.value = value;
        }

        public float value
        {
            get => _value;
            set => _value = System.Math.Clamp(value, _min, _max);
        }
    }
}

namespace UnityEngine.Rendering.Universal
{
    public class DepthOfField : VolumeComponent
    {
        public ClampedFloatParameter focalLength = new ClampedFloatParameter(50f, 1f, 300f);
    }
}
