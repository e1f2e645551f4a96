/*
 * Plain class, not a component, that holds handles to a role cell's head icon, frame, level label
 * and server name, found under the root passed to InitGameObjects.
 */
using UnityEngine;

public class UIServerRoleItem 
{
    private GameObject headIcon;
    private GameObject frame;
    private GameObject roleInfoStr;
    private GameObject serverName;



    private object dataInfo;
    public object DataInfo { get { return dataInfo; } set { dataInfo = value; } }


    public void InitGameObjects(GameObject root)
    {
        headIcon = root.transform.Find("HeadIcon/SPT_HeadIcon").gameObject;
        frame = root.transform.Find("HeadIcon/ICN_Frame").gameObject;
        roleInfoStr = root.transform.Find("HeadIcon/LB_LevelNum").gameObject;

        serverName = root.transform.Find("LB_ServerName").gameObject;
    }

    public void UpdateUI()
    { 
    }
}
