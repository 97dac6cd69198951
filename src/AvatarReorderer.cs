/*
 * Adds baseOrderInLayer to the sorting order of every SpriteRenderer here or below, inactive ones
 * included, once in Awake.
 */
using UnityEngine;

public class AvatarReorderer : MonoBehaviour {

	public int baseOrderInLayer;

	void Awake () {
		Component[] sprites = transform.GetComponentsInChildren (typeof(SpriteRenderer), true);
		foreach (SpriteRenderer sprite in sprites) {
			sprite.sortingOrder += baseOrderInLayer;
		}
	}
	
}
