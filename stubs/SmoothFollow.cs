// Stand-in for SmoothFollow of Unity's standard assets, the camera follow. It moves nothing; target
// holds the transform that the camera would follow.
using UnityEngine;

namespace UnityStandardAssets.Utility {
	public class SmoothFollow : MonoBehaviour {
		public Transform target;
	}
}
