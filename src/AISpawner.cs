/*
 * Groups spawned monster units of one sector and wave into lists keyed by unit template ID. Init
 * records the sector and wave, Add appends units, and Pop removes one unit of a template.
 * GetMonster and PopWave each flatten every list into a new one, and PopWave also empties the
 * dictionary.
 */
using System.Collections.Generic;
using UnityEngine;
public class AISpawner
{
    
		int selctorID = -1;
    
    int waveID = -1;
    
    Dictionary<int, List<MSUnitObject>> monsters = new Dictionary<int, List<MSUnitObject>>();

    public int SectorID
    {
        get { return selctorID; }
    }

    public int WaveID
    {
        get { return waveID; }
    }

    public Dictionary<int, List<MSUnitObject>> Monsters
    {
        get { return monsters;}
    }

    public void Init(int selctorID, int waveID)
    {
        this.selctorID = selctorID;
        this.waveID = waveID;
    }

    public void Clear()
    {
        Monsters.Clear();
    }

    public void Add(int unitTemplateID, MSUnitObject unit)
    {
        if (!monsters.ContainsKey(unitTemplateID))
        {
            // The list is created on the first use of a template ID, so the append below never
            // meets a missing key.
            monsters[unitTemplateID] = new List<MSUnitObject>();
        }
        monsters[unitTemplateID].Add(unit);
    }

    public List<MSUnitObject> PopWave()
    {
        List<MSUnitObject> allMonsters = new List<MSUnitObject>();
        foreach (var item in monsters)
        {
            if(item.Value.Count>0)
                allMonsters.AddRange(item.Value);
        }
        // Clearing after the copy means a second call with no new Add calls returns an empty list.
        monsters.Clear();
        return allMonsters;
    }

    public List<MSUnitObject> GetMonster()
    {
        List<MSUnitObject> allMonsters = new List<MSUnitObject>();
        foreach (var item in monsters)
        {
            if (item.Value.Count > 0)
                allMonsters.AddRange(item.Value);
        }
        return allMonsters;
    }

    public MSUnitObject Pop(int unitTemplateID)
    {
		
        MSUnitObject unit = null;
        if (monsters.ContainsKey(unitTemplateID) && monsters[unitTemplateID].Count > 0)
        {
            // Index 0 holds the earliest added unit, so each template's units leave first in,
            // first out.
            unit = monsters[unitTemplateID][0];
            monsters[unitTemplateID].RemoveAt(0);
        }
        return unit;
    }
}
