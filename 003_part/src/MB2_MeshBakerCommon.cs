/*
 * Declares the option enums and the progress-callback delegate used by the mesh baking code.
 */
using UnityEngine;

public enum MB_ObjsToCombineTypes
{
    prefabOnly = 0,
    sceneObjOnly = 1,
    dontCare = 2,
}

public enum MB_RenderType
{
    meshRenderer = 0,
    skinnedMeshRenderer = 1,
}

public enum MB_OutputOptions
{
    bakeIntoPrefab = 0,
    bakeMeshsInPlace = 1,
    bakeTextureAtlasesOnly = 2,
    bakeIntoSceneObject = 3
}

/// <summary>
/// Same-named members have different numbers than in MB_OutputOptions, such as bakeIntoPrefab being
/// 2 here and 0 there, so an integer cast between the two enums changes the option.
/// </summary>
public enum MB2_OutputOptions
{
    bakeIntoSceneObject = 0,
    bakeMeshAssetsInPlace = 1,
    bakeIntoPrefab = 2,
}

public enum MB2_LightmapOptions
{
    preserve_current_lightmapping = 0,
    /// <summary>
    /// Members after the first take implicit values, so ignore_UV2 is 1 and generate_new_UV2_layout
    /// is 3.
    /// </summary>
    ignore_UV2,
    copy_UV2_unchanged,
    generate_new_UV2_layout
}

public delegate void ProgressUpdateDelegate(string msg, float progress);
