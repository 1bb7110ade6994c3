using UnityEngine;

public class TankWeaponController : MonoBehaviour {

	//Prefab to be instantiated
	public TankProjectile ProjectilePrefab;

	//Nozzle transform as a reference for the positioning so that we dont hardcode the tank nozzle
	public Transform Nozzle;

	/// <summary>
	/// Firing waits until the attached animation finishes, so its length sets the fastest fire
	/// rate.
	/// </summary>
	void Update () {

		// Spawn a projectile on spece press only if the tank do a not animate now
		if(!animation.isPlaying && Input.GetKeyDown(KeyCode.Space)) {

			animation.Play();
			Instantiate(ProjectilePrefab, Nozzle.position, Nozzle.rotation);

		}


	}
}
