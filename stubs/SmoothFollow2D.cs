// Stand-in for SmoothFollow2D, a camera-follow script from outside the project that the camera
// holds: the scenes only look it up and destroy it before they move the camera themselves.
using UnityEngine;

public class SmoothFollow2D : MonoBehaviour
{
}
