/*
 * Gives each subclass T one shared instance. The first access finds an existing component, or
 * creates a persistent GameObject carrying a new one.
 */
using UnityEngine;

public class SingleClass<T> : MonoBehaviour where T: SingleClass<T>
{  
    private static object _lock = new object();
    /// <summary>
    /// These static fields are separate for each closed type T, so quitting only blocks the
    /// singleton types that received OnApplicationQuit.
    /// </summary>
    private static bool applicationIsQuitting = false;
    private static T _instance;
    public static T Instance
    {
        get
        {
            // Once the application is quitting, Instance returns null, so that no new one is
            // created while the objects are torn down.
            if (applicationIsQuitting)
            {
                return default(T);
            }

            // The lock keeps concurrent first accesses from both creating an instance.
            lock(_lock)
            {
                if(_instance ==null)
                {
                    _instance =(T) FindObjectOfType(typeof(T));

                    // If several instances exist, the first one found is returned and no new
                    // object is made.
                    if(FindObjectsOfType(typeof(T)).Length>1)
                    {
                        return _instance;
                    }

                    if( _instance ==null)
                    {             
                        GameObject singleton = new GameObject();
                        _instance=singleton.AddComponent<T>();
                        singleton.name="(singleton)\u00A0"+typeof(T).ToString();

                        // DontDestroyOnLoad keeps the created object across scene loads.
                        DontDestroyOnLoad(singleton);
                       
                    }
                }
                return _instance;
            }
        }
    }
    public void OnApplicationQuit()
    {
        applicationIsQuitting = true;
    }
}
