/*
 * Account-name form. When enabled, it prefills the name last stored under UserAccountKey, and its
 * OK button sends a non-blank name to LoginUIManager.ConnectToPlatForm.
 */
using UnityEngine;
using LoginData;

public class UIRegister : MonoBehaviour
{
    #region ScriptParamDefine
    public GameObject inputText;
    public GameObject labelTitle;
    public GameObject labelComment;
    public GameObject buttonOk;
    public GameObject labelOK;

	private string nickName = string.Empty;

    #endregion

    #region Monobehaviour functions
    void Awake()
    {
        inputText = transform.Find("Input").gameObject;
        labelTitle = transform.Find("LabelTitle").gameObject;
        labelComment = transform.Find("LabelComment").gameObject;
        buttonOk = transform.Find("ButtonOK").gameObject;
        labelOK = transform.Find("ButtonOK/Label").gameObject;
		nickName  = string.Empty;

		UIButton bOK = buttonOk.GetComponent<UIButton>();
		if (bOK != null)
		{
			bOK.onClick.Clear();
			bOK.onClick.Add (new EventDelegate (OnSubmitText));
		}
    }

    void OnEnable()
    {

		// ConnectToPlatForm(string) writes this key on each submit, so the form reopens with the
		// last name tried.
		string userAccount = PrefsUtil.GetString("UserAccountKey");
		Util.SetInputValue (inputText, userAccount);
   
    }

    void OnDisable()
    {
    }

    #endregion

    #region Interface
    
    void OnSubmitText()
    {
        // The untrimmed input is what gets sent, because checkNickname trims only a local copy.
        nickName = Util.GetInputValue(inputText);
        if (checkNickname(nickName))
        {
            LoginUIManager.Instance.ConnectToPlatForm(nickName);
        }
    }

    /// <summary>
    /// Returns false only for null, empty or all-whitespace input; for example, "  " trims to empty
    /// and is rejected. A rejected name sends nothing.
    /// </summary>
    bool checkNickname(string nick)
    {
        bool ret = true;
        string title = "警告";
        string err = "请输入账号";
        if (!string.IsNullOrEmpty(nick))
        {
            nick = nick.Trim();
        }
        if (string.IsNullOrEmpty(nick))
		{
			ret = false;
        }

        return ret;
    }
    #endregion

}
