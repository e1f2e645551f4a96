/*
 * Keeps one in-memory SettingsData, loaded from an XML file through TextFileHandler, and writes
 * the whole object back after any change. The first use of Instance loads the file.
 * GetSelfSettingData replaces the instance and moves the file path into an account folder, so
 * later loads and saves go there. Each setter returns early when the value is unchanged, otherwise
 * it stores the value and saves; getters read memory only.
 */
using UnityEngine;

public class SettingsDataHandler
{
	private const string _defaultFileName = "SettingData.xml";

	/// <summary>
	/// Shared by every instance; for account id "abc", GetSelfSettingData turns it into
	/// "abc/SettingData.xml".
	/// </summary>
	private static string _settingsDatafilePath = "SettingData.xml";
	
	private static SettingsDataHandler _instance;

	public static SettingsDataHandler Instance
	{
		get
		{
			if ( _instance == null )
			{
				_instance = new SettingsDataHandler();
				_instance.Road();
			}
			return _instance;
		}
	}

	public static void GetSelfSettingData(string accountId)
	{
		// Replaces any existing instance; callers still holding the old one keep reading its data,
		// but their saves now go to the new path.
		_instance = new SettingsDataHandler();
		_settingsDatafilePath = accountId + "/SettingData.xml";
		_instance.Road();
	}

	public void Road()
	{
		_settingData = TextFileHandler.Instance.LoadXml<SettingsData>( _settingsDatafilePath );
		// A null result from the loader triggers these defaults, which are written at once so the
		// file exists for the next load.
		if ( _settingData == null )
		{
			_settingData = new SettingsData();
			_settingData.bgmOn = true;
			_settingData.effectOn = true;
			_settingData.vibrationOn = true;
			_settingData.autoMode = false;
			_settingData.notificationOn = true;
			_settingData.analogStick = false;
			_settingData.loginCount = -1;
			_settingData.pushOn = true;
			_settingData.guideState_Low = 0;
			_settingData.guideState_High = 0;
			_settingData.finishedStepConfigID = 0;
			_settingData.breakOffGroupStepState = 0;
			
			// The flag is set true when HighSpecDevice returns false; HideDamageEffect returns
			// this flag, so such devices hide damage effects by default.
			if(!MSUtil.HighSpecDevice() )
			{
				_settingData.highSpec = true;
			}
			else
			{
				_settingData.highSpec = false;
			}
			
			_settingData.notificationLocalOn = true;
			// Created here because SettingsData leaves the list null, while IsEnteredStage and
			// AddEnteredStage read it directly.
			_settingData.enteredStageList = new System.Collections.Generic.List<int>();
			Save();
		}
	}

	private void Save()
	{
		Save( _settingData );
	}
	
	/// <summary>
	/// Writes the full object to the current static path, so a path change affects every later
	/// save.
	/// </summary>
	private void Save( SettingsData data )
	{
		TextFileHandler.Instance.WriteXml<SettingsData>( data, _settingsDatafilePath );
	}

	public void SetGuideState_High( int newState_High )
	{
		// Skipping an equal value avoids a file write; the other setters follow the same compare,
		// store, then save order.
		if ( _settingData.guideState_High == newState_High )
			return;
	
		_settingData.guideState_High = newState_High;
		Save(_settingData);
	}
	
	public void SetGuideState_Low( int newState_Low )
	{
		if ( _settingData.guideState_Low == newState_Low )
			return;
		
		_settingData.guideState_Low = newState_Low;
		Save(_settingData);
	}

	public void SetFinishedStepConfigId( int newID )
	{
		if ( _settingData.finishedStepConfigID == newID )
			return;
		
		_settingData.finishedStepConfigID = newID;
		Save(_settingData);
	}

	public void SetBreakOffGroupStepState(int newState)
	{
		if ( _settingData.breakOffGroupStepState == newState )
			return;
		
		_settingData.breakOffGroupStepState = newState;
		Save(_settingData);
	}

	public int GetGuideState_High()
	{
		return _settingData.guideState_High;
	}
	
	public int GetGuideState_Low()
	{
		return _settingData.guideState_Low;
	}

	public int GetFinishedStepConfigId()
	{
		return _settingData.finishedStepConfigID;
	}

	public int GetBreakOffGroupStepState()
	{
		return _settingData.breakOffGroupStepState;
	}

	public void SetBgm( bool on )
	{
		if ( _settingData.bgmOn == on )
			return;
		
		_settingData.bgmOn = on;
		Save();
	}
	
