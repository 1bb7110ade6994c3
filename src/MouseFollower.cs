using UnityEngine;

public class MouseFollower : MonoBehaviour {
	public PigeonCoopToolkit.Effects.Trails.Trail Trail;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Setting for drawing trails
		if (Input.GetMouseButton(0))
		{
			Trail.Emit = true;
			// The depth just past the near clip plane keeps the trail in front of the camera.
			transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, Camera.main.nearClipPlane + 0.01f));
		} else {
			Trail.Emit = false;
		}
	}
}
