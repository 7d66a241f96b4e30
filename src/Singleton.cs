using UnityEngine;

/// <summary>
/// Gives the one live T: the one in the scene, else a new object holding T that is kept across
/// scene loads.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<T>();
            }
            if (instance == null)
            {
                GameObject holder = new GameObject(typeof(T).Name);
                instance = holder.AddComponent<T>();
                DontDestroyOnLoad(holder);
            }
            return instance;
        }
    }
}
