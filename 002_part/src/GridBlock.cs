/*
 * Shows one of several child variants of a grid block at a time, chosen by name. Awake indexes the
 * items array by GameObject name; SetGridBlockTypeByString stores a new type, hides every item,
 * then activates the item named after it.
 */
using UnityEngine;
using System.Collections.Generic;

public class GridBlock : MonoBehaviour
{
    public GameObject[] items;
    public string[] itemsNames;
    /// <summary>
    /// If two items share a name, the first one in the array wins.
    /// </summary>
    Dictionary<string, GameObject> _items;
    bool colliderEnabled;
    public static GridBlock thisInstance;

    /// <summary>
    /// The default is "Concrete", so passing "Concrete" first changes nothing and activates no
    /// item.
    /// </summary>
    [System.NonSerialized]
    public string currentBlockType = "Concrete";

    void Awake()
    {
        _items = new Dictionary<string, GameObject>();
        for (int i = 0; i < items.Length; i++)
        {
            if (!_items.ContainsKey(items[i].name))
            {
                _items.Add(items[i].name, items[i]);
            }
        }
    }
    // Use this for initialization
    void Start()
    {
        thisInstance = this;
    }
    public GameObject GetItemByName(string name)
    {
        // Returns null before Awake has run or for an unknown name.
        if (_items == null) { return null; }

        if (!_items.ContainsKey(name))
        {
            return null;
        }
        return _items[name];
    }

    public void SetGridBlockTypeByString(string passedBlockType)
    {
        Debug.Log("setting SetGridBlockType = " + passedBlockType);
        if (passedBlockType != currentBlockType)
        {
            currentBlockType = passedBlockType;
            DisabledAllTypes();
            UpdateBlockType();
        }
    }

    public void UpdateBlockType()
    {
        // This indexes the dictionary directly, so a type with no matching item name throws
        // KeyNotFoundException.
        _items[currentBlockType].SetActive(true);
    }

    void DisabledAllTypes()
    {
        for (int i = 0; i < items.Length; i++)
        {
            items[i].SetActive(false);
        }
    }

    void ToggleColliders()
    {
        colliderEnabled = !colliderEnabled;
        for (int i = 0; i < items.Length; i++)
        {
            items[i].SetActive(false);
        }
    }
}
