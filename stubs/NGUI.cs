// Stand-in for the NGUI widgets that the scripts use: they hold what the scripts set, for the
// example and the tests to read; nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = string.Empty;
}

public class UIButton : MonoBehaviour
{
    public string normalSprite, disabledSprite, hoverSprite, pressedSprite;
}

public class UISprite : MonoBehaviour
{
    public Color color;
}

public class UITexture : MonoBehaviour
{
    public Texture mainTexture;
}

public class UIGrid : MonoBehaviour
{
    // Lays the children out in order; with nothing drawn, that keeps them as they are.
    public void Reposition()
    {
    }
}

public static class NGUITools
{
    // An Instantiate of prefab, made parent's child.
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        var child = (GameObject)Object.Instantiate(prefab);
        child.SetParent(parent);
        return child;
    }

    // A new child of parent with a component T.
    public static T AddChild<T>(GameObject parent) where T : Component
    {
        var child = new GameObject(typeof(T).Name);
        child.SetParent(parent);
        return child.AddComponent<T>();
    }
}
