/*
 * Builds an NPC scene object from its table row and manages its AI lifetime. Init creates an
 * NPCInfo, loads the skeleton from NPC/, and sets the collider, drops, direction and controller.
 * It then builds the AI and registers prisoner NPCs with the battle, with gravity off. After Init,
 * enabling the object starts the AI and disabling it stops it.
 */
using UnityEngine;

public class NPCObject : MSUnitObject {

    [SerializeField] private ResNPCData npcData = null;
    public bool Releasing {
        get {
            return releasing;
        }
        set {
            releasing = value;
        }
    }
    public bool HasMeetHero {
        get {
            return hasMeetHero;
        }
        set {
            hasMeetHero = value;
        }
    }
    public bool HasReleased {
        get {
            return hasReleased;
        }
        set {
            hasReleased = value;
        }
    }
    private bool hasReleased = false;
    private bool hasMeetHero = false;
    private bool releasing = false;
    private bool isInit = false;

    /// <summary>
    /// Prefers the battle's current controller whenever one exists and overwrites the stored target
    /// with it. A value from the setter is returned only while there is no controller.
    /// </summary>
    public MSUnitObject Target {
        get {
            if(Battle.Instance.CurController != null) {
                target = Battle.Instance.CurController;
            }
            return target;
        }
        set {
            target = value;
        }
    }
    
    /****************新增属性************************/
    [SerializeField] 
    private int curSectorID = 1;
    [SerializeField]
    private int templateIDForEditor = -1;
    public override int SectorID { 
        get {
            return this.curSectorID;
        }
        set {
            this.curSectorID = value;
        }
    }
    public int TemplateIDForEditor {
        get {
            return this.templateIDForEditor;
        }
        set {
            this.templateIDForEditor = value;
        }
    }
    public override bool IsDead {
        get {
            // NPC不会死
            return false;
        }
    }
    public ResNPCData Res {
        get {
            if(this.npcData == null) {
                return null;
            }
            return this.npcData;
        }
    }
    public NPCFreeType FreeType {
        get {
            return Res.FreeType;
        }
    }
    public NPCInfo NPCInfo {
        get {
            return unitInfo as NPCInfo;
        }
    }
    private bool needRelease = false; // 是否需要释放
    public bool NeedRelease {
        get {
            return this.needRelease;
        }
    }
    
    private void OnEnable() {
        // The AI is not started before Init has run, so enabling the object during setup leaves it
        // idle.
        if(!this.isInit) {
            return;
        }
        
        this.StartAI();
    }

    private void OnDisable() {
        this.StopAI(false);
    }
    
    protected override void Start() {
        base.Start();
    }
    
    public override void StartAI() {
         // Does nothing without an AI tree or while already running. Otherwise it activates the
         // object, re-enables motion, starts the behavior tree and marks it running.
         if (this.AITree == null) {
          return;
      }
      if (this.IsRunning) {
          return;
      }
      this.gameObject.SetActive(true);
      
      // 开启重力以后才打开这个脚本
      if(this.Motion != null) {
          this.Motion.OnEnable();
      }

      this.AITree.EnableBehavior();
      this.IsRunning = true;
    }

    public bool Init(int npcId) {
        // 创建明雷数据
        NPCInfo npcData = new NPCInfo();
        npcData.Init(npcId);
        
        TemplateIDForEditor = npcId;
        this.npcData = npcData.Res;
        // base.Init runs before the row check, so a missing NPC row still attaches the info but
        // returns false before any model or AI is loaded.
        base.Init(npcData);

        if(this.npcData == null) {
            return false;
        }
        
        this.LoadSkeletonAnimation("NPC/", this.npcData.SkeletonAnimationPath);
        SetCollier(this.npcData.ColliderCenter, this.npcData.ColliderRadius, this.npcData.ColliderHeight);
        
        dropManage.Init(Res.DropId, GetMaxHp(), this.transform, SectorID);
        
        // From here on, OnEnable restarts the AI.
        this.isInit = true;
        
        this.CurDirection = Res.StartDirection;

        this.Controller = this.gameObject.GetComponent<HeroController>();
        this.Controller.Unit = this;
        this.InitAI();
        
        // 判断是否需要挂起动态脚本
        if(Res.AIType.Contains(NPCAIType.Prisoner.ToString())) {
            Battle.Instance.AddUnit(this);
            Motion.EnableGravity(false);
            needRelease = true;
        }
       
        return true;
    }

    public override void InitAI() {
        behaviorAI = Instantiate(Resource.Load("AI/Prefabs/" + Res.AITreeName)) as GameObject;
        base.InitAI();
    }

    public void DropItem() {
        // Drops are offset 50 toward the facing side, -50 when facing left and +50 otherwise, and
        // only for rows with CollisionDrop.
        int cid = CurDirection == MSDirection.Left ? -1 : 1;
        if(Res.CollisionDrop){
            dropManage.AddDropItem(50 * cid);
        }
    }

}
