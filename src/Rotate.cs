using UnityEngine;

/// <summary>
/// Turns the object around its Y axis by rotationSpeed degrees every frame, so the speed depends on
/// the frame rate.
/// </summary>
public class Rotate : MonoBehaviour {

    public float rotationSpeed;

    
	// Update is called once per frame
	void Update () {

        transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y + rotationSpeed, transform.eulerAngles.z);
	}
}
