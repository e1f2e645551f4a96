using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Calls UpdateFrame on every registered listener once per frame, in the order they were added.
/// </summary>
public class GUpdateManager : GUnitySingleton<GUpdateManager>
{
    private List<IUpdateFrame> m_listeners = new List<IUpdateFrame>();
    private List<IUpdateFrame> m_updating = new List<IUpdateFrame>();

    public void AddListenner(IUpdateFrame _listener)
    {
        if (_listener != null && !m_listeners.Contains(_listener))
        {
            m_listeners.Add(_listener);
        }
    }

    public void RemoveListenner(IUpdateFrame _listener)
    {
        m_listeners.Remove(_listener);
    }

    void Update()
    {
        // A copy is walked, so listeners may add or remove themselves during their update; one
        // removed earlier in this frame is skipped.
        m_updating.Clear();
        m_updating.AddRange(m_listeners);
        float deltaTime = Time.deltaTime;
        for (int i = 0; i < m_updating.Count; ++i)
        {
            if (m_listeners.Contains(m_updating[i]))
            {
                m_updating[i].UpdateFrame(deltaTime);
            }
        }
    }
}
