/*
 * Scrolls pairs of background tiles sideways at a per-pair Speed. Each tile wraps forward by 2 ×
 * WSize once its world x reaches -WSize, so two tiles of width WSize repeat without a gap.
 */
using UnityEngine;

public class ScrollBackground : MonoBehaviour {

    /// <summary>
    /// ob1 and ob2 are the two tiles; Start fills tras1 and tras2 from them.
    /// </summary>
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
    
    public MoveBackgorund[] Background;

    // Use this for initialization
    void Start()
    {
        // Caches each pair's transforms; both ob1 and ob2 must be assigned.
        for (int i = 0; i < Background.Length; ++i )
        {
            Background[i].tras1 = Background[i].ob1.transform;
            Background[i].tras2 = Background[i].ob2.transform;
        }
    }

    // Update is called once per frame
    void Update()
    {
        for (int i = 0; i < Background.Length; ++i )
        {        
            // Translate moves in local space by default, while the wrap test reads world x.
            // Wrapping therefore needs the tiles to move toward negative world x; a positive Speed
            // never wraps.
            Background[i].tras1.transform.Translate(Background[i].Speed * Time.deltaTime, 0, 0);
            Background[i].tras2.transform.Translate(Background[i].Speed * Time.deltaTime, 0, 0);

            // Wrapping shifts by 2 * WSize so any overshoot is kept, e.g. WSize 20 and x -20.3 goes to
            // 19.7, so tile spacing stays constant.
            if (Background[i].tras1.transform.position.x <= -Background[i].WSize)
            {
                Background[i].tras1.transform.position = new Vector3(Background[i].tras1.transform.position.x + 2f * Background[i].WSize, Background[i].tras1.transform.position.y, Background[i].tras1.transform.position.z);
            }
            if (Background[i].tras2.transform.position.x <= -Background[i].WSize)
            {
                Background[i].tras2.transform.position = new Vector3(Background[i].tras2.transform.position.x + 2f * Background[i].WSize, 
                                                                    Background[i].tras2.transform.position.y, 
                                                                    Background[i].tras2.transform.position.z);
            }
        }
    }
}
