/*
 * Holds an owner object and a pass-button flag for other code to set and read.
 */
using UnityEngine;

public class Sphere : MonoBehaviour {
	public GameObject owner;
	public bool pressiPhonePassButton;
}
