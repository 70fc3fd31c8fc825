/*
 * Turns the view from input: horizontal input turns this object about its vertical axis, and
 * vertical input tilts the main camera within a clamped range.
 */
using UnityEngine;

// This script take care of the camera’s vertical and horizontal rotation.

public class TouchScreen_Control : MonoBehaviour {
    private Vector3 moveDirection = Vector3.zero;
    private Transform myTransform;
    private Transform cameraTransform;
    private float rotation;

    void Start() {
        myTransform = transform;
        cameraTransform = Camera.main.transform;
    }

    public void PlayerRotation(float horizontal, float vertical) {
        myTransform.Rotate(0f, horizontal * 6, 0);
        rotation += vertical * 6;
        // The tilt is kept as a running total so it can be clamped; for example 85 plus vertical 2
        // times 6 gives 97, which is clamped to 90.
        rotation = Mathf.Clamp(rotation, -90f, 90f);
        cameraTransform.localEulerAngles = new Vector3(-rotation, cameraTransform.localEulerAngles.y, 0);
    }
}
