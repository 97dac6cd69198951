using UnityEngine;

/// <summary>
/// The library's older singleton name, kept for the classes that still derive from it.
/// </summary>
public class TSSingleton<T> : SolvoVik.Utilities.Singleton<T> where T : MonoBehaviour
{
}
