using UnityEngine;

/// <summary>
/// Path of the big map's camera: SetOnPath puts the camera at a fraction of the way along the
/// path nodes and tells which way it went; the default travel times are read by the scripts.
/// </summary>
public class ORNavigation : MonoBehaviour
{
    public Transform[] pathNodes;
    public float inCityDefaultNavTime = 1f;
    public float outCityDefaultNavTime = 2f;

    /// <summary>
    /// t runs from 0 (first node) to 1 (last node), measured along the path's length; the
    /// camera keeps its z. None when there is no path or the camera did not move sideways.
    /// </summary>
    public TagBuildingDir SetOnPath(GameObject orCameraObj, float t)
    {
        if (orCameraObj == null || pathNodes == null || pathNodes.Length == 0)
        {
            return TagBuildingDir.None;
        }

        Vector3 point = GetPoint(Mathf.Clamp01(t));
        Transform cam = orCameraObj.transform;
        float oldX = cam.position.x;
        cam.position = new Vector3(point.x, point.y, cam.position.z);

        if (point.x < oldX)
        {
            return TagBuildingDir.Left;
        }
        return oldX < point.x ? TagBuildingDir.Right : TagBuildingDir.None;
    }

    Vector3 GetPoint(float t)
    {
        float length = 0f;
        for (int i = 1; i < pathNodes.Length; ++i)
        {
            length += Vector3.Distance(pathNodes[i - 1].position, pathNodes[i].position);
        }

        float left = length * t;
        for (int i = 1; i < pathNodes.Length; ++i)
        {
            Vector3 from = pathNodes[i - 1].position;
            Vector3 to = pathNodes[i].position;
            float segment = Vector3.Distance(from, to);
            if (left <= segment && segment > 0f)
            {
                return Vector3.Lerp(from, to, left / segment);
            }
            left -= segment;
        }
        return pathNodes[pathNodes.Length - 1].position;
    }
}
