/*
 * Builds and drives a monster's scene object from its MonsterInfo. Init picks an Enemy/ or Boss/
 * folder from the prefab name and loads the main skeleton and any die or skill-die models. It
 * indexes directional shooting clips, preloads die effects and sound, and sets the collider,
 * direction, level, controller, main skill and hit tags, with the AI built last. The model-swap
 * methods change which stored model is MainModel. GetNearestAngle uses the indexed clips to choose
 * an animation and rotate SkillDirection.
 */
using UnityEngine;
using System.Collections.Generic;
using Spine;

public class MonsterObject : MSUnitObject {
    public override int SectorID {
        get {
            return this.curSectorID;
        }
        set {
            this.curSectorID = value;
        }
    }
    
    /// <summary>
    /// Tags read from the row's mask; touching an object that carries any of them fires the main
    /// skill in SkillTrigger.
    /// </summary>
    private string[] beatTags;
    private SkeletonDataAsset dieSkeleton;
    
    public SkeletonDataAsset DieSkeleton {
        get {
            return this.dieSkeleton;
        }
    }
    
    //当前角色所在Sector的ID
    [SerializeField]
    private int curSectorID = 1;

    //表格预设的怪物模板ID
    [SerializeField]
    private int templateIDForEditor = -1;
    public int TemplateIDForEditor { 
        get {
            return this.templateIDForEditor; 
        }
        set {
            this.templateIDForEditor = value; 
        } 
    }
    
    //怪物被哪个怪物刷新波次刷新的ID
    [SerializeField]
    private int waveIDForEditor = -1;
    public int WaveID {
        get {
            return this.waveIDForEditor;
        }
        set {
            this.waveIDForEditor = value;
        }
    }

    /// <summary>
    /// Null when the attached unit info is not a MonsterInfo, which also makes Res null.
    /// </summary>
    public MonsterInfo MonsterInfo {
        get {
            return unitInfo as MonsterInfo;
        }
    }

    public ResMonster Res {
        get {
            if (this.MonsterInfo == null)
                return null;
            return this.MonsterInfo.Res;
        }
    }

    public SkeletonAnimation DieModel {
        get;
        set;
    }
    public SkeletonAnimation NormalModel {
        get;
        set;
    }

    public SkeletonAnimation SkillDieModel {
        get;
        set;
    }
    
    /// <summary>
    /// Drop setup reads Res and max HP, so the monster info must already be attached when Unity
    /// calls Start.
    /// </summary>
    protected override void Start() {
        base.Start();

        this.dropManage.Init(this.Res.DropID, this.GetMaxHp(), this.transform, this.SectorID);
    }

    /// <summary>
    /// BaseStart, BaseInit and BaseInitAI call the inherited versions directly, bypassing this
    /// class's overrides.
    /// </summary>
    public void BaseStart() {
        base.Start();
    }
    
    public void BaseInit(MonsterInfo monsterInfo) {
        base.Init(monsterInfo);
    }

    public void BaseInitAI() {
        base.InitAI();
    }
    
