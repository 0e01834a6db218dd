using UnityEngine;

// The scene's one T, made on first use when the scene has none.
public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
    static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
                new GameObject(typeof(T).Name).AddComponent<T>();
            return instance;
        }
    }

    protected virtual void Awake()
    {
        instance = (T)this;
    }
}
