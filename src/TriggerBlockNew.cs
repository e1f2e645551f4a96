using UnityEngine;

// 캐릭터들의 이동을 인식하는 트리거
// Hero 와 Slug 만 인식한다.
public class TriggerBlockNew : MonoBehaviour 
{
    // 몬스터 객체.
    MSUnitObject unit;     

    // 유닛 컴포넌트 설정.
    void Broadcast_InitializeAfterDataLoad()
    {
        // unit stays null until this broadcast arrives, and until then every trigger callback
        // returns early.
        unit = gameObject.GetComponent<MSUnitObject>();
    }

    void OnTriggerEnter(Collider other)
    {
        if(unit == null)
        {
            return;
        }
        stopMove(other, true);
    }

	/// <summary>
	/// 몬스터의 이동 정지 인터페이스.
	/// </summary>
	/// <param name="other">정지해야 할 게임오브젝트</param>
	/// <param name="isBlock">정지/해제 변수</param>
	private void stopMove(Collider other, bool isBlock)
	{
	}

    // 충돌체가 Collider에서 완전히 빠져나갔을 때 호출.
    void OnTriggerExit(Collider other)
    {
        if(unit == null)
        {
            return;
        }
        stopMove(other, false);
    }

    // 충돌체가 Collider 안에 있을 때 매 프레임 호출.
    void OnTriggerStay(Collider other)
    {
        if(unit == null)
        {
            return;
        }
        // While a body stays inside a dead unit's trigger, this releases it on every frame.
        if (unit.IsDead)
        {
            stopMove(other, false);
        }
    }
}
