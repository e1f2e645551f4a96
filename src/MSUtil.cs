using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

/// <summary>
/// 游戏通用工具函数（状态、方向、移动、查找组件、数值比较）。
/// TempUtil 里同名的函数是给 Lua 用的拷贝，C# 代码调用这里。
/// </summary>
public static class MSUtil
{
    private const float kFloatEpsilon = 0.00001f;
    private const double kDoubleEpsilon = 0.000001;

    /// <summary>
    /// Body postures kept by GetBaseState; Ready, Damaged, Die, Skill, Victory and the other
    /// marker bits are dropped. Stand is 0, so an empty result means standing.
    /// </summary>
    private const StateID kBaseStateMask = StateID.Move | StateID.Jump | StateID.Sit | StateID.Down | StateID.Grovel;

    /// <summary>
    /// Posture names in animation order, so Jump|Sit gives "JumpSit" and Sit|Move gives "SitMove",
    /// the same as the composite StateID names.
    /// </summary>
    private static readonly StateID[] s_baseStateOrder = { StateID.Jump, StateID.Sit, StateID.Grovel, StateID.Down, StateID.Move };

    private static int s_groundLayerMask = (1 << LayerMask.NameToLayer("DetectRayGround"));

    private static Dictionary<UnitType, int> s_unitInfoIDs = new Dictionary<UnitType, int>();

    #region 状态
    /// <summary>
    /// True when the state set shares at least one bit with the checked states.
    /// </summary>
    public static bool CheckState(StateID _state, StateID _check)
    {
        return (_state & _check) != 0;
    }

    public static StateID RemoveState(StateID _state, StateID _remove)
    {
        return _state & ~_remove;
    }

    public static StateID GetBaseState(StateID _state)
    {
        return _state & kBaseStateMask;
    }

    public static StateID GetBaseState(StateID _state, MSUnitObject _unit)
    {
        return GetBaseState(_state);
    }

    public static bool CheckBaseState(StateID _state, StateID _baseState, MSUnitObject _unit)
    {
        return GetBaseState(_state, _unit) == _baseState;
    }

    /// <summary>
    /// Animation name of the posture, e.g. "Stand", "Move", "JumpSit", "JumpMove".
    /// </summary>
    public static string GetBaseStateStr(StateID _state, MSUnitObject _unit)
    {
        StateID baseState = GetBaseState(_state, _unit);
        if (baseState == StateID.Stand)
        {
            return StateID.Stand.ToString();
        }

        string name = string.Empty;
        for (int i = 0; i < s_baseStateOrder.Length; ++i)
        {
            if (CheckState(baseState, s_baseStateOrder[i]))
            {
                name += s_baseStateOrder[i].ToString();
            }
        }
        return name;
    }
    #endregion

    #region 方向、角度
    /// <summary>
    /// Angle in degrees of the line from _from to _to, from -180 to 180 (0 is right, 90 is up).
    /// </summary>
    public static float GetAngle(Vector3 _from, Vector3 _to)
    {
        return Mathf.Atan2(_to.y - _from.y, _to.x - _from.x) * Mathf.Rad2Deg;
    }

    /// <summary>
    /// Counter-clockwise angle from _from to _to in the XY plane, from 0 up to 360.
    /// </summary>
    public static float ContAngle(Vector3 _from, Vector3 _to)
    {
        float angle = Mathf.Atan2(_to.y, _to.x) - Mathf.Atan2(_from.y, _from.x);
        angle *= Mathf.Rad2Deg;
        if (angle < 0)
        {
            angle += 360f;
        }
        return angle >= 360f ? angle - 360f : angle;
    }

    /// <summary>
    /// 1 when the target is right of (or level with) the source, -1 when left.
    /// </summary>
    public static int GetTargetDir(Vector3 _source, Vector3 _target)
    {
        return _target.x < _source.x ? -1 : 1;
    }

    private static float GetElevation(MSDirection _dir)
    {
        if (_dir.HasValue(MSDirection.Up))
        {
            return 90f;
        }
        if (_dir.HasValue(MSDirection.Down))
        {
            return -90f;
        }
        if (_dir.HasValue(MSDirection.LeftUp) || _dir.HasValue(MSDirection.RightUp))
        {
            return 45f;
        }
        if (_dir.HasValue(MSDirection.LeftDown) || _dir.HasValue(MSDirection.RightDown))
        {
            return -45f;
        }
        return 0f;
    }

