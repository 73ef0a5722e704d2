using UnityEngine;
using System.Collections.Generic;

public class CommonFunction
{
    /// <summary>
    /// get all the children of the game object and their children, not the object itself
    /// </summary>
    /// <param name="parent"></param>
    /// <returns></returns>
    public static List<GameObject> GetAllChilds(GameObject parent)
    {
        List<GameObject> allChilds = new List<GameObject>();
        for (int i = 0; i < parent.transform.childCount; i++)
        {
            GameObject child = parent.transform.GetChild(i).gameObject;
            allChilds.Add(child);
            allChilds.AddRange(GetAllChilds(child));
        }
        return allChilds;
    }
}
