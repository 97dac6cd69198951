/*
 * Holds two prefab references and a static instance slot, and has no behaviour.
 */
using UnityEngine;

public class GoogleAnalyticsChecker : MonoBehaviour {
    public GameObject defaultPrefab;
    public GameObject amazonUGPrefab;
    public static GoogleAnalyticsChecker instance = null;
}
