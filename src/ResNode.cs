using UnityEngine;

public class ResNode
{
    /// <summary>
    /// for test,not be sure which used in the editor.
    /// </summary>
    public UnityEngine.Object material;
    public UnityEngine.Object texture;

    /// <summary>
    /// main file
    /// </summary>
    public string strName;

    /// <summary>
    /// Material and texture share the node's name in separate folders under Resources; either load
    /// yields null when no asset exists there.
    /// </summary>
    public ResNode(string name)
    {
        strName = name;
        material = UnityEngine.Resources.Load("Res/Materials/" + name);
        texture = UnityEngine.Resources.Load("Res/Texture/" + name);
    }

    public void OnDestroy()
    {
        UnityEngine.Resources.UnloadAsset(material);
        UnityEngine.Resources.UnloadAsset(texture);
    }
}
