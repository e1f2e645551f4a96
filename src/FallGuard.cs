/*
 * Every _checkCycleTime seconds, teleports its owner back when it has drifted vertically more than
 * _fallDistance from a reference point. The first reference is the first character in
 * CharacterManager's list tagged Enemy or Boss. Only if that did not move the owner are the
 * camera's sectors with the owner's sector id checked, each snapping the owner onto the sector's
 * position.
 */
using UnityEngine;
using System.Collections;

public class FallGuard : MSComponent 
{
    [SerializeField] private float _checkCycleTime = 1.0f;
    [SerializeField] private float _fallDistance = 1000f;
    
    #region MonoBehaviour Functions
    protected override void OnEnable() 
    {
        StartCoroutine(CheckFalling());
    }
    #endregion

    private IEnumerator CheckFalling()
    {
        while (true)
        {
            bool isPositionAdjusted = false;
            
            // The first match may be the owner itself if it carries one of these tags, giving a
            // difference of 0 and leaving the decision to the sector check.
            MSGameObject standardTarget = CharacterManager.Instance.CharacterList.Find((MSGameObject character) => { return character.CompareTag("Enemy") || character.CompareTag("Boss"); });

            if (standardTarget != null)
            {
                if(_fallDistance < Mathf.Abs(Owner.CachedTrans.position.y - standardTarget.CachedTrans.position.y))
                {
                    // With _fallDistance 1000, owner y -1200 and reference y 0, the gap of 1200
                    // exceeds the limit and the owner moves to the reference's x and z at y 300.
                    Vector3 adjustPosition = standardTarget.CachedTrans.position; adjustPosition.y += 300f;
                    Owner.CachedTrans.position = adjustPosition;
                    isPositionAdjusted = true;
                }
            }

            if (isPositionAdjusted == false)
            {
                if (CameraController._instance != null)
                {
                    if (CameraController._instance._sectorObjects != null)
                    {
                        for (int i = 0; i < CameraController._instance._sectorObjects.Length; i++)
                        {
                            Sector sectorObj = CameraController._instance._sectorObjects[i];

                            if (sectorObj == null)
                                continue;

                            if (Owner.CurSectorID != sectorObj.sector)
                                continue;

                            if (Mathf.Abs(Owner.CachedTrans.position.y - sectorObj.transform.position.y) > _fallDistance)
                            {
                                Owner.CachedTrans.position = sectorObj.transform.position;
                            }
                        }
                    }
                }
            }

            yield return new WaitForSeconds(_checkCycleTime);
        }
    }

}