    private static bool IsLeft(MSDirection _dir)
    {
        return _dir.HasValue(MSDirection.Left | MSDirection.LeftUp | MSDirection.LeftDown);
    }

    /// <summary>
    /// Facing left is a half turn about y, the elevation a turn about z; the object's right axis
    /// then points along the direction.
    /// </summary>
    public static Quaternion GetRotateFromDirection(MSDirection _dir)
    {
        return Quaternion.Euler(0f, IsLeft(_dir) ? 180f : 0f, GetElevation(_dir));
    }

    /// <summary>
    /// Same direction as GetRotateFromDirection, turned about z only (left is 180).
    /// </summary>
    public static Quaternion GetZRotateFromDirection(MSDirection _dir)
    {
        float elevation = GetElevation(_dir);
        float z = IsLeft(_dir) ? 180f - elevation : elevation;
        return Quaternion.Euler(0f, 0f, z);
    }

    /// <summary>
    /// Step toward _target with each axis capped, e.g. a cap of 5 from (0,0) to (20,3) gives (5,3).
    /// </summary>
    public static Vector3 GetXYVelocityComponent(float _maxX, float _maxY, Vector3 _cur, Vector3 _target)
    {
        return new Vector3(Mathf.Clamp(_target.x - _cur.x, -_maxX, _maxX), Mathf.Clamp(_target.y - _cur.y, -_maxY, _maxY), 0f);
    }

    /// <summary>
    /// Sets the facing and flips the models: Left flips, Right unflips.
    /// </summary>
    public static void UpdateDirection(MSGameObject _target, MSDirection _direction)
    {
        _target.CurDirection = _direction;

        if (_direction.HasValue(MSDirection.Left))
        {
            for (int i = 0; i < _target.ModelList.Count; ++i)
            {
                _target.ModelList[i].skeleton.FlipX = true;
            }
        }
        else if (_direction.HasValue(MSDirection.Right))
        {
            for (int i = 0; i < _target.ModelList.Count; ++i)
            {
                _target.ModelList[i].skeleton.FlipX = false;
            }
        }
    }

    private static MSDirection Opposite(MSDirection _dir)
    {
        return _dir.HasValue(MSDirection.Left) ? MSDirection.Right : MSDirection.Left;
    }
    #endregion

    #region 移动 (MSGameObject)
    public static void EnableController(MSGameObject _subject, MonoBehaviour _caller = null)
    {
        if (null != _subject)
            _subject.ResumeController(_caller);
    }

    public static void DisableController(MSGameObject _subject, MonoBehaviour _caller = null)
    {
        if (null != _subject)
            _subject.PauseController(_caller);
    }

    /// <summary>
    /// Faces toward the target x and starts moving; at the target x the facing is kept.
    /// </summary>
    public static void MoveToPoint(MSGameObject _subject, float _point, MonoBehaviour _caller = null)
    {
        if (null == _subject)
            return;

        Locomotion locomotion = _subject.GetComponent<Locomotion>();
        if (null != locomotion)
        {
            locomotion.moveSpeed = _subject.GameObjectData.MoveSpeed;
            if (_point < _subject.Center.position.x)
            {
                locomotion.Move(MSDirection.Left, _caller);
            }
            else if (_subject.Center.position.x < _point)
            {
                locomotion.Move(MSDirection.Right, _caller);
            }
            else
            {
                locomotion.Move(_subject.CurDirection, _caller);
            }
        }

        _subject.DoForceAction(StateType.Move, _caller);
    }

    public static void Stop(MSGameObject _subject, MonoBehaviour _caller = null)
    {
        if (null == _subject)
            return;

        Locomotion locomotion = _subject.GetComponent<Locomotion>();
        if (null == locomotion)
            return;

        locomotion.Stop(_caller);
        _subject.DoForceAction(StateType.Stand, _caller);
    }

    /// <summary>
    /// True once the subject has passed the target x in the direction it faces.
    /// </summary>
    public static bool IsReachTargetPosition(MSGameObject _subject, float _targetPosX)
    {
        if (_subject.CurDirection.HasValue(MSDirection.Left))
        {
            return _subject.CachedTrans.position.x < _targetPosX;
        }
        if (_subject.CurDirection.HasValue(MSDirection.Right))
        {
            return _targetPosX < _subject.CachedTrans.position.x;
        }
        return false;
    }

