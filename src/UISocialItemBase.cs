/*
 * Fills one row of the social panel as either an achievement or a leaderboard entry, and reports
 * navigation selection of the row to a callback set by SetOnSelect.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class UISocialItemBase : MonoBehaviour
{
    public UnityEngine.UI.Text rankText = null;
    public GameObject iconObj = null;
    public RawImage iconImg = null;
    public Image iconNoneImg = null;
    public Text title = null;
    public Text desc = null;

    Action<GameObject> onSelect = null;

    void Awake()
    {
        UGUINavigationCtrl nav = gameObject.GetComponent<UGUINavigationCtrl>();
        if (null != nav)
        {
            nav.onSelect = OnItemSelect;
        }
    }

    public void SetOnSelect(Action<GameObject> callback)
    {
        onSelect = callback;
    }

    public void Init(IAchievementDescription achiDesc, IAchievement achi)
    {
        rankText.gameObject.SetActive(false);
        iconObj.SetActive(true);
        iconImg.texture = achiDesc.image;
        // The achievement image shows only when progress exists and is completed; a null achi
        // counts as not completed and shows the placeholder icon.
        iconImg.gameObject.SetActive(false);
        iconNoneImg.gameObject.SetActive(true);
        if (null != achi)
        {
            iconImg.gameObject.SetActive(achi.completed);
            iconNoneImg.gameObject.SetActive(!achi.completed);
        }
        title.text = achiDesc.title;
        desc.text = achiDesc.achievedDescription;
    }

    public void InitLeaderboard(IUserProfile user, IScore score)
    {
        iconObj.SetActive(true);
        if (null == user.image)
        {
            iconImg.gameObject.SetActive(false);
            iconNoneImg.gameObject.SetActive(true);
        }
        else
        {
            iconImg.texture = user.image;
            iconImg.gameObject.SetActive(true);
            iconNoneImg.gameObject.SetActive(false);
        }

        // Ranks below 100 go in the rank field with name and score as title and description;
        // higher ranks move the number into the title, e.g. rank 150 gives title "150" and
        // description "\"<name>\" <score>" with the rank field hidden.
        if (score.rank < 100)
        {
            rankText.gameObject.SetActive(true);
            rankText.text = score.rank.ToString();
            title.text = user.userName;
            desc.text = score.formattedValue;
        }
        else
        {
            rankText.gameObject.SetActive(false);
            title.text = score.rank.ToString();
            desc.text = string.Format("\"{0}\" {1}", user.userName, score.formattedValue);
        }
    }

    public void OnItemSelect(GameObject obj)
    {
        // Reports the row's own object, not the argument.
        if (null != onSelect)
        {
            onSelect(gameObject);
        }
    }
}
