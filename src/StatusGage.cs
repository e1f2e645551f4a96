/*
 * Drives a UI gage whose slider and number label animate from zero to a target reading. SetGage
 * and UpdateGage both call Init, which stores min, max and current and resets the bar, and then
 * derive completeValue as the 0–1 position of current. UpdateGage tweens the Value property in two
 * HOTween phases: first a 3 s move to a random overshoot or undershoot, then a 2 s settle on
 * completeValue. The last callback writes the exact number, shows the completion effect and plays
 * a sound. EnableSlider swaps the bar for an alternate one that shows the same reading.
 */
using System;
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

/// <summary>
/// Dynamic ui gage
/// hero, pet, player status gage
/// </summary>
public class StatusGage : MonoBehaviour
{
    /// <summary>
    /// Shared by every gage and loaded only on the first Awake; each instance then instantiates its
    /// own copy into _completeEffect.
    /// </summary>
    private static GameObject _completeEffectPrefab = null;

    //gage side,
    public UISlider Slider;
    //textbox
    public UILabel MinStatus;
    public UILabel MaxStatus;
    public UILabel CurrentStatus;
    public UILabel DisabelCurrentStatus;
    public UISlider DisableSlider;

    //private val
    private int _currentStatus; //current status val
    private int _maxStatus;//max status val
    private int _minStatus;//min status val
    /// <summary>
    /// Intermediate target of the first tween phase, a random fraction or multiple of
    /// completeValue.
    /// </summary>
    private float _firstUpdateValue; //빠르게 늘어나는 값
    /// <summary>
    /// Final 0–1 slider position, (current - min) / (max - min); for min 0, max 200 and current 150
    /// it is 0.75.
    /// </summary>
    private float completeValue;

    private GameObject _completeEffect = null;
    [SerializeField]
    private EaseType easeType = EaseType.EaseInOutCirc;

    /// <summary>
    /// The running tween, kept so Stop can kill it; OnComplete clears it when the second phase
    /// ends.
    /// </summary>
    Tweener _tweener;
    // Use this for initialization
    void Awake()
    {
        if (_completeEffectPrefab == null)
        {
            _completeEffectPrefab = Resource.Load("Effects/LevelupClear") as GameObject;
        }

        if (_completeEffect == null && _completeEffectPrefab != null)
        {
            // The effect is placed under the child named ThumbDum; without that child no effect is
            // created, and the later SetActive calls are skipped by their null checks.
            Transform slider = transform.FindChildExtand("ThumbDum");
            // Uses Unity's object truth test, so a missing or destroyed transform counts as false.
            if (slider== false) return;

            _completeEffect = Instantiate(_completeEffectPrefab) as GameObject;
            if (_completeEffect != null)
            {
                _completeEffect.transform.parent = slider;
                _completeEffect.transform.localPosition = Vector3.zero;
                // Starts hidden; OnComplete shows it, and Init and EnableSlider hide it again.
                _completeEffect.SetActive(false);
            }
        }
    }

    /// <summary>
    /// HOTween animates this property by name, so every tween step passes through the setter and
    /// moves the slider and the number label together. Without a slider the getter reports 1.
    /// </summary>
    public float Value
    {
        get
        {
            if (Slider != null)
            {
                return Slider.value;
            }
            return 1;
        }
        set
        {
			if (Slider != null)
			{
			    Slider.value = value;
			}
			
			if (CurrentStatus != null)
			{
				// The label shows the 0–1 value mapped back into the min–max range and truncated:
				// min 0, max 200 and value 0.5 give 100.
				CurrentStatus.text = ((int) (_minStatus + (_maxStatus - _minStatus)*value)).ToString();
			}
        }
    }

    /// <summary>
    /// 처음 세팅
    /// </summary>
    /// <param name="min">최소 값</param>
    /// <param name="max">최대 값</param>
    /// <param name="current">현재 값</param>
    void Init(int min, int max, int current)
    {
        if (_completeEffect != null)
        {
            _completeEffect.SetActive(false);
        }

        // Moves the bar to the empty position through the setter, before the new bounds are stored
        // below.
        this.Value = 0;
        if (MinStatus != null)
        {
            MinStatus.text = min.ToString();
        }

        if (MaxStatus != null)
        {
            MaxStatus.text = max.ToString();
        }

        _minStatus = min;
        _maxStatus = max;
        _currentStatus = current;
    }

