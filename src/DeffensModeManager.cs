/*
 * Scrolls each background layer's two pieces sideways every frame so they loop, and keeps an
 * on-screen count of enemies left. The starting count comes from a Lua call at Start and drops by
 * one on every "EnemyDie" message, never below zero.
 */
using UnityEngine;

public class DeffensModeManager : MonoBehaviour
{
    [System.Serializable]
    public class MoveBackgorund
    {
        public GameObject ob1;
        public GameObject ob2;

        public float Speed;
        public float height;

        public Transform tras1;
        public Transform tras2;

        public float WSize;
    }
    /// <summary>
    /// Each layer moves both pieces by Speed per second along x; WSize is one piece's width and
    /// sets the wrap point.
    /// </summary>
    public MoveBackgorund[] Background;

    //미들맵당 시간 설정
    public float LastTime;

    int LastEnemy;
    public UILabel LastEnemyLabel;

    // Use this for initialization
    void Start()
    {
        for (int i = 0; i < Background.Length; i++)
        {
            Background[i].tras1 = Background[i].ob1.transform;
            Background[i].tras2 = Background[i].ob2.transform;
        }
        // The count is loaded only when a label is assigned; without one, LastEnemy stays 0.
        if (LastEnemyLabel != null)
        {
            // Takes the first value returned by the Lua function and converts it to an int.
            LastEnemy = System.Convert.ToInt32(LuaScriptMgr.Instance.CallLuaFunction("StageLoadManager.GetEnemyCount")[0]);
            LastEnemyLabel.text = LastEnemy.ToString();
        }
    }
    void OnEnable()
    {
        GMessenger.AddListener("EnemyDie", EnemyDieCount);
    }

    void OnDisable()
    {
        GMessenger.RemoveListener("EnemyDie", EnemyDieCount);
    }
    public void EnemyDieCount()
    {
        LastEnemy--;
        if (LastEnemy <= 0)
        {
            LastEnemy = 0;
        }
        if (LastEnemyLabel != null)
        {
            LastEnemyLabel.text = LastEnemy.ToString();
        }
    }

    // Update is called once per frame
    void Update()
    {
        for (int i = 0; i < Background.Length; i++)
        {
            // Translate moves along each piece's own x axis, while the wrap test below reads world
            // x. Worked: with WSize 20, a piece at -20.1 moves to 19.9.
            Background[i].tras1.transform.Translate(Background[i].Speed * Time.deltaTime, 0, 0);
            Background[i].tras2.transform.Translate(Background[i].Speed * Time.deltaTime, 0, 0);

            // A piece that passes -WSize jumps forward by 2 × WSize, keeping its overshoot, so the
            // two pieces take turns; this only works when Speed is negative and the pieces are
            // WSize apart.
            if (Background[i].tras1.transform.position.x <= -Background[i].WSize)
            {
                Background[i].tras1.transform.position = new Vector3(Background[i].tras1.transform.position.x + 2f * Background[i].WSize, Background[i].tras1.transform.position.y, Background[i].tras1.transform.position.z); ;
            }

            if (Background[i].tras2.transform.position.x <= -Background[i].WSize)
            {
                Background[i].tras2.transform.position = new Vector3(Background[i].tras2.transform.position.x + 2f * Background[i].WSize, Background[i].tras2.transform.position.y, Background[i].tras2.transform.position.z); ;
            }
        }
    }
}
