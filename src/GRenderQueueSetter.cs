using UnityEngine;

/// <summary>
/// Lifts the renderers under this object above a full-screen blind and puts them back after.
/// ResetRenderQueueObject takes the active renderers and their current queues; On sets RenderQueue
/// on their shared materials and Off restores the queues taken.
/// </summary>
public class GRenderQueueSetter : MonoBehaviour
{
	public int RenderQueue = 3400;

	Renderer[] _renderers;
	int[] _originalRenderQueues;

	public void ResetRenderQueueObject()
	{
		_renderers = GetComponentsInChildren<Renderer>(false);
		_originalRenderQueues = new int[_renderers.Length];
		for (int i = 0; i < _renderers.Length; ++i)
		{
			if (_renderers[i].sharedMaterial != null)
			{
				_originalRenderQueues[i] = _renderers[i].sharedMaterial.renderQueue;
			}
		}
	}

	public void On()
	{
		if (_renderers == null)
		{
			return;
		}
		for (int i = 0; i < _renderers.Length; ++i)
		{
			if (_renderers[i] != null && _renderers[i].sharedMaterial != null)
			{
				_renderers[i].sharedMaterial.renderQueue = RenderQueue;
			}
		}
	}

	public void Off()
	{
		if (_renderers == null)
		{
			return;
		}
		for (int i = 0; i < _renderers.Length; ++i)
		{
			if (_renderers[i] != null && _renderers[i].sharedMaterial != null)
			{
				_renderers[i].sharedMaterial.renderQueue = _originalRenderQueues[i];
			}
		}
	}
}
