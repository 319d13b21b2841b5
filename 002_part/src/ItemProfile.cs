/*
 * Holds a GameObject with an integer and a string type value; the string starts empty.
 */
using UnityEngine;

public class ItemProfile
{
    public GameObject gameObject;
    public int itemTypeInt;
    public string itemTypeString = string.Empty;
}
