using UnityEngine;

public class TankProjectile : MonoBehaviour {

	//Public variables for modifying behavior
	public float Speed;
	public float Lifetime;

	// Schedule the destruction of the projectile after its lifetime
	void Start () {

		// Invoke calls by name, so renaming DestroySelf would stop the projectile from being
		// destroyed.
		Invoke("DestroySelf", Lifetime);

	}

	//Function for destroying our gameobject
	void DestroySelf () {

		Destroy(gameObject);

	}
	
	// Update is called once per frame
	void Update () {

		transform.position += transform.forward * Speed * Time.deltaTime;
	
	}
}
