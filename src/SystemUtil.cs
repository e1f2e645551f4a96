/*
 * Maps the running platform to a device code and a store name. Android and every other platform,
 * the editor included, give AOS and "Google"; only iPhone gives IOS and "Apple".
 */
using System.Xml.Serialization;
using UnityEngine;

public class  SystemUtil

{
	public static int DeviceType
	{
		get
		{
			//WP, AOS, IOS
			if( Application.platform == RuntimePlatform.Android )//WP를 대체
				return AOS;
			else if( Application.platform == RuntimePlatform.IPhonePlayer )
				return IOS;
			
			return AOS;
		}
	}
	
	public static string DeviceTypeString
	{
		get
		{
			//WP, AOS, IOS
			if( Application.platform == RuntimePlatform.Android )
				return "Google";
			else if( Application.platform == RuntimePlatform.IPhonePlayer )
				return "Apple";
			
			//에디터상에서 기본 AOS
			return "Google";
		}
	}
	
	public const int AOS = 1;
	public const int IOS = 2;
	
}
