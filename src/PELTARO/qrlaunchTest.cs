/*
 * Shows on screen the last string that CISQRcodeHandler reports; the label starts as the literal
 * null.
 */
using UnityEngine;

namespace PELTARO
{
    public class qrlaunchTest : MonoBehaviour
    {
        private string info = "null";

        private void Start()
        {
            // Subscribed before Init so strings delivered after Init reach this handler; the
            // handler drops any that arrive while the config value is not 1.
            SingletonMonoBehaviourClass<CISQRcodeHandler>.instance.onReceiveQRcodeString += Instance_onReceiveQRcodeString;

            SingletonMonoBehaviourClass<CISQRcodeHandler>.instance.Init();
        }

        private void OnDestroy()
        {
            SingletonMonoBehaviourClass<CISQRcodeHandler>.instance.onReceiveQRcodeString -= Instance_onReceiveQRcodeString;
        }

        private void Instance_onReceiveQRcodeString(string obj)
        {
            info = obj;
        }

        private void Update()
        {
        }

        private void OnGUI()
        {
            GUILayout.Label(info);
        }
    }
}
