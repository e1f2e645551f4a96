/*
 * Shows each change of a tracked integer as a floating label. When Value changes, the difference
 * is formatted with a "+ " sign for gains and written into one UI object built from _uiPrefabName.
 * That object is parented under StartPoint and tweened 50 units down while fading out over
 * _dropTime. Init sets the baseline without showing anything, and nothing is shown when
 * _uiPrefabName is empty.
 */
using UnityEngine;
using System.Collections;

//단일 데미지 표시 컨셉으로 데미지 누적 UI에는 적합하지 못함
public class DropNumber : MonoBehaviour
{
    [System.Serializable]
    public enum NumberType
    {
        Normal,
        WonMoneyComma,
    }

    [SerializeField]
    NumberType _type;
    [SerializeField]
    private string _uiPrefabName;

    private int _number = 0;
    [SerializeField]
    private float _dropTime = 1.5f;

    [SerializeField]
    private Transform _startPoitnsTransform;

    private int dropNum = 0;
    private Transform transformDrop;

    public Transform StartPoint
    {
        get
        {
            if (_startPoitnsTransform == null)
                _startPoitnsTransform = transform;

            return _startPoitnsTransform;
        }
    }

    public int Value
    {
        set
        {
            if (_startPoitnsTransform == null)
                _startPoitnsTransform = transform;

            if (string.IsNullOrEmpty(_uiPrefabName) == false)
            {
                string SetValue = string.Empty;
                string sign = string.Empty;
                
                // dropNum collects the change since the last shown drop. Going from _number 100 to
                // value 130 makes it 30 and the text "+ 30"; going from 100 to 90 gives -10 and
                // "-10" with no added sign. Setting the same value shows nothing.
                if (_number < value)
                {
                    dropNum = dropNum + (value - _number);
                }
                else
                {
                    dropNum = dropNum - (_number - value);
                }
                if (dropNum > 0)
                {
                    sign = "+ ";
                }
                if (_type == NumberType.Normal)
                {
                    
                    SetValue = sign + dropNum.ToString();
                }
                else
                {
                    SetValue = sign + MSUtil.IntToCommaString(dropNum) ;
                }

                if (_number != value)
                {
                    DropLabel(SetValue);
                }

                _number = value;


            }
        }
    }

    public void Init(int value)
    {
        dropNum = 0;
        _number = value;
    }

    

    void DropLabel(string value)
    {
        if (string.IsNullOrEmpty(_uiPrefabName) == false)
        {
            if (transformDrop == null)
            {
                // The object is created on the first drop only and reused after that, so a new
                // drop restarts the tweens on the same label.
                transformDrop = UIGenerator.CreateUIObject(_uiPrefabName);
            }

            if (transformDrop != null)
            {
                UILabel uiLabel = transformDrop.GetComponent<UILabel>();

                if (uiLabel != null)
                {
                    uiLabel.text = value;
                }

                transformDrop.parent = StartPoint;
                TweenPosition pos = TweenPosition.Begin(transformDrop.gameObject, _dropTime, new Vector3(0, -50, 0));
                pos.from = Vector3.zero;

                TweenAlpha alpha = TweenAlpha.Begin(transformDrop.gameObject, _dropTime, 0);
                alpha.from = 1f;

                StartCoroutine(OnFinished(0.1f, transformDrop));
            }
        }
    }

    private IEnumerator OnFinished(float time, Transform trns)
    {
        // StartCoroutine runs this body up to its first yield at once, so dropNum is back to 0
        // before DropLabel returns and the next drop shows only its own change.
        dropNum = 0;
        yield return new WaitForSeconds(time);
    }        
}
