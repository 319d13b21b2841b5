/*
 * Instantiates a Resources asset by path inside a coroutine run on the static instance, and Load
 * hands back the result.
 */
using UnityEngine;
using System.Collections;

public class LoadResource : MonoBehaviour
{
    public static LoadResource thisInstance;

    // Use this for initialization
    void Start()
    {
        thisInstance = this;
    }

    public static System.Collections.IEnumerator LoadResourceRoutine(string objectToLoad)
    {
        Object loadedObject = Instantiate(Resources.Load(objectToLoad));

        yield return loadedObject;
    }
    /// <summary>
    /// Runs on thisInstance, so a LoadResource must have started first or the call throws on null.
    /// </summary>
    public static T Load<T>(string objectToLoad)
    {
        return thisInstance.StartCoroutine<T>(LoadResourceRoutine(objectToLoad)).returnVal;
    }
}
