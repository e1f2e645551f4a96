/*
 * Lobby sound hooks; only the night handler plays anything, a MasterAudio cue.
 */
using UnityEngine;

public class LobbyBackgroundSound : MonoBehaviour {
	
	public void DayChangeNight() {
	}
	
	public void DayBackgrounSound() {
	}
	
	public void NightBackgroundSound() {
		MasterAudio.PlaySound("e_lobby_night");
	}
}
