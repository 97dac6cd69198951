/*
 * Calls PELTAROFramework.InitLoad once before the first scene loads, through a static startup hook
 * that needs no instance. If the component is ever instantiated, Awake only logs a verification
 * error.
 */
using Debug = UnityEngine.Debug;
namespace PELTARO
{
    [Beebyte.Obfuscator.SkipRename]
    class FrameworkVerifier : UnityEngine.MonoBehaviour
    {
        UnityEngine.Texture2D tex;
        string info;
        UnityEngine.Material mat;
        [Beebyte.Obfuscator.SkipRename]
        [UnityEngine.RuntimeInitializeOnLoadMethod(UnityEngine.RuntimeInitializeLoadType.BeforeSceneLoad)]
        static void InitBeforeSceneLoad()
        {
            PELTAROFramework.InitLoad();
        }

        void Awake()
        {
            Debug.Log("verify peltaro framework error");
        }
    }
}
