/*
 * Publishes the last started instance through a static field and lets callers set the HP slider
 * value and the attack-amount label.
 */
using UnityEngine;

public class UIGameProgressBar : MonoBehaviour {
	
	public static UIGameProgressBar _instance;

	public UISlider slider1;
	public UISprite slider2;
	public int Hp;
	public UILabel AttackAmount;
	int _damage;

	// Use this for initialization
	void Start () {
		_instance = this;
		}
	
	public void  SetHp (float hp) {
			slider1.value = hp;
		}

	public void SetAttackAmount (int dam) {
				AttackAmount.text = dam.ToString();
		}
}
