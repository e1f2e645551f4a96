/*
 * MonoBehaviour singleton that keeps a list of TimeInfo countdowns and advances each one once per
 * frame with unscaled time, so changing timeScale doesn't slow them. Awake registers the first
 * instance and keeps it across scene loads, and Refresh empties the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class TimeManager : MonoBehaviour
{
    public class TimeInfo
    {
        private float _tickTime = -1f;
        private float _accumTime = -1f;

        public void Update()
        {
            // A negative _tickTime marks an idle countdown. Time drains from it in steps of at
            // least one second: 3 becomes 1.98 after 1.02 seconds, and reaching zero resets it to
            // -1.
            if(_tickTime >= 0)
            {
                _accumTime += Time.unscaledDeltaTime;

                if(_accumTime >= 1f)
                {
                    _tickTime -= _accumTime;
                    _accumTime = 0f;
                }

                if(_tickTime <= 0)
                {
                    _tickTime = -1;
                }
            }
        }
    }


    private List<TimeInfo> _listTimeInfo = new List<TimeInfo>();

    private static TimeManager _instance = null;
    public static TimeManager GetInstance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(TimeManager)) as TimeManager;
            }
            return _instance;
        }
    }

    private void OnDestroy()
    {
        // Clearing the static reference lets GetInstance search the scene again.
        _instance = null;
    }

    private void Init()
    {
        DontDestroyOnLoad(gameObject);
    }

    //-------------------
    //------------------ main functions
    //-------------------
    public void Refresh()
    {
        _listTimeInfo.Clear();
    }

    //-------------------
    //------------------ unity
    //-------------------
    private void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
            _instance.Init();
        }
    }

    // Update is called once per frame
    void Update()
    {
        for(int i = 0; i < _listTimeInfo.Count; ++i)
        {
            _listTimeInfo[i].Update();
        }
    }

    private void OnApplicationFocus(bool focusStatus)
    {
        if(focusStatus)
        {
            
        }
    }
}
