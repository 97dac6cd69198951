/*
 * Holds a sprite reference assigned in the Inspector; no behaviour.
 */
using UnityEngine;

// 仅仅是为了能在AmazonIcon增加贴图的引用
public class UIAmazonIconController : MonoBehaviour
{
	public Sprite amazonIcon;
}
