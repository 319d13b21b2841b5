// The in-room play side of a map scene: the capture points A-E (CapturePointID0..4, tagged
// CapturePoint, placed in the scene so that their Start has renamed them before a CTP room's
// SceneSetup reads them), a pickup point and an NPC spawn point near team 1's spawn point, a
// helicopter beside the pickup point (a vehicle object the server names), ItemManager and
// NPCManager with the prefabs PickupItemPoint and NPCSpawnPoint instantiate, and the player
// proxy's helicopter parts off, as on foot.
using UnityEngine;

public static partial class Scene
{
    static void Play()
    {
        GameObject[] items = { Item("ItemPainKillers"), Item("ItemAntibiotics"), Item("ItemMoney"), Item("ItemWeaponUnknown"), Item("ItemAxe") };
        // The NPC's own scripts (damage, detonation) are not in the checkout: the prefab is blank.
        GameObject[] npcs = { Engine.Prefab("NPCZombieBasic") };
        // The player proxy's helicopter is off until its player flies (type 2), then heard.
        NetworkVehicleManager vehicle = GameObject.Find("PlayerIOSettings").GetComponent<GameManager>().PlayerPrefab.GetComponentInChildren<NetworkVehicleManager>();
        vehicle.helicopterObject.GetComponent<MeshRenderer>().enabled = false;
        vehicle.helicopterObject.GetComponent<AudioSource>().clip = new AudioClip("helicopterRotor", 2f);
        vehicle.helicopterCollider.GetComponent<Collider>().enabled = false;

        mapParts["Play"] = () =>
        {
            Vector3[] points = { new Vector3(110, 10, 110), new Vector3(-110, 10, -110), new Vector3(150, 10, -150), new Vector3(-150, 10, 150), new Vector3(0, 10, 220) };
            for (int i = 0; i < points.Length; i++)
            {
                GameObject go = new GameObject("CapturePointID" + i);
                CapturePoint capturePoint = go.AddComponent<CapturePoint>();
                capturePoint.nameTag = Label(go, "NameTag");
                capturePoint.percentTag = Label(go, "PercentTag");
                go.tag = "CapturePoint";
                go.transform.position = points[i];
            }

            new GameObject("ItemManager").AddComponent<ItemManager>().items = items;
            new GameObject("NPCManager").AddComponent<NPCManager>().npcPrefabs = npcs;
            new GameObject("PickupItemPoint").AddComponent<PickupItemPoint>().transform.position = new Vector3(100, 10, 112);
            new GameObject("NPCSpawnPoint").AddComponent<NPCSpawnPoint>().transform.position = new Vector3(150, 10, 150);
            new GameObject("MapHelicopter1").transform.position = new Vector3(100, 10, 114);
        };
    }

    // An item the pickup point shows: its name tag is the child NameTag's text.
    static GameObject Item(string name)
    {
        GameObject item = Engine.Prefab(name);
        item.AddComponent<NameTagText>();
        Label(item, "NameTag");
        return item;
    }

    static GameObject Label(GameObject parent, string name)
    {
        GameObject label = Engine.Child(parent, name);
        label.AddComponent<TextMesh>();
        label.AddComponent<MeshRenderer>();
        return label;
    }
}
