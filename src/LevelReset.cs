/*
 * An empty component; Host finds no Awake, Start or Update here.
 */
using UnityEngine;

public class LevelReset : MonoBehaviour {
}
