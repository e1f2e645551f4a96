/*
 * Two data holders filled from the platform login reply. ServerInfo holds one entry of the server
 * list, and MyServerInfo holds a server where the account has a user, with that user's name, level
 * and icons.
 */
namespace LoginData
{
    public class ServerInfo
    {
        public int serverId = -1;
        public string serverName = string.Empty;
        public string serverIP = string.Empty;
        public int serverPort = -1;
        public int serverState = -1;
        /// <summary>
        /// Filled from the reply's online field; UIIntro maps values 0 to 3 onto its four state
        /// labels.
        /// </summary>
        public int serverStatus = -1;
        public int showLog = -1;
        public string clientVer = string.Empty;
        public string resourcePath = string.Empty;
    }

    public class MyServerInfo
    {
        public int serverId = -1;
        public string userName = string.Empty;
        public int userLevel = -1;
        public string userHeadIcon = string.Empty;
        public string headFrameIcon = string.Empty;
    }
}
