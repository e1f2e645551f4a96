/*
 * Section tab for the server list. ServerSectionRange holds an inclusive pair of indexes into
 * UserInfoManager.Instance.ServerList, and UIServerTabItem shows it as a label built from the
 * server IDs at both ends. UpdateUI draws the unselected look, and OnSelect swaps the normal and
 * selected icons and labels. InitGameObjects must run before either of them.
 */
using UnityEngine;

public class ServerSectionRange
{
    private int fromIdx;
    public int FromIdx { get { return fromIdx; } set { fromIdx = value; } }
    private int toIdx;
    public int ToIdx { get { return toIdx; } set { toIdx = value; } }    
}

public class UIServerTabItem : MonoBehaviour 
{
    private GameObject serverTabName;
    private GameObject serverTabNameSel;
    private GameObject normalIcon;
    private GameObject newIcon;
    private GameObject selectIcon;

	private ServerSectionRange dataInfo = new ServerSectionRange();
    public ServerSectionRange DataInfo { get { return dataInfo; } set { dataInfo = value; } }
    
    public void UpdateUI()
    {
		// Resets to the unselected look; the owning screen applies selection afterwards through
		// OnSelect.
		normalIcon.SetActive(true);
		serverTabName.SetActive(true);

		selectIcon.SetActive(false);
		serverTabNameSel.SetActive(false);

		newIcon.SetActive(false);
		
        // -1 at both ends marks a special tab that gets a fixed label instead of a range.
        if (DataInfo.FromIdx == -1 && DataInfo.ToIdx == -1)
        {
            Util.SetLabelText(serverTabName, "我的服务器");
        }
        else if (DataInfo.FromIdx >= 0 && DataInfo.ToIdx >= 0 && DataInfo.FromIdx <= DataInfo.ToIdx)
        {
			string serverName = string.Empty;

			int fromIdx = 0;
			int toIdx = 0;

			// If ServerList[20] and ServerList[24] have serverId 21 and 25, the text inside the
			// format is 21-25, and a one-server range shows only its ID. Both the normal and
			// selected labels get this text so OnSelect can switch without redrawing. A range that
			// fails the checks keeps its previous text.
			if(DataInfo.FromIdx < DataInfo.ToIdx)
			{
				fromIdx = UserInfoManager.Instance.ServerList[DataInfo.FromIdx].serverId;
				toIdx = UserInfoManager.Instance.ServerList[DataInfo.ToIdx].serverId;

				serverName = string.Empty + fromIdx + "-" + toIdx;
			}
			else
			{
				fromIdx = UserInfoManager.Instance.ServerList[DataInfo.FromIdx].serverId;

				serverName = string.Empty + fromIdx;
			}

			Util.SetLabelText(serverTabName, string.Format("微信{0}区", serverName));

			Util.SetLabelText(serverTabNameSel, string.Format("微信{0}区", serverName));
        }
    }

    public void InitGameObjects()
    {
        serverTabName = transform.Find("LB_Normal").gameObject;
        serverTabNameSel = transform.Find("LB_Selected").gameObject;
        normalIcon = transform.Find("SPT_Normal").gameObject;
        selectIcon = transform.Find("SPT_Selected").gameObject;

        newIcon = transform.Find("SPT_Tag").gameObject;
    }

    public void OnSelect(bool value)
    {
		normalIcon.SetActive(!value);
		serverTabName.SetActive(!value);
		
		selectIcon.SetActive(value);
		serverTabNameSel.SetActive(value);
    }

    public void OnTabItemClick()
    {
        
    }
}
