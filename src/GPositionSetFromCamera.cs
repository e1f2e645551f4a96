/*
 * Places the object relative to the main camera: X and Y follow the camera plus Offset, while Z is
 * Offset.z itself. FixedUpdate repeats this each physics step when IsFollowCamera is set.
 */
using UnityEngine;

public class GPositionSetFromCamera : GPositionSetter 
{
    public bool IsFollowCamera = false;

    public override void SetTransform(Vector3 position, Quaternion rotation)
    {
        // The position and rotation arguments are ignored. For example, camera (10, 5, -10) with
        // Offset (0, 2, 3) gives (10, 7, 3).
        Camera mainCamera = Camera.main;

        Vector3 cameraPos = mainCamera.transform.position;
        var vectorPos = new Vector3(cameraPos.x + Offset.x, cameraPos.y + Offset.y, Offset.z);

        transform.position = vectorPos;
    }

    void FixedUpdate()
    {

        if (IsFollowCamera)
        {
            Camera mainCamera = Camera.main;

            Vector3 cameraPos = mainCamera.transform.position;
            var vectorPos = new Vector3(cameraPos.x + Offset.x, cameraPos.y + Offset.y, Offset.z);

            transform.position = vectorPos;
        }
    }

}
