// Stand-in for NGUI's UISlider: the slider's value.
using UnityEngine;

public class UISlider : MonoBehaviour {
	public float value;
}
