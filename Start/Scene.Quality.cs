// The settings side of the scene. First scene: GameManager's store links, QualityManager (start-up
// resolution list), GameSoundManager with its AudioSource (the map's song, kept across scene loads)
// and GUIDisplay (what a web page sends). The map scene (QualityMap, one of Scene.Map's mapParts):
// the behaviours that follow the graphics settings, MouseLook on the soldier rig, and the level's
// small helpers, each with the inspector fields its code reads.
using UnityEngine;

public static partial class Scene
{
    static void Quality()
    {
        // GameManager's store links are inspector strings not in the checkout: placeholders that
        // name their field, so the link a build target picks shows in the log.
        GameManager manager = GameObject.Find("PlayerIOSettings").GetComponent<GameManager>();
        foreach (string link in new[] { "updateLink", "freeVersionLink", "premiumVersionLink", "freeFutureGoogle", "futureGoogle", "futureAmazon", "zombieGoogle", "zombieAmazon" })
            typeof(GameManager).GetField(link).SetValue(manager, "https://example.com/" + link);

        new GameObject("QualityManager").AddComponent<QualityManager>();

        GameObject sound = new GameObject("GameSoundManager");
        sound.AddComponent<GameSoundManager>().clips = new AudioClip[0];
        sound.AddComponent<AudioSource>();
        sound.AddComponent<DontDestroyThisObject>();

        GameObject display = new GameObject("GUIDisplay");
        GUIDisplay guiDisplay = display.AddComponent<GUIDisplay>();
        guiDisplay.playerIOSettings = GameObject.Find("PlayerIOSettings");
        guiDisplay.skin = Skin("guiDisplaySkin");
        display.AddComponent<DontDestroyThisObject>();

        mapParts["Quality"] = QualityMap;
    }

    static void QualityMap()
    {
        // The rigs' cameras follow the camera quality; the soldier turns with MouseLook (the
        // player's yaw, its camera's pitch) in the Player hierarchy that gets Freeze/UnFreeze.
        VehicleManager vehicles = GameObject.Find("VehicleManager").GetComponent<VehicleManager>();
        foreach (GameObject camera in new[] { vehicles.inActiveFPSCamera, vehicles.soldierFPSCamera, vehicles.helicopterFPSCamera, vehicles.editorCameraFPSCamera })
            camera.AddComponent<CameraQualityController>();
        vehicles.soldierFPSPlayer.AddComponent<MouseLook>().axes = MouseLook.RotationAxes.MouseX;
        vehicles.soldierFPSCamera.AddComponent<MouseLook>().axes = MouseLook.RotationAxes.MouseY;
        // The labels' fallback target while no Player is about.
        vehicles.inActiveFPSPlayer.tag = "TemporaryPlayer";

        GameObject environment = new GameObject("Environment");
        environment.AddComponent<FogQualityController>();
        AmbLightQualityController ambient = environment.AddComponent<AmbLightQualityController>();
        ambient.ambColorAdvanced = new Color(0.4f, 0.4f, 0.4f);
        ambient.ambColorVertexLit = new Color(0.2f, 0.2f, 0.2f);
        DayAndNight dayAndNight = environment.AddComponent<DayAndNight>();
        dayAndNight.bgStatic = dayAndNight.bgTo12Day = new Color(0.5f, 0.6f, 0.7f);
        dayAndNight.fogStatic = dayAndNight.fogTo12Day = new Color(0.6f, 0.6f, 0.6f);
        dayAndNight.bgTo6Neutral = dayAndNight.fogTo6Neutral = new Color(0.3f, 0.3f, 0.4f);
        dayAndNight.bgTo0Night = dayAndNight.fogTo0Night = new Color(0.05f, 0.05f, 0.1f);
        environment.AddComponent<StaticBatcher>();
        environment.AddComponent<CommonTextureDatabase>().textures = new[] { Texture("commonTexture") };
        environment.AddComponent<LoadMapLoaderPrefab>();
        environment.AddComponent<MobileControlsChecker>();
        new GameObject("SkyManager").AddComponent<mset.SkyManager>().GlobalSky = Engine.Child(environment, "Sky").AddComponent<mset.Sky>();

        GameObject sun = new GameObject("Sun");
        sun.AddComponent<Light>();
        sun.AddComponent<LightQualityController>();

        GameObject terrain = new GameObject("Terrain");
        terrain.tag = "Terrain";
        terrain.AddComponent<Terrain>();
        GameObject treeLight = Engine.Child(terrain, "TreeLight");
        terrain.AddComponent<TerrainQualityController>().treeLight = treeLight.AddComponent<Light>();

        House();
        LODTriggers();

        Shown("Clouds").AddComponent<CloudMover>();
        Shown("Foliage", 100).AddComponent<HideMeshByDistance>();
        Label("ItemNameTag", 5).AddComponent<ItemNameTag>();
        Label("AlliedOutpost", 300).AddComponent<AlliedOutpostDistance>();
        Label("CapturePointLabel", 50).AddComponent<CapturePointLabel>();
        Label("SelectedObjectIcon", 0).AddComponent<SelectedObjectIcons>();
        Label("ChatText", 0).AddComponent<chatclear>();
        VertexColoring rock = Part(null, "Rock").AddComponent<VertexColoring>();
        rock.self = true;
        rock.selfColor = new Color(0.4f, 0.35f, 0.3f);

        new GameObject("Debris").AddComponent<DestroyAfter>();
        GameObject spawnGroup = new GameObject("SpawnGroup");
        spawnGroup.AddComponent<DetachChildrenAndDestroy>();
        Engine.Child(spawnGroup, "SpawnedProp");
        GameObject crate = Shown("Crate");
        crate.AddComponent<Rigidbody>();
        crate.AddComponent<Collider>();
        crate.AddComponent<OnCollideRemoveRigidBody>();

        GameObject sunshine = Engine.Prefab("SunshineRays");
        sunshine.AddComponent<Light>();
        new GameObject("Sunshine").AddComponent<LoadSunshine>().prefabToLoad = sunshine;

        GameObject grid = new GameObject("GridBlock");
        GridBlock gridBlock = grid.AddComponent<GridBlock>();
        gridBlock.items = new[] { Engine.Child(grid, "Concrete"), Engine.Child(grid, "Grass") };
        gridBlock.itemsNames = new[] { "Concrete", "Grass" };
        gridBlock.items[1].SetActive(false);

    }

