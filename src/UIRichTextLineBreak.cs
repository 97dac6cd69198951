/*
 * Rewrites the attached Text's own markup into Unity rich text once, at Start. Source newlines and
 * spaces next to tags are dropped, <br> and <p> become two and six newlines, and <g> and <w>
 * become color tags.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIRichTextLineBreak : MonoBehaviour
{
    Text thisText;


    void Start()
    {
        ExecuteCustomRichText();
    }

    public void ExecuteCustomRichText()
    {
        thisText = this.gameObject.GetComponent<Text>();

        // Raw newlines are removed first, so only <br> and <p> produce line breaks in the result.
        thisText.text = thisText.text.Replace( "\n", string.Empty );
		thisText.text = thisText.text.Replace( "> ", ">" );
		thisText.text = thisText.text.Replace( " <", "<" );
		thisText.text = thisText.text.Replace( "<br>", "\n\n" );
		thisText.text = thisText.text.Replace( "<p>", "\n\n\n\n\n\n" );
		thisText.text = thisText.text.Replace( "<g>", "<color=#FFFFFF7F>" );
		thisText.text = thisText.text.Replace( "</g>", "</color>" );
		thisText.text = thisText.text.Replace( "<w>", "<color=#AADFFFFF>" );
		thisText.text = thisText.text.Replace( "</w>", "</color>" );

    } 
}
