/*
 * Reads and sets the depth-of-field focal length in a URP Volume's profile, optionally tweening
 * the change with DOTween.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;

namespace Dranonor.Extensions.UnityEngine.Rendering
{
    public static class VolumeExtensions
    {
        public class Param
        {
            public float fadeTime;
            public Action compleateAction;
        }
        
        public static void SetDepth(this Volume volume,float focalLength,Param param=null)
        {
            if (param == null) param = new Param();
            // Without a DepthOfField override in the profile, nothing changes and compleateAction
            // never runs.
            if (volume.profile.TryGet(out DepthOfField dof))
            {
                dof.active = true;
                // A fadeTime of 0 sets the value at once and skips compleateAction; any other
                // value tweens over that many seconds and then calls it.
                if (param.fadeTime == 0) dof.focalLength.value = focalLength;
                else DOTween.To(() => dof.focalLength.value, num => dof.focalLength.value = num, focalLength, param.fadeTime).onComplete = () => param.compleateAction?.Invoke();
            }
        }

        public static float GetDepth(this Volume volume)
        {
            if (volume.profile.TryGet(out DepthOfField dof)) return dof.focalLength.value;

            return 0;
        }

    }
}
