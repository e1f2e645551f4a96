/*
 * Shows the enchant level in a label, and hides the whole object when the level is zero or
 * negative.
 */
using UnityEngine;

public class UIGameHeroEnchant : MonoBehaviour {

	public UILabel uiLabel;

	public void SetEnchant(int _enchant){
		if(_enchant > 0){
			this.gameObject.SetActive(true);
			if(uiLabel){
				uiLabel.text = _enchant.ToString();
			}
		}else{
			this.gameObject.SetActive(false);
		}
	}
}
