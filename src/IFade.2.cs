using UnityEngine;


public interface IFade
{
    /// <summary>
    /// Only a read-write float is required here; no range is enforced.
    /// </summary>
    float Range { get; set; }
}
