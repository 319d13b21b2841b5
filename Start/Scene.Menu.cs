// The menu side of the scene: PlayerIOSettings (GameManager, GameManagerMenu, the scene loader,
// kept across scene loads) and MapLoader (MapManager).
using UnityEngine;

public static partial class Scene
{
    static void Menu()
    {
        GameObject settings = new GameObject("PlayerIOSettings");
        GameManager gameManager = settings.AddComponent<GameManager>();
        gameManager.currentBuildTarget = buildTarget;
        // The free build: nothing here has bought the premium version.
        gameManager.thisVersionIsPremium = false;
        GameManagerMenu menu = settings.AddComponent<GameManagerMenu>();
        menu.gameManager = gameManager;
        menu.assetBundleSceneLoader = settings.AddComponent<AssetBundleSceneLoader>();
        menu.loginMenuBG = Texture("loginMenuBG");
        menu.bgBlack = Texture("bgBlack");
        menu.loadingMapLogo = Texture("loadingMapLogo");
        menu.chatSkin = Skin("chatSkin");
        menu.miniEventSkin = Skin("miniEventSkin");
        menu.loginSkin = Skin("loginSkin");
        menu.globalMenuSkin = Skin("globalMenuSkin");
        menu.editorMenuSkin = Skin("editorMenuSkin");
        menu.titleMenuSkin = Skin("titleMenuSkin");
        menu.createServerGuiSkin = Skin("createServerGuiSkin");
        settings.AddComponent<DontDestroyThisObject>();

        GameObject mapLoader = new GameObject("MapLoader");
        mapLoader.AddComponent<MapManager>();
    }
}
