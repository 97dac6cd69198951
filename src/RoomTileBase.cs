/*
 * Finds its parent room layer on Awake and gives a camera target point shifted vertically from the
 * tile's position.
 */
using UnityEngine;
using SolvoVik.Utilities;
using SolvoVik.Utilities.Attributes;

public class RoomTileBase : TSBaseBehaviour 
{
    [ReadOnly]
    public RoomLayerBase parentLayerBase;

    private void Awake()
    {
        this.parentLayerBase = GetComponentInParent<RoomLayerBase>();
    }

    public float roomTileCameraOffset = -5f;
    public Vector3 roomTileCameraPos
    {
        get
        {
            var pos = this.transform.position;
            // With the default offset of -5 and a tile at y = 3, the camera position has y = -2,
            // and x and z are unchanged.
            pos.y += roomTileCameraOffset;

            return pos;
        }
    }
}
