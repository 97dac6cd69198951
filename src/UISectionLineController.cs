#define DEF_DISABLE_DEBUGLOG
using UnityEngine;
using UnityEngine.SceneManagement;

using SolvoVik.Utilities;

using DG.Tweening;

#if DEF_DISABLE_DEBUGLOG
using Debug = SolvoVik.Utilities.TSNoDebug;
#endif

public class UISectionLineController : MonoBehaviour {

    public GameObject lineHorizontal;
    public GameObject lineVertical;
}
