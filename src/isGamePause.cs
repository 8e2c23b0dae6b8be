/*
 * A memberless component; only its inherited enabled flag can change.
 */
using UnityEngine;

public class isGamePause : MonoBehaviour {
}
