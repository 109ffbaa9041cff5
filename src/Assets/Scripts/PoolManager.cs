/*
 * Keeps, for each prefab name, a list of free inactive instances, and a map from every instance
 * made here to its prefab name. Spawn hands out the oldest free instance or instantiates a new
 * one. It resets the instance's parent, local transform and layer to the prefab's and returns it
 * still inactive, so the caller activates it after setting it up. Despawn deactivates an instance
 * and puts it back under the pool and on its free list; a positive delay defers this through a
 * coroutine on the pool.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pools of the game's objects, one pool for each prefab, by the prefab's name.
/// </summary>
public class PoolManager : MonoBehaviour
{
    public static PoolManager instance { get; private set; }

    public GameObject[] prefabs;

    private readonly Dictionary<string, List<GameObject>> _free = new Dictionary<string, List<GameObject>>();
    private readonly Dictionary<GameObject, string> _pooled = new Dictionary<GameObject, string>();

    protected virtual void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// An inactive object from the pool of that prefab, its transform as the prefab's; under the pool when underPool.
    /// </summary>
    public T Spawn<T>(string name, bool underPool = true)
    {
        GameObject prefab = System.Array.Find(prefabs, p => p.name == name);
        List<GameObject> free;
        if (!_free.TryGetValue(name, out free))
            _free[name] = free = new List<GameObject>();
        // Destroyed Unity objects compare equal to null, so instances destroyed while out of the
        // pool are dropped here and never handed out.
        free.RemoveAll(o => o == null);

        GameObject obj;
        if (free.Count > 0)
        {
            obj = free[0];
            free.RemoveAt(0);
        }
        else
        {
            obj = Instantiate(prefab, transform);
            obj.SetActive(false);
            _pooled[obj] = name;
        }
        // The parent is set before the local values so that they are read relative to the pool, or
        // to the world when underPool is false.
        obj.transform.parent = underPool ? transform : null;
        obj.transform.localPosition = prefab.transform.localPosition;
        obj.transform.localRotation = prefab.transform.localRotation;
        obj.transform.localScale = prefab.transform.localScale;
        obj.layer = prefab.layer;
        return obj.GetComponent<T>();
    }

    public void Despawn(GameObject obj, float delay = 0)
    {
        // With a delay nothing is checked now, only after the wait; then only instances made by
        // Spawn and not already free are taken back, so despawning one twice never lists it twice.
        if (delay > 0)
            StartCoroutine(_WaitToDespawn(obj, delay));
        else if (obj != null && _pooled.ContainsKey(obj) && !_free[_pooled[obj]].Contains(obj))
        {
            obj.SetActive(false);
            obj.transform.parent = transform;
            _free[_pooled[obj]].Add(obj);
        }
    }

    private IEnumerator _WaitToDespawn(GameObject obj, float delay)
    {
        yield return new WaitForSeconds(delay);
        Despawn(obj);
    }
}
