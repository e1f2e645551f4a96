/*
 * Delays and times an effect: the summed delay of this component and each ancestor StrikeFxDelay
 * decides when PlayFx runs, and until then the object sits on layer 9. DoStart, reached from
 * Start, OnEnable or SetSpeed, schedules PlayFx and StopFx with Invoke. PlayFx restores the saved
 * layer and restarts the object, and StopFx returns it to layer 9. bStart keeps DoStart from
 * scheduling twice.
 */
using System;
using UnityEngine;

namespace Assets.Scripts
{
    public class StrikeFxDelay : MonoBehaviour
    {
        public float effectDelay = 0.3f;
        public float effectDuration = 1f;
        private bool bActive = false;
        private bool bStart = false;
        private float realDelay;
        /// <summary>
        /// Layer restored by PlayFx; taken in Awake, then replaced by the parent's layer when they
        /// differ.
        /// </summary>
        private int m_DefaultLayer;

        protected void Awake()
        {
            m_DefaultLayer = gameObject.layer;
        }
        public void SetSpeed(float speed)
        {
            if(Math.Abs(speed) < 0.01f) return; //防除0
            // Each call divides again, so calling SetSpeed(2) twice turns 0.3 into 0.075.
            effectDelay = effectDelay / speed;
            effectDuration = effectDuration / speed;
            if(bStart)
            {
                bStart = false;
                CancelPlayAndStop();
                DoStart();
            }
        }
        private void DoStart()
        {
            if(bStart)  return;
            //累加Delay设置
            Transform trans = gameObject.transform;
            realDelay = effectDelay;
            // Example: 0.3 here plus 0.5 on a parent gives realDelay 0.8, so with effectDuration 1
            // StopFx fires at 1.8.
            while(trans.parent != null)
            {
                trans = trans.parent;
                StrikeFxDelay fxDelay = trans.GetComponent<StrikeFxDelay>();
                if(fxDelay != null)
                {
                    realDelay += fxDelay.effectDelay;
                }
            }
            if (realDelay > 0)
            {
                SetLayer(gameObject, 9);
                Invoke("PlayFx", realDelay);
            }
            if (effectDuration > 0)
            {
                Invoke("StopFx", realDelay + effectDuration);
            }
            bStart = true;
        }
        public void Start()
        {
            if(gameObject.activeSelf && gameObject.activeInHierarchy)
                bActive = true;
            DoStart();
        }
        public void OnEnable()
        {
            bActive = true;
            DoStart();
        }
        public void OnDisable()
        {
            bActive = false;
            CancelInvoke("PlayFx");
            CancelInvoke("StopFx");
            bStart = false;
        }

        /// <summary>
        /// Children with their own StrikeFxDelay keep their layer and timing unless isStop is set;
        /// then they are moved too and their pending calls cancelled.
        /// </summary>
        public void SetLayer(GameObject go, int layerId, bool isStop = false)
        {
            go.layer = layerId;
            foreach (Transform t in go.transform)
            {
                StrikeFxDelay fxDelay = t.GetComponent<StrikeFxDelay>();
                if (fxDelay == null)
                {
                    SetLayer(t.gameObject, layerId);
                }
                else
                {
                    if (isStop)
                    {
                        SetLayer(t.gameObject, layerId, true);
                        fxDelay.CancelPlayAndStop();
                    }
                }
            }
        }


        public void Update()
        {}
        public void CancelPlayAndStop()
        {
            CancelInvoke("PlayFx");
            CancelInvoke("StopFx");
        }
        public void PlayFx()
        {
            if ((gameObject.transform.parent != null) && (gameObject.transform.parent.gameObject.layer != m_DefaultLayer))
            {
                m_DefaultLayer = gameObject.transform.parent.gameObject.layer;
            }

            if (gameObject != null && bActive)
            {
                SetLayer(gameObject, m_DefaultLayer);
                // OnDisable cancels both timers and clears bStart; setting bStart before
                // re-enabling makes OnEnable's DoStart return early, so the delay is not scheduled
                // again.
                gameObject.SetActive(false);
                bStart = true;
                gameObject.SetActive(true);
                if (effectDuration > 0)
                {
                    // Replaces the StopFx that OnDisable cancelled, now timed from the moment of
                    // playing.
                    Invoke("StopFx", effectDuration);
                }
            }
            
        }
        public void StopFx()
        {
            if (gameObject != null && bActive)
            {
                SetLayer(gameObject, 9, true);
            }
            bStart = false;
        }
    }
} 
