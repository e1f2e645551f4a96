/*
 * Project asset with a development major and minor version, shown as a packed integer and a
 * display string.
 */
using UnityEngine;

/// <summary>
/// 로컬 환경변수 체크
/// </summary>
public class LocalConfig : ScriptableObject
{

    public int DevelopmentMajorVersion;
    public int DevelopmentMinorVersion;
    public string emptyProfileURL = "http://test.cdn.example/datas/icons/v0001/social_12.png";


    public int VersionInt
    {
        get {
            // Major goes into the upper 16 bits, e.g. 1 and 5 give 65541 and show as "v1.005".
            return (DevelopmentMajorVersion << 16) | (DevelopmentMinorVersion);
        }
    }

    public string VersionString
    {
        get
        {
            return string.Format("v{0}.{1:000}", DevelopmentMajorVersion, DevelopmentMinorVersion);
        }
    }
}
