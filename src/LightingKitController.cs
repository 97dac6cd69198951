/*
 * Keeps a list of LightingKitHelper components and turns all their GameObjects on or off together.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

public class LightingKitController : MonoBehaviour {

    public List<LightingKitHelper> lightingKitList = new List<LightingKitHelper>();

    private void Awake()
    {
        // Acts on whatever the list holds at Awake; GetListOfLightingKitInChildren replaces it
        // with the helpers found under this object.
        SetActiveList(true);
    }

    public void GetListOfLightingKitInChildren()
    {
        lightingKitList = GetComponentsInChildren<LightingKitHelper>().ToList();
    }

    public void SetActiveList(bool isActive)
    {
        foreach (var l in lightingKitList)
        {
            l.gameObject.SetActive(isActive);
        }
    }
}
