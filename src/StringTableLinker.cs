/*
 * Fills a label's text on Start from one of two string tables, chosen by m_stringTableType and
 * looked up by m_stringID through the game data manager.
 */
using UnityEngine;

public class StringTableLinker : MonoBehaviour
{
	public enum StringTableType : int
	{
		StringDB = 0,
		StringTermDB,
	};
	
	[SerializeField]
	private UILabel				m_uiLabel;		//갱신할 라벨
	[SerializeField]
	private StringTableType		m_stringTableType;
	[SerializeField]
	private int					m_stringID;

	private void Start()
	{
		// A zero or negative id leaves the label's text as authored.
		if( m_stringID <= 0 )
			return;
		
		if( m_uiLabel == null )
		{
			m_uiLabel = GetComponent<UILabel>();
		}
		
		switch( m_stringTableType )
		{
			case StringTableType.StringDB:
				if( m_uiLabel != null )
				{
					m_uiLabel.text = GameDataManager.GetInstance.GetStringDBInfo( m_stringID );
				}
				break;
			
			case StringTableType.StringTermDB:
				if( m_uiLabel != null )
				{
					m_uiLabel.text = GameDataManager.GetInstance.GetStringTermDBInfo( m_stringID );
				}
				break;			
		}
	}
}
