// Stand-in for the Spawner object-pool plugin: Spawn takes an inactive instance of the prefab
// from the pool (or instantiates one) and activates it, so its OnEnable runs again; Destroy puts a
// pooled instance back by deactivating it, and destroys anything else.
using System.Collections.Generic;
using UnityEngine;

public static class Spawner
{
    static readonly Dictionary<GameObject, GameObject> prefabOf = new Dictionary<GameObject, GameObject>();

    public static GameObject Spawn(GameObject prefab, Vector3 position, Quaternion rotation)
    {
        foreach (KeyValuePair<GameObject, GameObject> pooled in new List<KeyValuePair<GameObject, GameObject>>(prefabOf))
        {
            if (pooled.Key == null) prefabOf.Remove(pooled.Key);
            else if (pooled.Value == prefab && !pooled.Key.activeSelf)
            {
                pooled.Key.transform.position = position;
                pooled.Key.transform.rotation = rotation;
                pooled.Key.SetActive(true);
                return pooled.Key;
            }
        }
        GameObject instance = (GameObject)Object.Instantiate(prefab, position, rotation);
        prefabOf[instance] = prefab;
        return instance;
    }

    public static void Destroy(GameObject instance)
    {
        if (prefabOf.ContainsKey(instance)) instance.SetActive(false);
        else Object.Destroy(instance);
    }
}
