using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps inactive copies of prefabs to reuse instead of making new ones; PoolDespawner hands a copy
/// back by deactivating it.
/// </summary>
public class PoolManager : Singleton<PoolManager>
{
    private Dictionary<GameObject, List<GameObject>> pools = new Dictionary<GameObject, List<GameObject>>();

    public void warmPool(GameObject prefab, int size)
    {
        List<GameObject> pool = GetPool(prefab);
        for (int i = 0; i < size; i++)
        {
            pool.Add(CreateCopy(prefab));
        }
    }

    public GameObject spawnObject(GameObject prefab, Vector3 position, Quaternion rotation)
    {
        List<GameObject> pool = GetPool(prefab);
        GameObject copy = pool.Find(obj => !obj.activeSelf);
        if (copy == null)
        {
            copy = CreateCopy(prefab);
            pool.Add(copy);
        }
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        copy.SetActive(true);
        return copy;
    }

    private List<GameObject> GetPool(GameObject prefab)
    {
        if (!pools.ContainsKey(prefab))
        {
            pools[prefab] = new List<GameObject>();
        }
        // Copies are scene objects and go with the scene that made them.
        pools[prefab].RemoveAll(obj => obj == null);
        return pools[prefab];
    }

    private GameObject CreateCopy(GameObject prefab)
    {
        GameObject copy = Instantiate(prefab);
        copy.SetActive(false);
        return copy;
    }
}
