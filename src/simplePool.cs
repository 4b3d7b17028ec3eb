using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Recycles copies of a prefab: Despawn deactivates a copy and keeps it, Spawn hands a kept copy out
/// again before making a new one.
/// </summary>
public static class simplePool
{
    private static Dictionary<GameObject, Stack<GameObject>> pools = new Dictionary<GameObject, Stack<GameObject>>();    //inactive copies of each prefab
    private static Dictionary<GameObject, GameObject> prefabOf = new Dictionary<GameObject, GameObject>();            //the prefab each copy was made from

    public static GameObject Spawn(GameObject prefab, Vector3 position, Quaternion rotation)
    {
        GameObject obj = null;
        if (pools.TryGetValue(prefab, out Stack<GameObject> pool))
        {
            // A copy destroyed by a scene load compares equal to null and is dropped.
            while (obj == null && pool.Count > 0)
            {
                obj = pool.Pop();
            }
        }
        if (obj == null)
        {
            obj = Object.Instantiate(prefab, position, rotation);
            prefabOf[obj] = prefab;
            return obj;
        }
        obj.transform.position = position;
        obj.transform.rotation = rotation;
        obj.SetActive(true);
        return obj;
    }

    public static void Despawn(GameObject obj)
    {
        obj.SetActive(false);
        GameObject prefab = prefabOf[obj];
        if (!pools.ContainsKey(prefab))
        {
            pools[prefab] = new Stack<GameObject>();
        }
        pools[prefab].Push(obj);
    }
}
