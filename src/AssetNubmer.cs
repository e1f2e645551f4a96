/*
 * Keeps a ChargeNumber and a DropNumber on the same object fed with one integer: the first
 * assignment to Value initializes both, and every later assignment passes the new value to each.
 * Reading Value returns the ChargeNumber's value, or 0 when none is found.
 */
using UnityEngine;

public class AssetNubmer : MonoBehaviour
{
    [SerializeField]
    private ChargeNumber _chargeNumber;
    [SerializeField]
    private DropNumber _dropNumber;

    /// <summary>
    /// Set by the first Value assignment, so only that one goes through Init; later assignments use
    /// each component's Value setter instead.
    /// </summary>
    private bool _isInit = false;

    public int Value
    {
        get
        {
            if (ChargeNumber != null)
                return ChargeNumber.Value;
            return 0;
        }

        set
        {
            if (_isInit == false)
            {
                if (ChargeNumber != null)
                    ChargeNumber.Init(value);

                if (DropNumber != null)
                    DropNumber.Init(value);

                _isInit = true;
            }
            else
            {
                if (ChargeNumber != null)
                    ChargeNumber.Value = value;

                if (DropNumber != null)
                    DropNumber.Value = value;
            }
        }
    }

    public ChargeNumber ChargeNumber
    {
        get
        {
            if (_chargeNumber == null)
                _chargeNumber = GetComponent<ChargeNumber>();

            return _chargeNumber;
        }
    }

    public DropNumber DropNumber
    {
        get
        {
            if (_dropNumber == null)
                _dropNumber = GetComponent<DropNumber>();

            return _dropNumber;
        }
    }
}
