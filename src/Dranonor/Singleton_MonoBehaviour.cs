/*
 * Publishes the component through a static Instance set in Awake; a later component of the same
 * type replaces the earlier one. Subclasses that override Awake must call base.Awake, as
 * N_AudioManager does.
 */
using UnityEngine;

namespace Dranonor
{
    /// <summary>
    /// シーンに一つだけ置くコンポーネントの基底。Awake で Instance に登録する。
    /// </summary>
    public class Singleton_MonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
    {
        public static T Instance { get; private set; }

        public virtual void Awake()
        {
            Instance = this as T;
        }
    }
}
