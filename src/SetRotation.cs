using UnityEngine;

public class SetRotation : MonoBehaviour {
	public float rotationX;
	public float rotationY;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		rotationX = Input.GetAxis("GyroRotateX");
		rotationY = Input.GetAxis("GyroRotateY");

		// Only the X axis is applied, as yaw about the object's own up axis each frame.
		transform.rotation = transform.rotation * Quaternion.AngleAxis(rotationX, Vector3.up);
	}
}
