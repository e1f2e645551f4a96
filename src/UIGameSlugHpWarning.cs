/*
 * Checks an HP slider each frame. Below 0.3 it shows a tweened warning and plays the ui_heart
 * sound, and it stops both once the value rises again. Two flags make each change run once rather
 * than every frame, and OnEnable clears them so the next frame applies the current state.
 */
using UnityEngine;

public class UIGameSlugHpWarning : MonoBehaviour
{
    private bool _playEffect;
    private bool _stopEffect;

    public UISlider _hp;
    public GameObject _warning;

	void OnEnable()
	{
		_playEffect = false;
		_stopEffect = false;

		if (_warning != null)
			_warning.SetActive(false);
	}

    void Update()
    {
        if (_hp != null)
        {
            if (_hp.value < 0.3f)
            {
                PlayEffect();
            }
            else
            {
                StopEffect();
            }
        }
    }

    void PlayEffect()
    {
        if (_playEffect)
        {
            return;
        }

        _playEffect = true;
        _stopEffect = false;
        // The warning object is only shown if it carries a UITweener. Without one, the sound still
        // plays.
        if ((_warning != null) && (_warning.GetComponent<UITweener>() == true))
        {
			_warning.SetActive(true);
            _warning.GetComponent<UITweener>().ResetToBeginning();
            _warning.GetComponent<UITweener>().PlayForward();
        }

        MasterAudio.PlaySound("ui_heart");

        // The sound stops after 3 seconds even if HP stays low. It plays again only after HP
        // returns to 0.3 or above and then drops again.
        Invoke("StopSound", 3f);
        
    }

	void StopSound()
	{
		MasterAudio.StopAllOfSound("ui_heart");
	}

    void StopEffect()
    {
		if (_stopEffect)
		{
			return;
		}
        _stopEffect = true;
        _playEffect = false;
        if (_warning != null)
        {
            _warning.SetActive(false);
        }

		MasterAudio.StopAllOfSound("ui_heart");

    }
}
