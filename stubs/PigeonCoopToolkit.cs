// Stand-in for the Pigeon Coop Toolkit package: a trail that draws while Emit is on, and a range of floats.
namespace PigeonCoopToolkit.Effects.Trails {
	public class Trail : UnityEngine.MonoBehaviour {
		public bool Emit;
	}
}

namespace PigeonCoopToolkit.Utillities {
	public class Range {
		public float Min, Max;
	}
}
