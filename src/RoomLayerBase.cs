/*
 * Stacks a scrolling layer's tiles in a vertical column and keeps the layer's scroll position
 * within the span they cover. ResetLayer runs from Awake and spaces the tiles either by a
 * reference layer's sprite heights or by heightOfTile. It records the first and last tile
 * positions as edges. The layer moves through its Rigidbody2D or by position changes scaled by
 * layerSpeed, and while isLockPos is set Update eases it back whenever it passes either edge.
 */
using UnityEngine;
using System.Collections.Generic;
using SolvoVik.Utilities;
using DG.Tweening;

public class RoomLayerBase : TSBaseBehaviour
{
    /// <summary>
    ///  房間控制器
    /// </summary>
    private RoomController _RoomCtrl;
    public RoomController roomCtrl
    {
        get
        {
            if (null == _RoomCtrl)
            {                
                _RoomCtrl = GetComponentInParent<RoomController>();
            }
            return _RoomCtrl;
        }
    }
    /// <summary>
    /// 層級的滾動速度
    /// </summary>
    [Range(0.01f, 10f)]
    public float layerSpeed = 1f;

    /// <summary>
    ///  參考的Layer
    /// </summary>
    [ContextMenuItem("Reset Tiles", "ResetLayer")]
    public RoomLayerBase refLayer;

    /// <summary>
	/// Tile的高度_大圖是1240
	/// </summary>
    [ContextMenuItem("Reset Tiles", "ResetLayer")]
    public float heightOfTile;

    /// <summary>
    /// World positions of the first and last tile, taken with the layer at the origin; Update keeps
    /// the layer's y between their negatives.
    /// </summary>
    public Vector3 upperEdgePos = Vector3.zero;
    public Vector3 bottomEdgePos = Vector3.zero;    

    /// <summary>
    ///  層級中所有的Tile
    /// </summary>
    public List<RoomTileBase> tiles;

    private Rigidbody2D layerRigidbody;

    [HideInInspector]
    public bool isLockPos = true;

    /// <summary>
    /// Reset Position
    /// </summary>
    void Awake()
    {
        this.ResetLayer();

        this.layerRigidbody = this.cacheGameObj.GetComponent<Rigidbody2D>();

        this.isLockPos = true;
    }

    private void Update()
    {
        if (false == this.isLockPos)
            return;

		// 超過上緣
        if (-this.cacheTrans.position.y > this.upperEdgePos.y)
        {
            this.CleanVelocity();

            // Moves a tenth of the way back each frame with x and z forced to 0: with
            // upperEdgePos.y at 0 and y at -10, y becomes -9, then -8.1, and so on.
            this.cacheTrans.position = new Vector3(0f, Mathf.Lerp(this.cacheTrans.position.y, -this.upperEdgePos.y, 0.1f), 0f);
        }
        else if (-this.cacheTrans.position.y <this.bottomEdgePos.y)
        {
            this.CleanVelocity();

            this.cacheTrans.position = new Vector3(0f, Mathf.Lerp(this.cacheTrans.position.y, -this.bottomEdgePos.y, 0.1f), 0f);
        }
    }


    /// <summary>
    ///  螢幕持續往上滑，完成Layer的框架建立，主要以參考的Layer為主
    /// </summary>
    public void ResetLayer()
    {

        // Reset first so the recorded edges are tile world positions with the layer at the origin.
        this.cacheTrans.position = Vector3.zero;

        if (null != refLayer)
        {
            var refTiles = refLayer.tiles;

            // On a count mismatch no tile moves and the edges keep their old values.
            if (refTiles.Count != this.tiles.Count)
            {
                Debug.LogError("refTiles Count != tiles.Count");
                return;
            }

            Vector3 anchorPos = Vector3.zero;

            for(int i = 0; i < refTiles.Count; i++)
            {
                if (0 == i)
                {
                    anchorPos = refTiles[i].cacheTrans.localPosition;

                    if (refTiles != this.tiles)
                    {
                        this.tiles[i].cacheTrans.localPosition = anchorPos;
                    }

                    this.upperEdgePos = this.tiles[i].cacheTrans.position;

                }

                var sprite = refTiles[i].GetComponent<SpriteRenderer>();

                // Each reference tile's scaled height is taken in two halves, down to its centre
                // and then down to its bottom, so the tiles touch: three tiles of height 1240 and
                // scale 1, starting at y 0, land at 0, -1240 and -2480.
                anchorPos.y -= sprite.sprite.bounds.size.y * sprite.transform.localScale.y / 2;

                if (0 == i)
                    continue;

                this.tiles[i].cacheTrans.localPosition = anchorPos;

                if(i == refTiles.Count -1)
                    this.bottomEdgePos = this.tiles[i].cacheTrans.position;

                anchorPos.y -= sprite.sprite.bounds.size.y * sprite.transform.localScale.y / 2;
            }
        }
        else
        {
            Vector3 anchorPos = Vector3.zero;
            for (int i = 0; i < this.tiles.Count; i++)
            {
                // 起始位置
                if (0 == i)
                {
                    // Later tiles keep this tile's x and z and sit a multiple of heightOfTile
                    // below it, so with heightOfTile 1240 the third tile is 2480 lower; an empty
                    // list changes nothing.
                    anchorPos = this.tiles[i].cacheTrans.localPosition;
                    this.upperEdgePos = this.tiles[i].cacheTrans.position;
                }
                else
                {
                    // 目前每個tile高度固定是1240
                    // 塞其他比例不符合的圖，會造成層級與層級之間的grep
                    this.tiles[i].cacheTrans.localPosition = new Vector3(anchorPos.x, anchorPos.y - i * this.heightOfTile, anchorPos.z);
                    this.bottomEdgePos = this.tiles[i].cacheTrans.position;
                }
            }
        }
    }

    public void AddForce(float speed, float drag)
    {

        this.layerRigidbody.drag = drag;

        // Drag is replaced on each call, and the upward force is speed times layerSpeed.
        this.layerRigidbody.AddForce(new Vector2(0, speed * this.layerSpeed));
    }

    public void AddVelocity()
    {
        // An impulse of -0.9 times the current velocity: on a body of mass 1, a velocity of 10
        // drops to 1.
        this.layerRigidbody.AddForce(-this.layerRigidbody.velocity * 0.9f, ForceMode2D.Impulse);
    }

    /// <summary>
    /// 將速度清為0
    /// </summary>
    public void CleanVelocity()
    {
        this.layerRigidbody.velocity = Vector3.zero;
    }

    /// <summary>
    ///  設定層級坐標
    /// </summary>
    /// <param name="targetY"></param>
    public void SetPosY(float targetY)
    {
        // targetY 100 with layerSpeed 0.5 sets local y to 50.
        targetY *= layerSpeed;
        var pos = this.cacheTrans.localPosition;
        pos.y = targetY;
        this.cacheTrans.localPosition = pos;
    }

    public Tweener MoveToPosY(float targetY, float duration)
    {
        targetY *= layerSpeed;
        // SetRelative makes the scaled targetY an offset from the current world y rather than a
        // destination.
        return this.cacheTrans.DOMoveY(targetY, duration).SetRelative().SetEase(Ease.InOutSine);

    }
}
