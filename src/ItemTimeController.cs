/*
 * Limits an item's lifetime. After SetValidTime, a loop checking about once a second forces the
 * owner into Escape once the warning time has passed. Once the valid time has passed, it forces
 * Die and disables this component. Time spent disabled is left out by shifting the start time on
 * re-enable.
 */
using System.Collections;
using UnityEngine;

public class ItemTimeController : MonoBehaviour
{
    [SerializeField]
    private bool isTimeController = false;

    private float startTime;
    private float stopTime;
    private int m_warningTime;
    private int m_validTime;
    private bool isValidTime;
    private bool isWarningTime;

    private MSGameObject m_owner;
    private StateController m_stateController;


    void initData()
    {
        startTime = 0;
        stopTime = 0;
        m_warningTime = 0;
        m_validTime = 0;
        isValidTime = false;
        isWarningTime = false;
        // This also clears the serialized isTimeController, so Awake discards the inspector value
        // and only a positive SetValidTime turns timing on.
        isTimeController = false;
    }

    public void Awake()
    {
        m_owner = MSUtil.FindComponentInChildren_Parent<MSGameObject>(gameObject);
        m_stateController = m_owner.GetComponent<StateController>();

        initData();
    }

    public void SetValidTime(int validTime, int warningTime)
    {
        initData();
        m_validTime = validTime;
        m_warningTime = warningTime;

        if (m_validTime > 0)
        {
            isTimeController = true;
            startTime = Time.time;

            StartCoroutine(UpdateCoutine());
        }
    }

    public void OnEnable()
    {
        if (isTimeController)
        {
            // Adds the disabled span to the start: started at 10, disabled at 15 and enabled at 20
            // gives a start of 15, so at time 25 the elapsed time reads 10.
            startTime += Time.time - stopTime;
            StartCoroutine(UpdateCoutine());
        }
    }

    public void OnDisable()
    {
        if (isTimeController)
        {
            stopTime = Time.time;
            StopCoroutine(UpdateCoutine());
        }
    }

    private IEnumerator UpdateCoutine()
    {
        while (true)
        {
            if (isTimeController)
            {
                if (isValidTime)
                {
                    StopCoroutine(UpdateCoutine());
                    yield break;
                }

                float curTime = Time.time - startTime;
                // When the owner is already in Die nothing is forced and isValidTime stays false,
                // so this check repeats next cycle.
                if (!isValidTime && curTime >= m_validTime)
                {
                    if (m_stateController.GetCurrentStateType() != StateType.Die)
                    {
                        enabled = false;
                        isValidTime = true;

                        m_owner.ClearCommander();
                        m_owner.DoForceAction(StateType.Die);
                        
                        StopCoroutine(UpdateCoutine());
                        yield break;
                    }
                }

                // A warning time of 0 or less forces Escape on the first check. It is skipped
                // while the owner is dying or escaping, and is sent only once.
                if (!isWarningTime && curTime >= m_warningTime)
                {
                    if (m_stateController.GetCurrentStateType() != StateType.Die
                        && m_stateController.GetCurrentStateType() != StateType.Escape)
                    {
                        isWarningTime = true;

                        m_owner.DoForceAction(StateType.Escape);
                    }
                }
            }

            // Each cycle waits one second and then one more frame.
            yield return new WaitForSeconds(1f);
            yield return null;
        }
    }
}
