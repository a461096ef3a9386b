using System;
using UnityEngine;

public interface IFade
{
    /// <summary>
    /// FadeUI keeps this value between 0 and 1.
    /// </summary>
    float Range { set; get; }
}
