/*
 * Plays the startup logos one after another with NGUI TweenAlpha fades and broadcasts
 * FinishedIntro after the last one fades out. When each fade-in finishes it calls OnFinishedIn,
 * which fades the current logo out and, after the next logo's CrossDelay, fades that one in. If
 * Lua is already initialized, Awake skips the logos and notifies the sibling LoginUI's
 * LoginUIManager instead.
 */
using UnityEngine;
using System.Collections;

public class LogoController : MonoBehaviour
{
    [System.Serializable]
    public class ShwoLogo
    {
        public GameObject Logo = null;
        public float OutDuration = 0;
        public float InDuration = 0;
        public float OutDelay = 0;
        public float CrossDelay = 0;
    }

    [SerializeField]
    public ShwoLogo[] _logos = null;
    private int _currentLog = 0;
    private TweenAlpha _currenTweenAlpha;
    private EventDelegate _currenEventDelegate;
    private bool _networkDisable;

    void Awake() {
      _networkDisable = false;
        _currentLog = 0;
		
		if(!GLuaBehaviour.Initialize) {
			SetTween(0, true, new EventDelegate.Callback(OnFinishedIn), 1);
		}else {
			// Requires a LoginUI child under the same parent; a LoginUIManager is added to it if
			// none is present.
			GameObject login = gameObject.transform.parent.Find("LoginUI").gameObject;
			LoginUIManager manager = login.GetComponent<LoginUIManager>();
			if(manager == null){
				manager = login.AddComponent<LoginUIManager>();
			}
			manager.OnLogoPlayFinished();
		}
    }

    public void OnFinishedIn()
    {
        // With three logos: after logo 0 fades in, current becomes 1 and logo 1 fades in after its
        // CrossDelay, and the same happens for logo 2. Once logo 2 has faded in it is the last
        // index, so it fades out and OnComplete fires.
        if (_logos.Length - 1 > _currentLog)
        {
            int frontLog = _currentLog;
            if (_logos.Length - 1 > frontLog)
            {
                _currentLog++;
                SetTween(frontLog, false, null, 0);
                StartCoroutine(SetTweenDelay(_currentLog, _logos[_currentLog].CrossDelay, true, new EventDelegate.Callback(OnFinishedIn), 1));
            }
            else
            {
                SetTween(frontLog, false, new EventDelegate.Callback(OnComplete), 0);
            }          
        }
        else
        {
            SetTween(_currentLog, false, new EventDelegate.Callback(OnComplete), 0);
        }
    }

    public void OnComplete()
    {   
        GMessenger.Broadcast("FinishedIntro");
    }

    IEnumerator SetTweenDelay(int index, float delayTime, bool isIn, EventDelegate.Callback callback, float toAlpha)
    {
        yield return new WaitForSeconds(delayTime);
        SetTween(index, isIn, callback, toAlpha);
    }

    void SetTween(int index, bool isIn, EventDelegate.Callback callback, float toAlpha)
    {
        // Detaches the callback registered on the previous tween, so only the newest tween's
        // finish is tracked.
        if (_currenEventDelegate != null)
        {
            _currenTweenAlpha.RemoveOnFinished(_currenEventDelegate);
            _currenEventDelegate = null;
        }
        ShwoLogo logo = _logos[index];

        // With the network disabled, the last logo snaps to full alpha with no callback, so
        // OnComplete never fires from this path.
        if (_networkDisable && index == _logos.Length - 1)
        {
            _currenTweenAlpha = TweenAlpha.Begin(logo.Logo, 0, 1);
            return;
        }

        _currenTweenAlpha = TweenAlpha.Begin(logo.Logo, isIn ? logo.InDuration : logo.OutDuration, toAlpha);
        if (callback != null)
        {
            _currenEventDelegate = new EventDelegate(callback);
            _currenTweenAlpha.AddOnFinished(_currenEventDelegate);
        }
        if (!isIn) _currenTweenAlpha.delay = logo.OutDelay;
    }
    public void NetWorkDisable()
    {
        _networkDisable = true;
    }
}
