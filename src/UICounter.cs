/*
 * A numeric stepper that keeps value between min and max, using buttons that step by step or
 * step10, a max button and a typed integer field. Awake finds the child widgets by name and wires
 * them. InitMaxValue then sets a cap from the largest number the field's character limit can hold,
 * and SetValue limits max to it. SetValue also sets the value and steps. The handlers write each
 * result back to both the label and the field and notify through onValueChange.
 */
using UnityEngine;

public class UICounter : MonoBehaviour
{
    public delegate void OnValueChange();

    private UIButton addBtn;
    private UIButton reduceBtn;
    private UIButton addBtn10;
    private UIButton reduceBtn10;
    private UIButton maxBtn;
    private UILabel numtxt;
    private UIInput input;
    public  OnValueChange onValueChange;

    /// <summary>
    /// Largest value the field can show: nines up to the character limit, or int.MaxValue when
    /// there is no limit.
    /// </summary>
    private int MAX_VALUE = 1;

    private int max = 1;
    private int min = 1;
    private int value = 1;
    private int step = 1;
    private int step10 = 10;

    public int Value
    {
        get { return value; }
    }

    void Awake()
    {
        input = ObjectUtil.Find<UIInput>("SPT_InputField", transform);
        addBtn = ObjectUtil.Find<UIButton>("Btn_Add_1", transform);
        reduceBtn = ObjectUtil.Find<UIButton>("Btn_Reduce_1", transform);
        addBtn10 = ObjectUtil.Find<UIButton>("Btn_Add_10", transform);
        reduceBtn10 = ObjectUtil.Find<UIButton>("Btn_Reduce_10", transform);
        maxBtn = ObjectUtil.Find<UIButton>("Btn_Max", transform);
        numtxt = ObjectUtil.Find<UILabel>("SPT_InputField/LB_Num", transform);
        numtxt.text = value.ToString();

        if (addBtn != null)
        {
            UIEventListener.Get(addBtn.gameObject).onClick = OnAdd;
        }
        if (reduceBtn != null)
        {
            UIEventListener.Get(reduceBtn.gameObject).onClick = OnReduce;
        }
        if (addBtn10 != null)
        {
            UIEventListener.Get(addBtn10.gameObject).onClick = OnAdd10;
        }
        if (reduceBtn10 != null)
        {
            UIEventListener.Get(reduceBtn10.gameObject).onClick = OnReduce10;
        }
        if (maxBtn != null)
        {
            UIEventListener.Get(maxBtn.gameObject).onClick = OnMax;
        }
        // Typed changes go through OnInputChange; integer validation keeps the text to digits and
        // a sign.
        input.onChange.Add(new EventDelegate(OnInputChange));
        input.validation = UIInput.Validation.Integer;

        // Must run after input is found, because it reads the field's character limit.
        InitMaxValue();
    }

    public void Reset(int value)
    {
        // Writes only the field text; this method does not touch value or the label.
        input.value = value.ToString();
    }

    private void OnInputChange()
    {
        int parsed;
        // Empty or unparsable text, such as a lone minus sign, is ignored, and value keeps its
        // last number.
        if (input.value != string.Empty && int.TryParse(input.value, out parsed))
        {
            if (parsed < min)
            {
                input.value = min.ToString();

            }
            else if (parsed > max)
            {
                input.value = max.ToString();
            }
            // Reads back the possibly rewritten text, so typing 80 with max 50 sets both the field
            // and value to 50.
            value = int.Parse(input.value);


            if (onValueChange != null)
            {
                onValueChange();
            }
        }
    }

    public void SetValue(int value, int max = 1, int min = 1, int step = 1, int step10 = 10)
    {
        this.value = value;
        this.min = min;
        // With a character limit of 3, MAX_VALUE is 999, so SetValue(5, 2000) keeps max at 999.
        this.max = max > MAX_VALUE ? MAX_VALUE : max;
        this.step = step;
        this.step10 = step10;
        numtxt.text = value.ToString();
        // The buttons and the field are enabled only when the passed max is above 1, so a fixed
        // one-item range cannot be changed.
        addBtn.isEnabled = max > 1;
        reduceBtn.isEnabled = max > 1;
        reduceBtn10.isEnabled = max > 1;
        addBtn10.isEnabled = max > 1;
        input.enabled = max > 1;
    }

    private void OnAdd(GameObject go)
    {
        // Stops once the label already shows the digit cap.
        if (numtxt.text == MAX_VALUE.ToString())
        {
            return;
        }
        if (value < max)
        {
            // A step larger than 1 is clamped so the value never goes past max.
            value = Mathf.Min(value + step, max);
            if (onValueChange != null)
            {
                onValueChange();
            }
        }

        numtxt.text = value.ToString();
        input.value = value.ToString();
    }

    private void OnReduce(GameObject go)
    {
        if (value > min)
        {
            value = Mathf.Max(value - step, min);
            if (onValueChange != null)
            {
                onValueChange();
            }
        }

        numtxt.text = value.ToString();
        input.value = value.ToString();
    }

    private void OnAdd10(GameObject go)
    {
        if (numtxt.text == MAX_VALUE.ToString())
        {
            return;
        }
        // A full step10 is taken only if it fits, and a smaller positive gap snaps to max. With
        // max 25, value 18 and step10 10 the gap is 7, so value becomes 25; at max nothing
        // changes.
        if (max - value >= step10)
        {
            value += step10;
            if (onValueChange != null)
            {
                onValueChange();
            }
        }
        else if (max - value < step10 && max - value > 0)
        {
            value = max;
            if (onValueChange != null)
            {
                onValueChange();
            }
        }

        numtxt.text = value.ToString();
        input.value = value.ToString();
    }

    private void OnReduce10(GameObject go)
    {
        // Mirrors OnAdd10 toward min: with value 8 and min 1 the gap is 7, so value becomes 1.
        if (value - min >= step10)
        {
            value -= step10;
            if (onValueChange != null)
            {
                onValueChange();
            }
        }
        else if (value - min < step10 && value - min > 0)
        {
            value = min;
            if (onValueChange != null)
            {
                onValueChange();
            }
        }

        numtxt.text = value.ToString();
        input.value = value.ToString();
    }


    private void OnMax(GameObject go)
    {
        // onValueChange fires here even when value was already max.
        value = max;
        if (onValueChange != null)
        {
            onValueChange();
        }

        numtxt.text = value.ToString();
        input.value = value.ToString();
    }

    /// <summary>
    /// 初始化input最大值.
    /// </summary>
    private void InitMaxValue()
    {
        // A limit of 0 means no limit, so the full int range is allowed. A limit of 10 or more
        // overflows int.
        int length = input.characterLimit;
        if (length <= 0)
        {
            MAX_VALUE = int.MaxValue;
            return;
        }
        string maxValueStr = string.Empty;
        for (int i = 1; i <= length; i++ ) 
        {
            maxValueStr += "9";
        }
        // A limit of 4 builds the text 9999, so MAX_VALUE is 9999.
        MAX_VALUE = int.Parse(maxValueStr);
    }
}
