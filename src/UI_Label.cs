/*
 * Small UI text effects built on Unity's Text and DOTween: placing an object below a text's
 * rendered height, typing text in after a pause, showing random numbers every frame, swapping two
 * localized strings, and looping a text colour between two values.
 */
#define DEF_DISABLE_DEBUGLOG

using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;

/// <summary>
/// 특정 요소의 y축을 택스트 사이즈와 맞춰서 올리기
/// </summary>
public class UISticktoBottom : MonoBehaviour
{
    public Text referenceText;
    public float Padding;

    void Start() 
    {
        Vector3 tempLocalPos = transform.localPosition;
        // Example: a reference text at y=0 with preferred height 40 and Padding 10 gives y=-50, so
        // this object sits just under the text.
        tempLocalPos.y = -referenceText.preferredHeight - Padding + referenceText.transform.localPosition.y;
        transform.localPosition = tempLocalPos;
    }
}

/// <summary>
/// 텍스트 좌, 우 정렬 후 연출
/// </summary>
public class UITextRun : MonoBehaviour
{
    public Text txtObject;
    public ContentSizeFitter txtFitter;

    Sequence textSeq;
    string textString;

    [ContextMenu("TEST")]
    void runText()
    {
        // Disabling the fitter keeps the layout from resizing as each character is typed;
        // enableFitter turns it back on after the trailing pause.
        txtFitter.enabled = false;

        textString = txtObject.text;
        txtObject.text = string.Empty;

        textSeq = DOTween.Sequence();

        textSeq.AppendInterval(0.3f);

        textSeq.Append(txtObject.DOText(textString, 0.3f));

        textSeq.AppendInterval(0.3f);
        textSeq.AppendCallback(enableFitter);
    }

    void disableFitter()
    {
        txtFitter.enabled = false;
    }

    void enableFitter()
    {
        txtFitter.enabled = true;
    }
}


public class UITextRunLeftAlign : MonoBehaviour
{
    public Text txtObject;

    string textString;

    public Tweener tweener = null;

    [ContextMenu("TEST")]
    void runText()
    {
        textString = txtObject.text;
        txtObject.text = string.Empty;

        tweener = txtObject.DOText(textString, 0.3f).SetDelay(0.3f);
    }
}


public class UITextScrambler : MonoBehaviour
{
    int scrambleText;
    Text textObject;

    void OnEnable()
    {
        textObject = gameObject.GetComponent<Text>();
    }

    /// <summary>
    /// 숫자 스쿰블
    /// </summary>
    void Update()
    {
        // Random.Range with int arguments excludes the upper bound, so the shown values run from
        // 100 to 998.
        scrambleText = Random.Range(100, 999);
        textObject.text = scrambleText.ToString();
    }
}

public class UITextSwap : MonoBehaviour
{
    public string[] stringKeys;
    public GameObject textObject;

    Sequence sequence;

    Text changeTxt;

    void OnEnable()
    {
        if (null == changeTxt)
        {
            changeTxt = textObject.GetComponent<Text>();
        }
        changeTxt.text = LocalizationManager.Instance.GetLocalizationString(stringKeys[0]);
    }

    public void effect()
    {
        // Needs at least two keys: index 0 is shown on enable and index 1 is typed in here, using
        // the changeTxt that OnEnable cached.
        string connectText = LocalizationManager.Instance.GetLocalizationString(stringKeys[1]);
        sequence = DOTween.Sequence();
        sequence.AppendInterval(0.4f);
        sequence.Append(changeTxt.DOText(connectText, 0.3f));
    }
}

public class UITextYoYoBlink : MonoBehaviour
{
    public Color colorBright;
    public Color colorDark;
    public float changeTime;

    Text blinkText;

    void OnEnable()
    {
        blinkText = gameObject.GetComponent<Text>();

        // Killing tweens on this Text first stops repeated enables from stacking loops; the loop
        // then fades from bright to dark and back forever.
        DOTween.Kill(blinkText);

        blinkText.color = colorBright;

        blinkText.DOColor(colorDark, changeTime).SetLoops(-1, LoopType.Yoyo);
    }

    void OnDisable()
    {
        DOTween.Kill(blinkText);
    }
}
