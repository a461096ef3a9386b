/*
 * Pooling support. PoolObject treats any inactive entry as free. Get drops destroyed entries,
 * reuses the first inactive one or instantiates a new copy of the origin under the root, then
 * activates it and calls Initialize. Release accepts only objects from its own list, deactivates
 * them and calls their Release hook. PoolMonoBehaviour is the base for pooled objects, exposing
 * callbacks for release and particle stop.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace ObdaNia.Pool
{
    public class PoolMonoBehaviour : MonoBehaviour, IPoolObjectEventHandler
    {
        /// <summary>
        /// Invoked from Release, which PoolObject calls after the object is deactivated.
        /// </summary>
        public System.Action OnReleaseAction = null;

        public System.Action onParticleSystemStoppedAction = null;

        [HideInInspector]
        public int poolObjectsKey = -1;

        [HideInInspector]
        public string poolObjectLabel= "";

        public virtual void Initialize()
        {
        }

        public virtual void Release()
        {
            OnReleaseAction?.Invoke();
        }

        /// <summary>
        /// Unity sends this message when a particle system on this object stops and its stop action
        /// is set to Callback.
        /// </summary>
        private void OnParticleSystemStopped()
        {
            onParticleSystemStoppedAction?.Invoke();
        }
    }

    public class PoolObject<T> where T : MonoBehaviour, IPoolObjectEventHandler
    {
        private List<T> pool = new List<T>();
        private T origin;
        private Transform root;
        private bool positionStays;

        /// <summary>
        /// Counts entries that are in use, meaning active and not destroyed.
        /// </summary>
        public int PoolCount => pool.Count(UseObjectPredicate);

        public PoolObject(T origin, Transform root = null, bool positionStays = false)
        {
            this.origin = origin;
            this.root = root;
            this.positionStays = positionStays;
        }

        public T Get()
        {
            // A destroyed entry compares equal to null; it is dropped, so released instances stay reusable.
            pool.RemoveAll(x => x == null);
            // Any inactive entry is handed out, including one deactivated by other code without
            // Release.
            var target = pool.FirstOrDefault(UnUseObjectPredicate);
            if (target == null)
            {
                target = Object.Instantiate(origin, root, positionStays);
                pool.Add(target);
            }

            target.gameObject.SetActive(true);
            target.Initialize();

            return target;
        }

        public void Release(T target)
        {
            // An object that did not come from this pool throws instead of being deactivated.
            if (pool.Exists(x => x == target) == false)
                throw new System.Exception(target.name + " は対象外です");
            target.gameObject.SetActive(false);
            target.Release();
        }

        private bool UnUseObjectPredicate(T x)
        {
            return x == null || x.gameObject.activeSelf == false;
        }

        private bool UseObjectPredicate(T x)
        {
            return x != null && x.gameObject.activeSelf;
        }
    }

    /// <summary>
    /// Called by PoolObject: Initialize on every Get, Release after deactivation.
    /// </summary>
    public interface IPoolObjectEventHandler
    {
        void Initialize();
        void Release();
    }
}
