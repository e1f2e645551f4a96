/*
 * Keeps a lazily created, scene-wide registry of MSGameObject characters and slugs, and answers
 * target queries against it. Callers register and unregister characters through AddCharacter and
 * RemoveCharacter. Each Search method filters the character list with a predicate covering death
 * state, tag or layer, sector, the ignore flag and active state. It then returns the filtered list
 * as is, sorts it with DistanceCompare, or passes it to one of three pickers: lowest Cost with a
 * squared-distance tie break, nearest inside a radius, or nearest inside a distance band. The
 * static Instance getter builds the manager on first use and returns null once the application has
 * begun quitting, and the class also carries hero target and controller references that other code
 * sets.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class CharacterManager : MonoBehaviour
{
    private const string GameObjectName = "CharacterManager";
    /// <summary>
    /// Set to true in OnApplicationQuit and not cleared anywhere in this class. From then on
    /// Instance returns null instead of building a new manager object while the scene is torn down.
    /// </summary>
    private static bool m_alreadyDestroy = false;

    #region singleton
    /// <summary>
    /// Public and writable, so other code can replace or clear the cached manager; Instance
    /// rebuilds only when this field is null.
    /// </summary>
    public static CharacterManager s_characterManager = null;//singleton is bad,but........so bad...
    public static CharacterManager Instance
    {
        get
        {
            // Checked before the cache, because OnApplicationQuit nulls s_characterManager and the
            // lookup below would otherwise create a fresh object during shutdown.
            if (m_alreadyDestroy)
                return null;

            if (s_characterManager == null)
            {
                // Reuses an object already named CharacterManager if one exists, and its manager
                // component if one is already attached.
                GameObject temp = GameObject.Find(GameObjectName);

                if (temp == null)
                    temp = new GameObject(GameObjectName);

                // GetComponent runs even on a freshly created object; AddComponent is called only
                // when no manager is attached, so this getter never stacks a second manager on an
                // existing object.
                s_characterManager = temp.GetComponent<CharacterManager>();
                if (s_characterManager == null)
                    s_characterManager = temp.AddComponent<CharacterManager>();
            }

            return s_characterManager;
        }
    }
    #endregion

    #region 角色列表
    /// <summary>
    /// Every search below reads this list. It holds only what AddCharacter put in and
    /// RemoveCharacter has not taken out, and the searches never change it.
    /// </summary>
    private List<MSGameObject> m_characterList = new List<MSGameObject>();
    public List<MSGameObject> CharacterList
    {
        // Returns the live list, not a copy, so callers that add to it directly bypass the
        // duplicate check in AddCharacter.
        get { return m_characterList; }
    }

    /// <summary>
    /// Nothing in this class adds to it; FindActiveSlug and FindSlugIndex see only what other code
    /// puts in through SlugList.
    /// </summary>
    private List<MSGameObject> m_slugList = new List<MSGameObject>();
    public List<MSGameObject> SlugList
    {
        get { return m_slugList; }
    }
    /// <summary>
    /// Drops the references held by both lists when the component is destroyed.
    /// </summary>
    private void OnDestroy()
    {
        m_characterList.Clear();
        m_slugList.Clear();
    }
    private void OnApplicationQuit()
    {
        if (s_characterManager != null)
        {
            // Destroys only the manager component, not its GameObject; the flag set after this is
            // what stops Instance from recreating it.
            Destroy(s_characterManager);
        }
        s_characterManager = null;
        m_alreadyDestroy = true;
    }
    #endregion

    /// <summary>
    /// 现场查找第一个激活且未死亡的Slug
    /// </summary>
    /// <returns></returns>
    public MSGameObject FindActiveSlug()
    {
        // Returns the first entry in list order that passes all checks, or null if none does. The
        // null test runs first, so the other checks never touch a null entry.
        return SlugList.Find(
                    delegate(MSGameObject rhs)
                    {
                        return rhs != null && !rhs.IsDead && rhs.gameObject.activeSelf && rhs.CompareTag("Slug");
                    }
                );
    }

    public int FindSlugIndex(int _slugID)
    {
        // Searches through Instance rather than this object, so it reads the singleton's list.
        // Returns -1 when no slug has the ID, and the first index when several share it.
        return Instance.SlugList.FindIndex(delegate(MSGameObject slug)
        {
            return slug != null && slug.ID == _slugID;
        });
    }

    #region 添加角色于角色列表
    public void AddCharacter(MSGameObject _character)
    {
        // Makes registration idempotent: adding the same character twice leaves one entry.
        if (m_characterList.Contains(_character))
            return;

        m_characterList.Add(_character);
    }
    #endregion

    #region 移除角色在角色列表
    public void RemoveCharacter(MSGameObject _character)
    {
        // List.Remove removes only the first matching entry, which is the only one AddCharacter
        // allows; a missing entry is a no-op.
        if (m_characterList.Count == 0)
            return;

        m_characterList.Remove(_character);
    }
    #endregion

    #region 搜索升降梯及PVP目标

    // 搜索升降梯
    public MSGameObject SearchLift(MSGameObject _searcher)
    {


        // Keeps living, non-ignored characters whose root object is tagged Lift and that share the
        // searcher's sector; among these the lowest Cost wins.
        List<MSGameObject> tempList = m_characterList.FindAll(
                                            delegate(MSGameObject rhs)
                                            {
                                                return !rhs.IsDead &&                               //是否死亡
                                                        !rhs.GameObjectData.IgnoreSearch &&         //是否被忽略
                                                        rhs.RootGameObject.CompareTag("Lift") &&    //查询对象tag是不是Lift
                                                        rhs.CurSectorID == _searcher.CurSectorID;   //扇区ID是否和符合搜索条件
                                            }
                                        );

        return FindNearestMSGameObjectByCost(_searcher, tempList);
    }
    public MSGameObject SearchPVPTarget(MSGameObject _searcher)
    {

        // Any living, active character whose own tag differs from the searcher's counts as a
        // target. Unlike the lift and enemy searches, sector and IgnoreSearch are not checked.
        List<MSGameObject> tempList = m_characterList.FindAll(
                                            delegate(MSGameObject rhs)
                                            {
                                                return !rhs.IsDead &&                              
                                                      rhs.gameObject.activeSelf &&                        
                                                      rhs.tag != _searcher.tag;
                                            }
                                        );

        return FindNearestMSGameObjectByCost(_searcher, tempList);
    }
    #endregion

    #region 搜索有cost优先权的怪
    public MSGameObject SearchNearestEnemyByCost(MSGameObject _searcher)
    {
        // Matches on the root object's layer rather than on a tag, and resolves the layer name on
        // every predicate call.
        List<MSGameObject> tempList = m_characterList.FindAll(
                                            delegate(MSGameObject rhs)
                                            {
                                                return !rhs.IsDead &&                               //是否死亡
                                                        !rhs.GameObjectData.IgnoreSearch &&         //是否被忽略
                                                        rhs.RootGameObject.layer == LayerMask.NameToLayer("Enemy") &&
                                                        rhs.CurSectorID == _searcher.CurSectorID;   //怪的扇区ID是否和符合搜索条件
                                            }
                                        );

        return FindNearestMSGameObjectByCost(_searcher, tempList);
    }

    public MSGameObject SearchNearestEnemyByCost_ExceptNPC(MSGameObject _searcher)
    {
        // Same filter as SearchNearestEnemyByCost, except that roots tagged NPC are excluded.
        List<MSGameObject> tempList = m_characterList.FindAll(
                                            delegate(MSGameObject rhs)
                                            {
                                                return !rhs.IsDead &&                               //是否死亡
                                                        !rhs.RootGameObject.CompareTag("NPC") &&     //是否NPC
                                                        !rhs.GameObjectData.IgnoreSearch &&         //是否被忽略
                                                        rhs.RootGameObject.layer == LayerMask.NameToLayer("Enemy") &&
                                                        rhs.CurSectorID == _searcher.CurSectorID;   //怪的扇区ID是否和符合搜索条件
                                            }
                                        );
        
        return FindNearestMSGameObjectByCost(_searcher, tempList);
    }

    /// <summary>
    /// Linear scan keeping the entry with the smallest GameObjectData.Cost. On an equal cost it
    /// switches only if the new entry is strictly closer, so on a full tie the earlier entry stays.
    /// Example: costs 3, 1, 1, with the second entry at squared distance 25 and the third at 9,
    /// picks the third. Returns null for an empty list.
    /// </summary>
    public MSGameObject FindNearestMSGameObjectByCost(MSGameObject _searcher, List<MSGameObject> _msGameObjectList)
    {
        int minCost = Int32.MaxValue;
        MSGameObject nearestMSEnemy = null;
        for (int i = 0; i < _msGameObjectList.Count; i++)
        {
            int curCost = _msGameObjectList[i].GameObjectData.Cost;
            if (curCost < minCost)
            {
                nearestMSEnemy = _msGameObjectList[i];
                minCost = curCost;
            }
            else if (curCost == minCost)
            {
                // Squared magnitudes skip the square root and order entries the same way real
                // distances would.
                float oldDistance = (nearestMSEnemy.CachedTrans.position - _searcher.CachedTrans.position).sqrMagnitude;
                float newDistance = (_msGameObjectList[i].CachedTrans.position - _searcher.CachedTrans.position).sqrMagnitude;
                if (newDistance < oldDistance)
                {
                    nearestMSEnemy = _msGameObjectList[i];
                }
            }
        }
        return nearestMSEnemy;
    }
    #endregion

    #region 搜索敌人，根据半径
    /// <summary>
    /// Returns every living enemy in the searcher's sector, sorted by DistanceCompare from the
    /// searcher's position; IgnoreSearch and active state are not checked.
    /// </summary>
    public List<MSGameObject> SearchEnemy(MSGameObject _searcher, float _attackRadius)
    {
        List<MSGameObject> nearestEnemies = m_characterList.FindAll(
                                            delegate(MSGameObject rhs)
                                            {
                                                return !rhs.IsDead &&                               //是否死亡
                                                        IsEnemy(rhs) &&                             //怪的tag是不是Enemy
                                                        rhs.CurSectorID == _searcher.CurSectorID;   //怪的扇区ID是否和符合搜索条件
                                            }
                                        );

        DistanceCompare dc = new DistanceCompare(_searcher.CachedTrans.position);

        //sort list with closest first;
        nearestEnemies.Sort(dc.Compare);

        return nearestEnemies;
    }

    public List<MSGameObject> SearchActiveDeadEnemy()
    {
        // Takes no searcher, so no sector or distance filter applies. It picks dead enemies whose
        // objects are still active, in registration order.
        List<MSGameObject> nearestEnemies = m_characterList.FindAll(
                                            delegate(MSGameObject rhs)
                                            {
                                                bool isActive = true;
                                                return rhs.IsDead &&                               //是否死亡
                                                        IsEnemy(rhs) &&                             //怪的tag是不是Enemy
                                                        rhs.gameObject.activeSelf == isActive;   //怪的游戏物体是否激活
                                            }
                                        );

        return nearestEnemies;
    }  

    public List<MSGameObject> SearchActiveAliveEnemy()
    {
        // Counterpart of SearchActiveDeadEnemy for living enemies: any sector, registration order.
        List<MSGameObject> nearestEnemies = m_characterList.FindAll(
                                            delegate(MSGameObject rhs)
                                            {
                                                bool isActive = true;
                                                return !rhs.IsDead &&                               //是否死亡
                                                        IsEnemy(rhs) &&                             //怪的tag是不是Enemy
                                                        rhs.gameObject.activeSelf == isActive;   //怪的游戏物体是否激活
                                            }
                                        );

        return nearestEnemies;
    }    
   
 
    /// <summary>
    /// Filters by death, enemy tag and sector, then keeps entries whose horizontal gap to the
    /// searcher is within the radius. Example: a searcher at x=10 with radius 3 keeps enemies at
    /// x=7 and x=13 but not at x=13.5, whatever their height.
    /// </summary>
    public List<MSGameObject> SearchRadiusXEnemies(MSGameObject _searcher, float _attackRadius)
    {
        List<MSGameObject> nearestEnemies = m_characterList.FindAll(
                                            delegate(MSGameObject rhs)
                                            {
                                                return !rhs.IsDead &&                               //是否死亡
                                                        IsEnemy(rhs) &&                             //怪的tag是不是Enemy
                                                        rhs.CurSectorID == _searcher.CurSectorID;   //怪的扇区ID是否和符合搜索条件
                                            }
                                        );

        List<MSGameObject> enemyList = new List<MSGameObject>();
        for (int i = 0; i < nearestEnemies.Count;i++)
        {
            // Only the x axis counts, so height and depth differences are ignored; the bound is
            // inclusive.
            float dis = Math.Abs(nearestEnemies[i].CachedTrans.position.x - _searcher.CachedTrans.position.x);
            if (dis <= _attackRadius)
            {
                enemyList.Add(nearestEnemies[i]);
            }
        }
        return enemyList;
    }

    // 靠近searcher的的npc列表
    public List<MSGameObject> SearchNpc(MSGameObject _searcher, float _attackRadius)
    {
        // Candidates must have a root tagged NPC that also sits on the Enemy layer. The radius
        // does not trim this list; SearchNearestPlayer applies it later through
        // FindNearestMSGameObject.
        List<MSGameObject> nearestEnemies = m_characterList.FindAll(
                                            delegate(MSGameObject rhs)
                                            {
                                                return !rhs.IsDead &&                               //是否死亡
                                                        rhs.RootGameObject.CompareTag("NPC") &&     //查询nearestEnemies对象tag是不是NPC
                                                        !rhs.GameObjectData.IgnoreSearch &&         //是否被忽略
                                                        rhs.RootGameObject.layer == LayerMask.NameToLayer("Enemy") &&    //查询nearestEnemies对象layer的名称是不是Enemy
                                                        rhs.CurSectorID == _searcher.CurSectorID;   //怪的扇区ID是否和符合搜索条件
                                            }
                                        );

        DistanceCompare dc = new DistanceCompare(_searcher.CachedTrans.position);

        //sort list with closest first;
        nearestEnemies.Sort(dc.Compare);

        return nearestEnemies;
    }
  
    // 搜索byLayer为Enemy，bytag为NPC且距并且没有忽略的离searcher最近的NPC
    public MSGameObject SearchNearestNpc(MSGameObject _searcher, float _attackRadius)
    {
        #region 搜索对象
        // Same NPC filter as SearchNpc, but it returns the single closest NPC strictly inside
        // _attackRadius instead of a sorted list.
        List<MSGameObject> nearestEnemies = m_characterList.FindAll(
                                            delegate(MSGameObject rhs)
                                            {
                                                return !rhs.IsDead &&                               //是否死亡
                                                        rhs.RootGameObject.CompareTag("NPC") &&     //查询nearestEnemies对象tag是不是NPC
                                                        !rhs.GameObjectData.IgnoreSearch && //是否被忽略
                                                        rhs.RootGameObject.layer == LayerMask.NameToLayer("Enemy") &&    //查询nearestEnemies对象layer的名称是不是Enemy
                                                        rhs.CurSectorID == _searcher.CurSectorID;   //怪的扇区ID是否和符合搜索条件
                                            }
                                        );
        #endregion 
        return FindNearestMSGameObject(_searcher, _attackRadius, nearestEnemies);
    }

    // 靠近searcher的的怪的列表
    public List<MSGameObject> SearchEnemy2(MSGameObject _searcher, float _attackRadius)
    {
        // Same as SearchEnemy with an extra active-state check.
        List<MSGameObject> nearestEnemies = m_characterList.FindAll(
                                            delegate(MSGameObject rhs)
                                            {
                                                return !rhs.IsDead &&                               //是否死亡
                                                        IsEnemy(rhs) &&                             //怪的tag是不是Enemy
                                                        rhs.gameObject.activeSelf &&
                                                        rhs.CurSectorID == _searcher.CurSectorID;   //怪的扇区ID是否和符合搜索条件
                                            }
                                        );

        DistanceCompare dc = new DistanceCompare(_searcher.CachedTrans.position);

        //sort list with closest first;
        nearestEnemies.Sort(dc.Compare);

        return nearestEnemies;
    }
    
    #endregion

    #region 搜索enemy
    // 搜索实时怪物，byTag为Enemy、Object或Boss，并且在激活状态，还有被忽略为false，必须同一扇区，附近攻击范围
    public MSGameObject SearchNearestEnemy(MSGameObject _searcher, float _attackRadius)
    {
        #region 搜索对象
        // Candidates must be living, tagged Enemy, Object or Boss, active, in the searcher's
        // sector and not ignored. FindNearestMSGameObject then returns the closest one strictly
        // inside the radius, or null.
        List<MSGameObject> nearestEnemies = m_characterList.FindAll(
                                            delegate(MSGameObject rhs)
                                            {
                                                return !rhs.IsDead &&                               //是否死亡
                                                        IsEnemy(rhs) &&                             //怪的tag是不是Enemy
                                                        rhs.gameObject.activeSelf && 
                                                        rhs.CurSectorID == _searcher.CurSectorID && //怪的扇区ID是否和符合搜索条件
                                                        !rhs.GameObjectData.IgnoreSearch; //加入了一个是否被忽略的判断条件
                                            }
                                        );
        #endregion

        return FindNearestMSGameObject(_searcher, _attackRadius, nearestEnemies);
    }
    // 搜索实时怪物，byTag为Enemy或Boss，并且在激活状态，还有被忽略为false，必须同一扇区，HpNum大于0
    public MSGameObject SearchHardEnemy(MSGameObject _searcher, float _attackRadius)
    {
        #region 搜索对象
        // Differs from SearchNearestEnemy only through IsHardEnemy, which drops Object-tagged
        // entries and entries whose enemy data is missing or has HpNum of zero or less.
        List<MSGameObject> nearestEnemies = m_characterList.FindAll(
                                            delegate(MSGameObject rhs)
                                            {
                                                return !rhs.IsDead &&                               //是否死亡
                                                        IsHardEnemy(rhs) &&                             //怪的tag是不是Enemy
                                                        rhs.gameObject.activeSelf &&
                                                        rhs.CurSectorID == _searcher.CurSectorID && //怪的扇区ID是否和符合搜索条件
                                                        !rhs.GameObjectData.IgnoreSearch; //加入了一个是否被忽略的判断条件
                                            }
                                        );
        #endregion

        return FindNearestMSGameObject(_searcher, _attackRadius, nearestEnemies);
    }

    public bool CheckOutSideViewEnemyBySide(MSGameObject _searcher,int _side)
    {
        // A null or empty list means no enemy can be found on that side.
        if(m_characterList == null || m_characterList.Count == 0)
            return false;

        // FindAll builds a whole list only for its Count; the result is true as soon as one entry
        // matches.
        int count = m_characterList.FindAll(
                                            delegate(MSGameObject rhs)
                                            {
                                                return !rhs.IsDead &&                               //是否死亡
                                                      IsEnemyOutSideViewBySide(rhs, _side) &&       //怪的tag是不是Enemy
                                                        rhs.gameObject.activeSelf &&
                                                        rhs.CurSectorID == _searcher.CurSectorID && //怪的扇区ID是否和符合搜索条件
                                                        !rhs.GameObjectData.IgnoreSearch; //加入了一个是否被忽略的判断条件
                                            }
                                        ).Count;
        return count > 0;
    }
    // 搜索实时怪物，byTag为Enemy、Object或Boss，被忽略为false，必须同一扇区，位于指定方向，附近攻击范围
    public MSGameObject SearchNearestEnemyInDirection(MSGameObject _searcher, float _attackRadius,int _direction)
    {
        #region 搜索对象
        // The sign test keeps only candidates on the requested side along x. With _direction 1 the
        // target's Center x must be greater than the searcher's, and with -1 it must be smaller.
        // An equal x, or a _direction of 0, excludes the entry. Active state is not checked here.
        List<MSGameObject> nearestEnemies = m_characterList.FindAll(
                                            delegate(MSGameObject rhs)
                                            {
                                                return !rhs.IsDead &&                               //是否死亡
                                                        IsEnemy(rhs) &&                             //怪的tag是不是Enemy
                                                        rhs.CurSectorID == _searcher.CurSectorID && //怪的扇区ID是否和符合搜索条件
                                                        !rhs.GameObjectData.IgnoreSearch && //加入了一个是否被忽略的判断条件
                                                        ((rhs.Center.position.x - _searcher.Center.position.x) * _direction) > 0f;
                                            }
                                        );
        #endregion

        return FindNearestMSGameObject(_searcher, _attackRadius, nearestEnemies);
    }

    public MSGameObject SearchNearestEnemyInRange(MSGameObject _searcher, float _from, float _to)
    {
        #region 搜索对象
        // Same filter as SearchNearestEnemyInDirection without the side test; the distance band is
        // applied afterwards.
        List<MSGameObject> nearestEnemies = m_characterList.FindAll(
                                            delegate(MSGameObject rhs)
                                            {
                                                return !rhs.IsDead &&                               //是否死亡
                                                        IsEnemy(rhs) &&                             //怪的tag是不是Enemy
                                                        rhs.CurSectorID == _searcher.CurSectorID && //怪的扇区ID是否和符合搜索条件
                                                        !rhs.GameObjectData.IgnoreSearch; //加入了一个是否被忽略的判断条件
                                            }
                                        );
        #endregion
        return FindNearestMSGameObjectInRange(_searcher, _from, _to, nearestEnemies);
    }
    #endregion
      
    /// <summary>
    /// Checks the tag of the MSGameObject itself, not of its root object, against Enemy, Object and
    /// Boss.
    /// </summary>
    private bool IsEnemy(MSGameObject _enemy)
    {
        if( _enemy.CompareTag("Enemy") || 
            _enemy.CompareTag("Object") || 
            _enemy.CompareTag("Boss"))
        {
            return true;
        }
        return false;
    }

    public bool IsHardEnemy(MSGameObject enemy)
    {
        if(enemy.CompareTag("Enemy") || 
			enemy.CompareTag("Boss"))
        {
            // Enemy data comes from converting GameObjectData through Util; a null result means
            // the entry does not count as hard.
            MSEnemyData enemyData = Util.ParseMSGameObjectDataToMSEnemyData(enemy.GameObjectData);
            if (enemyData != null && enemyData.Info.HpNum > 0)
            {
                return true;
            }
        }

        return false;
    }

    public bool IsEnemyOutSideViewBySide(MSGameObject enemy,int side)
    {
        if(enemy.CompareTag("Enemy") || 
			enemy.CompareTag("Boss"))
        {
            MSEnemyData enemyData = Util.ParseMSGameObjectDataToMSEnemyData(enemy.GameObjectData);
            // Side is cast to int so that callers pass its numeric value.
            if(enemyData != null && (int)enemyData.Side == side)
                return true;
        }
        return false;
    }
    public MSGameObject SearchNearestHero(MSGameObject _searcher, float _attackRadius)
    {
        #region 搜索对象
        // Only the Hero tag is checked, so dead, inactive, ignored or other-sector heroes all stay
        // candidates; only the radius then limits the pick.
        List<MSGameObject> nearestEnemies = m_characterList.FindAll(
                                            delegate(MSGameObject rhs)
                                            {
                                                return rhs.CompareTag("Hero");
                                            }
                                        );
        #endregion

        return FindNearestMSGameObject(_searcher, _attackRadius, nearestEnemies);

    }
    /// <summary>
    /// 搜索最近玩家 和 npc
    /// </summary>
    /// <param name="_searcher"></param>
    /// <param name="_attackRadius"></param>
    /// <param name="isFindNpc">是否同时搜索友好npc，默认为true</param>
    /// <param name="enableHit">Only targets that can be hit now (GameObjectData.EnableHit).</param>
    /// <returns></returns>
    public MSGameObject SearchNearestPlayer(MSGameObject _searcher, float _attackRadius, bool isFindNpc = true, bool enableHit = false)
    {
        #region 搜索玩家与slug扇区      
        // Collects entries on the Player, Slug or SkillObject layers in the searcher's sector,
        // without checking death, active state or IgnoreSearch.
        List<MSGameObject> nearestEnemies = m_characterList.FindAll(
                                            delegate(MSGameObject rhs)
                                            {
                                                return rhs.CurSectorID == _searcher.CurSectorID && 
                                                        (rhs.RootGameObject.layer == LayerMask.NameToLayer("Player") || 
                                                         rhs.RootGameObject.layer == LayerMask.NameToLayer("Slug") ||
                                                         rhs.RootGameObject.layer == LayerMask.NameToLayer("SkillObject"));
                                            }
                                        );
        if (isFindNpc)
        {
            // SearchNpc supplies living, non-ignored NPCs in the sector. Only those whose
            // MSNPCData has the Friendly AI type are appended.
            List<MSGameObject> npcList = SearchNpc(_searcher, _attackRadius);
            foreach (MSGameObject msGameObject in npcList)
            {
                MSNPCData npcData = MSUtil.FindComponentInChildren_Parent<MSNPCData>(msGameObject.RootGameObject);
                //友好NPC
                if(npcData!=null && npcData.Info.AIType == NPCAIType.Friendly)
                {
                    //搜索玩家，且npc为友好npc
                    nearestEnemies.Add(msGameObject);
                }
            }
        }
        #endregion

        if (enableHit)
        {
            // Also removes entries that have no GameObjectData, along with those whose EnableHit
            // is false.
            nearestEnemies.RemoveAll(rhs => rhs.GameObjectData == null || !rhs.GameObjectData.EnableHit);
        }

        return FindNearestMSGameObject(_searcher, _attackRadius,nearestEnemies);

    }
    #region 距离计算函数
    /// <summary>
    /// The best distance starts at the radius, so only targets strictly closer than _radius can
    /// win, and on an equal distance the earlier entry stays. Example: radius 5 with targets at 5,
    /// 4 and 4 returns the one at index 1. Distance is the full 3D magnitude between CachedTrans
    /// positions, and the result is null if nothing lies inside.
    /// </summary>
    private MSGameObject FindNearestMSGameObject(MSGameObject _searcher, float _radius, List<MSGameObject> _msGameObjectList)
    {
        float nearestDistance = _radius;
        MSGameObject nearestMSEnemy = null;
        foreach (MSGameObject element in _msGameObjectList)
        {
            float curDistance = (element.CachedTrans.position - _searcher.CachedTrans.position).magnitude;
            if (curDistance < nearestDistance)
            {
                nearestMSEnemy = element;
                nearestDistance = curDistance;
            }
        }
        return nearestMSEnemy;
    }

    private MSGameObject FindNearestMSGameObjectInRange(MSGameObject _searcher, float _from, float _to, List<MSGameObject> _msGameObjectList)
    {
        // Starting at positive infinity means any target inside the band beats having no target.
        float distanceSqr = float.PositiveInfinity;
        MSGameObject nearestMSGameObject = null;
        foreach (MSGameObject element in _msGameObjectList)
        {
            float curDistance = (element.CachedTrans.position - _searcher.CachedTrans.position).magnitude;
            // The band is inclusive at both ends. Example: _from 2 and _to 6 with targets at 1, 5
            // and 3 returns the one at 3.
            if (curDistance >= _from && curDistance <= _to && curDistance < distanceSqr)
            {
                nearestMSGameObject = element;
                distanceSqr = curDistance; 
            }
        }
        return nearestMSGameObject;
    }
    #endregion

    /// <summary>
    /// 按照Tag名返回对象（可能存在延迟更新）
    /// </summary>
    /// <param name="_tag">string Tag名</param>
    /// <returns></returns>
    public List<MSGameObject> SearchMSGameObjectWithTag(string _tag)
    {
        // Compares the character's own tag with string equality, unlike the root-object checks
        // elsewhere; an unmatched tag yields an empty list.
        return m_characterList.FindAll(
            delegate(MSGameObject rhs)
            {
                return rhs.tag == _tag;
            });
    }


    // 更新怪物状态信息
    public void UpdateMsGameObjectHp(int Id, int hp)
    {
        // Finds the first registered character with this ID; if none matches, the update is
        // skipped without notice.
        MSGameObject mg = m_characterList.Find(r => r.ID == Id);

 
        if (mg != null)
        {
            mg.GameObjectData.HP = hp;

            // Any HP below 1, negatives included, clears the commander and forces the Die state.
            // This happens on every call with such a value, not only when HP first drops.
            if (mg.GameObjectData.HP < 1)
            {
                mg.ClearCommander();
                mg.DoForceAction(StateType.Die, null);
            }
        }
    }

    #region Properties
    /// <summary>
    /// Serialized so these references can be set in the Inspector as well as through the properties
    /// below.
    /// </summary>
    [SerializeField]
    private GameObject m_connectHeroTarget;
    [SerializeField]
    private MSHeroController m_heroController;

    // 用于相机追踪的主角对象
    public GameObject ConnectHeroTarget { get { return m_connectHeroTarget; } set { m_connectHeroTarget = value; } }

    // 主角控制器
    public MSHeroController HeroController { get { return m_heroController; } set { m_heroController = value; } }
    #endregion
}
