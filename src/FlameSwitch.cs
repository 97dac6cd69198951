/*
 * flameOn shows the flame container and hands flameOff as the callback to TSUtil.WaitForSeconds
 * with a 3.5-second wait.
 */
using UnityEngine;
using SolvoVik.Utilities;

public class FlameSwitch : MonoBehaviour {

    public GameObject flameContainer;

    public void flameOn()
    {
        flameContainer.SetActive(true);
        // Stops any earlier pending callback, so a repeat flameOn restarts the 3.5-second count.
        StopAllCoroutines();
        StartCoroutine(TSUtil.WaitForSeconds(3.5f, () =>
        {
            flameOff();
        }));
    }

    public void flameOff()
    {
        flameContainer.SetActive(false);
    }
}
