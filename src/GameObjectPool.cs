/*
 * Recycles GameObjects in per-name lists of inactive instances. GetPool reuses the front instance
 * or instantiates a new one. IntoPool deactivates an object and stores it for reuse.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameObjectPool : MonoBehaviour
{
    public static GameObjectPool instance;
    Dictionary<string, List<GameObject>> pool = new Dictionary<string, List<GameObject>>();

    private void Awake()
    {
        instance = this;
    }

    //对象池获得gameobj对象池得物体
    public GameObject GetPool(GameObject go, Vector3 position)
    {
        // Instantiate appends (Clone) to names, so this key matches the name of objects later
        // handed to IntoPool.
        string name = go.name + "(Clone)";
        GameObject g;
        if (pool.ContainsKey(name) && pool[name].Count > 0) //判断这个物体是否已经在在池子里
        {
            g = pool[name][0];
            pool[name].RemoveAt(0);
        }
        else if (pool.ContainsKey(name) && pool[name].Count <= 0)
        {

            g = Instantiate(go, position, Quaternion.identity);
        }
        else
        {
            g = Instantiate(go, position, Quaternion.identity);

            pool.Add(name, new List<GameObject>());
        }
        g.SetActive(true);
        g.transform.position = position;
        return g;
    }
    public void IntoPool(GameObject go)
    {
        string name = go.name;
        // Throws if the name has no list, which happens for objects not created through GetPool.
        pool[name].Add(go);
        go.SetActive(false);
    }
}
