/*
 * An empty MonoBehaviour component with no fields or methods of its own.
 */
using SolvoVik.Utilities;
using UnityEngine;

public class KddiHelper : MonoBehaviour
{
 
}
