/*
 * Flies a pooled bazooka shell along a ballistic arc from a launcher point to a target and
 * explodes it on ground contact. SetBazuka or Tank_SetBazuka resets the shell, places it at a
 * child of a named launcher object and calls PreCal, which derives gravity and both velocities.
 * Update then advances the arc each frame through Move. A Ground hit after arc time 1 plays the
 * explosion, and the explosion's end handler despawns the shell back into BulletPool.
 */
using UnityEngine;
using Spine;
using PathologicalGames;

public class Bullet_Bazooka : MonoBehaviour
{
    private Vector3 StartPosition;
    public Transform Pelvis;
    private bool isMoving = true;
    private Vector3 DestPosition;
    private float vx, vy, g, dat, mh, dh;
    public float detailTime = 1.5f;
    private float t;
    public float MAX_Y = 15;
    /// <summary>
    /// Arc time at which the shell reaches MAX_Y.
    /// </summary>
    private float mht = 2.5f;
    /// <summary>
    /// Set once the explosion End handler is attached, so a reused pooled shell does not subscribe
    /// it again.
    /// </summary>
    private bool isInit = false;

    public ParticleEmitter[] particles; 
    public SkeletonAnimation effectSkel;

    private bool isBoss = false;
    private float baseMaxY;
    private float baseDetailTime;

    /// <summary>
    /// Keeps the inspector arc values so a normal shot can restore them after a boss shot changed
    /// them.
    /// </summary>
    void Awake()
    {
        baseMaxY = MAX_Y;
        baseDetailTime = detailTime;
    }

    // Use this for initialization
    void Start()
    {
    }

    public void SetBazuka(Vector3 pos, bool _isBoss = false)
    {
        //SphereCollider 없으면 추가
        if (gameObject.GetComponent<SphereCollider>() == null)
        {
            // The collider is made a trigger so ground contact arrives through OnTriggerEnter.
            gameObject.AddComponent<SphereCollider>();
        }

        GetComponent<SphereCollider>().isTrigger = true;
        effectSkel.gameObject.SetActive(false);
        // Makes the shell visible again, because the previous explosion set its alpha to 0.
        AlphaObject(1);
        isMoving = true;
        foreach (ParticleEmitter p in particles)
        {
            p.emit = true;
        }
        t = 0;

        isBoss = _isBoss;

        if (!isBoss)
        {
            MAX_Y = baseMaxY;
            detailTime = baseDetailTime;
            // The normal shot launches from the BulletPoint child of the object named
            // Slug_Noid_Enemy with the default arc.
            Pelvis = GameObject.Find("Slug_Noid_Enemy").transform.FindChild("BulletPoint"); // 임시 테스트
            transform.position = Pelvis.position;

            DestPosition = pos;
            PreCal();
            GetComponent<SkeletonAnimation>().state.SetAnimation(0, "Bullet_Bazooka", true);
        }
        else if (isBoss)
        {
            // These values stay on the pooled instance until a non-boss shot restores the
            // defaults.
            MAX_Y = 400;
            detailTime = 10;
            Pelvis = GameObject.Find("Boss_RedTank").transform.FindChild("TankPoint");
            transform.position = Pelvis.position;

            DestPosition = pos;
            PreCal();
            GetComponent<SkeletonAnimation>().state.SetAnimation(0, "Bullet_Bazooka", true);
        }
        else
        {
        }
    }

    /// <summary>
    /// Same reset as SetBazuka, but launches from the TankPoint child of the same enemy object.
    /// When that object is absent, the launch point, target and arc keep their previous values.
    /// </summary>
    public void Tank_SetBazuka(Vector3 pos)
    {
        if (gameObject.GetComponent<SphereCollider>() == null)
        {
            gameObject.AddComponent<SphereCollider>();
        }

        GetComponent<SphereCollider>().isTrigger = true;
        effectSkel.gameObject.SetActive(false);
        AlphaObject(1);
        isMoving = true;
        foreach (ParticleEmitter p in particles)
        {
            p.emit = true;
        }
        t = 0;

        if (GameObject.Find("Slug_Noid_Enemy"))
        {
            MAX_Y = baseMaxY;
            detailTime = baseDetailTime;
            Pelvis = GameObject.Find("Slug_Noid_Enemy").transform.FindChild("TankPoint"); // 임시 테스트
            transform.position = Pelvis.position;

            DestPosition = pos;
            PreCal();
            GetComponent<SkeletonAnimation>().state.SetAnimation(0, "Bullet_Bazooka", true);
        }
        else
        {
        }
    }

    void OnEnable()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (isMoving)
        {
            transform.position = Move();
        }
    }

    /// <summary>
    /// The launch must be placed first, because the start point is read from Pelvis. Example: start
    /// y 0, MAX_Y 15, mht 2.5 gives mh 15, g = 30/6.25 = 4.8 and vy = sqrt(144) = 12, so the peak
    /// of 15 falls at t 2.5.
    /// </summary>
    private void PreCal()
    {
        StartPosition = Pelvis.position;
        dh = DestPosition.y - StartPosition.y;
        mh = MAX_Y - StartPosition.y;

        g = 2 * mh / (mht * mht);
        vy = Mathf.Sqrt(2 * g * mh);
        float _a = g;
        float _b = -2 * vy;
        float _c = 2 * dh;
        // This is the later root of g·t² − 2·vy·t + 2·dh = 0, which is when the falling arm
        // reaches the target height. With dh 0 it gives (24+24)/9.6 = 5. The discriminant equals
        // 8g(mh − dh), so the target must be no higher than MAX_Y or the root is NaN.
        dat = (-_b + Mathf.Sqrt(_b * _b - 4 * _a * _c)) / (2 * _a);
        // The horizontal speed covers the x distance in dat. A target 100 to the right gives vx
        // 20.
        vx = -(StartPosition.x - DestPosition.x) / dat;
    }


    private Vector3 Move()
    {
        // Arc time runs detailTime times faster than real time. With 1.5, the 5-unit arc above
        // takes about 3.3 seconds.
        t += Time.deltaTime * detailTime;
        Vector3 destPos;
        float curX = StartPosition.x + vx * t;
        float curY = StartPosition.y + vy * t - 0.5f * g * t * t;
        // Depth is fixed at −50 whatever the start and target z.
        destPos = new Vector3(curX, curY, -50);
        return destPos;
    }


    void OnTriggerEnter(Collider other)
    {
        if (other.collider.tag == "PlayerBullet")
        {
        }
        else if (other.collider.tag == "Player")
        {
        }
        else if (other.collider.tag == "Ground" && t>1 )
        {
            isMoving = false;
            foreach (ParticleEmitter p in particles)
            {
                p.emit = false;
            }
            SoundManager.Instance().Play(SOUND_ID.e_Explosion_03, transform.position, false);
            effectSkel.gameObject.SetActive(true);
            effectSkel.state.SetAnimation(0, "Explosion2", false);
            // Hides the shell sprite while the explosion skeleton plays.
            AlphaObject(0);
            if (!isInit)
            {
                // The End event of the explosion skeleton returns the shell to the pool, so
                // despawn waits for the explosion animation.
                effectSkel.state.End += (sender, e) => { EndExplosion(); };
                isInit = true;
            }
        }
    }

    void AlphaObject(float a)
    {
        GetComponent<SkeletonAnimation>().skeleton.a = a;
    }

    private void EndExplosion()
    {
        foreach (ParticleEmitter p in particles)
        {
            p.emit = false;
        }
        effectSkel.gameObject.SetActive(false);
        PoolManager.Pools["BulletPool"].Despawn(this.transform);
    }
}
