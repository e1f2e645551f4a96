/*
 * Server row cell. InitGameObjects finds its label and icon children by fixed name, and UpdateUI
 * redraws them from DataInfo.
 */
using UnityEngine;

public class UIServerItem : MonoBehaviour 
{
    private GameObject serverName;
    private GameObject newIcon;
    private GameObject state01;
    private GameObject state02;
    private GameObject state03;

    private LoginData.ServerInfo dataInfo;
    public LoginData.ServerInfo DataInfo { get { return dataInfo; } set { dataInfo = value; } }


    public void InitGameObjects()
    {
        // Each child must exist, since a missing name makes Find return null and the .gameObject
        // access throw. Call this before UpdateUI.
        serverName = transform.Find("LB_ServerName").gameObject;
        newIcon = transform.Find("SPT_Tag").gameObject;

        state01 = transform.Find("LB_ServerState01").gameObject;
        state02 = transform.Find("LB_ServerState02").gameObject;
        state03 = transform.Find("LB_ServerState03").gameObject;
    }

    public void UpdateUI()
    { 
        Util.SetLabelText(serverName, DataInfo.serverName); 
        newIcon.SetActive(false);

        // Everything is hidden first so a recycled cell drops its previous state. Status 0, or any
        // value outside 1 to 3, leaves all three hidden, and only serverState 1 shows the tag.
        state01.SetActive(false);
        state02.SetActive(false);
        state03.SetActive(false);

        //0-停服 ,1-流畅 2-拥挤 3-爆满
        if (DataInfo.serverStatus == 1)
        {
            state01.SetActive(true);
        }
        else if (DataInfo.serverStatus == 2)
        {
            state02.SetActive(true);
        }
        else if (DataInfo.serverStatus == 3)
        {
            state03.SetActive(true);
        }
        //0-null 1-new
        if(DataInfo.serverState == 1)
        {
            newIcon.SetActive(true);
        }
    }
}
