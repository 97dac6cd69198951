/*
 * Manual test of AnticrackManager: Start registers a callback that logs each reported
 * AnticrackState, and a 300 by 200 on-screen button calls StartCheck, so results appear in the
 * log.
 */
using UnityEngine;
using PELTARO;

public class AnticrackTest : MonoBehaviour {

	// Use this for initialization
	void Start () {

        SingletonMonoBehaviourClass<AnticrackManager>.instance.Init(Instance_OnCheckResult,null);
	}

    private void Instance_OnCheckResult(AnticrackSDKInfo obj, AnticrackState result, string message)
    {
        Debug.Log(result.ToString());
    }

    private void OnGUI()
    {
        if(GUILayout.Button("StartCheck",GUILayout.Width(300),GUILayout.Height(200)))
        {
            SingletonMonoBehaviourClass<AnticrackManager>.instance.StartCheck();
        }
    }
}
