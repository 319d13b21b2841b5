// The map side of the scene: the scenes the scene loader loads ("MainAssets" first, then the map's
// scene), what a map scene holds that the scripts find by name, tag or singleton (GlobalPlayerHealth,
// VehicleManager with its rigs and cameras, BoundaryManager, GlobalMenuLocation(T2), the spawn
// points, ScenePackageManager with its packages, the WeaponManager tag), and the prefabs
// GameManager instantiates (player proxy, dead splash, bullets). Other areas add what their part of
// a map scene holds to mapParts (keyed by area, so building the scene again replaces, not repeats);
// Build runs Map right after Menu, so the areas after it can add to these prefabs.
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class Scene
{
    // The scenes of MapManager's profiles, and the map builder's edit scene of "Dockyard".
    public static readonly string[] mapScenes = { "ZombieInfestedMountains", "Dockyard", "DockyardEdit" };

    // Run after the map's own objects, each time a map scene loads.
    public static readonly Dictionary<string, Action> mapParts = new Dictionary<string, Action>();

    static void Map()
    {
        // Nothing in MainAssets is found by the scripts: it is loaded once before the first map.
        Engine.RegisterScene("MainAssets", () => { });
        foreach (string scene in mapScenes) Engine.RegisterScene(scene, MapScene);

        GameManager gameManager = GameObject.Find("PlayerIOSettings").GetComponent<GameManager>();
        gameManager.PlayerPrefab = PlayerPrefab();
        gameManager.DeadSplashPrefab = Engine.Prefab("DeadSplash");
        gameManager.DeadSplashPrefab.AddComponent<SimpleDeadBody>();
        gameManager.allyBulletPrefab = Engine.Prefab("AllyBullet");
        gameManager.allyBulletPrefab.AddComponent<SimpleBullet>();
        gameManager.enemyBulletPrefab = Engine.Prefab("EnemyBullet");
        gameManager.enemyBulletPrefab.AddComponent<SimpleBullet>();
    }

    static void MapScene()
    {
        GameObject health = new GameObject("GlobalPlayerHealth");
        GlobalPlayerHealth playerHealth = health.AddComponent<GlobalPlayerHealth>();
        health.AddComponent<AudioSource>();
        playerHealth.painLittle = new AudioClip("painLittle", 0.5f);
        playerHealth.painBig = new AudioClip("painBig", 0.5f);
        playerHealth.die = new AudioClip("die", 1f);
        playerHealth.guiHealthOnCamera = Engine.Child(health, "HealthOverlay");
        playerHealth.guiHealthOnCamera.AddComponent<GUITexture>();

        GameObject rigs = new GameObject("VehicleManager");
        VehicleManager vehicles = rigs.AddComponent<VehicleManager>();
        vehicles.inActiveFPSPlayer = Rig(rigs, "InActive", null, out vehicles.inActiveFPSCamera);
        vehicles.soldierFPSControls = Engine.Child(rigs, "SoldierControls");
        vehicles.soldierFPSPlayer = Rig(rigs, "Soldier", "Player", out vehicles.soldierFPSCamera);
        vehicles.helicopterFPSControls = Engine.Child(rigs, "HelicopterControls");
        vehicles.helicopterFPSPlayer = Rig(rigs, "Helicopter", "Player", out vehicles.helicopterFPSCamera);
        vehicles.editorCameraFPSControls = Engine.Child(rigs, "EditorCameraControls");
        vehicles.editorCameraFPSPlayer = Rig(rigs, "EditorCamera", null, out vehicles.editorCameraFPSCamera);
        foreach (GameObject off in new[] { vehicles.soldierFPSControls, vehicles.soldierFPSPlayer, vehicles.helicopterFPSControls,
            vehicles.helicopterFPSPlayer, vehicles.editorCameraFPSControls, vehicles.editorCameraFPSPlayer })
            off.SetActive(false);
        new GameObject("WeaponManager").tag = "WeaponManager";

        GameObject boundaries = new GameObject("BoundaryManager");
        BoundaryManager boundary = boundaries.AddComponent<BoundaryManager>();
        boundary.soldierBoundaries = Engine.Child(boundaries, "SoldierBoundaries");
        boundary.helicopterBoundaries = Engine.Child(boundaries, "HelicopterBoundaries");
        boundary.helicopterBoundaries.SetActive(false);

        new GameObject("GlobalMenuLocation").transform.position = new Vector3(0, 200, 0);
        new GameObject("GlobalMenuLocationT2").transform.position = new Vector3(0, 200, 50);
        Place("LevelSpawnPoint", "LevelSpawnPoint", new Vector3(100, 10, 100));
        Place("LevelSpawnPointT2", "LevelSpawnPointT2", new Vector3(-100, 10, -100));

        GameObject packages = new GameObject("ScenePackageManager");
        ScenePackageManager packageManager = packages.AddComponent<ScenePackageManager>();
        packageManager.referenceMMOPackage = Engine.Child(packages, "MMOPackage");
        packageManager.referenceTDMPackage = Engine.Child(packages, "TDMPackage");
        packageManager.referenceCTPPackage = Engine.Child(packages, "CTPPackage");
        foreach (GameObject package in new[] { packageManager.referenceMMOPackage, packageManager.referenceTDMPackage, packageManager.referenceCTPPackage })
            package.SetActive(false);

        foreach (Action part in mapParts.Values) part();
    }

    // A player rig of VehicleManager (player object, its camera, tagged MainCamera, as a child).
    static GameObject Rig(GameObject parent, string name, string tag, out GameObject camera)
    {
        GameObject player = Engine.Child(parent, name + "FPSPlayer");
        if (tag != null) player.tag = tag;
        camera = Engine.Child(player, name + "FPSCamera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        return player;
    }

    static GameObject Place(string name, string tag, Vector3 position)
    {
        GameObject go = new GameObject(name);
        go.tag = tag;
        go.transform.position = position;
        return go;
    }

    // GameManager.PlayerPrefab: another player's proxy, as PlayerJoined, Move, ShootingUpdate and
    // the proxy's own scripts read it.
    static GameObject PlayerPrefab()
    {
        GameObject proxy = Engine.Prefab("NetworkPlayer");
        AnimationC animation = proxy.AddComponent<AnimationC>();
        QuickLODController2 lod = proxy.AddComponent<QuickLODController2>();
        animation.quickLODController2 = lod;
        animation.lod0 = lod.lod0 = Engine.Child(proxy, "LOD0");
        animation.lod1 = lod.lod1 = Engine.Child(proxy, "LOD1");
        animation.lod0.AddComponent<Animation>();
        animation.lod1.AddComponent<Animation>();
        NetworkPlayerSounds sounds = proxy.AddComponent<NetworkPlayerSounds>();
        sounds.footAudioSource = proxy.AddComponent<AudioSource>();
        sounds.woodSteps = new[] { new AudioClip("woodStep", 0.3f) };
        sounds.metalSteps = new[] { new AudioClip("metalStep", 0.3f) };
        sounds.concreteSteps = new[] { new AudioClip("concreteStep", 0.3f) };
        sounds.sandSteps = new[] { new AudioClip("sandStep", 0.3f) };
        sounds.m4ShootingSound = new AudioClip("m4Shooting", 0.2f);
        foreach (string tag in new[] { "NameTag", "TeamIcon" })
        {
            GameObject label = Engine.Child(proxy, tag);
            label.AddComponent<TextMesh>();
            label.AddComponent<MeshRenderer>();
            label.AddComponent<NetworkNameTagController>();
        }
        NetworkVehicleManager vehicle = Engine.Child(proxy, "NetworkVehicleManager").AddComponent<NetworkVehicleManager>();
        vehicle.helicopterObject = Engine.Child(vehicle.gameObject, "Helicopter");
        vehicle.helicopterObject.AddComponent<MeshRenderer>();
        vehicle.helicopterObject.AddComponent<AudioSource>();
        vehicle.helicopterCollider = Engine.Child(vehicle.gameObject, "HelicopterCollider");
        vehicle.helicopterCollider.AddComponent<Collider>();
        return proxy;
    }
}
