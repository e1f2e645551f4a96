/*
 * Fixed PVP camera. Initialize runs once on stage load, marks the controller started and, if the
 * first slot is sector 1, uses index 0 for both bounds. Update is empty, so the camera never
 * follows.
 */
using UnityEngine;

public class CameraController_PVP : CameraController
{
    public Camera m_MainCamera;

    bool m_initialize;

    protected override void OnEnable()
    {
        GMessenger.AddListener("OnStageLoaded", Initialize);
    }

    protected override void OnDisable()
    {
        GMessenger.RemoveListener("OnStageLoaded", Initialize);
    }

    protected override void Initialize()
    {
        if (m_initialize) return;

        InitCamera();

        m_initialize = true;
    }

    protected override void InitCamera()
    {
        CameraControllerStart = true;

        // Requires _sectorObjects assigned with at least one entry; sectors are not searched for
        // here.
        if (_sectorObjects[0].sector == 1)
        {
            selectSectorLeft = 0;
            selectSectorRight = 0;
        }
    }

    protected override void Update() { }

    
}
