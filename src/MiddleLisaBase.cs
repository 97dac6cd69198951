/*
 * Holds two Transform references, NormalPos and MemoryPos, and has no behaviour of its own.
 */
using UnityEngine;

public class MiddleLisaBase : MonoBehaviour {

    public Transform NormalPos, MemoryPos;

}