    public void Init(MonsterInfo monsterInfo) {
        base.Init (monsterInfo);
        var res = monsterInfo.Res;
        this.CurDirection = res.StartDirection;
        TemplateIDForEditor = monsterInfo.TemplateID;
        // Only names with _Drone or Boss switch to Boss/. The first test keeps Enemy/ and wins, so
        // a name containing both _Slug and Boss still loads from Enemy/.
        string path = "Enemy/";
        if(res.BasePrefabName.Contains("_Slug") || res.BasePrefabName.Contains("_Mechanical") || res.BasePrefabName.Contains("Flight")) {
            path = "Enemy/";
        }
        else if(res.BasePrefabName.Contains("_Drone") || res.BasePrefabName.Contains("Boss")) {
            path = "Boss/";
        }
        if(this.LoadSkeletonAnimation(path, this.GetSkeletonAniPath())) {
            this.UpdateModelDirection(this.CurDirection);
        }
        // Slot 1 of the model list is the die model, used only when the row names a die skeleton.
        // It is loaded from the same folder, refreshed and hidden until ChangeDieModel shows it.
        if(!string.IsNullOrEmpty (res.DieSkeleton) && this.m_modelList != null && this.m_modelList.Count > 1 && this.m_modelList[1] != null) {
            this.DieModel = this.m_modelList[1];
            this.dieSkeleton = Resource.Load<SkeletonDataAsset>(path + res.DieSkeleton);
            this.DieModel.skeletonDataAsset = this.dieSkeleton;
            this.DieModel.Update();
            this.DieModel.gameObject.SetActive(false);
        }
        // Slot 2, when present, becomes the skill-die model with a fixed skeleton under SkillDie/
        // in the chosen folder.
        if(this.m_modelList != null && this.m_modelList.Count > 2 && this.m_modelList[2] != null) {
            this.SkillDieModel = this.m_modelList[2];
            this.SkillDieModel.skeletonDataAsset = Resource.Load<SkeletonDataAsset>(path + "SkillDie/SkillDie SkeletonData");
            this.SkillDieModel.Update();
            this.SkillDieModel.gameObject.SetActive(false);
        }
        
        // Keeps the model loaded above so ChangeMainModel can switch back after a die model has
        // replaced MainModel.
        this.NormalModel = this.MainModel;
			
        // Load射击动画
        LoadShootSkeletonAnim();
        
        // 预加载
        this.Preload();

        SetCollier(res.ColliderCenter, res.ColliderRadius, res.ColliderHeight);
        if(Res.BlockBoxTag) {
            SetTransportation(Vector3.zero, 0.0f, ParseStringToVector3(Res.BlockBoxSize));
        }
        this.ApplyUpdateUpComponentByAttackType();
        SetModelDirection(this.CurDirection);

        this.Level = res.Level;
        this.Controller = this.gameObject.GetComponent<HeroController>();
        this.Controller.Unit = this;
        SelectSkill(this.GetMainSkill());
        SetBeatTags(res.TagBitMask);
        // A blocking monster turns every child collider except the CharacterController into a
        // non-trigger collider.
        if(res.BlockBoxTag) {
            Collider[] cc = this.gameObject.GetComponentsInChildren<Collider>();
			foreach(var c in cc) {
                if(c is CharacterController) continue;
                c.isTrigger = false;
            }
        }
        
        // Stand_1 is played looping on track 0 only when the loaded skeleton defines it.
        if(this.mainModel.state.Data.skeletonData.FindAnimation("Stand_1") != null) {
            this.mainModel.state.SetAnimation(0, "Stand_1", true);
        }

        //初始化AI
        this.InitAI();
    }
    
    protected override void Preload() {
		// Skipped outside play mode, so editor-time setup spawns no effect instances.
		if (!Application.isPlaying)
			return;
		// A row with its own die effect preloads ten instances of just that effect. A row without
		// one preloads ten of every positive effect in the die-effect table.
		if(Res.DieEffect > 0) {
			var die = EffectTable.Get(Res.DieEffect);
			if(die != null)
				SpawnManager.PreloadEffect(die.Name, 10);
		}
		else {
            ResDieEffect de = null;
           
            for(int i = 0; i < DieEffectTable.datas.Count; i++){
                de = DieEffectTable.datas[i];
                if(de.Effect > 0) {
                   var die = EffectTable.Get(de.Effect);
			       if(die != null)
				       SpawnManager.PreloadEffect(die.Name, 10);
                }
            }
		}
        string actionPath = this.GetSkeletonAniPath();
        if(actionPath != string.Empty)
            SoundController._instance.Preload(this.GetSkeletonAniPath(), "Die");
    }

    public void SetBeatTags(string mask) {
        // A non-empty mask adds a notifier to the child named Collider that calls SkillTrigger on
        // this object. The mask splits on '|', so "A|B" yields two tags.
        if(!string.IsNullOrEmpty(mask)) {
            ItemCollisionNotifier cn = this.gameObject.transform.FindChild("Collider").gameObject.AddComponent<ItemCollisionNotifier>();
            cn.Target = this.gameObject;
            cn.OnTriggerEnterFunctionName = "SkillTrigger";
            this.beatTags = mask.Split('|');
        }
    }
    
