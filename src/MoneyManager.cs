/*
 * Stores the end times of the energy, spirit and talent refresh countdowns in one shared instance.
 * It only holds values set from elsewhere; nothing here computes or advances them.
 */
using UnityEngine;
using System;

public class MoneyManager
{
    private static MoneyManager instance = null;
    private static readonly object padlock = new object();

	/// <summary>
	/// Energy and spirit each have a current and an overall end time, while talent has only a
	/// current one; each stays at DateTime.MinValue until assigned.
	/// </summary>
	private DateTime curEnergyRefreshEndTime;
	private DateTime allEnergyRefreshEndTime;
	private DateTime curSpiritRefreshEndTime;
	private DateTime allSpiritRefreshEndTime;
	private DateTime curTalentRefreshEndTime;

    public static MoneyManager GetInstance
    {
        get
        {
            // The lock makes first-time creation happen once, even across threads.
            lock (padlock)
            {
                if (instance == null)
                {
                    instance = new MoneyManager();
                }
                return instance;
            }
        }
    }

	public DateTime EnergyRefreshEndTime
	{
		get { return curEnergyRefreshEndTime; }
		set { curEnergyRefreshEndTime = value; }
	}
	public DateTime AllEnergyRefreshEndTime
	{
		get { return allEnergyRefreshEndTime; }
		set { allEnergyRefreshEndTime = value; }
	}
	public DateTime SpiritRefreshEndTime
	{
		get { return curSpiritRefreshEndTime; }
		set { curSpiritRefreshEndTime = value; }
	}
	public DateTime AllSpiritRefreshEndTime
	{
		get { return allSpiritRefreshEndTime; }
		set { allSpiritRefreshEndTime = value; }
	}
	public DateTime TalentRefreshEndTime
	{
		get { return curTalentRefreshEndTime; }
		set { curTalentRefreshEndTime = value; }
	}
}
