using UnityEngine;
using System.Collections;

/// <summary>
/// Will activate the assigned game objects after a delay.
/// </summary>
public class TheGreatActivator : MonoBehaviour {

	/// <summary>
	/// The target game objects.
	/// </summary>
	public GameObject[] targets;

	/// <summary>
	/// The delay after which we activate the game objects, in seconds.
	/// </summary>
	public float delay = 2.5f;

	/// <summary>
	/// Used by Unity.
	/// </summary>
	/// <returns>An Enumerator.</returns>
	IEnumerator Start ()
	{
		// The delay is scaled time, so a timeScale of 0 holds activation back.
		yield return new WaitForSeconds(delay);

		// A null entry throws and leaves later targets inactive.
		foreach (GameObject target in targets) {
			target.SetActive(true);
		}
	}
}
