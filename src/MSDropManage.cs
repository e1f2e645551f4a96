/*
 * Decides when an object spawns drop items, using the drop table record chosen by id. After Init,
 * the hit, injury and death handlers each act only for their own drop type. Hits count toward
 * DropNum, damage accumulates as a percentage of max HP toward DropNum, and death drops at once.
 * Each trigger calls AddDropItem, which rolls one number and asks Lua to spawn every listed item
 * whose range contains it.
 */
using System;
using UnityEngine;

/// <summary>
/// Dropitem管理类
/// </summary>
public class MSDropManage
{
    //是否开启Drop
    private bool isOpenDrop;

    private int m_dropDataId;
    private MSDropInfo m_dropInfo;
    private int m_maxHp;
    private int m_curNum;
    private Transform parent;
    private int curSectorId;

    /// <summary>
    /// 构造
    /// </summary>
    public MSDropManage()
    {
        isOpenDrop = false;

        m_dropDataId = 0;
        m_dropInfo = null;
        m_maxHp = 0;
        m_curNum = 0;
        parent = null;
        curSectorId = 0;
    }

    public void Init(int _dropId, int _maxHp, Transform _parent, int _curSectorId)
    {
        // Resets the counter and drop info on every call; with id 0 it returns early, leaving the
        // drop info null so each handler stops at its drop-info check.
        m_dropInfo = null;
        m_dropDataId = _dropId;
        m_maxHp = _maxHp;
        m_curNum = 0;

        //Drop ID为0则关闭Drop系统
        if (m_dropDataId == 0)
        {
            return;
        }

        isOpenDrop = true;

        parent = _parent;
        curSectorId = _curSectorId;

        //根据Drop Id获取Drop表中的对应信息
        m_dropInfo = MSDropInfoTable.GetInfoByID(m_dropDataId);
    }

    public bool IsOpenDrop()
    {
        return isOpenDrop;
    }

    public void OnBeHitEnter()
    {
        if (!IsOpenDrop())
        {
            return;
        }

        if (m_dropDataId == 0 || m_dropInfo == null)
        {
            return;
        }

        if (m_dropInfo.DropType != (int)DropType.StrikeNumDrop)
        {
            return;
        }

        // Counts hits: with DropNum 3, the third hit drops an item and the count restarts.
        m_curNum++;

        if (m_curNum >= m_dropInfo.DropNum)
        {
            m_curNum = 0;

            AddDropItem();
        }
    }

    public void OnInjuredEnter(int reduceHp)
    {
        if (!IsOpenDrop())
        {
            return;
        }

        if (m_dropDataId == 0 || m_dropInfo == null)
        {
            return;
        }

        if (m_dropInfo.DropType != (int)DropType.StrikeRatioDrop || m_maxHp == 0)
        {
            return;
        }

        m_curNum += reduceHp;

        // Damage is summed as a percentage of max HP: with max HP 1000 and DropNum 10, 120
        // accumulated damage gives 12, which drops an item and resets the sum.
        var rate = (float)m_curNum / m_maxHp * 100;
        if (rate >= m_dropInfo.DropNum)
        {
            m_curNum = 0;

            AddDropItem();
        }
    }

    public void OnDeathEnter()
    {
        if (!IsOpenDrop())
        {
            return;
        }

        if (m_dropDataId == 0 || m_dropInfo == null)
        {
            return;
        }

        if (m_dropInfo.DropType != (int)DropType.DieDrop)
        {
            return;
        }

        AddDropItem();
    }

    public void AddDropItem(float offSetX = 0)
    {
        if (!IsOpenDrop() || parent == null || m_dropInfo == null)
        {
            return;
        }

        // One roll from 0 to 99 is shared by all entries, so overlapping ranges can spawn several
        // items at once.
        var rd = UnityEngine.Random.Range(0, 100);
        //分割物品组
        string[] itemArray = m_dropInfo.DropItem.Split('|');
        if (itemArray.Length <= 0)
        {
            return;
        }

        for (int i = 0; i < itemArray.Length; i++)
        {
            // Entries take the form id&min&max; an entry without exactly three parts is skipped,
            // and a non-numeric part makes int.Parse throw.
            string[] itemInfo = itemArray[i].Split('&');
            if (itemInfo.Length != 3)
            {
                continue;
            }

            //物品ID
            var id = int.Parse(itemInfo[0]);
            //物品出现几率最小值
            var min = int.Parse(itemInfo[1]);
            //物品出现几率最大值
            var max = int.Parse(itemInfo[2]);

            //物品ID为0不添加物品
            if (id == 0)
            {
                continue;
            }

            // Bounds are inclusive: with "101&0&29|102&30&99" a roll of 45 spawns only item 102.
            if (rd < min || rd > max)
            {
                continue;
            }

            LuaScriptMgr.Instance.CallLuaFunction("StageLoadManager.addDropItem", id, parent, curSectorId, null, offSetX);
        }
    }
}
