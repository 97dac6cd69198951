/*
 * Blinks the attached Image every blinkInterval seconds while enabled, alternating its color
 * between fully transparent white and white at blinkAlpha.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIImageBlink : MonoBehaviour 
{
	public float blinkAlpha;
	public float blinkInterval;
	bool isWhite;

	void Start () 
	{
	
	}

	void OnEnable()
	{
		// Clears earlier repeats so that re-enabling never stacks a second blink loop.
		CancelInvoke();

		InvokeRepeating("effect", 0, blinkInterval );
	}
	

	void effect()
	{
		Image tarImage = gameObject.GetComponent<Image>();

		Color blinkColor = new Color( 1, 1, 1, blinkAlpha );
		Color tarColor =  new Color(1,1,1,0);

		if ( !isWhite ) 
		{
			tarImage.color	= tarColor;
			isWhite = true;
		}
		else 
		{
			tarImage.color = blinkColor;
			isWhite = false;
		}
	}
}
