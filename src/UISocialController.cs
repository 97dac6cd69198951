/*
 * Opens and closes the social panel and tracks a connection-in-progress flag. Show creates the
 * view under the UI root on first use, keeps one model across openings, resets it to the global
 * achievement tab each time and brings the view to the front. End runs and clears the close
 * callback, then destroys the view. Connecting(true) sets the flag with a countdown that
 * FixedUpdate decreases, clearing it after connectSetTime seconds unless Connecting(false) comes
 * first.
 */
using UnityEngine;

using SolvoVik.Utilities;
using UnityEngine.SocialPlatforms;

/// <summary>
/// UI social.
/// </summary>
public class UISocialController : Singleton<UISocialController>
{
    System.Action endCallback = null;

    IUISocialModel model = null;
    UISocialView view = null;

    float connectTimer = 0;
    /// <summary>
    /// Timeout in seconds; each Connecting(true) restarts the countdown from this value.
    /// </summary>
    float connectSetTime = 20;
    bool _isConnecting = false;
    public bool isConnecting { get { return _isConnecting; } }


    void FixedUpdate()
    {
        if (_isConnecting)
        {
            connectTimer -= Time.fixedDeltaTime;
            if (connectTimer <= 0)
            {
                Connecting(false);
            }
        }
    }

    public void Show(System.Action callback)
    {
        if (null == view)
        {
            view = TSUtil.InstantiateForUGUI(SRResources.Prefabs.UISocial.Load(), TSRootBehaviour<UIRootController>.Instance.transform).GetComponent<UISocialView>();
        }

        if (null == model)
        {
            model = new UISocialModel();
        }

        endCallback = callback;

        model.tab = EnumUISocialTab.Achievement;
        model.userScope = UserScope.Global;

        view.Show(this, model);
        view.transform.SetAsLastSibling();
    }

    public void End()
    {
        if (null != endCallback)
        {
            endCallback();
        }
        // Cleared after the call so a second End does not run the callback again.
        endCallback = null;

        if (null != view)
        {
            Destroy(view.gameObject);
            view = null;
        }
    }

    public void Connecting(bool start)
    {
        if (start)
        {
            _isConnecting = true;
            connectTimer = connectSetTime;
        }
        else
        {
            _isConnecting = false;
            connectTimer = 0;
        }
    }
}