    private static List<GLookAtTrget> GetLookAtTargets(MSGameObject _subject)
    {
        List<GLookAtTrget> result = new List<GLookAtTrget>();
        if (_subject != null)
        {
            result.AddRange(_subject.GetComponentsInChildren<GLookAtTrget>(true));
        }
        return result;
    }

    public static bool IsLookingAtTarget(MSGameObject _subject)
    {
        foreach (GLookAtTrget lookAt in GetLookAtTargets(_subject))
        {
            if (lookAt.enabled)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Stops the subject's weapons from turning toward targets. With _isDefaultRotation the
    /// weapons go back to their rest rotation. Returns whether anything was paused.
    /// </summary>
    public static bool PauseLookAtTarget(MSGameObject _subject, bool _isDefaultRotation)
    {
        bool isPaused = false;
        foreach (GLookAtTrget lookAt in GetLookAtTargets(_subject))
        {
            if (!lookAt.enabled)
            {
                continue;
            }
            lookAt.enabled = false;
            isPaused = true;

            GObjectLookAtTargetDetail detail = lookAt as GObjectLookAtTargetDetail;
            if (_isDefaultRotation && detail != null)
            {
                detail.SetDefaultRotation();
            }
        }
        return isPaused;
    }

    public static void ResumeLookAtTarget(MSGameObject _subject, bool _isResume = true)
    {
        if (!_isResume)
        {
            return;
        }
        foreach (GLookAtTrget lookAt in GetLookAtTargets(_subject))
        {
            lookAt.enabled = true;
        }
    }

    public static MSGameObject FindHero()
    {
        return CharacterManager.Instance == null ? null : CharacterManager.Instance.CharacterList.Find(rhs => rhs.gameObject.CompareTag("Hero"));
    }

    public static MSGameObject FindActiveSlug()
    {
        return CharacterManager.Instance == null ? null : CharacterManager.Instance.FindActiveSlug();
    }

    public static void SetOwnerColliderEnabled(GameObject _owner, bool _enable, bool _includeCharController = true)
    {
        if (_owner == null)
        {
            return;
        }
        Collider[] colliders = _owner.GetComponentsInChildren<Collider>(true);
        for (int i = 0; i < colliders.Length; i++)
        {
            if (colliders[i] is CharacterController && _includeCharController == false)
                continue;

            colliders[i].enabled = _enable;
        }
    }
    #endregion

    #region 移动 (MSUnitObject)
    private static void MoveUnit(MSUnitObject _unit, MSDirection _moveDir, bool _isReverse, bool _isLookTowardMyDirection, float _speedScale)
    {
        _unit.Motion.IsLookTowardMyDirection = _isLookTowardMyDirection;
        // Reverse moves one way while the model keeps looking the other way.
        _unit.Motion.Move(_moveDir, _speedScale, !_isReverse);
        if (_isReverse)
        {
            _unit.Motion.LookAt(Opposite(_moveDir));
        }
        if (_unit.Controller != null)
        {
            _unit.Controller.DoAction(StateID.Move);
        }
    }

    /// <summary>
    /// Walks toward the target x; at the target x the current facing is kept.
    /// </summary>
    public static void MoveToPoint(MSUnitObject _unit, float _point, bool _isReverse = false, bool _isLookTowardMyDirection = true, MonoBehaviour _caller = null, float _speedScale = 1f)
    {
        if (_unit == null || _unit.Motion == null)
        {
            return;
        }
        MSDirection dir = _unit.CurDirection;
        if (_point < _unit.Center.position.x)
        {
            dir = MSDirection.Left;
        }
        else if (_unit.Center.position.x < _point)
        {
            dir = MSDirection.Right;
        }
        MoveUnit(_unit, dir, _isReverse, _isLookTowardMyDirection, _speedScale);
    }

    /// <summary>
    /// Walks on in the facing direction, or backs away from it when reversed.
    /// </summary>
    public static void Move(MSUnitObject _unit, bool _isReverse = false, bool _isLookTowardMyDirection = true)
    {
        if (_unit == null || _unit.Motion == null)
        {
            return;
        }
        MSDirection facing = _unit.CurDirection.HasValue(MSDirection.Left) ? MSDirection.Left : MSDirection.Right;
        MoveUnit(_unit, _isReverse ? Opposite(facing) : facing, _isReverse, _isLookTowardMyDirection, 1f);
    }

    /// <summary>
    /// Flies toward a point in x and y (see Motion.Fly).
    /// </summary>
    public static void FlyToPoint(MSUnitObject _unit, Vector3 _point, bool _isReverse = false, bool _isLookTowardMyDirection = true)
    {
        if (_unit == null || _unit.Motion == null)
        {
            return;
        }
        MSDirection dir = _point.x < _unit.CachedTrans.position.x ? MSDirection.Left : MSDirection.Right;
        _unit.Motion.IsLookTowardMyDirection = _isLookTowardMyDirection;
        _unit.Motion.Fly(dir, _point);
        if (_isReverse)
        {
            _unit.Motion.LookAt(Opposite(dir));
        }
        if (_unit.Controller != null)
        {
            _unit.Controller.DoAction(StateID.Move);
        }
    }

    /// <summary>
    /// True once the unit is at least _distance away from where it started.
    /// </summary>
    public static bool IsArrived(MSUnitObject _unit, Vector3 _startPos, float _distance)
    {
        Vector3 delta = _unit.transform.position - _startPos;
        delta.z = 0f;
        return delta.sqrMagnitude >= _distance * _distance;
    }

    /// <summary>
    /// True when the unit's x is within _range of the position's x.
    /// </summary>
    public static bool IsArrivedPosX(MSUnitObject _unit, Vector3 _pos, float _range)
    {
        return Mathf.Abs(_unit.transform.position.x - _pos.x) <= _range;
    }

    private static Skill GetFireSkill(MSUnitObject _unit)
    {
        return _unit.ReadySkill != null ? _unit.ReadySkill : _unit.GetMainSkill();
    }

    /// <summary>
    /// True when the position lies in the distance band of the unit's ready (or main) skill.
    /// </summary>
    public static bool IsInFireRange(MSUnitObject _unit, Vector3 _pos, int _distanceOffset = 0)
    {
        Skill skill = GetFireSkill(_unit);
        return skill != null && skill.CheckDistance(_unit, _pos, 0, _distanceOffset) == 0;
    }

    public static bool IsInFireRange(MSUnitObject _unit, MSUnitObject _target, int _distanceOffset = 0)
    {
        if (_target == null)
        {
            return false;
        }
        Skill skill = GetFireSkill(_unit);
        return skill != null && skill.CheckDistance(_unit, _target.transform.position, (int)_target.GetRadius(), _distanceOffset) == 0;
    }

    /// <summary>
    /// 0 when the target is in the skill's range; otherwise as Skill.CheckDistance (negative too
    /// close, positive too far). A missing skill or target counts as out of range.
    /// </summary>
    public static int IsSkillInFireRange(int _skillID, MSUnitObject _unit, MSUnitObject _target)
    {
        Skill skill = _unit.GetSkill(_skillID);
        if (skill == null || _target == null)
        {
            return 1;
        }
        return skill.CheckDistance(_unit, _target.transform.position, (int)_target.GetRadius());
    }

    /// <summary>
    /// A parachutist hangs under a parachute object until it lands and is unparented.
    /// </summary>
    public static bool IsParachuting(Component _subject)
    {
        if (_subject == null || _subject.transform.parent == null)
        {
            return false;
        }
        return _subject.transform.parent.GetComponent<ParachuteController>() != null;
    }

    public static void EnableSkeletonAnimationNew(MSUnitObject _subject, bool _enable)
    {
        for (int i = 0; i < _subject.ModelList.Count; i++)
        {
            _subject.ModelList[i].enabled = _enable;
        }
    }
    #endregion

    #region 武器
    /// <summary>
    /// Knife weapons are melee; every other attack type fires.
    /// </summary>
    public static bool IsRangedWeapon(MSWeapon _weapon)
    {
        if (_weapon == null)
        {
            return false;
        }
        EWeaponAttackTypes type = _weapon.AttackType;
        return type != EWeaponAttackTypes.Knife && type != EWeaponAttackTypes.KnifeLikeBomb;
    }

    private static List<MSWeapon> GetWeapons(MSGameObject _owner, bool _rangedOnly)
    {
        List<MSWeapon> result = new List<MSWeapon>();
        if (_owner == null)
        {
            return result;
        }
        foreach (MSWeapon weapon in FindComponentsInChildren_Parent<MSWeapon>(_owner.gameObject))
        {
            if (!_rangedOnly || IsRangedWeapon(weapon))
            {
                result.Add(weapon);
            }
        }
        return result;
    }

    /// <summary>
    /// True when any of the owner's weapons (only the ranged ones with _rangedOnly) is reloading.
    /// </summary>
    public static bool IsWeaponReloading(MSGameObject _owner, bool _rangedOnly = false)
    {
        foreach (MSWeapon weapon in GetWeapons(_owner, _rangedOnly))
        {
            if (weapon.IsReloading)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// True when at least one weapon (only the ranged ones with _rangedOnly) is ready to fire.
    /// </summary>
    public static bool IsNoReloadingWeaponExist(MSGameObject _owner, bool _rangedOnly = false)
    {
        foreach (MSWeapon weapon in GetWeapons(_owner, _rangedOnly))
        {
            if (!weapon.IsReloading)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// A target can be attacked while it is active, alive and accepts hits.
    /// </summary>
    public static bool IsAttackableTarget(MSGameObject _target)
    {
        if (_target == null || !_target.gameObject.activeInHierarchy || _target.IsDead)
        {
            return false;
        }
        return _target.GameObjectData == null || _target.GameObjectData.EnableHit;
    }
    #endregion

    #region 碰撞、屏幕
    /// <summary>
    /// Ray down from the position; only colliders on the DetectRayGround layer tagged "Ground"
    /// count.
    /// </summary>
    public static bool IsOnGroundCollision(Vector3 _rayStartPos, float _rayLength)
    {
        return IsGroundHit(_rayStartPos, Vector3.down, _rayLength);
    }

    /// <summary>
    /// Rays up, up-left and up-right; true when ground blocks any of them.
    /// </summary>
    public static bool IsUpResistCollision(Vector3 _rayStartPos, float _rayLength)
    {
        return IsGroundHit(_rayStartPos, Vector3.up, _rayLength)
            || IsGroundHit(_rayStartPos, new Vector3(-1f, 1f, 0f), _rayLength)
            || IsGroundHit(_rayStartPos, new Vector3(1f, 1f, 0f), _rayLength);
    }

    private static bool IsGroundHit(Vector3 _origin, Vector3 _direction, float _length)
    {
        RaycastHit hit;
        return Physics.Raycast(_origin, _direction.normalized, out hit, _length, s_groundLayerMask) && hit.collider.CompareTag("Ground");
    }

    private static bool IsInViewport(Vector3 _pos, float _margin)
    {
        Camera cam = Camera.main;
        if (cam == null)
        {
            return false;
        }
        Vector3 view = cam.WorldToViewportPoint(_pos);
        return view.x >= -_margin && view.x <= 1f + _margin && view.y >= -_margin && view.y <= 1f + _margin;
    }

    /// <summary>
    /// True when the position is inside the main camera's view.
    /// </summary>
    public static bool IsInScreen(Vector3 _pos)
    {
        return IsInViewport(_pos, 0f);
    }

    /// <summary>
    /// Bullets live on until they are a tenth of the view beyond its edges.
    /// </summary>
    public static bool IsBulletInScreen(Vector3 _pos)
    {
        return IsInViewport(_pos, 0.1f);
    }
    #endregion

    #region 渲染、特效、UI
    public static void SetRenderQueue(GameObject _gameObject, int _renderQueue)
    {
        if (null == _gameObject)
        {
            return;
        }

        Renderer[] renders = _gameObject.GetComponentsInChildren<Renderer>(false);
        for (int i = 0; i < renders.Length; i++)
        {
            if (null == renders[i].sharedMaterial)
            {
                continue;
            }
            renders[i].sharedMaterial.renderQueue = _renderQueue;
        }
    }

    /// <summary>
    /// Turns input of every UI camera on or off and tells the listeners of "EnableUICamera".
    /// </summary>
    public static void EnableUICamera(bool _enable)
    {
        for (int i = 0; i < UICamera.list.size; ++i)
        {
            UICamera.list.buffer[i].useController = _enable;
            UICamera.list.buffer[i].useKeyboard = _enable;
            UICamera.list.buffer[i].useMouse = _enable;
            UICamera.list.buffer[i].useTouch = _enable;
        }
        GMessenger<bool>.Broadcast("EnableUICamera", _enable);
    }

    /// <summary>
    /// Tells the slug skill UI (GSlugSkill) which slug is active now.
    /// </summary>
    public static void UpdateSlugSkillUI(MSGameObject _slug)
    {
        GMessenger<GameObject>.Broadcast(GMessageType.ChangeSlug, _slug == null ? null : _slug.gameObject);
    }

    /// <summary>
    /// Longest time any particle system under the transform takes: delay, duration and the last
    /// particle's lifetime.
    /// </summary>
    public static float GetParticleSystemDuration(Transform _trans)
    {
        float duration = 0f;
        foreach (ParticleSystem particle in _trans.GetComponentsInChildren<ParticleSystem>(true))
        {
            duration = Mathf.Max(duration, particle.startDelay + particle.duration + particle.startLifetime);
        }
        return duration;
    }

    /// <summary>
    /// Local position of a Spine bone under a model with the given scale, keeping the current z.
    /// </summary>
    public static Vector3 GetLocalPosByBone(Spine.Bone _bone, Vector3 _localPos, Vector3 _scale)
    {
        if (_bone == null)
        {
            return _localPos;
        }
        return new Vector3(_bone.WorldX * _scale.x, _bone.WorldY * _scale.y, _localPos.z);
    }

    /// <summary>
    /// Point of the bullet's rectangle (centre _pos, _width along the angle, _height across it)
    /// nearest to the target's centre.
    /// </summary>
    public static Vector3 GetHitPoint(Vector3 _pos, Vector3 _targetCenter, float _height, float _width, float _angleZ)
    {
        float rad = _angleZ * Mathf.Deg2Rad;
        Vector3 along = new Vector3(Mathf.Cos(rad), Mathf.Sin(rad), 0f);
        Vector3 across = new Vector3(-along.y, along.x, 0f);
        Vector3 offset = _targetCenter - _pos;

        float t = Mathf.Clamp(offset.x * along.x + offset.y * along.y, -_width / 2f, _width / 2f);
        float s = Mathf.Clamp(offset.x * across.x + offset.y * across.y, -_height / 2f, _height / 2f);

        Vector3 hit = _pos + along * t + across * s;
        hit.z = _targetCenter.z;
        return hit;
    }

    public static void PreloadSound(string _soundName)
    {
        if (string.IsNullOrEmpty(_soundName) || !DarkTonic.MasterAudio.MasterAudio.SoundGroupExists(_soundName))
        {
            return;
        }
        DarkTonic.MasterAudio.MasterAudio.RefillSoundGroupPool(_soundName);
    }

    public static void PreloadSound(string[] _soundNames)
    {
        if (_soundNames == null)
        {
            return;
        }
        for (int i = 0; i < _soundNames.Length; i++)
        {
            PreloadSound(_soundNames[i]);
        }
    }

    /// <summary>
    /// Phones with at least 2 GB of memory count as high spec.
    /// </summary>
    public static bool HighSpecDevice()
    {
        return SystemInfo.systemMemorySize >= 2048;
    }
    #endregion

    #region 查找组件
    /// <summary>
    /// The unit root above the object (the nearest MSGameObject or MSUnitObject), else the
    /// top of its hierarchy.
    /// </summary>
    private static Transform GetOwnerRoot(Transform _trans)
    {
        for (Transform t = _trans; t != null; t = t.parent)
        {
            if (t.GetComponent<MSGameObject>() != null || t.GetComponent<MSUnitObject>() != null)
            {
                return t;
            }
        }
        return _trans.root;
    }

    /// <summary>
    /// Searches the object's own children first, then the whole unit it belongs to.
    /// </summary>
    public static T FindComponentInChildren_Parent<T>(this GameObject _go) where T : Component
    {
        if (_go == null)
        {
            return null;
        }
        T component = _go.GetComponentInChildren<T>();
        if (component != null)
        {
            return component;
        }
        Transform root = GetOwnerRoot(_go.transform);
        return root == _go.transform ? null : root.GetComponentInChildren<T>();
    }

    /// <summary>
    /// Every component of the type in the unit the object belongs to.
    /// </summary>
    public static T[] FindComponentsInChildren_Parent<T>(GameObject _go) where T : Component
    {
        if (_go == null)
        {
            return new T[0];
        }
        return GetOwnerRoot(_go.transform).GetComponentsInChildren<T>();
    }

    /// <summary>
    /// Components under the object and above it, each once.
    /// </summary>
    public static List<T> FindComponentsInChildrenAndParent<T>(GameObject _go, bool _includeInactive) where T : Component
    {
        List<T> result = new List<T>(_go.GetComponentsInChildren<T>(_includeInactive));
        foreach (T component in _go.GetComponentsInParent<T>(_includeInactive))
        {
            if (!result.Contains(component))
            {
                result.Add(component);
            }
        }
        return result;
    }
    #endregion

    #region 数值
    public static bool FloatEqual(float _a, float _b)
    {
        return Mathf.Abs(_a - _b) < kFloatEpsilon;
    }

    public static bool FloatApproximateEqual(float _a, float _b)
    {
        return Mathf.Approximately(_a, _b);
    }

    public static bool DoubleEqual(double _a, double _b)
    {
        return Math.Abs(_a - _b) < kDoubleEpsilon;
    }

    public static bool VectorEqual(Vector3 _a, Vector3 _b)
    {
        return FloatEqual(_a.x, _b.x) && FloatEqual(_a.y, _b.y) && FloatEqual(_a.z, _b.z);
    }

    /// <summary>
    /// True when each axis differs by no more than the matching axis of _range.
    /// </summary>
    public static bool VectorIntEqual(Vector3 _a, Vector3 _b, Vector3 _range)
    {
        return Mathf.Abs(_a.x - _b.x) <= _range.x && Mathf.Abs(_a.y - _b.y) <= _range.y && Mathf.Abs(_a.z - _b.z) <= _range.z;
    }

    public static T Limit<T>(T _value, T _min, T _max) where T : IComparable<T>
    {
        if (_value.CompareTo(_min) < 0)
        {
            return _min;
        }
        return _value.CompareTo(_max) > 0 ? _max : _value;
    }

    public static T Max<T>(T _a, T _b) where T : IComparable<T>
    {
        return _a.CompareTo(_b) >= 0 ? _a : _b;
    }

    /// <summary>
    /// Distance in the XY plane, rounded down to whole units.
    /// </summary>
    public static int FastDistance(Vector3 _a, Vector3 _b)
    {
        float dx = _a.x - _b.x;
        float dy = _a.y - _b.y;
        return (int)Mathf.Sqrt(dx * dx + dy * dy);
    }

    /// <summary>
    /// 0 when the horizontal distance (widened by _radius) reaches the band [_min, _max];
    /// negative by how much it is too close, positive by how much it is too far.
    /// </summary>
    public static int CheckDistance(Vector3 _src, Vector3 _dst, int _min, int _max, int _radius)
    {
        float distance = Mathf.Abs(_dst.x - _src.x);
        if (distance + _radius < _min)
        {
            return Mathf.Min(-1, Mathf.FloorToInt(distance + _radius - _min));
        }
        if (distance - _radius > _max)
        {
            return Mathf.Max(1, Mathf.CeilToInt(distance - _radius - _max));
        }
        return 0;
    }

    /// <summary>
    /// Splits "91|92|93" into {91, 92, 93}. An empty text gives an empty array; an entry that is
    /// not a number keeps its slot as 0.
    /// </summary>
    public static int[] SplitString2Int32s(string _text, params char[] _separators)
    {
        if (string.IsNullOrEmpty(_text))
        {
            return new int[0];
        }
        string[] parts = _text.Split(_separators);
        int[] values = new int[parts.Length];
        for (int i = 0; i < parts.Length; i++)
        {
            int.TryParse(parts[i].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out values[i]);
        }
        return values;
    }

    /// <summary>
    /// Prepares a freshly split table for reading. The split already gives final values, so
    /// nothing is changed; a null table is allowed.
    /// </summary>
    public static void InitValues(int[] _values)
    {
    }

    public static string IntToCommaString(int _value)
    {
        return _value.ToString("#,##0", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Game time in milliseconds; it stands still while the game is paused.
    /// </summary>
    public static long GetTimestamp()
    {
        return (long)(Time.time * 1000f);
    }

    /// <summary>
    /// New unit id, numbered per unit type: type * 1000000 + running number.
    /// </summary>
    public static int GenerateUnitInfoID(UnitType _unitType)
    {
        int count;
        s_unitInfoIDs.TryGetValue(_unitType, out count);
        s_unitInfoIDs[_unitType] = ++count;
        return (int)_unitType * 1000000 + count;
    }

    /// <summary>
    /// Chapters repeat five maps: 1..5 stay, 6 gives 1, 10 gives 5.
    /// </summary>
    public static int StageIndexToMapLoadIndex(int _stageIndex)
    {
        int index = _stageIndex % 5;
        return index == 0 ? 5 : index;
    }
    #endregion

    #region 玩家数据
    public static int getBattleTeamId()
    {
        return BattleTeamManager.GetInstance.BattleTeamId;
    }

    /// <summary>
    /// Reads an attribute of a card by its script-side name; damageAddition and damageDerate are
    /// stored as damageAddtion and damageRedution.
    /// </summary>
    private static string GetCardAttr(GoodsItemBase _info, string _attr)
    {
        if (_info == null)
        {
            return "0";
        }
        string fieldName = _attr == "damageAddition" ? "damageAddtion" : _attr == "damageDerate" ? "damageRedution" : _attr;
        FieldInfo field = _info.GetType().GetField(fieldName, BindingFlags.Public | BindingFlags.Instance);
        if (field == null)
        {
            return "0";
        }
        return Convert.ToString(field.GetValue(_info), CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Attribute of the player's hero, or of the PVP rival's hero when _isEnemy is set.
    /// </summary>
    public static string GetHeroAttrByType(string _attr, bool _isEnemy)
    {
        if (!_isEnemy)
        {
            return GetCardAttr(GoodsInfo.GoodsInfoManager.GetInstance.GetMyHeroInfo(), _attr);
        }
        PvpTeamInfo info = PvpInfoManager.GetInstance.ListPVPEnemy.Find(rhs => rhs.IsHero);
        return GetCardAttr(info == null ? null : info.HeroInfo, _attr);
    }

    /// <summary>
    /// Attribute of the slug with this config id in the player's fight team, or in the PVP
    /// rival's team when _isEnemy is set.
    /// </summary>
    public static string GetSlugAttrByType(int _slugIndex, string _attr, bool _isEnemy)
    {
        if (_isEnemy)
        {
            PvpTeamInfo info = PvpInfoManager.GetInstance.ListPVPEnemy.Find(rhs => !rhs.IsHero && rhs.SlugInfo != null && rhs.SlugInfo.configId == _slugIndex);
            return GetCardAttr(info == null ? null : info.SlugInfo, _attr);
        }
        foreach (BattleTeamManagerMemberInfo member in BattleTeamManager.GetInstance.FightTeam)
        {
            if (member.IsHero || member.MemberGID <= 0)
            {
                continue;
            }
            BagSlugInfo slugInfo = GoodsInfo.GoodsInfoManager.GetInstance.GetSlugInfo(member.MemberGID);
            if (slugInfo != null && slugInfo.configId == _slugIndex)
            {
                return GetCardAttr(slugInfo, _attr);
            }
        }
        return "0";
    }
    #endregion

    #region 平台
    /// <summary>
    /// Sign-in: posts the form with the channel and device fields to the login server and hands
    /// the response to the callback.
    /// </summary>
    public static void ConnectToPlatForm(WWWForm _form, Action<HTTP.Response> _callback)
    {
        _form.AddField("spid", Util.GetSPID());
        _form.AddField("device", SystemInfo.deviceName);
        _form.AddField("os", SystemInfo.operatingSystem);
        _form.AddField("mac", SystemInfo.deviceUniqueIdentifier);

        new HTTP.Request("post", Urls.Logic_Server, _form).Send((request) =>
        {
            if (request.response != null && _callback != null)
            {
                _callback(request.response);
            }
        });
    }
    #endregion
}
