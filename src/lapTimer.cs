/*
 * An empty component whose inherited enabled flag is its only state.
 */
using UnityEngine;

public class lapTimer : MonoBehaviour {
}
