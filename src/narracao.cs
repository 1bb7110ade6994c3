/*
 * Awake publishes the instance statically; TocaNarracao plays each clip whose name matches, none
 * otherwise.
 */
using UnityEngine;

public class narracao : MonoBehaviour {
	public static narracao inst;
	public AudioSource src;
	public AudioClip[] clips;

	void Awake () {
		inst = this;
	}

	public void TocaNarracao (string nome) {
		foreach (AudioClip c in clips)
			if (c.name == nome)
				src.PlayOneShot(c);
	}
}
