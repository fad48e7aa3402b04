// Stand-in for the radar script the level uses (not part of src/). PlayerFire only switches it
// on and off through enabled, so it is a bare MonoBehaviour.
using UnityEngine;

public class RadarSystem : MonoBehaviour
{
}
