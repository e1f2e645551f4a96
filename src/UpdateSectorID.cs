/*
 * Keeps Owner.CurSectorID equal to the sector ID published by the camera controller. OnEnable
 * starts a coroutine that waits frame by frame for the CameraController instance and then
 * subscribes. Owners tagged Hero stay subscribed while disabled and only unsubscribe on destroy.
 * Other owners unsubscribe on disable.
 */
using System;
using System.Collections;
using UnityEngine;

public class UpdateSectorID : MSComponent, IGObserver<int>
{
    IDisposable m_sectorIDUnsubscriber = null;
    IGObservable<int> m_sertorIDProvider = null;

    protected override void OnEnable()
    {
        StartCoroutine(Init());
    }

    System.Collections.IEnumerator Init()
    {
        var camController = CameraController._instance;
        while (camController == null)
        {
            // The coroutine waits a frame and checks again until the camera controller exists.
            yield return null;
            camController = CameraController._instance;
        }
		m_sertorIDProvider = camController.SectorIDProvider;
        m_sectorIDUnsubscriber = m_sertorIDProvider.Subscribe(this);
    }

    protected override void OnDisable()
    {
        // Stopping coroutines here prevents a pending wait from subscribing after the component is
        // disabled.
        StopAllCoroutines();
        if (m_sectorIDUnsubscriber == null)
        {
            return;
        }

        // A Hero keeps receiving sector updates even while this component is disabled.
        if (Owner.CompareTag("Hero") == false)
        {
            m_sectorIDUnsubscriber.Dispose();
            m_sectorIDUnsubscriber = null;
        }
    }

    protected void OnDestroy()
    {
        if (m_sectorIDUnsubscriber != null)
        {
            m_sectorIDUnsubscriber.Dispose();
            m_sectorIDUnsubscriber = null;
        }
    }

    public void OnUpdateObserverState(int _observerData)
    {
        // Each published sector ID is copied straight onto the owner.
        Owner.CurSectorID = _observerData;
    }

    public void OnError(Exception _error)
    {
    }

    public void OnCompleted()
    {
    }
}
