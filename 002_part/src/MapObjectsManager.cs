/*
 * Turns eight inspector arrays of prefabs into one static, name-keyed table of MapObject
 * templates. Each template is tagged with the category of the array it came from. Awake fills the
 * table and publishes the fallback prefab, and GetMapObjectTemplateByName reads the table,
 * returning null for unknown names.
 */
using UnityEngine;
using System.Collections.Generic;

public class MapObjectsManager : MonoBehaviour {
    public GameObject[] Containers;
    public GameObject[] Street;
    public GameObject[] Concrete;
    public GameObject[] ConcreteStriped;
    public GameObject[] TilesGray;
    public GameObject[] TilesBlack;
    public GameObject[] Terrains;
    public GameObject[] CapturePoints;

    public static Dictionary<string, MapObject> itemsDictionary;
    public static GameObject prefabNotFound;
    public GameObject _prefabNotFound;
    bool colliderEnabled;
    public static MapObjectsManager thisInstance;
    void Awake()
    {
        prefabNotFound = _prefabNotFound;

        // The static table is replaced on each Awake, so the last manager to wake supplies the
        // templates for all readers.
        itemsDictionary = new Dictionary<string, MapObject>();

        AddToDictionary(Containers, itemsDictionary, "Containers");
        AddToDictionary(Street, itemsDictionary, "Street");
        AddToDictionary(Concrete, itemsDictionary, "Concrete");
        AddToDictionary(ConcreteStriped, itemsDictionary, "ConcreteStriped");
        AddToDictionary(TilesGray, itemsDictionary, "TilesGray");
        AddToDictionary(TilesBlack, itemsDictionary, "TilesBlack");
        // Category labels are written here and need not match the field name: items from Terrains
        // get "Terrain".
        AddToDictionary(Terrains, itemsDictionary, "Terrain");
        AddToDictionary(CapturePoints, itemsDictionary, "CapturePoints");
    }

    void AddToDictionary(GameObject[] PassedGOArray, Dictionary<string, MapObject> PassedDictionary, string passedArrayNameCategory)
    {
        for (int i = 0; i < PassedGOArray.Length; i++)
        {
            // A name already present is skipped, so the first array in Awake's order wins. For
            // example, a container and a terrain with the same name keep category "Containers".
            if (!PassedDictionary.ContainsKey(PassedGOArray[i].name))
            {
                MapObject newMapObject = new MapObject();
                newMapObject.moGameObject = PassedGOArray[i];
                newMapObject.objectType = PassedGOArray[i].name;
                newMapObject.categoryType = passedArrayNameCategory;
                PassedDictionary.Add(PassedGOArray[i].name, newMapObject);
            }
        }

    }
    // Use this for initialization
    void Start()
    {
        thisInstance = this;
    }
    public MapObject GetMapObjectTemplateByName(string name)
    {
        // The table is null until some manager's Awake has run.
        if (itemsDictionary == null) { return null; }

        if (!itemsDictionary.ContainsKey(name))
        {
            return null;
        }
        return itemsDictionary[name];
    }
}
