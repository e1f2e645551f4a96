/*
 * Keeps one pooled indicator Transform per tracked enemy in m_radarMap and, on every FixedUpdate,
 * rotates each indicator toward the side where its enemy lies and clamps it inside the UI camera's
 * view. GMessenger events decide membership: enabling an Enemy-tagged object schedules a
 * visibility check two end-of-frames later, while disabling it or a "CameraIn" event despawns its
 * indicator. Every despawn returns the Transform to the "UI" pool and is skipped when
 * IsUIPoolExist reports loading, a missing CharacterManager or a missing pool.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PathologicalGames;

public class UIEnemyRadar : MonoBehaviour
{
    private const string c_radarIndicatorPrefabName = "EnemyIndicator";
    private const int c_preloadCount = 10;

    private Camera m_mainCamera = null;
    private Transform m_inGameUITrans = null;
    private Camera m_inGameUICamera = null;
    private Dictionary<MSGameObject, Transform> m_radarMap = new Dictionary<MSGameObject, Transform>();
    /// <summary>
    /// Scratch list reused each tick: FixedUpdate cannot remove from m_radarMap while enumerating
    /// its keys, so dead enemies are gathered here, removed after the loop, then cleared.
    /// </summary>
    private List<MSGameObject> m_deadEnemies = new List<MSGameObject>();
    // UI Width, Height, Z != 0, X = Left Screen Edge, Y = Bottom Screen Edge
    private Vector3 m_uiCamLeftBottom = Vector3.zero;
    /// <summary>
    /// Half the indicator sprite size in UI-camera screen pixels, used to inset the clamp bounds;
    /// OnEnable resets both to zero, which leaves the bounds on the exact screen edges.
    /// </summary>
    private float m_uiSpriteHalfSizeX = 0.0f;
    private float m_uiSpriteHalfSizeY = 0.0f;
    private bool m_isPreloaded = false;
    private UIRoot m_root = null;

    /// <summary>
    /// Listeners added here are removed in OnDisable with the same names and delegates. If no
    /// object carries the UICamera tag, m_inGameUICamera keeps whatever it held before.
    /// </summary>
    private void OnEnable()
    {
        GMessenger<MSGameObject>.AddListener("OnMSGameObjectEnable", GMessenger_OnMSGameObjectEnable);
        GMessenger<MSGameObject>.AddListener("OnMSGameObjectDisable", GMessenger_OnMSGameObjectDisable);
        GMessenger<MSGameObject>.AddListener("CameraIn", GMessenger_OnEnemyInCamera);
        GMessenger<MSGameObject>.AddListener("CameraOut", GMessenger_OnEnemyOutOfCamera);
        m_uiSpriteHalfSizeX = 0.0f;
        m_uiSpriteHalfSizeY = 0.0f;
        m_isPreloaded = false;
        m_radarMap.Clear();
        m_mainCamera = Camera.main;

        GameObject tmpGameObj = GameObject.FindGameObjectWithTag("UICamera");
        if (tmpGameObj != null)
        {
            m_inGameUICamera = tmpGameObj.GetComponent<Camera>();
        }
    }

    private void Start()
    {
        // Looked up only once; UpdateUIRadar reads this transform's UIRoot pixel size adjustment.
        if (m_inGameUITrans == null)
        {
            //找出IngameUI.
            GameObject inGameUI = GameObject.FindGameObjectWithTag("InGameUI");
            Transform inGame = inGameUI.transform.FindChild("UIPopupBattleMain");
            m_inGameUITrans = inGame;
        }

        if (!m_isPreloaded)
        {
            PreloadUI();
        }
    }

    private void OnDisable()
    {
        GMessenger<MSGameObject>.RemoveListener("OnMSGameObjectEnable", GMessenger_OnMSGameObjectEnable);
        GMessenger<MSGameObject>.RemoveListener("OnMSGameObjectDisable", GMessenger_OnMSGameObjectDisable);
        GMessenger<MSGameObject>.RemoveListener("CameraIn", GMessenger_OnEnemyInCamera);
        GMessenger<MSGameObject>.RemoveListener("CameraOut", GMessenger_OnEnemyOutOfCamera);
    }


    private void OnDestroy()
    {
        // With no usable pool the entries stay untouched; otherwise each indicator goes back to
        // the "UI" pool.
        if (!IsUIPoolExist())
        {
            return;
        }

        foreach (Transform tmpTrans in m_radarMap.Values)
        {
            SpawnManager.Despawn("UI", tmpTrans, false);
        }
        m_radarMap.Clear();
    }

    void PreloadUI()
    {
    }


    /// <summary>
    /// 可紅外線偵測前置條件是敵人GameObject要啟動生命，該function最後啟動生命(MSGameObject.OnEnable())有廣播。
    /// </summary>
    /// <param name="_msGameObject"></param>
    void GMessenger_OnMSGameObjectEnable(MSGameObject _msGameObject)
    {
        if (!_msGameObject.CompareTag("Enemy"))
        {
            return;
        }

        StartCoroutine(CheckIsInOrOut(_msGameObject));
    }

    IEnumerator CheckIsInOrOut(MSGameObject _msGameObject)
    {
        // Renderer.isVisible is updated by rendering, so two end-of-frame waits let a frame be
        // drawn with the enemy active before visibility is read; a deactivated enemy is skipped.
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();

        if (!_msGameObject.gameObject.activeInHierarchy)
        {
            yield break;
        }

        if (!_msGameObject.MainModel.renderer.isVisible)
        {
            GMessenger_OnEnemyOutOfCamera(_msGameObject);
        }

    }


    //紅外線偵測
    //-可紅外線偵測的敵人必需要有被關閉過的階段(有移除生命功能)，關閉過的狀態會將enemy InCamera資料清乾淨，
    //-之後GameObject啟動生命且不在camera範圍內才會產生紅外線偵測提示game object(所以等啟動生命階段結束時會再檢查一遍是否在camera內)
    void GMessenger_OnMSGameObjectDisable(MSGameObject _msGameObject)
    {
        if (!_msGameObject.CompareTag("Enemy"))
        {
            return;
        }

        // Disabling reuses the in-camera path, which drops and despawns the indicator if one is
        // tracked.
        GMessenger_OnEnemyInCamera(_msGameObject);
    }

    void GMessenger_OnEnemyInCamera(MSGameObject _enemy)
    {
        // Untracked objects cost only a lookup; when the pool is missing the entry stays in the
        // map.
        if (!m_radarMap.ContainsKey(_enemy))
        {
            return;
        }

        if (!IsUIPoolExist())
        {
            return;
        }

        SpawnManager.Despawn("UI", m_radarMap[_enemy], false);
        m_radarMap.Remove(_enemy);
    }

    void GMessenger_OnEnemyOutOfCamera(MSGameObject _enemy)
    {
    }

    /// <summary>
    /// False while a level loads or once CharacterManager.Instance is null; otherwise true only if
    /// PoolManager holds a pool named "UI", since TryGetValue leaves pool null for an absent name.
    /// </summary>
    static bool IsUIPoolExist()
    {
        //exception if load level at editor mode.
        if (Application.isLoadingLevel)
        {
            return false;
        }

        //處理關卡結束出現的錯誤與表現
        if (CharacterManager.Instance == null)
        {
            return false;
        }

        SpawnPool pool;
        PoolManager.Pools.TryGetValue("UI", out pool);
        return pool != null;
    }


    void FixedUpdate()
    {
        CalculateUICameraEdge();

        foreach (MSGameObject _enemy in m_radarMap.Keys)
        {
            if (_enemy.IsDead)
            {
                m_deadEnemies.Add(_enemy);
            }
            else
            {
                UpdateUIRadar(_enemy, m_radarMap[_enemy]);
            }
        }

        for (int i = 0; i < m_deadEnemies.Count; i++)
        {
            SpawnManager.Despawn("UI", m_radarMap[m_deadEnemies[i]], false);
            m_radarMap.Remove(m_deadEnemies[i]);
        }

        m_deadEnemies.Clear();
    }




    /// <summary>
    /// Only x of the result is used, as the left clamp bound: the screen point m_uiSpriteHalfSizeX
    /// pixels from the left edge at the near plane, in world space. A half size of 32 keeps
    /// indicator centres 32 pixels inside.
    /// </summary>
    void CalculateUICameraEdge()
    {
        //定位最左下角，因為定位點在UIC座標軸的中心，因此畫面寬|高 = 定位點 * 2單位
        //局部座標: Z != 0, 單位 = Unity Frame Work World Coordinates, 使用目的: 利用UICamera計算範疇
        m_uiCamLeftBottom = m_inGameUICamera.ScreenToWorldPoint(new Vector3(0.0f + m_uiSpriteHalfSizeX, 0.0f, m_inGameUICamera.nearClipPlane));
    }

    /// <summary>
    /// Compares the enemy's world x with the main camera's world x at viewport x 0 and 1 (depth
    /// taken from the UI camera's near clip): left gives rotation -180, right gives 0, between
    /// gives 90 and marks the top or bottom case.
    /// </summary>
    void UpdateUIRadar(MSGameObject _target, Transform _uiTrans)
    {
        //<左, 右 扇區
        Vector3 leftSectorScreenSpaceCoordinates = m_mainCamera.ViewportToWorldPoint(new Vector3(0.0f, 0.0f, m_inGameUICamera.nearClipPlane));
        Vector3 rightSectorScreenSpaceCoordinates = m_mainCamera.ViewportToWorldPoint(new Vector3(1.0f, 1.0f, m_inGameUICamera.nearClipPlane));

        bool isTopBottomSector = false;

        if (_target.Center.position.x < leftSectorScreenSpaceCoordinates.x) //Enemy World座標 < 左
        {
            _uiTrans.localRotation = Quaternion.Euler(0.0f, 0.0f, -180.0f);
        }
        else if (rightSectorScreenSpaceCoordinates.x < _target.Center.position.x) //右 < Enemy
        {
            _uiTrans.localRotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
        }
        else
        {
            _uiTrans.localRotation = Quaternion.Euler(0.0f, 0.0f, 90.0f);
            isTopBottomSector = true;
        }

        //把視埠座標System的(1,1)轉成uicamera的螢幕座標
        Vector3 rightUp = m_inGameUICamera.ViewportToScreenPoint(new Vector3(1.0f, 1.0f, m_inGameUICamera.nearClipPlane));

        float strechRatio = UIRoot.GetPixelSizeAdjustment(m_inGameUITrans.gameObject);

        // Pixel adjustment turns sprite size into screen pixels: with rightUp.x 1280, half size 32
        // and ratio 2, the right bound is 1280 - 64 / 2 = 1248.
        float rightUpX = rightUp.x -  ((m_uiSpriteHalfSizeX * 2.0f) / strechRatio);
        //spriteSize上下採取X, 但spriteSize左右採取Y, 這個錯誤找了一天多...
        float rightUpY = rightUp.y - ((isTopBottomSector ? m_uiSpriteHalfSizeX : m_uiSpriteHalfSizeY) * 2.0f) / strechRatio;

        //UI坐標轉世界坐標
        Vector3 uiCamRightUp = m_inGameUICamera.ScreenToWorldPoint(new Vector3(rightUpX, rightUpY, m_inGameUICamera.nearClipPlane));

        //enemy 世界坐標 轉 螢幕坐標 
        Vector3 enemyPosition = m_mainCamera.WorldToScreenPoint(_target.Center.position);

        //enemy 螢幕坐標 轉 UI坐標
        Vector3 uiPosition = m_inGameUICamera.ScreenToWorldPoint(enemyPosition);

        uiPosition.z = 0.0f; //不管在書界內，還是在書界外都必須把z歸零，因為不歸零，該物件就會脫離畫面,當Enemy都被kill會表現得尤為明顯

        // x is clamped on both sides but y only against the top bound, so an enemy below the view
        // keeps its projected y.
        if (uiPosition.x < m_uiCamLeftBottom.x) 
        {
            uiPosition.x = m_uiCamLeftBottom.x;
        }
        else if (uiCamRightUp.x < uiPosition.x)
        {
            uiPosition.x = uiCamRightUp.x;
        }

        if (uiCamRightUp.y < uiPosition.y)
        {
            uiPosition.y = uiCamRightUp.y;
        }

        _uiTrans.position = uiPosition;
    }
}
