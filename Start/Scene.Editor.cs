// The map builder's side of a map scene: MapObjectsManager with its prefab arrays (the templates
// AddMapObject instantiates, and prefabNotFound for a type it does not know) and the
// MEditSpawnPointM spawn point the editor camera rig is placed at. (The label DragScript moves onto
// the selected object, SelectedObjectIcon, is one of Scene.Quality's.) Each map object is a root
// (named by its id when added) with a child carrying DragScript, a collider and the MeshFilter whose
// bounds EditorCopy steps by.
using UnityEngine;

public static partial class Scene
{
    static void Editor()
    {
        GameObject[] containers = { MapObjectPrefab("ContainerRed", 12, 2.6f, 2.4f), MapObjectPrefab("ContainerBlue", 6, 2.6f, 2.4f) };
        GameObject[] street = { MapObjectPrefab("StreetStraight", 10, 0.2f, 10) };
        GameObject[] concrete = { MapObjectPrefab("ConcreteBlock", 4, 4, 4) };
        GameObject[] concreteStriped = { MapObjectPrefab("ConcreteStripedBlock", 4, 4, 4) };
        GameObject[] tilesGray = { MapObjectPrefab("TilesGrayFloor", 8, 0.2f, 8) };
        GameObject[] tilesBlack = { MapObjectPrefab("TilesBlackFloor", 8, 0.2f, 8) };
        GameObject[] terrains = { MapObjectPrefab("TerrainHill", 40, 10, 40) };
        GameObject[] capturePoints = { MapObjectPrefab("CapturePointMarker", 2, 6, 2) };
        GameObject notFound = MapObjectPrefab("PrefabNotFound", 2, 2, 2);

        mapParts["Editor"] = () =>
        {
            MapObjectsManager manager = new GameObject("MapObjectsManager").AddComponent<MapObjectsManager>();
            manager.Containers = containers;
            manager.Street = street;
            manager.Concrete = concrete;
            manager.ConcreteStriped = concreteStriped;
            manager.TilesGray = tilesGray;
            manager.TilesBlack = tilesBlack;
            manager.Terrains = terrains;
            manager.CapturePoints = capturePoints;
            manager._prefabNotFound = notFound;

            Place("MEditSpawnPointM", "MEditSpawnPointM", new Vector3(0, 20, 0));
        };
    }

    // A map object template: blank art, a box mesh of the given size on the child that DragScript
    // selects the root from.
    static GameObject MapObjectPrefab(string name, float x, float y, float z)
    {
        GameObject mapObject = Engine.Prefab(name);
        GameObject model = Engine.Child(mapObject, "Model");
        model.AddComponent<MeshFilter>().mesh.vertices = new[] { new Vector3(-x / 2, 0, -z / 2), new Vector3(x / 2, y, z / 2) };
        model.AddComponent<MeshRenderer>();
        model.AddComponent<Collider>();
        model.AddComponent<DragScript>();
        return mapObject;
    }
}
