/*
 * Sets src to a random pitch between pitchRange.Min and pitchRange.Max at start.
 */
using UnityEngine;
using PigeonCoopToolkit.Utillities;

public class PitchShifter : MonoBehaviour {

	public Range pitchRange;

	public AudioSource src;

	// Use this for initialization
	void Start () {

		src.pitch = Random.Range(pitchRange.Min, pitchRange.Max);

	}
}
