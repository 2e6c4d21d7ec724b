using UnityEngine;

/// <summary>
/// The main-menu component. ScreenshotsShare keeps a reference to it; it has no members of its own.
/// </summary>
public class _Meniu : MonoBehaviour {

}
