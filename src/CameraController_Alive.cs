/*
 * Camera for Alive mode. Sectors come from AliveModeManager's config instead of tagged scene
 * objects, following starts as soon as the stage loads, and the hero is found by the Hero tag.
 * Sector changes show only the chosen sector. Offset and clamping match the base class. The
 * inherited Initialize still publishes the sector number and enemy count after InitCamera.
 */
using UnityEngine;

public class CameraController_Alive : CameraController
{
    /// <summary>
    /// Base OnEnable is not called, so CameraControllerInit is not listened to and no Lua event is
    /// sent.
    /// </summary>
    protected override void OnEnable()
    {
        GMessenger.AddListener("OnStageLoaded", Initialize);
        // Each enable resets the main camera to an orthographic size of 360.
        MainCam.GetComponent<Camera>().orthographicSize = 360f;
        CameraTargetTrans = _player;
    }

    protected override void OnDisable()
    {
        GMessenger.RemoveListener("OnStageLoaded", Initialize);
    }


    public override void StartControllerInStartTime()
    {
        StartController();
    }

    /// <summary>
    /// _sectorObjects must already be sized, since entries are filled by index. Config entry i
    /// fills slot i, so the config needs at least that many entries. Slots whose config entry or
    /// sector is missing keep their old value.
    /// </summary>
    protected override void InitCamera()
    {
        if (_sectorObjects != null)
        {
            for (int i = 0; i < _sectorObjects.Length; i++)
            {
                if(AliveModeManager.m_Instance != null && AliveModeManager.m_Instance.m_Config[i] != null
                    && AliveModeManager.m_Instance.m_Config[i].m_Sector != null)
	            {
                    _sectorObjects[i] = AliveModeManager.m_Instance.m_Config[i].m_Sector.GetComponent<Sector>();

                    if (_sectorObjects[i].sector == 1)
                    {
                        selectSectorLeft = i;
                        selectSectorRight = i;
                    }
	            }
            }
        }


        // Following starts immediately, because the override below skips the delay.
        StartControllerInStartTime();
    }

    public override void StartController()
    {
        // Only the first call sets the flag and the target; later stage loads leave them alone.
        if (CameraControllerStart == false)
            base.StartController();
    }

    /// <summary>
    /// Same following as the base, except the hero is found by the Hero tag and there is no UI
    /// camera lookup.
    /// </summary>
    protected override void Update()
    {
        if (_player == null)
        {
            GameObject player = GameObject.FindGameObjectWithTag("Hero");
            if (player != null)
            {
                _player = player.transform;
                CameraTargetTrans = _player; 
            }
        }
        if (CameraTargetTrans == null || !CameraControllerStart)
            return;

        if (_sectorObjects != null)
        {
            if (_sectorObjects.Length > selectSectorLeft && null != _sectorObjects[selectSectorLeft])
            {
                if (_sectorObjects.Length > selectSectorRight && null != _sectorObjects[selectSectorRight])
                {
                    Vector3 targetPos = CameraTargetTrans.position;
                    float x = Mathf.Clamp(targetPos.x + cameraW * CameraDir, _sectorObjects[selectSectorLeft].CamL.transform.position.x, _sectorObjects[selectSectorRight].CamR.transform.position.x);
                    float y = Mathf.Clamp(targetPos.y + cameraH, _sectorObjects[selectSectorLeft].CamD.transform.position.y, _sectorObjects[selectSectorRight].CamU.transform.position.y);


                    Vector3 _destPos = new Vector3(x, y, -1500f);

                    transform.position = Vector3.SmoothDamp(transform.position, _destPos, ref velocity, smoothTime);

                }
            }
        }
    }

    /// <summary>
    /// Unlike the base, _player is not refreshed from Battle, so it must already be set when a
    /// matching sector exists.
    /// </summary>
    public override void nextSectorCameraChange()
    {
        if (_sectorObjects != null)
        {
            for (int i = 0; i < _sectorObjects.Length; i++)
            {
                if (_sectorObjects[i] != null)
                {
                    if (_sectorObjects[i].sector == sectorNumber)
                    {
                        if (_player.transform.position.x >= _sectorObjects[i].TriggerL.transform.position.x - 100)
                        {
                            selectSectorLeft = i;
                        }
                    }

                    if (_sectorObjects[i].sector == sectorNumber - 1)
                    {
                        _sectorObjects[i].gameObject.SetActive(false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Shows only the sector at _index and moves the left bound to it, when the hero has reached
    /// that sector's left trigger.
    /// </summary>
    public override void SectorChange(int _index)
    {
        base.SectorChange(_index);

        if (_sectorObjects != null)
        {
            for (int i = 0; i < _sectorObjects.Length; i++)
            {
                if (_sectorObjects[i] != null)
                {
                    _sectorObjects[i].gameObject.SetActive(false);
                }
            }

            // _index must be in range. Index 2, for example, shows sector slot 2 and sets
            // sectorNumber to 3. The right bound is not changed here.
            if (_sectorObjects[_index] != null)
            {
                _sectorObjects[_index].gameObject.SetActive(true);

                if (_player != null)
                {
                    if (_player.transform.position.x >= _sectorObjects[_index].TriggerL.transform.position.x - 100)
                    {
                        selectSectorLeft = _index;
                    }
                }
            }
        }
    }
}
