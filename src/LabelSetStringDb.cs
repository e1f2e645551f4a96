/*
 * Replaces the UILabel text on its GameObject at Start with the string that GameDataManager
 * returns for stringIndex.
 */
using UnityEngine;


public class LabelSetStringDb : MonoBehaviour
{

    public int stringIndex;

    private UILabel _label;
    
    void Start()
    {

        // Index 0 leaves the label's existing text untouched.
        if (stringIndex != 0)
        {
            string text = GameDataManager.GetInstance.GetStringDBInfo(stringIndex);

            if (!string.IsNullOrEmpty(text))
            {
                _label = gameObject.GetComponent<UILabel>();

                if (_label != null)
                {
                    _label.text = text;
                }
            }
        }
    }
}
