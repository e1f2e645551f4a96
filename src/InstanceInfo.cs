/*
 * Plain data holders for chapter and stage configuration with no logic of their own;
 * InstanceDataManager fills InstanceInfo from a Lua table whose keys match these property names.
 */
using UnityEngine;

/// <summary>
/// Each chapter has three star thresholds, each paired with its own reward string.
/// </summary>
public class ChaptInfo {
	public ChaptInfo() {}
	public int id { get; set; }
	public int chapterId { get; set; }
	public string name { get; set; }
	public int type { get; set; }
	public int first_star_count { get; set; }
	public string first_reward { get; set; }
	public int second_star_count { get; set; }
	public string second_reward { get; set; }
	public int third_star_count { get; set; }
	public string third_reward { get; set; }
	public string picture { get; set; }
}

public class InstanceInfo {
	public InstanceInfo() {}
	public int id { get; set; }
	public int chapterId { get; set; }
	public int type { get; set; }
	public int index { get; set; }
	public string name { get; set; }
	public int needLevel { get; set; }
	public int frontId1 { get; set; }
	public int frontId2 { get; set; }
	public int passCount { get; set; }
	public int needEnergy { get; set; }
	/// <summary>
	/// userExp and gold are parsed as floats, while teamExp and the other counts are ints.
	/// </summary>
	public float userExp { get; set; }
	public float gold { get; set; }
	public int teamExp { get; set; }
	/// <summary>
	/// Rewards are kept as the raw strings Lua supplies.
	/// </summary>
	public string reward { get; set; }
	public string reward2 { get; set; }
	public string first_reward { get; set; }
	public string sweep_reward { get; set; }
	public int starTask1 { get; set; }
	public int starTask2 { get; set; }
	public int starTask3 { get; set; }
	public string stageIndex { get; set; }
	public int dialogueIndex1 { get; set; }
	public int dialogueIndex2 { get; set; }
	public int bossModeIndex { get; set; }
}
