/*
 * Caches this behaviour's GameObject and Transform on first read, so later reads of cacheGameObj
 * and cacheTrans return the stored references.
 */
using UnityEngine;

namespace SolvoVik.Utilities
{
    /// <summary>
    /// A MonoBehaviour that caches its GameObject and Transform.
    /// </summary>
    public class TSBaseBehaviour : MonoBehaviour
    {
        private GameObject _cacheGameObj;
        private Transform _cacheTrans;

        public GameObject cacheGameObj
        {
            get
            {
                // The cache is filled on the first read; Unity's null comparison also refetches it
                // if the stored object has been destroyed.
                if (_cacheGameObj == null)
                {
                    _cacheGameObj = gameObject;
                }
                return _cacheGameObj;
            }
        }

        public Transform cacheTrans
        {
            get
            {
                if (_cacheTrans == null)
                {
                    _cacheTrans = transform;
                }
                return _cacheTrans;
            }
        }
    }
}
