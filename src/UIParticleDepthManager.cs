/*
 * Sorts child particle renderers between two NGUI panels by rewriting their render queues every
 * frame. Awake puts the upper panel in StartAt mode so its startingRenderQueue is honoured.
 * LateUpdate then places the renderers 50 above the lower panel and the upper panel 50 above them.
 * With no lower panel, renderers follow the nearest parent UIPanel plus _nonePanelOffset.
 */
using UnityEngine;

public class UIParticleDepthManager : MonoBehaviour {

    [SerializeField]
    UIPanel _upperPanel;
    [SerializeField]
    UIPanel _downPanel;

    [SerializeField]
    int _nonePanelOffset;

    int rendererQOffset = 50;

    void Awake()
    {
        ResetRenderQ();
    }

	void LateUpdate () {
        if (_downPanel == null)
        {
            Renderer[] renderers = GetComponentsInChildren<Renderer>();

            foreach (Renderer r in renderers)
            {
                int panelRendererQ = base.GetComponentInParent<UIPanel>().startingRenderQueue;
                r.material.renderQueue = panelRendererQ + _nonePanelOffset;
            }
            return;
        }

        Renderer[] renderers2 = GetComponentsInChildren<Renderer>();
        
       
        foreach (Renderer r in renderers2)
        {
            // For example, a lower panel starting at 3000 gives the renderers 3050 and moves the
            // upper panel to 3100, so particles draw over the lower UI and under the upper UI.
            int current = _downPanel.startingRenderQueue + rendererQOffset;
            if (_upperPanel != null)
            {
                _upperPanel.startingRenderQueue = current + rendererQOffset;
            }
            r.material.renderQueue = current;
        }
	}

    [ContextMenu("ResetRenderQ")]
    public void ResetRenderQ()
    {
        if (_upperPanel != null)
        {
            _upperPanel.renderQueue = UIPanel.RenderQueue.StartAt;
        }

        if (_downPanel != null)
        {
            _downPanel.renderQueue = UIPanel.RenderQueue.Automatic;
        }
    }

    [ContextMenu("ResetRenderQ_Automatic")]
    public void ResetRenderQ_Automatic()
    {
        if (_upperPanel != null)
        {
            _upperPanel.renderQueue = UIPanel.RenderQueue.Automatic;
        }

        if (_downPanel != null)
        {
            _downPanel.renderQueue = UIPanel.RenderQueue.Automatic;
        }
    }
}
