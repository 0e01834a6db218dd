/*
 * Holds data only: background textures and a list of packages, each an item texture with a package
 * name. The scene fills the singleton's fields, and nothing here reads them.
 */
using System.Collections.Generic;
using UnityEngine;

public class MoreGamePackage
{
    public Texture itemBGTexture;
    public string aosPackage = string.Empty;
}

// The scene sets its textures and packages.
public class MoreGameManager : MonoSingleton<MoreGameManager>
{
    public Texture mainBGTexture;
    public Texture closeBGTexture;
    public Texture moreBGTexture;
    public Texture startBGTexture;
    public Texture itemBackBGTexture;
    public Texture gotItTexture;

    public List<MoreGamePackage> moreGamePackages = new List<MoreGamePackage>();
}