	public void SetEffect( bool on )
	{
		if ( _settingData.effectOn == on )
			return;
		
		_settingData.effectOn = on;
		Save();
	}

	public void SetPush( bool on )
	{
		if ( _settingData.pushOn == on )
			return;
		
		_settingData.pushOn = on;
		Save();
	}
	
	public void SetVibration( bool on )
	{
		if ( _settingData.vibrationOn == on )
			return;
		
		_settingData.vibrationOn = on;
		Save();
	}

	public void SetAutoMode( bool on )
	{
		if ( _settingData.autoMode == on)
			return;
		
		_settingData.autoMode = on;
		Save();
	}

	public void SetNotification( bool on )
	{
		if ( _settingData.notificationOn == on )
			return;
		
		_settingData.notificationOn = on;
		Save();
	}
	
	public void SetNotificationLocal( bool on )
	{
		if ( _settingData.notificationLocalOn == on )
			return;
		
		_settingData.notificationLocalOn = on;

		Save();
	}

	public void SetAnalogStick( bool on )
	{
		if ( _settingData.analogStick == on )
			return;
		
		_settingData.analogStick = on;
		Save();
	}

	public void SetHighSpec( bool on )
	{
		if ( _settingData.highSpec == on)
			return;
		
		_settingData.highSpec = on;
		Save();
	}

	public void SetLoginCount( int count )
	{
		if ( _settingData.loginCount == count )
			return;
		
		_settingData.loginCount = count;
		Save();
	}

	public void AddEnteredStage( int _stageID )
	{
		// Duplicate stage ids are ignored, so each id appears once, kept in first-entered order.
		if ( IsEnteredStage( _stageID ) )
			return;
		
		_settingData.enteredStageList.Add( _stageID );
		Save();
	}

	public bool GetBGMState()
	{
		return _settingData.bgmOn;
	}

	public bool GetEffectState()
	{
		return _settingData.effectOn;
	}

	public bool GetPushState()
	{
		return _settingData.pushOn;
	}

	public bool GetVibState()
	{
		return _settingData.vibrationOn;
	}
	
	public bool GetAutoMode()
	{
		return _settingData.autoMode;
	}

	public int GetEnableNotificationForServer()
	{
		// Inverts the flag into a number: enabled gives 0, disabled gives 1.
		return _settingData.notificationOn ? 0 : 1;
	}

	public bool GetEnableNotification()
	{
		return _settingData.notificationOn;
	}

	public bool GetEnableNotificationLocal()
	{
		return _settingData.notificationLocalOn;
	}
	
	public bool GetEnableAnalogStick()
	{
		return _settingData.analogStick;
	}

	public bool HideDamageEffect()
	{
		return _settingData.highSpec;
	}

	public int GetLoginCount()
	{
		return _settingData.loginCount;
	}

	public bool IsEnteredStage( int _stageIndex )
	{
		return _settingData.enteredStageList.Contains( _stageIndex );
	}

	public string getUserAccount ()
	{
		return _settingData.userAccount;
	}

	public void setUserAccount (string account)
	{

		// A null or empty account string is ignored, leaving the stored account and the file
		// unchanged.
		if(account != null && !string.IsNullOrEmpty(account)){
			_settingData.userAccount = account;
			Save ();
		}

	}

	public string getPlatFormServer()
	{
		// No method here writes PlatFormServer or SPID; they come from the loaded file or stay
		// empty.
		return _settingData.PlatFormServer;
	}

	public string getSPID()
	{
		return _settingData.SPID;
	}

	/// <summary>
	/// Null until Road runs; Instance and GetSelfSettingData both call Road before returning, and
	/// every accessor relies on that.
	/// </summary>
	private SettingsData _settingData;
}

/// <summary>
/// Road sets most fields explicitly, but userAccount, PlatFormServer and SPID keep these
/// empty-string initializers.
/// </summary>
public class SettingsData
{
	public bool notificationOn = true;
	public bool bgmOn;
	public bool effectOn;
	public bool vibrationOn;
	public bool autoMode;
	public bool highSpec = true;
	public bool analogStick;
	public int loginCount = -1;
	public bool notificationLocalOn = true;
	public string userAccount = string.Empty;
	public System.Collections.Generic.List<int> enteredStageList;
	public bool pushOn;
	public int guideState_Low;
	public int guideState_High;
	public int finishedStepConfigID; 
	public int breakOffGroupStepState;
	public string PlatFormServer = string.Empty;
	public string SPID = string.Empty;
}
