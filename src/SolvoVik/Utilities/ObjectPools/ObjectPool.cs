/*
 * Hands out prefab copies as components. It reuses any inactive copy in objPool before
 * instantiating a new one under this transform. Returning a copy deactivates it and records it in
 * the list. Being inactive is the only sign that a copy is free, so an object that is deactivated
 * elsewhere is handed out again.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SolvoVik.Utilities.ObjectPools
{
    /// <summary>
    /// Copies of a prefab kept under this object: a returned copy is hidden and handed out again.
    /// </summary>
    public class ObjectPool : MonoBehaviour
    {
        public GameObject prefab;
        public List<GameObject> objPool = new List<GameObject>();

        public T GetPoolObject<T>() where T : Component
        {
            GameObject obj = null;
            for (int i = 0; i < objPool.Count; i++)
            {
                // Destroyed entries compare equal to null and are skipped, but they stay in the
                // list.
                if (objPool[i] != null && !objPool[i].activeSelf)
                {
                    obj = objPool[i];
                    break;
                }
            }
            if (obj == null)
            {
                obj = Instantiate(prefab, transform, false);
                objPool.Add(obj);
            }
            obj.SetActive(true);
            return obj.GetComponent<T>();
        }

        public void ReturnPoolObject(GameObject obj)
        {
            if (obj == null)
            {
                return;
            }
            obj.SetActive(false);
            if (!objPool.Contains(obj))
            {
                objPool.Add(obj);
            }
        }
    }
}
