using UnityEngine;

// The effect component that DialogScript looks up on a dialog's second button.
public class punchScaleEffect : MonoBehaviour {
}