    /// <summary>
    /// Uses the same folder rule as Init and reapplies the facing only when the new skeleton loads.
    /// </summary>
    public bool ChangeSkeletonAnimation(string skeletonAnimationPath) {
        string path = "Enemy/";
        string basePrefabName = this.Res.BasePrefabName;
        if(basePrefabName.Contains("_Slug") || basePrefabName.Contains("_Mechanical") || basePrefabName.Contains("Flight")) {
            path = "Enemy/";
        }
        else if(basePrefabName.Contains("_Drone") || basePrefabName.Contains("Boss")) {
            path = "Boss/";
        }
        if(this.LoadSkeletonAnimation(path, skeletonAnimationPath)) {
            this.UpdateModelDirection(this.CurDirection);
            return true;
        }
        return false;
    }

    public bool ChangeSkeletonAnimation(SkeletonDataAsset skeletonDataAsset) {
        SkeletonAnimation model = this.MainModel;
		if (model == null) {
			return false;
		}
        
        // Clears the cached animation name and reapplies the skin. A null asset is still assigned
        // and then returns false.
        model._animationName = null;
        model.initialSkinName = this.m_skinName;
        model.skeletonDataAsset = skeletonDataAsset;
        if(model.skeletonDataAsset == null)
            return false;
        model.Update();
        UpdateModelDirection(this.CurDirection);
        return true;
    }
    
    /// <summary>
    /// Hides the current model, shows the stored die model and makes it MainModel.
    /// ChangeSkillDieModel does the same with the skill-die model.
    /// </summary>
    public void ChangeDieModel() {
        MainModel.gameObject.SetActive(false);
        DieModel.gameObject.SetActive(true);
        MainModel = DieModel;
    }

    public void ChangeSkillDieModel() {
        MainModel.gameObject.SetActive(false);
        SkillDieModel.gameObject.SetActive(true);
        MainModel = SkillDieModel;
    }
    
    public void ChangeMainModel() {
        if(MainModel != null && NormalModel != null){
            MainModel.gameObject.SetActive(false);
            NormalModel.gameObject.SetActive(true);
            MainModel = NormalModel;
        }
    }

    public override void InitAI(){
        // The behavior prefab named by the row is instantiated before the base AI setup runs.
        behaviorAI = Instantiate(Resource.Load("AI/Prefabs/" + Res.AITreeName)) as GameObject;
        base.InitAI();
    }
    
    /// <summary>
    /// 获取骨骼动画路径
    /// </summary>
    public override string GetSkeletonAniPath() {
        return Res.SkeletonAnimationPath;
    }
    
    public override void Shake() {
    }
    
    /// <summary>
    /// 获取碰撞盒子的Center
    /// </summary>
    /// <returns></returns>
    public override string GetColliderCenter() {
        return Res.ColliderCenter;
    }

    /// <summary>
    /// 获取碰撞盒子的半径
    /// </summary>
    /// <returns></returns>
    public override float GetColliderRadius() {
        return Res.ColliderRadius;
    }

    /// <summary>
    /// 获取碰撞盒子的高度
    /// </summary>
    /// <returns></returns>
    public override float GetColliderHeight() {
        // Unlike the other collider getters, this one returns 0 when no monster info is attached.
        if (Res != null)
            return Res.ColliderHeight;
        return 0.0f;
    }

    public override int GetColliderDirection() {
        return Res.ColliderDirection;
    }
	
