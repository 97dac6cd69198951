using UnityEngine;

public class BlackLightTracer : MonoBehaviour {

    public SpriteRenderer targetSpriteRender;

    public float alphaMultiplier;

    Color newColor;

    SpriteRenderer spriteRender;

    // Use this for initialization
    void Start () {
        spriteRender = GetComponent<SpriteRenderer>();
        if (alphaMultiplier == 0)
        {
            alphaMultiplier = 1;
        }
    }

    //Update runs at FPS, FixedUpdate at fixed intervals
    void FixedUpdate()
    {
        newColor = targetSpriteRender.color;

        newColor.a *= alphaMultiplier;

        spriteRender.color = newColor;
    }
}
