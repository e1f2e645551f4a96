/*
 * Tests whether characters lie on attack lines around an object's center: a horizontal segment
 * reaching a given length to each side, and a vertical segment reaching upward. The horizontal
 * segment is cast twice, once from each end. The upward part is one ray from the center or, when
 * s_checkWith2UpRayCast is set, two rays offset left and right by s_UpRayInteval. Each public
 * query builds these rays with Physics.RaycastAll and passes every hit array to a private filter:
 * one matches the owner's current Target, one collects living EnemyBody objects, one collects
 * living NPCs, and one reports any EnemyBody hit.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 좌우 수평, 상하 수직 Ray를 사용하여 Enemy를 체크한다.
/// 중앙 Ray 위치로 Enemy의 피격 판정 체크가 불가능하여 좌우에 추가한다.
/// 충돌 체크는 왼쪽에서부터 시작한다.
/// </summary>
public class CheckAttackLine
{
    /// <summary>
    /// When true, every vertical check uses two parallel upward rays offset by s_UpRayInteval
    /// instead of one ray from the center; with the interval at 0 the two rays coincide.
    /// </summary>
    public static bool s_checkWith2UpRayCast = false;
    //Damage에서는 Target이 Slug, NPC 등이 섞여 있지만, Skill에서는 Enemy만 있어도 된다. 따라서 별도로 구분해 준다.
    private	static LayerMask	s_rayTargetMask = (1 << LayerMask.NameToLayer("DetectRayAttackLine") | 1 << LayerMask.NameToLayer("DetectRayTarget"));
    /// <summary>
    /// Only IsEnemyInVerticalAttackLine uses this wider mask, which adds the Default layer so its
    /// upward rays also hit colliders on that layer.
    /// </summary>
    private	static LayerMask	s_upRayTargetMask = (1 << LayerMask.NameToLayer("DetectRayAttackLine") | 1 << LayerMask.NameToLayer("DetectRayTarget") | 1 << LayerMask.NameToLayer("Default"));
    private static LayerMask	s_upRayAttackLineMask = (1 << LayerMask.NameToLayer("DetectRayAttackLine"));
    /// <summary>
    /// Horizontal offset of each upward ray from the center when s_checkWith2UpRayCast is true; it
    /// has no effect otherwise.
    /// </summary>
    public  static float s_UpRayInteval = 0;

    /// <summary>
    /// 좌우 수평, 상하 수직 Ray를 사용하여 특정 Target Enemy와 피격 판정을 체크한다.
    /// 이 Check는 Damage에서 Target을 체크할 때 사용한다.
    /// NPC는 Damage에서 peacetimeNatural 등의 값 적용을 하지 않기 위해 체크하지 않는다. 다만, 사용처가 다르므로 별도 데이터값이 필요하면 사용이 가능하다.
    /// </summary>
    public static bool CheckTargetEnemyInAttackLines(MSGameObject _msGameObject, float _horizontalAttakLineLength, float _verticalAttakLineLength)
    {
        // A null object has no lines to test, so the answer is false rather than an exception.
        if (_msGameObject == null) return false;

        Vector3 pos = _msGameObject.Center.transform.position;
        // The first ray starts at the left end and spans the whole line, 2 × length; with length 3
        // and center x 10 it runs from x 7 to x 13.
        pos.x -= _horizontalAttakLineLength;
        RaycastHit[] hits = Physics.RaycastAll(pos, Vector3.right, _horizontalAttakLineLength * 2, s_rayTargetMask);
        if (IsTargetInAttackLine(_msGameObject, hits))
            return true;

        // The same span is cast again from the right end back to the left, because a ray does not
        // report a collider that contains its origin, so a target overlapping one endpoint can
        // still be found by the ray starting at the other end.
        pos = _msGameObject.Center.transform.position;
        pos.x += _horizontalAttakLineLength;
        hits = Physics.RaycastAll(pos, Vector3.left, _horizontalAttakLineLength * 2, s_rayTargetMask);
        if (IsTargetInAttackLine(_msGameObject, hits))
            return true;
        
        // Upward rays start at the center height and go only up, so nothing below the center is
        // tested.
        if(s_checkWith2UpRayCast)
        {
            // With s_UpRayInteval 2 and center x 10, the two rays rise from x 8 and x 12.
            hits = Physics.RaycastAll(new Vector3(_msGameObject.Center.transform.position.x - s_UpRayInteval, _msGameObject.Center.transform.position.y, _msGameObject.Center.transform.position.z), Vector3.up, _verticalAttakLineLength, s_upRayAttackLineMask);
            if (IsTargetInAttackLine(_msGameObject, hits))
                return true;
            hits = Physics.RaycastAll(new Vector3(_msGameObject.Center.transform.position.x + s_UpRayInteval, _msGameObject.Center.transform.position.y, _msGameObject.Center.transform.position.z), Vector3.up, _verticalAttakLineLength, s_upRayAttackLineMask);
            if (IsTargetInAttackLine(_msGameObject, hits))
                return true;
        }
        else
        {
            hits = Physics.RaycastAll(new Vector3(_msGameObject.Center.transform.position.x, _msGameObject.Center.transform.position.y, _msGameObject.Center.transform.position.z), Vector3.up, _verticalAttakLineLength, s_upRayAttackLineMask);
            if (IsTargetInAttackLine(_msGameObject, hits))
                return true;
        }
  
        // No ray met the Target.
        return false;
    }

    /// <summary>
    /// Target Enemy와 같은지 여부를 확인한다.
    /// </summary>
    private static bool IsTargetInAttackLine(MSGameObject _msGameObject, RaycastHit[] _raycastHitList)
    {
        if (_raycastHitList == null) return false;

        for (int i = 0; i < _raycastHitList.Length; i++)
        {
            RaycastHit hit = _raycastHitList[i];
            // Characters are identified through the collider's parent, so a collider at the
            // hierarchy root cannot match and is skipped.
            if (hit.collider.transform.parent == null) continue;

            MSGameObject targetMSGameObject = hit.collider.transform.parent.GetComponent<MSGameObject>();
            // Comparison is by reference to the owner's current Target, so any other character
            // crossing the line is ignored.
            if (_msGameObject.Target == targetMSGameObject)
                return true;
        }

        return false;
    }

    /// <summary>
    /// 상하좌우의 두개의 Ray에 hit 되는 Enemy 모두를 찾는다.
    /// AI의 Skill 실행 여부 판단과 PC의 Skill Add Pose Animation 체크를 위해 여러 관련 모듈에서 체크된다.
    /// </summary>
    public static void GetAllEnemiesInAttackLines(MSGameObject _msGameObject, float _horizontalAttakLineLength, float _verticalAttakLineLength, List<MSGameObject> _enemyList)
    {
        // Results are appended to the caller's list, which is never cleared here; a null object
        // leaves the list unchanged.
        if (_msGameObject == null) return;

        Vector3 pos = _msGameObject.Center.transform.position;
        pos.x -= _horizontalAttakLineLength;
        // Each ray feeds AddEnemy separately, so an enemy crossed by several rays, such as both
        // horizontal rays, is added once per ray and the list can hold duplicates.
        RaycastHit[] hits = Physics.RaycastAll(pos, Vector3.right, _horizontalAttakLineLength * 2, s_rayTargetMask);
        AddEnemy(hits, _enemyList);

        pos = _msGameObject.Center.transform.position;
        pos.x += _horizontalAttakLineLength;
        hits = Physics.RaycastAll(pos, Vector3.left, _horizontalAttakLineLength * 2, s_rayTargetMask);
        AddEnemy(hits, _enemyList);

        if (s_checkWith2UpRayCast)
        {
            hits = Physics.RaycastAll(new Vector3(_msGameObject.Center.transform.position.x - s_UpRayInteval, _msGameObject.Center.transform.position.y, _msGameObject.Center.transform.position.z), Vector3.up, _verticalAttakLineLength, s_upRayAttackLineMask);
            AddEnemy(hits, _enemyList);

            hits = Physics.RaycastAll(new Vector3(_msGameObject.Center.transform.position.x + s_UpRayInteval, _msGameObject.Center.transform.position.y, _msGameObject.Center.transform.position.z), Vector3.up, _verticalAttakLineLength, s_upRayAttackLineMask);
            AddEnemy(hits, _enemyList);
        }
        else
        {
            // Single upward ray from the center, matching the one-ray branch of
            // CheckTargetEnemyInAttackLines.
            hits = Physics.RaycastAll(_msGameObject.Center.transform.position, Vector3.up, _verticalAttakLineLength, s_upRayAttackLineMask);
            AddEnemy(hits, _enemyList);
        }
    }

    /// <summary>
    /// Enemy가 Ray에 Hit된 결과를 리스트에 저장하고 있는다.
    /// Hit된 Collider가 Enemy 관련 Body이고 살아 있으면 List에 저장한다.
    /// </summary>
    private static void AddEnemy(RaycastHit[] _raycastHitList, List<MSGameObject> _enemyList)
    {
        if (_raycastHitList == null) return;

        for (int i = 0; i < _raycastHitList.Length; i++)
        {
            RaycastHit hit = _raycastHitList[i];
            // Only colliders tagged EnemyBody count; other hits on the same layers are skipped.
            if (hit.collider.CompareTag("EnemyBody") == false) continue;

            MSGameObject tempMSGameObject = hit.collider.transform.parent.GetComponent<MSGameObject>();
            // The implicit Unity bool test drops parents without an MSGameObject, and dead enemies
            // are left out.
            if (tempMSGameObject && tempMSGameObject.IsDead == false)
                _enemyList.Add(tempMSGameObject);
        }
    }

    /// <summary>
    /// 상하좌우의 두개의 Ray에 hit 되는 NPC 모두를 찾는다.
    /// </summary>
    public static void GetAllNPCInAttackLines(MSGameObject _msGameObject, float _horizontalAttakLineLength, float _verticalAttakLineLength, List<MSGameObject> _npcList)
    {
        // Same ray layout as GetAllEnemiesInAttackLines, but hits go through AddNPC, so the list
        // gets NPC-tagged characters instead; the list is not cleared here and can also receive
        // duplicates.
        if (_msGameObject == null) return;

        Vector3 pos = _msGameObject.Center.transform.position;
        pos.x -= _horizontalAttakLineLength;
        RaycastHit[] hits = Physics.RaycastAll(pos, Vector3.right, _horizontalAttakLineLength * 2, s_rayTargetMask);
        AddNPC(hits, _npcList);

        pos = _msGameObject.Center.transform.position;
        pos.x += _horizontalAttakLineLength;
        hits = Physics.RaycastAll(pos, Vector3.left, _horizontalAttakLineLength * 2, s_rayTargetMask);
        AddNPC(hits, _npcList);

        if (s_checkWith2UpRayCast)
        {
            hits = Physics.RaycastAll(new Vector3(_msGameObject.Center.transform.position.x - s_UpRayInteval, _msGameObject.Center.transform.position.y, _msGameObject.Center.transform.position.z), Vector3.up, _verticalAttakLineLength, s_upRayAttackLineMask);
            AddNPC(hits, _npcList);

            hits = Physics.RaycastAll(new Vector3(_msGameObject.Center.transform.position.x + s_UpRayInteval, _msGameObject.Center.transform.position.y, _msGameObject.Center.transform.position.z), Vector3.up, _verticalAttakLineLength, s_upRayAttackLineMask);
            AddNPC(hits, _npcList);
        }
        else
        {
            hits = Physics.RaycastAll(_msGameObject.Center.transform.position, Vector3.up, _verticalAttakLineLength, s_upRayAttackLineMask);
            AddNPC(hits, _npcList);
        }
    }

    /// <summary>
    /// NPC가 Ray에 Hit된 결과를 리스트에 저장하고 있는다.
    /// Hit된 Collider가 NPC 관련 Body이고 살아 있으면 List에 저장한다.
    /// </summary>
    private static void AddNPC(RaycastHit[] _raycastHitList, List<MSGameObject> _npcList)
    {
        if (_raycastHitList == null) return;

        for (int i = 0; i < _raycastHitList.Length; i++)
        {
            RaycastHit hit = _raycastHitList[i];
            // Only colliders tagged NPC are taken; the MSGameObject is read from the collider's
            // parent, and dead NPCs are left out.
            if (hit.collider.CompareTag("NPC") == false) continue;

            MSGameObject tempMSGameObject = hit.collider.transform.parent.GetComponent<MSGameObject>();
            if (tempMSGameObject.IsDead == false)
                _npcList.Add(tempMSGameObject);
        }
    }

    /// <summary>
    /// Vertical Attack Line에 Enemy가 있는지 체크
    /// </summary>
    public static bool IsEnemyInVerticalAttackLine(MSGameObject _msGameObject, float _verticalAttakLineLength)
    {
        // Tests only the upward part, with the wider s_upRayTargetMask, and stops at the first ray
        // that finds an EnemyBody.
        if (s_checkWith2UpRayCast)
        {
            RaycastHit[] hits = Physics.RaycastAll(new Vector3(_msGameObject.Center.transform.position.x - s_UpRayInteval, _msGameObject.Center.transform.position.y, _msGameObject.Center.transform.position.z), Vector3.up, _verticalAttakLineLength, s_upRayTargetMask);
            if (IsEnemyInAttackLines(hits))
                return true;

            hits = Physics.RaycastAll(new Vector3(_msGameObject.Center.transform.position.x + s_UpRayInteval, _msGameObject.Center.transform.position.y, _msGameObject.Center.transform.position.z), Vector3.up, _verticalAttakLineLength, s_upRayTargetMask);
            if (IsEnemyInAttackLines(hits))
                return true;
        }
        else
        {
            RaycastHit[] hits = Physics.RaycastAll(new Vector3(_msGameObject.Center.transform.position.x, _msGameObject.Center.transform.position.y, _msGameObject.Center.transform.position.z), Vector3.up, _verticalAttakLineLength, s_upRayTargetMask);
            if (IsEnemyInAttackLines(hits))
                return true;
        }
 
        return false;
    }

    /// <summary>
    /// True as soon as any hit collider carries the EnemyBody tag; unlike AddEnemy it does not look
    /// up the MSGameObject or check whether it is dead.
    /// </summary>
    private static bool IsEnemyInAttackLines(RaycastHit[] _raycastHitList)
    {
        if (_raycastHitList == null) return false;
        for (int i = 0; i < _raycastHitList.Length; i++)
        {
            RaycastHit hit = _raycastHitList[i];
            if (hit.collider.CompareTag("EnemyBody"))
                return true;
        }
        return false;
    }
}
