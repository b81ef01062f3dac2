using UnityEngine;

/// <summary>
/// A component of which one instance lives for the whole game. Instance finds the one in the
/// scene, or makes it on a new GameObject that survives scene loads.
/// </summary>
public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<T>();
                if (instance == null)
                {
                    GameObject go = new GameObject(typeof(T).Name);
                    DontDestroyOnLoad(go);
                    instance = go.AddComponent<T>();
                }
                instance.Init();
            }
            return instance;
        }
    }

    /// <summary>
    /// Runs once when Instance first finds or makes the instance.
    /// </summary>
    protected virtual void Init()
    {
    }
}
