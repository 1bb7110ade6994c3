/*
 * Holds one GameObject, whose active state the scene reports as barrier.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour {
	public GameObject BarreiraEsperaChuteBrasil;
}
