/*
 * Spawns items from a configured drop rule as the owner takes hits, takes damage or dies.
 * SetDropData loads the rule and resets the progress counter. Each On...Enter handler acts only
 * when the rule's DropType matches it. AddDropItem rolls once and asks the Lua StageLoadManager to
 * spawn each listed item whose range contains the roll.
 */
using UnityEngine;

public class DropController : MSComponent
{
    [SerializeField]
    private int m_dropDataId; // 설정할 drop reference 의 id
    [SerializeField]
    private MSDropInfo m_dropInfo; // 설정할 drop reference 의 info

    [SerializeField]
    private int m_maxHp; // 최대 hp
    [SerializeField]
    private int m_curNum;
    void Broadcast_InitializeAfterDataLoad()
    {
        m_curNum = 0;
    }


    public void SetDropData(int dropId, int maxHp)
    {
        m_dropInfo = null;
        m_dropDataId = dropId;
        m_maxHp = maxHp;
        m_curNum = 0;

        // A drop id of 0 leaves m_dropInfo null, so every handler below returns early.
        if (m_dropDataId == 0)
        {
            return;
        }

        m_dropInfo = MSDropInfoTable.GetInfoByID(m_dropDataId);
    }

    public void OnBeHitEnter()
    {
        if (m_dropDataId == 0 || m_dropInfo == null)
        {
            return;
        }

        if (m_dropInfo.DropType != (int)DropType.StrikeNumDrop)
        {
            return;
        }

        // Each hit adds one, so with DropNum 3 the third hit drops an item and the count starts
        // over.
        ++m_curNum;
        if (m_curNum >= m_dropInfo.DropNum)
        {
            m_curNum = 0;
            AddDropItem();
        }
    }

    public void OnInjuredEnter(int reduceHp)
    {
        if (m_dropDataId == 0 || m_dropInfo == null)
        {
            return;
        }

        if (m_dropInfo.DropType != (int)DropType.StrikeRatioDrop || m_maxHp == 0)
        {
            return;
        }

        m_curNum += reduceHp;

        // Damage accumulates as a percent of max HP. With maxHp 200 and DropNum 25, hits of 30 and
        // then 25 give 55, which is 27.5%, so the second hit drops. Any excess over the threshold
        // is discarded by the reset.
        float rate = (float)m_curNum / (float)m_maxHp * 100.0f;
        if (rate >= m_dropInfo.DropNum)
        {
            m_curNum = 0;
            AddDropItem();
        }
    }

    public void OnDeathEnter()
    {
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

    void AddDropItem()
    {
        if (Owner == null)
        {
            return;
        }

        // DropItem holds '|'-separated 'id&min&max' entries, and all of them share one roll in
        // 0–99. An entry drops when min <= roll <= max, so with '5&0&49|7&50&99' a roll of 62
        // spawns item 7. Overlapping ranges spawn several items, and entries without three parts
        // or with id 0 are skipped.
        int randNum = Random.Range(0, 100);
        string[] itemArray = m_dropInfo.DropItem.Split('|');
        if (itemArray.Length <= 0)
        {
            return;
        }

        for (int i = 0; i < itemArray.Length; ++i)
        {
            string[] itemInfo = itemArray[i].Split('&');
            if (itemInfo.Length != 3)
            {
                continue;
            }

            int id = int.Parse(itemInfo[0]);
            int min = int.Parse(itemInfo[1]);
            int max = int.Parse(itemInfo[2]);
            if (id == 0)
            {
                continue;
            }

            if (randNum < min || randNum > max)
            {
                continue;
            }

            LuaScriptMgr.Instance.CallLuaFunction("StageLoadManager.addDropItem",
                id, Owner.transform, Owner.CurSectorID);
        }
    }
}
