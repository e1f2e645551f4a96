/*
 * Drives the visible feedback when a combat unit is hit. Init binds the unit and must run first,
 * since every method dereferences Unit. Start begins a timed hit reaction on the unit: it tints
 * the skeleton models, may shake the unit, and may play a hit sound. OnUpdate is polled every
 * frame; it refreshes the on-screen side for monsters and, once the unit's timer reports
 * completion, restores the colours and stops the shake. Floating text goes through a HUDText
 * component that is looked up lazily on first use.
 */
using UnityEngine;


/// <summary>
/// Unit显示基类
/// </summary>
public class UnitShow
{
    private MSUnitObject unit;      //玩家Unit
    /// <summary>
    /// Supplies the original colour that ResetEffect restores. It is looked up from the unit in
    /// Init.
    /// </summary>
    private MSObjectShareInof m_shareInfo;
    private bool isRunning;

    /// <summary>
    /// Recomputed on every OnUpdate, but only for monsters; other units keep Middle.
    /// </summary>
    public ViewSide Side = ViewSide.Middle;   //在屏幕内或屏幕左右侧
    private HUDText m_hudText;                //文字显示器

    public UnitShow()
    {
    }

    /// <summary>
    /// MS战斗单位
    /// </summary>
    public MSUnitObject Unit
    {
        get { return unit; }
        set { unit = value; }
    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name='unit'>
    /// 战斗单位
    /// </param>
    public void Init(MSUnitObject unit)
    {
        Unit = unit;

        // Init must run before any other method, since they all dereference Unit.
        m_shareInfo = MSUtil.FindComponentInChildren_Parent<MSObjectShareInof>(Unit.gameObject);
    }

    /// <summary>
    /// 播放飘动文字
    /// </summary>
    /// <param name="_damage">伤害数值或其他文字</param>
    /// <param name="_color">数值颜色</param>
    /// <param name="_isOverwrite">是否覆盖上一段文字,false追加</param>
    /// <param name="_stayTime">上一个数字停留时间</param>
    public void PlayHUDText(object _damage, Color _color,
        bool _isOverwrite = false, float _stayTime = 0.1F, int fontSize = 20, bool isRandomPos = true)
    {
        // Lookup is repeated on each call while nothing is found, and the text is then silently
        // skipped.
        if (m_hudText == null)
        {
            m_hudText = MSUtil.FindComponentInChildren_Parent<HUDText>(Unit.gameObject);
        }
        if (m_hudText == null)
            return;

        if (!isRandomPos)
        {
            // A fixed starting point 20 units below the unit's collider height replaces the random
            // start position.
            m_hudText.PathFrom = new Vector3(0, Unit.GetColliderHeight() - 20, 0);
        }

        if (_isOverwrite)
            m_hudText.Set(_damage, _color, _stayTime, fontSize, isRandomPos);
        else
            m_hudText.Add(_damage, _color, _stayTime, fontSize, isRandomPos);
    }

    /// <summary>
    /// 闪烁动画
    /// </summary>
    private void PlayFlashEffect()
    {
        SkeletonAnimation model = null;
        // For monsters the index is forced to 0, so only the first model is tinted, once for each
        // list entry.
        for (int i = 0; i < Unit.ModelList.Count; i++)
        {
            int index = i;
            if (Unit.UnitType == UnitType.Monster)
            {
                index = 0;
            }
            model = Unit.ModelList[index];
            SetEffect(model);
        }

        // Slugs also tint the weapon skeleton and every upper model.
        if (Unit.UnitType == UnitType.Slug)
        {
            SlugObject slug = Unit as SlugObject;
            if (slug != null)
            {
                model = slug.SlugWeaponSk;
                SetEffect(model);

                for (int i = 0; i < slug.UpperModelList.Count; ++i)
                {
                    model = slug.UpperModelList[i];
                    SetEffect(model);
                }
            }
        }
    }

    /// <summary>
    /// 停止闪烁
    /// </summary>
    private void StopFlashEffect()
    {
        for (int i = 0; i < Unit.ModelList.Count; i++)
        {
            int index = i;
            if (Unit.UnitType == UnitType.Monster)
            {
                index = 0;
            }

            SkeletonAnimation model = Unit.ModelList[index];
            ResetEffect(model);
        }

        if (Unit.UnitType == UnitType.Slug)
        {
            SlugObject slug = Unit as SlugObject;
            if (slug != null)
            {
                SkeletonAnimation model = slug.SlugWeaponSk;
                ResetEffect(model);

                for (int i = 0; i < slug.UpperModelList.Count; ++i)
                {
                    model = slug.UpperModelList[i];
                    ResetEffect(model);
                }
            }
        }
    }

    private void ResetEffect(SkeletonAnimation model)
    {
        // Without share info the tint is left in place, because there is no original colour to
        // restore.
        if (m_shareInfo != null && model != null && model.skeleton != null)
        {
            model.skeleton.G = m_shareInfo.OrignalColor.g;
            model.skeleton.B = m_shareInfo.OrignalColor.b;
            model.skeleton.R = m_shareInfo.OrignalColor.r;
        }
    }

    private void SetEffect(SkeletonAnimation model)
    {
        if (model != null && model.skeleton != null)
        {
            // Fixed hit tint of R 1, G 0.4, B 0.1; alpha is untouched.
            model.skeleton.G = 0.4f;
            model.skeleton.B = 0.1f;
            model.skeleton.R = 1f;
        }
    }

    /// <summary>
    /// 站立时震动
    /// </summary>
    /// <param name="shakeTime"></param>
    /// <param name="shakeRange"></param>
    private void ShakeOnStand(float shakeTime, float shakeRange)
    {
        // A unit that is moving never shakes, and one that has Motion shakes only while grounded.
        // Units without Motion always shake.
        if (Unit.Motion != null)
        {
            if (Unit.Motion.IsMoving())
            {
                return;
            }

            if (Unit.Motion.IsGrounded)
            {
                Shake(shakeTime, shakeRange);
            }
        }
        else
        {
            Shake(shakeTime, shakeRange);
        }
    }

    private void Shake(float shakeTime, float shakeRange)
    {
        // A UnitShake component is optional; without one the shake is skipped.
        UnitShake shake = Unit.gameObject.GetComponent<UnitShake>();
        if (shake != null)
        {
            shake.Time = shakeTime;
            shake.Range = shakeRange;
            shake.Shake();
        }
    }

    /// <summary>
    /// 停止震动
    /// </summary>
    private void StopShake()
    {
        UnitShake shake = Unit.gameObject.GetComponent<UnitShake>();
        if (shake != null)
        {
            shake.Stop();
        }
    }

    /// <summary>
    /// 开始
    /// </summary>
    public void Start(float waitTime, float shakeTime, float shakeRange)
    {

        // Starts the unit's own timer; OnUpdate polls Unit.OnUpdateTime to find out when the
        // reaction ends.
        Unit.SetStartTime(waitTime, false, 0.0f, 0.0f);
        isRunning = true;

        // The original colour is restored before tinting again, so a repeated hit starts from a
        // known state.
        StopFlashEffect();
        PlayFlashEffect();

        ShakeOnStand(shakeTime, shakeRange);

        // Random.Range with ints excludes the upper bound, so value is 1 to 100 and the hit sound
        // plays for 69 of those 100 values.
        int value = UnityEngine.Random.Range(1, 101);
        if (value < 70)
            SoundController._instance.Get(Unit.ResUnit.SkeletonAnimationPath, "Hit", 0);
    }

    /// <summary>
    /// 更新
    /// </summary>
    public void OnUpdate()
    {
        // Runs before the isRunning check, so the side stays current even with no active hit.
        SetViewSide();

        if (!isRunning)
        {
            return;
        }

        if (Unit.OnUpdateTime())
        {
            StopFlashEffect();
            StopShake();
            isRunning = false;
            return;
        }
    }

    /// <summary>
    /// 暂停
    /// </summary>
    /// <param name="paused"></param>
    public void OnPause(bool paused)
    {
        Unit.TimePause(paused);
    }

    /// <summary>
    /// 依据所处位置设置动画光影变化
    /// </summary>
    public void SetViewSide()
    {
        if ((Unit.UnitType != UnitType.Monster) || (Camera.main == null))
        {
            return;
        }

        Vector3 newPos = Camera.main.WorldToScreenPoint(Unit.transform.position);

        // A monster is Left or Right only when it is past a horizontal screen edge and within the
        // screen height. For example, screen x -10 at y 300 on a 720-high screen is Left, while
        // anything above or below the screen counts as Middle.
        if (newPos.x < 0 && newPos.y > 0 && newPos.y < Screen.height)
        {
            Side = ViewSide.Left;
        }
        else if (newPos.x > Screen.width && newPos.y > 0 && newPos.y < Screen.height)
        {
            Side = ViewSide.Right;
        }
        else
        {
            Side = ViewSide.Middle;
        }

    }

    /// <summary>
    /// 头顶飘字
    /// </summary>
    /// <param name="damage"></param>
    public void PlayDamageFont(Damage damage)
    {
        if (m_hudText == null)
        {
            m_hudText = MSUtil.FindComponentInChildren_Parent<HUDText>(Unit.gameObject);
        }
        if (m_hudText == null)
            return;

        bool isCritical = damage.IsCritical;
        bool isWeaponSkill = damage.IsWeaponSkill;
        string showDamage = damage.Value.ToString();

        // Heroes and slugs show the value negated, so 50 damage shows "-50" and a heal of -30
        // shows "+30".
        if (Unit.CompareTag("Hero") || Unit.CompareTag("Slug"))
        {
            showDamage = (-damage.Value).ToString();
        }

        bool isAircraft = false;

        if (m_hudText == null)
            return;

        if (m_hudText != null)
        {
            string GameDataManagerGetStringDBInfo = "GameDataManager.GetStringDBInfo";

            // A negative value is treated as healing and shown in green.
            if (damage.Value < 0)
            {
                PlayNum(string.Format("+{0}", showDamage), Color.green, false, 0.5F);
            }
            else if (Unit.CompareTag("Enemy") || Unit.CompareTag("Boss") || Unit.CompareTag("Object"))
            {
                if (isWeaponSkill == false)
                {
                    PlayNum(showDamage, Color.yellow, false, 0.5F);
                }
                else
                {
                    if (isCritical)
                    {
                        // The format text comes from the Lua function
                        // GameDataManager.GetStringDBInfo by numeric id. Its first return value is
                        // cast to string, and the damage fills {0}.
                        PlayNum(string.Format((string)LuaScriptMgr.Instance.CallLuaFunction(GameDataManagerGetStringDBInfo, 94273)[0], showDamage), Color.red, false, 0.5F, 24);
                    }
                    else
                    {
                        PlayNum(showDamage, Color.white, false, 0.5F);
                    }
                }
            }
            else if (isAircraft == false)
            {
                if (isCritical)
                {
                    PlayNum(string.Format((string)LuaScriptMgr.Instance.CallLuaFunction(GameDataManagerGetStringDBInfo, 94273)[0], showDamage), Color.red, false, 0.5F, 24);
                }
                else
                {
                    PlayNum(showDamage, Color.red, false, 0.5F);
                }
            }
            else
            {
                PlayNum(string.Format((string)LuaScriptMgr.Instance.CallLuaFunction(GameDataManagerGetStringDBInfo, 94308)[0]), Color.red, false, 0.5F);
            }
        }
    }

    /// <summary>
    /// Always uses random positioning, unlike PlayHUDText.
    /// </summary>
    private void PlayNum(object damage, Color color, bool isOverwrite = false, float stayTime = 0.1f, int fontSize = 20)
    {
        if (isOverwrite)
            m_hudText.Set(damage, color, stayTime, fontSize, true);
        else
            m_hudText.Add(damage, color, stayTime, fontSize, true);
    }
}
