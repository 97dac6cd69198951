/*
 * Empty marker component that LightingKitController looks for when it collects lighting kits.
 */
using UnityEngine;

public class LightingKitHelper : MonoBehaviour
{
}
