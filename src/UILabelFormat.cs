using UnityEngine;

/// <summary>
/// Use This Script, When you want to Enable ',' mark in the UILabel(Number).
/// this is only the text's formatting.
/// </summary>
public class UILabelFormat : MonoBehaviour
{
    UILabel label;

    public string formatChar = string.Empty;

    void Awake()
    {
    }

	// Use this for initialization
	void Start ()
    {
    }
	
	// Update is called once per frame
	void Update ()
    {
	}

    /// <summary>
    /// Foramatting The Text for ','
    /// </summary>
    /// <remarks>
    /// Cell Value is a number.
    /// </remarks>
    public void FormatText(string text)
    {
        // Null or empty input returns early and leaves the label text unchanged.
        if (string.IsNullOrEmpty(text) == true)
        {
            return;
        }

        label = GetComponent<UILabel>();

        if(label != null)
        {
            if (CheckTextValid(text) == true)
            {
                // Inserts a comma every three digits counted from the right. For "1234567": length
                // 7 gives 2 commas, the first group is 7 % 3 = 1 digit, and the result is
                // "1,234,567". The index moves by 4 to step over the three digits plus the comma
                // just inserted.
                if (formatChar == ",")   /**< 1,000,000 */
                {
                    int nInsertNum = (int)(Mathf.Ceil((float)text.Length / (float)3) - 1);
                    int jCount = text.Length % 3;
                    jCount = jCount == 0 ? 3 : jCount;
                    int nextIndex = jCount;

                    for (int i = 0; i < nInsertNum; ++i)
                    {
                        text = text.Insert(nextIndex, ",");
                        nextIndex += 4;
                    }
                }
                else if (formatChar.ToLower() == "w" && text.Length >= 6)    /**< 100w */
                {
                    text = text.Substring(0, text.Length - 4);
                    text += "万";
                }
            }

            // Text that contains any non-digit character is still written to the label, only
            // without formatting.
            label.text = text;
        }
    }

    bool CheckTextValid(string text)
    {
        if (string.IsNullOrEmpty(text) == true)
        {
            return false;
        }

        foreach (var eachChar in text)
        {
            if (eachChar < '0' || eachChar > '9')
            {
                return false;
            }
        }

        return true;
    }
}
