/*
 * Asset holding a list of named themes, each with good and bad colors, a sprite prefab path, and
 * five description strings.
 */
using UnityEngine;
using System.Collections.Generic;
[System.Serializable]
public class ThemeHolder : UnityEngine.ScriptableObject
{
    public List<Theme> ThemeList;
}

[System.Serializable]
public class Theme
{
    public string Name;

    public Color Color_Good;
    public Color Color_Bad;
    public string SpritePrefabPath;
    public string[] Des = new string[5];
}
