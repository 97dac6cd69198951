#define DEF_DISABLE_DEBUGLOG
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Experimental.Rendering.PostProcessing;

using SolvoVik.Utilities;

using DG.Tweening;

#if DEF_DISABLE_DEBUGLOG
using Debug = SolvoVik.Utilities.TSNoDebug;
using UnityEngine.Analytics;
#endif

public class UISectionLineController : MonoBehaviour {

    public GameObject lineHorizontal;
    public GameObject lineVertical;
}
