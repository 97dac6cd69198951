/*
 * Adds an Inspector context-menu action that re-runs the rich-text rewrite on each active
 * UIRichTextLineBreak on this object or its children.
 */
using UnityEngine;

public class UIRichTextLineBreakDebugCtrl : MonoBehaviour
{
    [ContextMenu( "ExecuteChildsCustomRichTextRule" )]
    void ExecuteChildsCustomRichTextRule()
    {
        UIRichTextLineBreak[] childsBreak = GetComponentsInChildren<UIRichTextLineBreak>();

        for( int i = 0 ; i < childsBreak.Length ; i++ )
        {
            childsBreak[i].ExecuteCustomRichText();
        }
    }
}
