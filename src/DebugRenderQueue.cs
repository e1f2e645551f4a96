/*
 * Records the render queue of the shared materials used by active ParticleSystem and
 * SkeletonAnimation components under this object, and can set or restore those queues. OnEnable
 * collects both lists; Set and Rollback then act on the arrays filled by the last CreateObject
 * call.
 */
using System;
using UnityEngine;


public class DebugRenderQueue : MonoBehaviour
{
    public Transform RootTrans;
    public string show;
    [SerializeField]
    private RenderQueueObject<ParticleSystem> _particles = new RenderQueueObject<ParticleSystem>();
    [SerializeField]
    private RenderQueueObject<SkeletonAnimation> _skeletonAnimations = new RenderQueueObject<SkeletonAnimation>();

    void OnEnable()
    {
        RootTrans = this.transform;
        ResetRenderQueueObject();
    }

    public void ResetRenderQueueObject()
    {
        // Each call resets its out string first, so show ends up holding only the
        // skeleton-animation text.
        _particles.CreateObject(RootTrans, out show);
        _skeletonAnimations.CreateObject(RootTrans, out show);
    }

    [Serializable]
    public class RenderQueueObject<T> where T : Component, new()
    {
        public T[] Objects;
        public int[] OriginalRenderQueues;

        public void CreateObject(Transform parent, out string dbug)
        {
            dbug = String.Empty;
            // Passing false skips inactive children.
            Objects = parent.GetComponentsInChildren<T>(false);
            // The array is only replaced when it is missing or too short, so a shorter later scan
            // keeps older entries past its length.
            if (OriginalRenderQueues == null || Objects.Length > OriginalRenderQueues.Length)
            {
                OriginalRenderQueues = new int[Objects.Length];

            }
            SetOrigianlRenderQueue(ref dbug);
        }

        private void SetOrigianlRenderQueue(ref string dbug)
        {
            if (Objects != null)
            {
                for (int i = 0; i < Objects.Length; ++i)
                {
                    // Components without a renderer or shared material are skipped and keep
                    // whatever value their slot already held.
                    if (Objects[i].renderer != null && Objects[i].renderer.sharedMaterial != null)
                    {
                        OriginalRenderQueues[i] = Objects[i].renderer.sharedMaterial.renderQueue;
                        dbug += string.Format("render queue ( name = {0}, num {1} )", Objects[i].name, Objects[i].renderer.sharedMaterial.renderQueue);
                    }
                }
            }
        }

        public void Set(int queue)
        {
            if (Objects != null)
            {
                for (int i = 0; i < Objects.Length; ++i)
                {
                    // Shared materials are changed, so every object using the same material is
                    // affected.
                    Objects[i].renderer.sharedMaterial.renderQueue = queue;
                }
            }
        }

        public void Rollback()
        {
            if (Objects != null)
            {
                for (int i = 0; i < Objects.Length; ++i)
                {
                    Objects[i].renderer.sharedMaterial.renderQueue = OriginalRenderQueues[i];
                }
            }
        }
    }
}
