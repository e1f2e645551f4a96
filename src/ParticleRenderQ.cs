/*
 * Forces a render queue value onto the materials of the particle systems, mesh renderers and
 * skinned mesh renderers found under this object. Awake caches the three component lists once, and
 * Update reapplies the queue only when rqValue differs from the last value applied. The static
 * SetRenderQValue attaches the component on demand and sets the value, which the next Update then
 * applies.
 */
using UnityEngine;

public class ParticleRenderQ : MonoBehaviour {

    private ParticleSystem[] pss;
    private MeshRenderer[] childRenders;
    private SkinnedMeshRenderer[] childSkinRenders;

    public int rqValue = 5000;
    /// <summary>
    /// Starting at 3000 makes the default 5000 differ, so the first Update applies it; a value of
    /// 3000 set before any change counts as already applied.
    /// </summary>
    private int oldRqValue = 3000;

    void Start () {
    }

    void Awake()
    {
        // The lists include this object's own components and are never refreshed, so children
        // added after Awake keep their queue.
        pss = GetComponentsInChildren<ParticleSystem>();
        childRenders = GetComponentsInChildren<MeshRenderer>();
        childSkinRenders = GetComponentsInChildren<SkinnedMeshRenderer>();
    }

    public static void SetRenderQValue( object obj , int rqValue )
    {
        GameObject go = obj as GameObject;
        if ( null == go )
        {
            return;
        }

        // A null or non-GameObject argument returns without effect; an existing component is
        // reused rather than added a second time.
        ParticleRenderQ pRQ = go.GetComponent<ParticleRenderQ>();
        if ( null == pRQ )
        {
            pRQ = go.AddComponent<ParticleRenderQ>();
        }

        pRQ.rqValue = rqValue;
    }

    // Update is called once per frame
    void Update () {
        if ( rqValue != oldRqValue )
        {
            // particle
            if ( null != pss )
            {
                foreach ( ParticleSystem curParticle in pss )
                {
                    if ( null == curParticle )
                    {
                        continue;
                    }

                    Renderer curRenderer = curParticle.GetComponent<Renderer>();
                    if ( null == curRenderer )
                    {
                        continue;
                    }
                    // Reading material gives the renderer its own material instance, so only this
                    // renderer's queue changes, not the shared asset.
                    curRenderer.material.renderQueue = rqValue;
                }
            }

            // child mesh
            if ( null != childRenders )
            {
                foreach ( MeshRenderer curRender in childRenders )
                {
                    if ( null == curRender )
                    {
                        continue;
                    }
                    Renderer curRenderer = curRender.GetComponent<Renderer>();
                    if ( null == curRenderer )
                    {
                        continue;
                    }
                    curRenderer.material.renderQueue = rqValue;
                }
            }

            // child skinned mesh
            if ( null != childSkinRenders )
            {
                foreach ( SkinnedMeshRenderer curRender in childSkinRenders )
                {
                    if ( null == curRender )
                    {
                        continue;
                    }
                    Renderer curRenderer = curRender.GetComponent<Renderer>();
                    if ( null == curRenderer )
                    {
                        continue;
                    }
                    curRenderer.material.renderQueue = rqValue;
                }
            }

            oldRqValue = rqValue;
        }
    }
}
