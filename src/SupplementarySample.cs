/*
 * Sample screen that drives SupplementaryManager. It picks a gallery image, shows it and decodes a
 * QR code from it, or it starts a live camera scan shown in rawimage and kept upright each frame.
 */
using PELTARO;
using UnityEngine;
using UnityEngine.UI;

public class SupplementarySample : MonoBehaviour
{
    private Rect screenRect;

    public Text qrscantext;

    public void OpenPicLibrary()
    {

         SupplementaryManager.BrowseImage( (result, message, tex2d, ori) => {
            if (result == "OK")
            {
                Debug.Log("File path:" + message);
                if ( rawimage != null)
                {
                    rawimage.texture = tex2d;
                }

                if (qrscantext != null)
                {
                    // Decodes from a second texture loaded from the returned path and destroys it
                    // right away; the picked texture stays on rawimage.
                    Texture2D inputimg = new Texture2D(1, 1);
                    byte[] fileData = System.IO.File.ReadAllBytes(message);
                    inputimg.LoadImage(fileData); 
                    qrscantext.text = SingletonMonoBehaviourClass<SupplementaryManager>.instance.DecodeQR(inputimg);
                    Destroy(inputimg);
                }
            }
            else
            {
                Debug.Log("Error:" + message);
            }
        });
    }

    // Use this for initialization
    void Start()
    {
        SingletonMonoBehaviourClass<SupplementaryManager>.instance.Init(null, null);

    }

    public void StartQRScan()
    {
        // When a decode succeeds, the manager stops the scan before calling back, so each start
        // yields at most one result.
        SingletonMonoBehaviourClass<SupplementaryManager>.instance.StartQRLiteScan((result, qrtext) => {
            if (qrscantext != null)
            {
                qrscantext.text = qrtext;
            }
        });


        screenRect = new Rect (0, 0, Screen.width, Screen.height);
        // Read after StartQRLiteScan, which creates camTexture on first use; before that it is
        // null.
        rawimage.texture = SingletonMonoBehaviourClass<SupplementaryManager>.instance.camTexture;
        rawimage.material.mainTexture = SingletonMonoBehaviourClass<SupplementaryManager>.instance.camTexture;

        baseRotation = rawimage.transform.rotation;


    }

    void OnGUI()
    {
    }


    void Update()
    {
        // Counter-rotates the image by the camera's videoRotationAngle, relative to the rotation
        // captured when the scan started.
        if (SingletonMonoBehaviourClass<SupplementaryManager>.instance.camTexture != null)
        {
            rawimage.transform.rotation = baseRotation * Quaternion.AngleAxis(
                    -SingletonMonoBehaviourClass<SupplementaryManager>.instance.camTexture.videoRotationAngle, Vector3.forward);

        }
    }

    public UnityEngine.Quaternion baseRotation;

    public UnityEngine.UI.RawImage rawimage;
}
