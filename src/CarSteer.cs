using UnityEngine;

// Kept as a field by inputbutton, which never uses it.
public class CarSteer : MonoBehaviour {
}
