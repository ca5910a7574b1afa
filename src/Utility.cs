using UnityEngine;

public static class Utility
{
    /// <summary>
    /// The first object with that name below the parent, active or not, or null.
    /// </summary>
    public static GameObject GetAnyObjectWithName(GameObject parent, string name)
    {
        for (int i = 0; i < parent.transform.childCount; i++)
        {
            GameObject child = parent.transform.GetChild(i).gameObject;
            GameObject found = child.name == name ? child : GetAnyObjectWithName(child, name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }
}
