using UnityEngine;

/// <summary>
/// Tweens the tint of the Spine skeletons under this object from from to to. Enabling it starts a
/// run: it waits DelayTime seconds, blends over the duration set with SetDuration, then disables
/// itself and calls OnFinished.
/// </summary>
public class GSpineColorTwinner : MonoBehaviour
{
	public delegate void FinishedDelegate();

	public Color from = Color.white;
	public Color to = new Color(1f, 1f, 1f, 0f);
	public float DelayTime = 0f;
	public FinishedDelegate OnFinished;

	[SerializeField]
	float _duration = 1f;
	float _elapsed;
	SkeletonAnimation[] _skeletons;

	public void SetDuration(float duration)
	{
		_duration = duration;
	}

	void OnEnable()
	{
		_elapsed = 0f;
		_skeletons = GetComponentsInChildren<SkeletonAnimation>(true);
		SetColor(from);
	}

	void Update()
	{
		_elapsed += Time.deltaTime;
		float factor = _duration > 0f ? (_elapsed - DelayTime) / _duration : (_elapsed >= DelayTime ? 1f : 0f);
		if (factor < 0f)
		{
			return;
		}
		if (factor < 1f)
		{
			SetColor(Color.Lerp(from, to, factor));
			return;
		}

		SetColor(to);
		enabled = false;
		if (OnFinished != null)
		{
			OnFinished();
		}
	}

	void SetColor(Color color)
	{
		foreach (SkeletonAnimation skeletonAnimation in _skeletons)
		{
			if (skeletonAnimation.skeleton == null)
			{
				continue;
			}
			skeletonAnimation.skeleton.r = color.r;
			skeletonAnimation.skeleton.g = color.g;
			skeletonAnimation.skeleton.b = color.b;
			skeletonAnimation.skeleton.a = color.a;
		}
	}
}
