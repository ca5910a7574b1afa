using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps its object across scene loads until DestroyAllPersistent.
/// </summary>
public class MakePersistent : MonoBehaviour
{
    private static List<GameObject> persistentObjects = new List<GameObject>();

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        persistentObjects.Add(gameObject);
    }

    public static void DestroyAllPersistent()
    {
        foreach (GameObject persistentObject in persistentObjects)
        {
            Destroy(persistentObject);
        }
        persistentObjects.Clear();
    }
}
