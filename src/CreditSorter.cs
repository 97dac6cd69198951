/*
 * Stacks the child RectTransforms vertically from the top with no gaps when "Run Sorting" is
 * chosen from the context menu. Each run re-collects the children, then places them one under
 * another by height.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CreditSorter : MonoBehaviour
{
    public List<RectTransform> creditElements;

    [ContextMenu("Run Sorting")]
    void SortManualy()
    {
        GetRectChildren();
        SortChildren();
    }

    void GetRectChildren()
    {
        if (creditElements != null)
        {
            creditElements.Clear();
        }
        creditElements = GetComponentsInChildren<RectTransform>().ToList();
        // GetComponentsInChildren returns this object's own RectTransform first, so index 0 is
        // removed to keep only the children.
        creditElements.RemoveAt(0);
    }

    void SortChildren()
    {
        // The first child's centre sits half its height below the top, and each later centre moves
        // down by half of each neighbour's height. For heights 100 and 40, the centres are -50 and
        // -120.
        float positionValue = -creditElements[0].sizeDelta.y / 2;
        creditElements[0].anchoredPosition = new Vector2(0, positionValue);
        for (int i = 1; i < creditElements.Count; i++)
        {
            positionValue -= creditElements[(i - 1)].sizeDelta.y / 2;
            positionValue -= creditElements[(i)].sizeDelta.y / 2;
            creditElements[i].anchoredPosition = new Vector2(0, positionValue);
        }
    }
}
