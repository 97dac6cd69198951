/*
 * Draws one button on each GUI pass, and clicking it loads the LoginSampleV2 scene by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using PELTARO;

public class LoginSampleConcurrent : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnGUI()
    {
        DrawButton("Continue", () =>
        {
            SceneManager.LoadScene("LoginSampleV2");
        });
    }

    void DrawButton(string tag, System.Action func)
    {
        // GUILayout.Button returns true only for the click event, so func runs once per click.
        if (GUILayout.Button(tag, GUILayout.Width(450), GUILayout.Height(100)))
        {
            func();
        }
    }
}
