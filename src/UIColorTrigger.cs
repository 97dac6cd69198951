/*
 * Swaps every listed Image between two Inspector colors: ChangeColor applies colorChange to all of
 * them and RevertColor restores colorOriginal.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIColorTrigger : MonoBehaviour
{
	public Color colorOriginal;
	public Color colorChange;
	public Image[]	colorImage;


	public void ChangeColor()
	{
		for ( int i = 0 ; i < colorImage.Length ; i++ )
		{
			colorImage[i].color = colorChange;
		}
	}

	public void RevertColor()
	{
		for ( int i = 0 ; i < colorImage.Length ; i++ )
		{
			colorImage[i].color = colorOriginal;
		}
	}
}