    // Update is called once per frame
    public void Update()
    {
    }

    public void Stop()
    {
        if (_tweener != null)
        {
            _tweener.Kill();
        }
        _tweener = null;
    }

    /// <summary>
    /// 값으로 세팅
    /// </summary>
    /// <param name="min">최소 값</param>
    /// <param name="max">최대 값</param>
    /// <param name="current">현재 값</param>
    public void SetGage(int min, int max, int current)
    {
        Init(min, max, current);
        // The cast applies only to the numerator, so this is float division; when max equals min
        // it yields infinity or NaN instead of throwing.
        completeValue = (float) (current - min)/(max - min);
        // Shows the exact current number at once; no tween is started.
        CurrentStatus.text = _currentStatus.ToString();
    }

    /// <summary>
    /// 상태 변환으로 인해
	/// 업데이트 된 값 설정
    /// </summary>
    /// <param name="min">최소 값</param>
    /// <param name="max">최대 값</param>
    /// <param name="current">현재 값</param>
    public void UpdateGage(int min, int max, int current)
    {
        Init(min, max, current);
        completeValue = (float) (current - min)/(max - min);

        //50 퍼센트 이상은 넘겨서 돌아오고, 그 아래는 안넘기고 돌아옴
        if (UnityEngine.Random.Range(0, 100) > 50)
        {
            // The integer Range excludes 100, so draws of 51–99 (49 of 100) take this branch and
            // aim past completeValue by up to 30%. If that target passes the full bar, for example
            // 0.8 × 1.3 = 1.04, a new target between 30% and 100% of completeValue is drawn
            // instead.
            _firstUpdateValue = completeValue*UnityEngine.Random.Range(1f, 1.3f);
            if (_firstUpdateValue > 1)
            {
                _firstUpdateValue = completeValue*UnityEngine.Random.Range(0.3f, 1f);
            }
        }
        else
        {
            // The remaining draws, 0–50, stop short at 30%–90% of completeValue; a completeValue
            // of 0.8 gives a target between 0.24 and 0.72.
            _firstUpdateValue = completeValue*UnityEngine.Random.Range(0.3f, 0.9f);
        }

        // The first phase runs 3 seconds and chains OnFirstComplete, which starts the second
        // phase.
        TweenParms parms = new TweenParms().Prop("Value", _firstUpdateValue).Ease(easeType).OnComplete(OnFirstComplete);
        _tweener = HOTween.To(this, 3f, parms);
    }

    private void OnFirstComplete()
    {
        //2초동안 컴플릿 값으로 움직인다.
        TweenParms parms = new TweenParms().Prop("Value", completeValue).Ease(easeType).OnComplete(OnComplete);
        // Settles on completeValue with the same ease type and replaces _tweener with this second
        // tween.
        _tweener = HOTween.To(this, 2f, parms);
    }

    private void OnComplete()
    {
        if (CurrentStatus != null)
        {
            // Replaces the truncated, interpolated number from the Value setter with the exact
            // stored current value.
            CurrentStatus.text = _currentStatus.ToString();
        }
        
        if (_completeEffect != null)
        {
            _completeEffect.SetActive(true);
        }
        MasterAudio.PlaySound("lobby_reward");
        _tweener = null;
    }

    public void EnableSlider(bool isEnable)
    {
        if (_completeEffect != null)
        {
            _completeEffect.SetActive(false);
        }

        // Both branches show the stored completeValue and current number directly, not the
        // position of a tween in progress.
        if (isEnable == true)
        {
            Slider.gameObject.SetActive(true);
            Slider.value = completeValue;
            CurrentStatus.text = _currentStatus.ToString();

            if(DisableSlider != null)
                DisableSlider.gameObject.SetActive(false);
        }
        else
        {
            // Without a DisableSlider nothing is switched, so the main slider stays visible.
            if (DisableSlider != null)
            {
                DisableSlider.gameObject.SetActive(true);
                DisableSlider.value = completeValue;
                DisabelCurrentStatus.text = _currentStatus.ToString();

                Slider.gameObject.SetActive(false);
            }
        }
    }
}
