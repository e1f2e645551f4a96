/*
 * Shows an integer on a UILabel, optionally comma-formatted and prefixed with PreDefaultString.
 * The displayed number is read from a GnIncreaseNumber, which each Value assignment restarts
 * toward the new target with _chargeTime. Init writes the label straight from its value, and
 * Update keeps rewriting the label while the shown number differs from the target.
 */
using UnityEngine;
using Arithmetic;

[RequireComponent(typeof(UILabel))]
public class ChargeNumber : MonoBehaviour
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
    private UILabel _label;
    public string PreDefaultString;

    private int _currentNumber = 0;
    private int _number = 0;
    [SerializeField]
    private float _chargeTime = 1.5f;

    public int Value
    {
        get { return _number; }
        set
        {
            // The counter's current reading is passed as the start together with the new target,
            // so the label is refreshed from that reading rather than from _number.
            mShowingEnergyTime.Start(_chargeTime, mShowingEnergyTime.current, value);
            _currentNumber = mShowingEnergyTime.current;
            _number = value;
            SetViewEnergy();
        }
    }

    GnIncreaseNumber<int, IntMath> mShowingEnergyTime = new GnIncreaseNumber<int, IntMath>();

    public UILabel Label
    {
        get
        {
            if(_label == null)
            {
                _label =  GetComponent<UILabel>();
            }
            return _label;
        }
    }

    void Update()
    {
        // Refreshing stops once the counter's reading equals _number; until then the label is
        // rewritten every frame.
        if(_currentNumber != _number)
        {
            SetViewEnergy();
        }
    }

    /// <summary>
    /// Writes the label directly from value and restarts the counter with value as both start and
    /// end.
    /// </summary>
    public void Init(int value)
    {
        _number = value;
        _currentNumber = value;

        string textContents = (_type == NumberType.Normal) ? _currentNumber.ToString() : MSUtil.IntToCommaString(_currentNumber);

        if (string.IsNullOrEmpty(PreDefaultString) == false)
        {
            textContents = PreDefaultString + textContents;
        }

        Label.text = textContents;

        mShowingEnergyTime.Start(0.001f, value, value);
    }

    void SetViewEnergy()
    {
        _currentNumber = mShowingEnergyTime.current;

        string textContents = (_type == NumberType.Normal) ? _currentNumber.ToString() : MSUtil.IntToCommaString(_currentNumber);

        if(string.IsNullOrEmpty(PreDefaultString) == false)
        {
            textContents = PreDefaultString + textContents;
        }

        Label.text = textContents;
    }
}