	/// <summary>
	/// 加载动态射击骨胳动画
	/// </summary>
	public bool LoadShootSkeletonAnim() {
        SkeletonAnimation modelAnimator = MainModel;
		if(modelAnimator == null) return false;
		
        string animName = string.Empty;
        if(modelAnimator.state != null) {
            // Clips whose names have three '_' parts, with Shot in the first, are indexed by that
            // first part, and the third part is parsed as the angle. For example, Shot_Up_45 files
            // under Shot at 45.
            for(int i = 0; i < modelAnimator.state.Data.SkeletonData.Animations.Count; i++) {
                animName = modelAnimator.state.Data.SkeletonData.Animations[i].Name;
                string[] temps = animName.Split('_');
                if(temps == null || temps.Length != 3)
                    continue;
                try {
                    string tempState = temps[0];
                    if(!tempState.Contains("Shot"))
                        continue;
                    // A non-numeric angle throws here, and the empty catch skips that clip.
                    int tempAngle = int.Parse(temps[2]);
                    if(!DicAnimAngles.ContainsKey(tempState))
                        DicAnimAngles.Add(tempState, new List<KeyValuePair<int, string>>());
                    DicAnimAngles[tempState].Add(new KeyValuePair<int, string>(tempAngle, animName));
                }
                catch {}
            }
        }
		// Each list is sorted by ascending angle, which Search depends on. Nothing clears the
		// dictionary here, so another call appends to the existing lists.
		foreach(var kv in DicAnimAngles) {
			kv.Value.Sort(SortAngle);
		}
        
        return true;
	}
    
    private Dictionary<string, List<KeyValuePair<int, string>>> DicAnimAngles = new Dictionary<string, List<KeyValuePair<int, string>>>();
    private int SortAngle(KeyValuePair<int, string> a, KeyValuePair<int, string> b) {
        return a.Key.CompareTo(b.Key);   
    }
    
    /// <summary>
    /// 获取最接近的角度
    /// </summary>
    /// <param name='angle'>
    /// Angle.
    /// </param>
    public string GetNearestAngle(int angle, string keyState, string anim) {
		if(!this.DicAnimAngles.ContainsKey(keyState))
			return string.Empty;
        List<KeyValuePair<int, string>> tempList = this.DicAnimAngles[keyState];    
        if(tempList == null || tempList.Count == 0)
            return string.Empty;
        
        // Back-half angles are mirrored to the front and then wrapped into 0..359. For example,
        // 120 becomes 60, and 200 becomes -20 and then 340.
        if(angle > 90 && angle < 270)
            angle = 180 - angle;
        if(angle < 0)
            angle += 360;
        else if(angle >= 360)
            angle -= 360;
        
        // Only clips whose names contain anim are searched. No match makes Search return an empty
        // string.
        List<KeyValuePair<int, string>> l = tempList.FindAll(rhs => rhs.Value.Contains(anim));
        
        return Search(l, angle).ToString();
    }
    
    private string Search(List<KeyValuePair<int,string>> list, int value) {
        if(list == null || list.Count == 0)
            return string.Empty;
        
        // Finds the key nearest value, preferring the lower key on a tie, and falls back to the
        // last entry above every key. With keys 0, 30 and 60 and value 40, the loop stops at 60
        // and keeps 30 because 10 is not greater than 20.
        int index = list.Count - 1;
        for(int i = 0; i < list.Count; i++) {
            if(value <= list[i].Key) {
                if(i > 0)
                    index = Mathf.Abs(list[i - 1].Key - value) > Mathf.Abs(list[i].Key - value) ? i : (i - 1);
                else
                    index = 0;
                break;
            }
        }
        int angle = list[index].Key;
        // Facing left mirrors the chosen angle, so 30 becomes 150, before it rotates
        // SkillDirection about z.
        if(CurDirection.HasValue(MSDirection.Left)) {
            angle = 180 - angle;
        }
        this.SkillDirection.localRotation = Quaternion.Euler(new Vector3(0, 0, angle));
        
        return list[index].Value; 
    }
    
	
	public void SkillTrigger(GameObject other) {
        // Fires the main skill at most once per contact, on the first beat tag the other object
        // carries.
        for(int i=0; i < this.beatTags.Length; i++) {
            if(other.CompareTag(this.beatTags[i])) {
                this.GetMainSkill().Trigger(Vector3.zero);
                break;
            }
        }
    }
    
}
