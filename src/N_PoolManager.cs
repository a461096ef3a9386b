/*
 * Keeps one pool per prefab, keyed by the prefab's instance ID, each under its own child object
 * named after the prefab. Get creates the pool on first use, takes an instance and stamps it with
 * that key. Release uses the stamp to find the pool again.
 */
using System.Collections.Generic;
using ObdaNia.Pool;
using UnityEngine;

public class N_PoolManager : Dranonor.Singleton_MonoBehaviour<N_PoolManager>
{
    private Dictionary<int, PoolObject<PoolMonoBehaviour>> _poolObjects =
        new Dictionary<int, PoolObject<PoolMonoBehaviour>>();

    public override void Awake()
    {
        base.Awake();
        _poolObjects = new Dictionary<int, PoolObject<PoolMonoBehaviour>>();
    }

    private void CreatePool(PoolMonoBehaviour poolObject)
    {
        var key = poolObject.GetInstanceID();
        if (!_poolObjects.ContainsKey(key))
        {
            var root = new GameObject(poolObject.name + "_Pool");
            root.transform.parent = transform;
            _poolObjects.Add(key, new PoolObject<PoolMonoBehaviour>(poolObject, root.transform));
        }
    }

    public T Get<T>(T poolObject, Transform parent = null) where T : PoolMonoBehaviour
    {
        var key = poolObject.GetInstanceID();
        if (!_poolObjects.ContainsKey(key))
        {
            CreatePool(poolObject);
        }

        var target = (T)_poolObjects[key].Get();
        target.poolObjectsKey = key;
        // Assigning the parent below keeps the world position, so the object stays at the world
        // origin even when reparented.
        target.transform.position = Vector3.zero;

        if (parent != null)
        {
            target.transform.parent = parent;
        }

        return target;
    }

    public void Release(PoolMonoBehaviour target)
    {
        var key = target.poolObjectsKey;

        if (!_poolObjects.ContainsKey(key))
        {
            // An object with no known key, such as one not issued by Get, is only deactivated.
            target.gameObject.SetActive(false);
            return;
        }

        _poolObjects[key].Release(target);
    }
}
