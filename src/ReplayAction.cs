/*
 * Holds one recorded replay step: its action type, time, level, x and y position, and a base id
 * that defaults to -1; Init copies every field and always returns true.
 */
using UnityEngine;

enum ReplayActionType {
	None = 0,
	AddHero = 1,
	GoPut = 2,
	SelectSkill = 3,
	Attack = 4,
	GoPush = 5,
}

//一个动作对象，举个例子放一个炸弹，在什么位置第几秒
class ReplayAction {
	private ReplayActionType type;
	private int time;
	private int level;
	private int x, y;
	private int base_id = -1; // if add hero...
	
	public ReplayAction() {
	}
	
	public bool Init(ReplayActionType type, int time, int base_id, int level, int x, int y) {
		this.type = type;
		this.time = time;
		this.base_id = base_id;
		this.level = level;
		this.x = x;
		this.y = y;
		return true;
	}
}
