/*
 * HalfSpeed sets speedLimit to half of speed; ViraBoleiro makes this the ball's boleiro.
 */
using UnityEngine;

public class AlemaoAI : MonoBehaviour {
	public float speed;
	public float speedLimit;
	public PulaProGol bola;

	public void HalfSpeed () {
		speedLimit = speed / 2;
	}

	public void ViraBoleiro () {
		bola.boleiro = this;
	}
}
