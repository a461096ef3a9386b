using System;
using UnityEngine;

public interface IFade
{
    /// <summary>
    /// FadeUI keeps this value between 0 and 1.
    /// Only a read-write float is required here; no range is enforced.
    /// </summary>
    float Range { set; get; }
}
