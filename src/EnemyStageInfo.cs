/*
 * Describes a stage's enemy layout as an object tree for XmlSerializer: a named list of stages,
 * each holding mission clear rules, forced moves and spawn sets. Properties marked XmlAttribute
 * are read from attributes on their element, and every other property, including each List, is
 * read as a child element. These classes hold data only; whatever reads them decides how sectors,
 * timings and positions are used.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

[System.Serializable]
public class EnemyStageInfo
{
	public string Name { get; set; }

	public List<Stage> StageList { get; set; }

	public class Stage
	{
		/// <summary>
		/// Level is an attribute on the stage element, while DummyBossZone and the three lists are
		/// nested child elements.
		/// </summary>
		[XmlAttribute]
		public string Level { get; set; }
		
		public string DummyBossZone { get; set; }
		
		public List<MissionClearType> MissionClearTypeList { get; set; }
		
		public List<ForceMove> ForceMoveList { get; set; }

		public List<Set> SetList { get; set; }
	}

	public class ForceMove
	{
		/// <summary>
		/// The string given to XmlAttribute is the name used in the XML. The property can be
		/// renamed freely, but changing this string stops existing files from filling it.
		/// </summary>
		[XmlAttribute("ForceMoveName")]
		public string Name { get; set; }
		
		[XmlAttribute("ForceMoveSectorID")]
		public int SectorID { get; set; }
		
		[XmlAttribute("ForceMoveTargetID")]
		public int TargetID { get; set; }
		
		[XmlAttribute("ForceMoveMinTimeForNext")]
		public float MinTimeForNext { get; set; }
		
		[XmlAttribute("ForceMoveMaxTimeForNext")]
		public float MaxTimeForNext { get; set; }
		
		public List<ForceMoveElement> ForceMoveElementList { get; set; }
	}

	public class ForceMoveElement
	{
		/// <summary>
		/// Each element holds one point and a force value, all taken from prefixed attributes and 0
		/// when missing.
		/// </summary>
		[XmlAttribute("ForceMovePosX")]
		public float PosX { get; set; }
		
		[XmlAttribute("ForceMovePosY")]
		public float PosY { get; set; }
		
		[XmlAttribute("ForceMovePosZ")]
		public float PosZ { get; set; }
		
		[XmlAttribute("ForceMoveForce")]
		public float Force { get; set; }
	}

	public class MissionClearType
	{
		[XmlAttribute("MissionClearTypeName")]
		public string Name { get; set; }
		
		[XmlAttribute("MissionClearSectorID")]
		public int SectorID { get; set; }
		
		[XmlAttribute("MissionClearTime")]
		public float ClearTime { get; set; }
		
		public List<MissionClearTarget> TargetClearList { get; set; }		
	}
	
	public class MissionClearTarget
	{
		[XmlAttribute("MissionClearConditionName")]
		public string ConditionName { get; set; }
		
		/// <summary>
		/// XmlSerializer writes an int array held in an attribute as one space-separated list; for
		/// example "3 7 12" gives three IDs.
		/// </summary>
		[XmlAttribute("MissionClearTargetIDs")]
		public int[] IDs { get; set; }
	}

	public class Set
	{
		/// <summary>
		/// XmlSerializer builds each Set through this constructor and then assigns only the
		/// attributes that are present. An element with no Scale attributes therefore keeps scale 1
		/// on all axes instead of 0.
		/// </summary>
		public Set()
		{
			ScaleX = 1.0f;
			ScaleY = 1.0f;
			ScaleZ = 1.0f;
		}

		//sector 번호
		[XmlAttribute]
		public int index { get; set; }

		//몇 번째 섹터에서 나오는 무리인지(몬스터웨이브 매니저에서 읽는 부분) between 1 and 10
		[XmlAttribute]
		public int sector { get; set; }

		//스폰 시킬 오브젝트 이름(프리팹)
		[XmlAttribute]
		public string ObName { get; set; }

		//트리거로 인해서 스폰된 것의 큰 카테고리(type=1 or 2)
		[XmlAttribute]
		public string TagName { get; set; }

		//스폰되면서 수행할 애니메이션
		[XmlAttribute]
		public string AniName { get; set; }

		//도착하면서 수행할 애니메이션
		[XmlAttribute]
		public string CloseAniName { get; set; }

		//몇 마리 이하로 줄어들었을 때 다음 섹터(CloseAniName)값이 실행되는가
		[XmlAttribute]
		public int MaxCloseNum { get; set; }

		//다음 섹터에 오기까지 대기해야하는 시간(초 단위)
		[XmlAttribute]
		public int CloseWaitSeconds { get; set; }

		//스폰 시킬 몬스터 ID(DB연동), 베이폴이 한 번에 소환시킬 녀석들
		[XmlAttribute]
		public int[] EnemyList { get; set; }

		//이벤트로 소환될 캐릭터중 스폰시킬 차량 순서
		[XmlAttribute]
		public int SpawnCarIndex { get; set; }

		//	"이벤트로 등장 시킬 캐릭터
		//	- 0 :아무도 등장하지 않음
		//	- 1 : 사쿠니
		//	- 2 : 호동이
		//	- 3 : 쿠마가이
		//	- 4 : 시비즈
		//	- 5 : 사각가
		//	- 6 : 아민
		//	- 7 : 여몽 "
		[XmlAttribute]
		public int[] SpawnList { get; set; }

		//스폰시킬 몬스터 이벤트 SpawnList의 시간 간격
		[XmlAttribute]
		public float[] SpawnListTime { get; set; }

		//몬스터가 담당하는 길(타입 1~5)
		[XmlAttribute]
		public int Type { get; set; }

		//몬스터가 스스로 애니메이션할 것인지
		[XmlAttribute]
		public bool TriggerCan { get; set; }

		//딜레이 시간
		[XmlAttribute]
		public float DelayTime { get; set; }

		//스폰 주기
		[XmlAttribute]
		public float spawnTime { get; set; }

		/// <summary>
		/// Attributes without an explicit name use the property name as written, so PosX in code
		/// matches PosX in the XML.
		/// </summary>
		[XmlAttribute]
		public float PosX { get; set; }

		[XmlAttribute]
		public float PosY { get; set; }

		[XmlAttribute]
		public float PosZ { get; set; }

		[XmlAttribute]
		public float ScaleX { get; set; }

		[XmlAttribute]
		public float ScaleY { get; set; }

		[XmlAttribute]
		public float ScaleZ { get; set; }

		/// <summary>
		/// Four camera groups, L, R, U and D, each split into separate X, Y and Z float attributes
		/// that read as 0 when left out.
		/// </summary>
		[XmlAttribute]
		public float CamLPosX { get; set; }

		[XmlAttribute]
		public float CamLPosY { get; set; }

		[XmlAttribute]
		public float CamLPosZ { get; set; }

		[XmlAttribute]
		public float CamRPosX { get; set; }

		[XmlAttribute]
		public float CamRPosY { get; set; }

		[XmlAttribute]
		public float CamRPosZ { get; set; }

		[XmlAttribute]
		public float CamUPosX { get; set; }

		[XmlAttribute]
		public float CamUPosY { get; set; }

		[XmlAttribute]
		public float CamUPosZ { get; set; }

		[XmlAttribute]
		public float CamDPosX { get; set; }

		[XmlAttribute]
		public float CamDPosY { get; set; }

		[XmlAttribute]
		public float CamDPosZ { get; set; }

		/// <summary>
		/// Three groups, L, M and R, stored the same way as the camera groups.
		/// </summary>
		[XmlAttribute]
		public float PlayLPosX { get; set; }

		[XmlAttribute]
		public float PlayLPosY { get; set; }

		[XmlAttribute]
		public float PlayLPosZ { get; set; }

		[XmlAttribute]
		public float PlayMPosX { get; set; }

		[XmlAttribute]
		public float PlayMPosY { get; set; }

		[XmlAttribute]
		public float PlayMPosZ { get; set; }

		[XmlAttribute]
		public float PlayRPosX { get; set; }

		[XmlAttribute]
		public float PlayRPosY { get; set; }

		[XmlAttribute]
		public float PlayRPosZ { get; set; }

		/// <summary>
		/// Two groups, L and R, again stored as separate float axes.
		/// </summary>
		[XmlAttribute]
		public float TriggerLPosX { get; set; }

		[XmlAttribute]
		public float TriggerLPosY { get; set; }

		[XmlAttribute]
		public float TriggerLPosZ { get; set; }

		[XmlAttribute]
		public float TriggerRPosX { get; set; }

		[XmlAttribute]
		public float TriggerRPosY { get; set; }

		[XmlAttribute]
		public float TriggerRPosZ { get; set; }
	}
}
