using UnityEngine;

// 캐릭터들의 이동을 인식하는 트리거
// Hero 와 Slug 만 인식한다.

// 몬스터의 플래그에 따라 이동을 막는다.
public class TriggerBlock : MonoBehaviour 
{
	MSEnemyData enemyInfo;

    private void Awake()
    {
        enemyInfo = MSUtil.FindComponentInChildren_Parent<MSEnemyData>(gameObject);
    }

    void OnTriggerEnter(Collider other)
    {
        stopMove(other, true);
    }

	/// <summary>
	/// 몬스터의 이동 정지 인터페이스. 몬스터가 죽었는지, MoveBlock == true 인지 확인한 후 이동 정지.
	/// </summary>
	/// <param name="other">정지해야 할 게임오브젝트</param>
	/// <param name="isBlock">정지/해제 변수</param>
	private void stopMove(Collider other, bool isBlock)
	{
		// Movement is blocked only while MoveBolck is set, or once the owner is dead and DeadBolck
		// is set; otherwise this call changes nothing, including a release.
		if (enemyInfo.Info.MoveBolck || (enemyInfo.Owner.IsDead && enemyInfo.Info.DeadBolck))
		{
			// CharacterController hits are skipped, so only the tagged body colliders toggle the
			// block.
			if (other.collider is CharacterController)
			{
				return;
			}

			if (other.collider.tag == "HeroBody" || other.collider.tag == "SlugBody")
			{
				Locomotion loco = MSUtil.FindComponentInChildren_Parent<Locomotion>(other.collider.gameObject);
				loco.TriggerBlock = isBlock;
			}
		}
	}

    void OnTriggerExit(Collider other)
    {
        stopMove(other, false);
    }
	void OnTriggerStay(Collider other)
	{
		// Once the owner is dead and DeadBolck is false, this releases every frame a body stays
		// inside.
		if (enemyInfo.Owner.IsDead && enemyInfo.Info.DeadBolck == false)
        {
            stopMove(other, false);
        }
	}
}
