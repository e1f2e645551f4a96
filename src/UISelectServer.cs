/*
 * Server selection screen built from three looping lists. Enabling it rebuilds the left list of
 * server sections from UserInfoManager.Instance.ServerList. The first section cell to be filled
 * selects itself, which fills the right list with that section's servers. Clicking a server stores
 * it as the selected server, hides this screen and refreshes the intro screen's login UI. Cell
 * callbacks add UIServerTabItem or UIServerItem components when missing and redraw them from the
 * data each list passes in.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;

public class UISelectServer : MonoBehaviour
{
    private const string serverTabItemPath = "TGL_ServerList";
    private const string serverRoleItemPath = "CELLTEMP_LatestServer";
    private const string serverItemPath = "CELLTEMP_Server";

    public UILoopDraggablePanel leftList;
    public UILoopDraggablePanel roleInfoList;
    public UILoopDraggablePanel subServersScroll;
    public UIButton closeButton;

    private UIServerTabItem firstTabItem;
    private UIServerTabItem selectTabItem;

    public int ServerPerCell = 10;
	public List<string> lightRes = new List<string>();
    public List<string> stateRes = new List<string>();

    void Awake()
    {
		// The three lists are needed by the template setup below, while a missing close button is
		// tolerated.
		leftList = ObjectUtil.Find<UILoopDraggablePanel>("PNL_ServerTab_ScrollView_D51", transform);
		roleInfoList = ObjectUtil.Find<UILoopDraggablePanel>("PNL_LatestServer_ScrollView_D52", transform);
		subServersScroll = ObjectUtil.Find<UILoopDraggablePanel>("PNL_Server_ScrollView_D55", transform);
		closeButton = ObjectUtil.Find<UIButton>("Window/Btn_Close", transform);
        if (closeButton != null)
        {
            // Clearing drops any handlers already on the button, so OnClose is its only click
            // action.
            closeButton.onClick.Clear();
            closeButton.onClick.Add(new EventDelegate(OnClose));
        }

        Util.SetListCellTemplateName(leftList.gameObject, serverTabItemPath);
        Util.SetListCellTemplateName(roleInfoList.gameObject, serverRoleItemPath);
        Util.SetListCellTemplateName(subServersScroll.gameObject, serverItemPath);

        // Each list gets a cell-fill handler and a click handler; the role list's handlers are
        // empty.
        leftList.onContentUpdate = OnServerTabItemUpdate;
        leftList.onContentClick = OnServerTabItemClick;

        roleInfoList.onContentUpdate = OnServerRoleItemUpdate;
        roleInfoList.onContentClick = OnServerRoleItemClick;

        subServersScroll.onContentUpdate = OnServerItemUpdate;
        subServersScroll.onContentClick = OnServerItemClick;

        InitUIStatusRes();
    }

	void OnEnable()
	{
		OnShow();
	}
	
	public void OnShow()
	{
		UpdateServerSections ();
	}

	void InitUIStatusRes()
	{
		//Reset
		lightRes.Clear();
		stateRes.Clear();

		//注意顺序
		lightRes.Add("login_grey_light");
        lightRes.Add("login_green_light");
        lightRes.Add("login_yellow_light");
        lightRes.Add("login_red_light");

		//停服, "流畅", "拥挤", "爆满"
        stateRes.Add("login_server_maintained");
        stateRes.Add("login_server_smooth");
        stateRes.Add("login_server_hot");
        stateRes.Add("login_server_bussy");
	}

    void OnServerTabItemUpdate(GameObject dragPanel, GameObject go, System.Object data)
    {
        ServerSectionRange sectionInfo = (ServerSectionRange)data;
        UIServerTabItem tabInfo = GComponentUtil.AddComponentIfNotContain<UIServerTabItem>(go);
        if (tabInfo != null)
        {
            tabInfo.InitGameObjects();
            tabInfo.DataInfo = sectionInfo;
            tabInfo.UpdateUI();
        }
        // After UpdateServerSections resets firstTabItem, the first cell filled becomes the
        // selection and loads its servers into the right list.
        if (firstTabItem == null)
        {
            firstTabItem = tabInfo;
            ClickServerTabItem(tabInfo);
        }
    }

    void OnServerTabItemClick(GameObject dragPanel, GameObject item, GameObject target)
    {
        UIServerTabItem tabInfo = item.GetComponent<UIServerTabItem>();
        ClickServerTabItem(tabInfo);
    }

    void ClickServerTabItem(UIServerTabItem tabItem)
    {
        // A null item or a click on the current tab does nothing, so the server list is not
        // rebuilt without need.
        if (tabItem == null || selectTabItem == tabItem)
        {
            return;
        }

        if (selectTabItem != null)
        {
            selectTabItem.OnSelect(false);
        }

        selectTabItem = tabItem;
        selectTabItem.OnSelect(true);
        InitSubServerList(tabItem.DataInfo);
    }

    void OnServerRoleItemUpdate(GameObject dragPanel, GameObject go, System.Object data)
    {
       
    }

    void OnServerRoleItemClick(GameObject dragPanel, GameObject item, GameObject target)
    {

    }

    void OnServerItemUpdate(GameObject dragPanel, GameObject go, System.Object data)
    {
		UIServerItem serverInfo = GComponentUtil.AddComponentIfNotContain<UIServerItem>(go);

        // A null entry leaves the recycled cell showing its previous contents.
        LoginData.ServerInfo info = (LoginData.ServerInfo)data;
        if (info != null)
        {
            serverInfo.DataInfo = info;
            serverInfo.InitGameObjects();
            serverInfo.UpdateUI();
        }
    }

    void OnServerItemClick(GameObject dragPanel, GameObject item, GameObject target)
    {
        UIServerItem serverInfo =  item.GetComponent<UIServerItem>();
        if(serverInfo != null)
        {
			// The selection is stored before the intro screen is refreshed below.
			UserInfoManager.Instance.SelectServerInfo = serverInfo.DataInfo;			
			LoginUIManager.Instance.HideUI (LoginUIEnum.SelectServer);
			
			GameObject introUi = LoginUIManager.Instance.GetUIState(LoginUIEnum.Intro); 
			if(introUi != null)
			{
				UIIntro introComp = introUi.GetComponent<UIIntro>();
				if(introComp != null)
				{
					introComp.UpdateLoginUI();	
				}
			}
        }
    }

    void OnClose()
    {
		gameObject.SetActive(false);
    }

	void UpdateServerSections()
	{
        // Cleared so the next tab cell filled is treated as the first and is selected again.
        firstTabItem = null;
        selectTabItem = null;

        Util.ClearListDatas(leftList.gameObject);
        
        List<ServerSectionRange> serverRangeData = new List<ServerSectionRange>();
        if (UserInfoManager.Instance.ServerList.Count > 0)
        {
            int extraLength = UserInfoManager.Instance.ServerList.Count;
            // Sections round up; for example, 25 servers with 10 per cell give 3 sections.
            int cells = (int)Mathf.Ceil((float)UserInfoManager.Instance.ServerList.Count / (float)ServerPerCell);
            
            // ServerPerCell must be above zero, because the integer remainder throws on zero.
            int overflowSlotNum = UserInfoManager.Instance.ServerList.Count % ServerPerCell;
            for (int i = 0; i < cells; i++ )
            {
                // The first section takes the remainder at the end of the list, and later sections
                // step back by ServerPerCell, so sections run from the highest index down. With 25
                // servers the remainder is 5, giving 20-24, 10-19 and 0-9. With 20 servers the
                // remainder is 0, giving 10-19 and 0-9.
                if(i == 0 && overflowSlotNum > 0)
                {
                    ServerSectionRange sectionInfo = new ServerSectionRange();
                    sectionInfo.FromIdx = extraLength - overflowSlotNum;
                    sectionInfo.ToIdx = extraLength - 1;
                    serverRangeData.Add(sectionInfo);
                    extraLength -= overflowSlotNum;
                }
                else
                {                    
                    ServerSectionRange sectionInfo = new ServerSectionRange();
                    sectionInfo.FromIdx = extraLength - ServerPerCell;
                    sectionInfo.ToIdx = extraLength - 1;
                    serverRangeData.Add(sectionInfo);
                    extraLength -= ServerPerCell;
                }
               
            }
        }

        leftList.setData(serverRangeData, true);
        // Dragging is turned off when all sections fit in the visible cells.
        leftList.disableDragIfFits = serverRangeData.Count <= leftList.Grid.cellNum;
    }

    void InitSubServerList(ServerSectionRange range)
    {
        Util.ClearListDatas(subServersScroll.gameObject);

        List<LoginData.ServerInfo> serverData = new List<LoginData.ServerInfo>();
        if (range != null)
        {            
            // Bounds are inclusive, matching ToIdx = extraLength - 1 above. A null range leaves
            // the right list cleared.
            for (int i = range.FromIdx; i <= range.ToIdx; i++)
            {
                LoginData.ServerInfo info = UserInfoManager.Instance.ServerList[i];
                serverData.Add(info);
            }

            subServersScroll.setData(serverData, true);
        }
    }
}
