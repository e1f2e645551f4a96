/*
 * Shows wave progress: wave number, kills out of the wave's total, and spawn warnings. "WaveReady"
 * places a pooled warning above each upcoming spawn and plays the banner tweens and warning sound.
 * "WaveSpawn" resets the kill count, stores the wave's total and advances the wave number, and
 * each "EnemyDie" adds one kill. _curWave starts at 0 and rises only in WaveSpawn, so WaveReady
 * announces the wave about to start.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WaveModeManager2 : MonoBehaviour {

	public static WaveModeManager2 _instance = null;
	
	public int maxWave = 0;
	int _curWave = 0; // enemy wave -> start 0
	int _enemyCount = 0;
	int m_totalEnemyCount = 0;
	
	public UILabel labelEnemyCountDesc;
	public UILabel labelEnemyCount;
	public UILabel labelWave;
	
	public UISpawnWarning spawnWarning = null;
	public UILabel labelWaveWarning;
	public UISprite spriteWaveWarning;
    public GameObject HudEnemyCount;
	
	[SerializeField] float firstStartWaveDelay;
	[SerializeField] float startWaveDelay;
	
	List<UISpawnWarning> listSpawnWarning = new List<UISpawnWarning>();

	// Use this for initialization
	void Start () {
		_instance = this;

		if(labelWaveWarning != null && labelWaveWarning.parent != null)
		{
			if(labelWaveWarning.parent.GetComponent<UIPanel>() != null )
			{
				labelWaveWarning.parent.GetComponent<UIPanel>().alpha = 0;
				labelWaveWarning.transform.Translate( 1000, 0, 0);
			}
			if(spriteWaveWarning != null)
			{
				spriteWaveWarning.transform.Translate( -1000, 0f, 0 );
			}
		}

		listSpawnWarning.Clear();
		// WaveReady pairs warning i with spawn i, so a wave's spawn list must not exceed these 20.
		for( int i = 0; i < 20; ++i )
		{
			UISpawnWarning wt = Instantiate( spawnWarning ) as UISpawnWarning;
			wt.transform.parent = spawnWarning.transform.parent;
			wt.transform.localPosition = wt.transform.localPosition;
			listSpawnWarning.Add( wt );
		}	
		
		_curWave = 0;
		labelEnemyCountDesc.text = (string)LuaScriptMgr.Instance.CallLuaFunction("GameDataManager.GetStringDBInfo", 94274)[0];
	}
	
	void OnEnable( )
	{
		GMessenger.AddListener( "EnemyDie", EnemyDieCount );
		GMessenger<List<GameObject>>.AddListener( "WaveReady", WaveReady );
		GMessenger<int>.AddListener( "WaveSpawn", WaveSpawn );
	}
	
	void OnDisable( )
	{
		GMessenger.RemoveListener( "EnemyDie", EnemyDieCount );
		GMessenger<List<GameObject>>.RemoveListener( "WaveReady", WaveReady );
		GMessenger<int>.RemoveListener( "WaveSpawn", WaveSpawn );
	}

	public void EnemyDieCount()
	{
		_enemyCount += 1;

        labelEnemyCount.gameObject.GetComponent<TweenScale>().PlayForward();

		if( labelEnemyCount != null )
			labelEnemyCount.text = GetEnemyCountText();

	}
	/// <summary>
	/// Stops the kill label's scale tween and rewinds it, ready for the next PlayForward.
	/// </summary>
	public void FinishScale()
	{
        labelEnemyCount.gameObject.GetComponent<TweenScale>().enabled = false;
        labelEnemyCount.gameObject.GetComponent<TweenScale>().tweenFactor = 0;
	}
	
	public void WaveReady(List<GameObject> data)
	{
		float delayStart = 0;
		// The first wave waits firstStartWaveDelay; later waves use startWaveDelay.
		if(_curWave == 0) delayStart = firstStartWaveDelay;
		else delayStart = startWaveDelay;

		for( int i = 0; i < data.Count; ++i )
		{
			// A warning whose current screen position lies more than a screen width or height
			// outside the screen is skipped and keeps its place.
			Vector3 screenPos = Camera.main.WorldToScreenPoint(listSpawnWarning[i].transform.position);
			if(screenPos.y < -Screen.height || screenPos.y > Screen.height)
				continue;
			if( screenPos.x > Screen.width || screenPos.x < -Screen.width)
				continue;

			Vector3 pos = listSpawnWarning[i].transform.position;
			pos.x = data[i].transform.position.x;
			// Only x follows the spawn object; height is a fixed 765 world units.
			pos.y = 765;
			listSpawnWarning[i].transform.position = pos;
			
			listSpawnWarning[i].delayStart = delayStart;
			listSpawnWarning[i].Show();
		}
		
		if(labelWaveWarning != null && labelWaveWarning.parent != null)
		{
			// 1 + _curWave because the count has not yet risen for this wave: before the first
			// spawn it reads wave 1 of maxWave.
			labelWaveWarning.text = string.Format((string)LuaScriptMgr.Instance.CallLuaFunction("GameDataManager.GetStringDBInfo", 94275)[0], 1+_curWave, maxWave );
			
			MasterAudio.PlaySound("e_middle_warning", 1f, 1f, delayStart);
			
			float delay = 0;
			
			if(labelWaveWarning.GetComponent<TweenPosition>() != null)
			{
				labelWaveWarning.transform.Translate( 1000, 0, 0);
				labelWaveWarning.GetComponent<TweenPosition>().delay = delayStart;
				labelWaveWarning.GetComponent<TweenPosition>().ResetToBeginning();
				labelWaveWarning.GetComponent<TweenPosition>().PlayForward( );
				// If both tweens exist, the sprite's duration overwrites the label's, so delay
				// holds the last one found.
				delay = labelWaveWarning.GetComponent<TweenPosition>().duration;
			}
			if(spriteWaveWarning.GetComponent<TweenPosition>() != null)
			{
				spriteWaveWarning.transform.Translate( -1000, 0, 0 );
				spriteWaveWarning.GetComponent<TweenPosition>().delay = delayStart;
				spriteWaveWarning.GetComponent<TweenPosition>().ResetToBeginning();
				spriteWaveWarning.GetComponent<TweenPosition>().PlayForward( );	
				delay = spriteWaveWarning.GetComponent<TweenPosition>().duration;
			}
			
			UITweener tw = labelWaveWarning.parent.GetComponent<UITweener>();
            if (tw == null) {return ;}

			// The parent tween starts after the start delay plus that slide duration, e.g. 2 + 0.5
			// = 2.5 seconds.
			tw.delay = delayStart + delay;
			tw.ResetToBeginning();
			tw.PlayForward();
		}
	}
	
	public void WaveSpawn( int count)
	{
		_enemyCount = 0;
		
		SetTotalEnemyCountPerWave( count );

		_curWave += 1;
		if( labelWave != null )
			labelWave.text = string.Format("第{0}/{1}波", _curWave, maxWave);

		// The kill label updates only after the wave start delay, then showing 0 of the new total.
		StartCoroutine(delaySetText(startWaveDelay));
	}
	
	public IEnumerator delaySetText(float t){
		yield return new WaitForSeconds(t);
		
		if( labelEnemyCount != null )
			labelEnemyCount.text = GetEnemyCountText();
	}
	
	void SetTotalEnemyCountPerWave( int _totalCount )
	{
		m_totalEnemyCount = _totalCount;
	}
	
	string GetEnemyCountText()
	{
		// Clamps the kill count itself, not just the text: with a total of 5, a sixth death shows
		// 5/5 and leaves _enemyCount at 5.
		if( _enemyCount > m_totalEnemyCount )
			_enemyCount = m_totalEnemyCount;

		return _enemyCount.ToString() + "/" + m_totalEnemyCount + GameDataManager.GetInstance.GetStringTermDBInfo(13003);
	}
}
