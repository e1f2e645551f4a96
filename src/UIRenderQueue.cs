/*
 * Keeps the render queue of renderers on this object and its children in step with the enclosing
 * NGUI panel, so particles, meshes and Spine skeletons draw renderPriority steps after the panel's
 * starting queue. Awake caches the panel and components. OnEnable caps particle counts and applies
 * the queue, Update applies it again every frame so changes to the panel's queue are followed, and
 * OnDisable rewinds and stops the particles.
 */
using UnityEngine;

public class UIRenderQueue : MonoBehaviour
{
    private int _curRenderQueue;
    private UIPanel _panel;
    private new ParticleSystem particleSystem;
    private SkinnedMeshRenderer skinRender;
    private SkeletonAnimation skeletonAnimation;
    private ParticleSystem[] childParticleSystems;
    private MeshRenderer[] childMeshRenders;
    private SkinnedMeshRenderer[] childSkinRenders;
    private MeshRenderer meshRender;
    /// <summary>
    /// Added to the panel's startingRenderQueue, or used as the absolute queue when there is no
    /// panel. Example: 3000 + 5 gives 3005.
    /// </summary>
    public int renderPriority;
    /// <summary>
    /// Writing sharedMaterial changes every renderer that uses that material; writing material
    /// gives this renderer its own copy.
    /// </summary>
    public bool isUseSharedMaterial;

    private void Awake()
    {
        this._panel = NGUITools.FindInParents<UIPanel>(base.gameObject);
        this.skeletonAnimation = base.GetComponent<SkeletonAnimation>();
        this.particleSystem = base.GetComponent<ParticleSystem>();
        this.meshRender = base.GetComponent<MeshRenderer>();
        this.skinRender = base.GetComponent<SkinnedMeshRenderer>();
        this.childParticleSystems = base.GetComponentsInChildren<ParticleSystem>();
        this.childMeshRenders = base.GetComponentsInChildren<MeshRenderer>();
        this.childSkinRenders = base.GetComponentsInChildren<SkinnedMeshRenderer>();
    }

    private void ChangeQueue(Renderer renderer)
    {
        int queue = 0;
        if (this._panel != null)
        {
            queue = this._panel.startingRenderQueue + this.renderPriority;
        }
        else
        {
            queue = this.renderPriority;
        }
        // The queue is written only when it differs, so frames with no change make no material
        // assignments.
        if (this.isUseSharedMaterial)
        {
            if ((renderer.sharedMaterial != null) && (renderer.sharedMaterial.renderQueue != queue))
            {
                renderer.sharedMaterial.renderQueue = queue;
            }
        }
        else if ((renderer.material != null) && (renderer.material.renderQueue != queue))
        {
            renderer.material.renderQueue = queue;
        }
        this._curRenderQueue = queue;
    }

    private void ChangeRenderQueue()
    {
        if (this.particleSystem != null)
        {
            this.ChangeQueue(this.particleSystem.renderer);
        }
        if (this.meshRender != null)
        {
            this.ChangeQueue(this.meshRender.renderer);
        }
        if (this.skinRender != null)
        {
            this.ChangeQueue(this.skinRender.renderer);
        }
        if (this.skeletonAnimation != null)
        {
            this.ChangeQueue(this.skeletonAnimation.renderer);
        }
        // GetComponentsInChildren includes this object, so its own renderers are visited again; by
        // then the queue already matches and nothing is written.
        if (this.childParticleSystems != null)
        {
            for (int i = 0; i < this.childParticleSystems.Length; i++)
            {
                this.ChangeQueue(this.childParticleSystems[i].renderer);
            }
        }
        if (this.childMeshRenders != null)
        {
            for (int j = 0; j < this.childMeshRenders.Length; j++)
            {
                this.ChangeQueue(this.childMeshRenders[j].renderer);
            }
        }
        if (this.childSkinRenders != null)
        {
            for (int k = 0; k < this.childSkinRenders.Length; k++)
            {
                this.ChangeQueue(this.childSkinRenders[k].renderer);
            }
        }
    }

    /// <summary>
    /// Simulate(0) rewinds the systems so they start clean when enabled again.
    /// </summary>
    private void OnDisable()
    {
        if (this.particleSystem != null)
        {
            this.particleSystem.Simulate(0f);
            this.particleSystem.Stop();
        }
        if (this.childParticleSystems != null)
        {
            for (int i = 0; i < this.childParticleSystems.Length; i++)
            {
                this.childParticleSystems[i].Simulate(0f);
                this.childParticleSystems[i].Stop();
            }
        }
    }

    private void OnEnable()
    {
        this._curRenderQueue = 0;
        if (this.particleSystem != null)
        {
            // Both caps use the original value. Example: 80 becomes 50, or 10 when damage effects
            // are hidden. Child systems are not capped.
            int maxParticles = this.particleSystem.maxParticles;
            this.particleSystem.maxParticles = Mathf.Min(maxParticles, 50);
            if (SettingsDataHandler.Instance.HideDamageEffect())
            {
                this.particleSystem.maxParticles = Mathf.Min(maxParticles, 10);
            }
        }
        this.ChangeRenderQueue();
    }

    private void Update()
    {
        this.ChangeRenderQueue();
    }
}
