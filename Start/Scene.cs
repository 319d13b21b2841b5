// What the game's first scene holds, built as the scene would: the objects the scripts find by
// name, tag or singleton, with just the components, children and inspector fields they read. One
// partial file per area; Build calls each area's builder. Art is blank placeholders.
using UnityEngine;

public static partial class Scene
{
    // GameManager.currentBuildTarget, the inspector's choice of build.
    public static GameManager.BuildTargetTypes buildTarget = GameManager.BuildTargetTypes.UnityEditor;

    public static void Build()
    {
        Application.platform = Platform(buildTarget);
        Menu();
        Map();
        Play();
        Editor();
        Voice();
        Quality();
    }

    static RuntimePlatform Platform(GameManager.BuildTargetTypes target)
    {
        switch (target)
        {
            case GameManager.BuildTargetTypes.UnityEditor: return RuntimePlatform.WindowsEditor;
            case GameManager.BuildTargetTypes.WebPlayerKongregate:
            case GameManager.BuildTargetTypes.WebPlayerOther: return RuntimePlatform.WindowsWebPlayer;
            case GameManager.BuildTargetTypes.AndroidGooglePlay:
            case GameManager.BuildTargetTypes.AndroidAmazon:
            case GameManager.BuildTargetTypes.AndroidNook:
            case GameManager.BuildTargetTypes.AndroidOther: return RuntimePlatform.Android;
            default: return RuntimePlatform.WindowsPlayer;
        }
    }

    static Texture2D Texture(string name)
    {
        Texture2D texture = new Texture2D(1, 1);
        texture.name = name;
        return texture;
    }

    static GUISkin Skin(string name)
    {
        GUISkin skin = new GUISkin();
        skin.name = name;
        return skin;
    }
}