    // A house (tag Building): vertex-coloured parts (HouseCustomizer) and the LOD parts its
    // LODController shows and hides; its collider is what the LOD triggers meet.
    static void House()
    {
        GameObject house = new GameObject("House");
        house.tag = "Building";
        house.AddComponent<Collider>();
        HouseCustomizer customizer = house.AddComponent<HouseCustomizer>();
        customizer.walls = Part(house, "Walls");
        customizer.floor = Part(house, "Floor");
        customizer.roof = Part(house, "Roof");
        customizer.doorFrames = Part(house, "DoorFrames");
        customizer.hardFloors = new[] { Part(house, "HardFloor") };
        customizer.wallColor = new Color(0.8f, 0.8f, 0.7f);
        customizer.floorColor = new Color(0.5f, 0.4f, 0.3f);
        customizer.roofColor = new Color(0.6f, 0.2f, 0.2f);
        customizer.wallColors = new Color32[] { new Color(0.9f, 0.9f, 0.8f), new Color(0.7f, 0.8f, 0.9f) };

        LODController lod = house.AddComponent<LODController>();
        lod.visibilityObjects = new[] { customizer.walls, customizer.roof };
        lod.lodBuildingBox = Part(house, "LODBox");
        lod.lodBuildingFull = Part(house, "LODFull");
        lod.insideDetailObjects = new[] { Part(house, "Furniture") };
        GameObject furnitureCollider = Engine.Child(house, "FurnitureCollider");
        furnitureCollider.AddComponent<Collider>();
        lod.insideDetailColliders = new[] { furnitureCollider };
        lod.insideGameObjects = new[] { Engine.Child(house, "InsideProps") };
    }

    // The trigger spheres that meet buildings (TriggerManager sizes them by the view distance).
    static void LODTriggers()
    {
        GameObject triggers = new GameObject("LODTriggers");
        TriggerManager manager = triggers.AddComponent<TriggerManager>();
        manager.triggerVisibility = Sphere(triggers, "TriggerVisibility", "TriggerVisibility");
        manager.triggerLOD = Sphere(triggers, "TriggerLOD", "TriggerLOD");
        manager.triggerOutsideDetailObjects = Sphere(triggers, "TriggerOutsideDetailObjects", "");
        manager.triggerInsideDetailObjects = Sphere(triggers, "TriggerInsideDetailObjects", "TriggerInsideDetailObjects");
        manager.triggerDoors = Sphere(triggers, "TriggerDoors", "");
    }

    static SphereCollider Sphere(GameObject parent, string name, string methodToCall)
    {
        GameObject sphere = Engine.Child(parent, name);
        sphere.AddComponent<LODTrigger>().methodToCall = methodToCall;
        return sphere.AddComponent<SphereCollider>();
    }

    // An object with a renderer (a blank material), z ahead of where the menu parks the player
    // (GlobalMenuLocation).
    static GameObject Shown(string name, float z = 0)
    {
        GameObject shown = new GameObject(name);
        shown.transform.position = GameObject.Find("GlobalMenuLocation").transform.position + new Vector3(0, 0, z);
        shown.AddComponent<MeshRenderer>();
        return shown;
    }

    // A 3D text label: TextMesh and its renderer.
    static GameObject Label(string name, float z)
    {
        GameObject label = Shown(name, z);
        label.AddComponent<TextMesh>();
        return label;
    }

    // A part with a blank mesh of four vertices and its renderer, under parent (or at the root).
    static GameObject Part(GameObject parent, string name)
    {
        GameObject part = parent != null ? Engine.Child(parent, name) : new GameObject(name);
        part.AddComponent<MeshFilter>().mesh.vertices = new Vector3[4];
        part.AddComponent<MeshRenderer>();
        return part;
    }
}
