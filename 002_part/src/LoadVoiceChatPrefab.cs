/*
 * Instantiates the assigned prefab at most once, as a child of this object, and keeps the instance
 * in loadedPrefab.
 */
using UnityEngine;

public class LoadVoiceChatPrefab : MonoBehaviour {
    public GameObject prefabToLoad;
    [System.NonSerialized]
    public GameObject loadedPrefab;
    public static LoadVoiceChatPrefab thisInstance;

    bool isLoaded;
    void Start()
    {
        thisInstance = this;
    }

    public void LoadVoicePrefab()
    {
        if (!isLoaded)
        {
            if (prefabToLoad != null)
            {
                loadedPrefab = Instantiate(prefabToLoad) as GameObject;
                loadedPrefab.transform.parent = this.gameObject.transform;
            }
            // This is set even when no prefab is assigned, so a later call after assigning one
            // still loads nothing.
            isLoaded = true;
        }
        else
        {
            return;
        }
    }

}
