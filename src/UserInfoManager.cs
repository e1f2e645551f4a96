/*
 * Keeps the session's login state in one lazily created instance. It holds the SDK credentials set
 * by LoginUIManager, plus the server list, the account's own servers and the account fields read
 * from the platform reply. ParsePlatFormInfo accepts a 2xx reply, rebuilds both lists in ascending
 * server id order, and stores the ip, version, resource path and account values. It then picks a
 * last-used server and points SelectServerInfo at it. A reply is valid only when it has no error
 * key, lists at least one server and leaves a positive account id. Fields absent from a reply keep
 * their earlier values, because the instance lives across parses.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LoginData;

public class UserInfoManager
{
    private List<ServerInfo> serverList = new List<ServerInfo>();
    private List<MyServerInfo> createUserList = new List<MyServerInfo>();
    /// <summary>
    /// True when the reply had servers but no lastserverid.
    /// </summary>
    private bool isFirstLogin = false;
    private string userIp = string.Empty;
    private int clientVer = -1;
    private string resourcePath = string.Empty;
    /// <summary>
    /// After a successful parse this always holds the id of a listed server.
    /// </summary>
    private int lastServerId = -1;
    private ServerInfo selectServerInfo;
	private int gameId = 0;
	private int channelId = 0;
    /// <summary>
    /// Starts at -1 and must be positive for a parse to succeed.
    /// </summary>
    private int accountId = -1;
    private int serverTime = -1;
    private string loginKey = string.Empty;
	private string uid = string.Empty;
	private string token = string.Empty;

    private static UserInfoManager instance = null;
    #region Property

	public string UID{
		get{
			return uid;
		}
		set{
			uid = value;
		}
	}
	public string Token{
		get{
			return token;
		}
		set{
			token = value;
		}
	}
	
	public int GameId{
		get{
			return gameId;
		}
		set{
			gameId = value;
		}
	}
	public int ChannelID{
		get{
			return channelId;
		}
		set{
			channelId = value;
		}
	}
	
    public ServerInfo SelectServerInfo
    {
        get
        {
            return selectServerInfo;
        }
        set
        {
            selectServerInfo = value;
        }
    }

    public string UserIp
    {
        get
        {
            return userIp;
        }
    }

    public int ClientVer
    {
        get
        {
            return clientVer;
        }
    }

    public string ResourcePath
    {
        get 
        {
            return resourcePath;
        }
    }

    public int LastServerId
    {
        get
        {
            return lastServerId;
        }
    }

    public bool IsFirstLogin
    {
        get
        {
            return isFirstLogin;
        }
    }

    public int AccountId
    {
        get
        {
            return accountId;
        }
    }

    public int ServerTime
    {
        get
        {
            return serverTime;
        }
    }

    public string LoginKey

    {
        get
        {
            return loginKey;
        }
    }
    public List<ServerInfo> ServerList
    {
        get
        {
            return serverList;
        }
    }

    public List<MyServerInfo> CreateUserList
    {
        get
        {
            return createUserList;
        }
    }

    /// <summary>
    /// Created on first access. ClearData empties only the two lists, and every other field
    /// persists for the life of the instance.
    /// </summary>
    public static UserInfoManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new UserInfoManager();
            }
            return instance;
        }
    }
    #endregion

    #region Interface
    public void ClearData()
    {
        serverList.Clear();
        createUserList.Clear();
    }
    public void AddServerItem(ServerInfo info)
    {
        serverList.Add(info);
    }

    public void AddUserItem(MyServerInfo info)
    {
        createUserList.Add(info);
    }

    public bool ParsePlatFormInfo(HTTP.Response response)
    {
        // Integer division accepts any status from 200 to 299; for example, 204 / 100 is 2.
        if (response.status / 100 == 2)
        {
            Hashtable jo = response.Object;
            if (!ParseLoginServerInfo(jo))
            {
                return false;
            }
            // Runs only after a successful parse, when LastServerId is a listed id, so a match is
            // found. If ids repeat, the first match wins.
            SelectServerInfo = ServerList.Find((rhs) => { return rhs.serverId == LastServerId; });
            return true;
        }
        return false;
    }
    #endregion

    #region 解析服务器信息
    private bool ParseLoginServerInfo(Hashtable data)
    {
        if (data != null)
        {
            // Both lists are emptied before the error check, so a reply with an error key also
            // leaves them empty.
            ServerList.Clear();
            CreateUserList.Clear();
            if (data.Contains("error"))
            {
                return false;
            }
            if (data.Contains("servers"))
            {
                ArrayList servers = data["servers"] as ArrayList;
                if (servers != null && servers.Count > 0)
                {
                    foreach (var item in servers)
                    {
                        Hashtable info = item as Hashtable;
                        if (info != null)
                        {
                            ServerInfo curServerInfo = new ServerInfo();

                            curServerInfo.serverId = int.Parse(info["id"].ToString());
                            curServerInfo.serverName = info["name"].ToString();
                            curServerInfo.serverIP = info["ip"].ToString();
                            curServerInfo.serverPort = int.Parse(info["port"].ToString());
                            curServerInfo.serverState = int.Parse(info["state"].ToString());
                            // serverStatus comes from the online field and serverState from the
                            // state field. UIIntro reads serverStatus for its labels.
                            curServerInfo.serverStatus = int.Parse(info["online"].ToString());
                            curServerInfo.showLog = int.Parse(info["showLog"].ToString());
                            curServerInfo.clientVer = info["clientVer"].ToString();
                            curServerInfo.resourcePath = info["resourcePath"].ToString();
                            ServerList.Add(curServerInfo);
                            // Sorting after each add keeps the list ascending by serverId; for
                            // example, ids 3, 1, 2 end as 1, 2, 3.
                            ServerList.Sort((pre, aft) =>
                            {
                                if (pre.serverId >= aft.serverId)
                                {
                                    return 1;
                                }
                                return -1;
                            });
                        }
                    }
                }
            }

            if (data.ContainsKey("myservers"))
            {
                ArrayList usersInfo = data["myservers"] as ArrayList;
                for (int i = 0; i < usersInfo.Count; i++)
                {
                    Hashtable userInfo = usersInfo[i] as Hashtable;
                    if (userInfo != null)
                    {
                        MyServerInfo curUserInfo = new MyServerInfo();
                        curUserInfo.serverId = int.Parse(userInfo["id"].ToString());
                        curUserInfo.userName = userInfo["userName"].ToString();
                        curUserInfo.userLevel = int.Parse(userInfo["userLevel"].ToString());
                        curUserInfo.userHeadIcon = userInfo["userHead"].ToString();
                        curUserInfo.headFrameIcon = userInfo["headFrame"].ToString();
                        CreateUserList.Add(curUserInfo);
                        // Same ascending serverId order as the server list.
                        CreateUserList.Sort((pre, aft) =>
                        {
                            if (pre.serverId >= aft.serverId)
                            {
                                return 1;
                            }
                            return -1;
                        });
                    }
                }
            }
			
		
			
			// These three values are stored even if the parse later fails for lack of servers or
			// of an account id.
			if (data.Contains("ip"))
			{
				userIp = data["ip"].ToString();
			}

			if (data.Contains("clientVer"))
			{
				clientVer =  int.Parse(data["clientVer"].ToString());
			}

            if (data.Contains("resourcePath"))
            {
                resourcePath = data["resourcePath"].ToString();
                // Only a non-empty path replaces Urls.aseetVersionFileName.
                if (!string.IsNullOrEmpty(resourcePath))
                {
                    Urls.aseetVersionFileName = resourcePath;
                }
            }

            if (ServerList != null && ServerList.Count > 0)
            {
                // Defaults to the highest id, which is the last item after sorting, and marks the
                // account as first-time.
                lastServerId = ServerList[ServerList.Count - 1].serverId;
                isFirstLogin = true;
                if (data.Contains("lastserverid"))
                {
                    // A lastserverid not in the list falls back to the highest id; for example,
                    // servers 1, 2, 5 with lastserverid 7 give 5. isFirstLogin stays false in both
                    // cases.
                    lastServerId = int.Parse(data["lastserverid"].ToString());
                    isFirstLogin = false;
                    ServerInfo lastInfo = ServerList.Find((rhs) => { return rhs.serverId == lastServerId; }
                        );
                    if (lastInfo == null)
                    {
                        lastServerId = ServerList[ServerList.Count - 1].serverId;
                    }
                }
                // accountId, servertime and loginkey are read only when the reply lists servers.
                if (data.Contains("accountId"))
                {
                    accountId = int.Parse(data["accountId"].ToString());
                }

                if (data.Contains("servertime"))
                {
                    serverTime = int.Parse(data["servertime"].ToString());
                }
				
                if (data.Contains("loginkey"))
                {
                    loginKey = data["loginkey"].ToString();
                }

                // accountId keeps its earlier value when the key is absent. A later reply without
                // the key therefore passes if an earlier reply set a positive id.
                if (accountId <= 0)
                {
                    return false;
                }
                return true;
            }
        }
        // Also reached for a null table or an empty server list.
        return false;
    }

    #endregion

}
