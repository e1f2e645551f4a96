/*
 * Wraps a character display object. Awake records every MonoBehaviour under it for the behaviour
 * archive lookups. Init gathers the child Spine skeletons and broadcasts an after-data-load
 * message to the whole hierarchy, and the slug overload then sets the gold and transcendence
 * effects from the slug data. SetRenderQueue relies on the skeleton array that Init fills, and the
 * LoadSkeletonAnimation overloads swap the skeleton data asset on a child skeleton found by a
 * utility search.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class MSUIObject : MonoBehaviour, IGBehaviourArchive
{
	private const string c_initializeAfterDataLoad = "Broadcast_InitializeAfterDataLoad";

	[HideInInspector]
	public	SkeletonAnimation	skeletonAnim;
	
	private	SkeletonAnimation[] skeletons;
	
	/// <summary>
	/// Filled once in Awake and exposed through Behaviours, so components added later are not
	/// listed.
	/// </summary>
	private List<Component> m_Behaviours = new List<Component>(10);

	[SerializeField] private GameObject _goldEffect;
	[SerializeField] private GameObject[] _transcendenceEffect;
	
	private void Awake()
	{
		m_Behaviours.Clear();
		// The default overload includes behaviours on this object itself but skips inactive
		// children.
		MonoBehaviour[] ary = GetComponentsInChildren<MonoBehaviour>();
		foreach ( MonoBehaviour curr in ary ) {
			m_Behaviours.Add(curr);
		}
	}

	public void Init()
	{
		skeletons = GetComponentsInChildren<SkeletonAnimation>();
		
		// DontRequireReceiver lets the broadcast pass silently when no child defines the handler.
		gameObject.BroadcastMessage(c_initializeAfterDataLoad, SendMessageOptions.DontRequireReceiver);
	}

	public void Init(MSSlugInfo slugInfo)
	{
		this.Init();
		
		if(1 == slugInfo.GoldenSlug){
			_goldEffect.SetActive(true);
		}
		else{
			_goldEffect.SetActive(false);			
		}

		for (int i = 0; i < _transcendenceEffect.Length; i++)
		{
			// Every effect starts hidden, and SetEnchant turns one back on.
			_transcendenceEffect[i].gameObject.SetActive(false);
		}

		
	}

	public void SetEnchant(int enchant)
	{
		for (int i = 0; i < _transcendenceEffect.Length; i++)
		{
			_transcendenceEffect[i].gameObject.SetActive(false);
		}

		// Maps the enchant level to an effect slot. Levels up to 5 give a negative index and leave
		// all effects off, 6 selects slot 0 and 8 selects slot 2.
		var enchantType = enchant - 5 - 1;
		if (enchantType < 0)
			return;

		if(_transcendenceEffect[enchantType])
			_transcendenceEffect[enchantType].gameObject.SetActive(true);
	}
	
	public	void	LoadSkeletonAnimation(string defaultPath, string animationPath, string SkinName)
	{
		skeletonAnim = MSUtil.FindComponentInChildren_Parent<SkeletonAnimation>( gameObject );

		if ( null != skeletonAnim )
		{				
			skeletonAnim._animationName = null ; //애니가 있으면 교체시에 에러가 발생하기 때문에 NULL처리 해줌
			skeletonAnim.initialSkinName = SkinName;
			skeletonAnim.skeletonDataAsset = Resource.Load<SkeletonDataAsset>( defaultPath + animationPath );
			skeletonAnim.Update();	
		}

	}

	//하이브리드 ASD 적용사 Sub아바타는 Step과정이 서로 다른 아바타 이미지를 갖고 있기 때문에 Sub아바타를 갖고 있는 오브젝트 따로 불러주는 과정이 필요함	
	public	void	LoadSkeletonAnimation(string defaultPath, string animationPath)
	{
		SkeletonAnimation[] anis = MSUtil.FindComponentsInChildren_Parent<SkeletonAnimation>( gameObject );

		for(int i = 0 ; i < anis.Length; ++i)
		{
			// Both tags assign the same field, so the last tagged skeleton in the array wins. If
			// none match, skeletonAnim keeps its previous value.
			if(anis[i].CompareTag("MainModel"))
			{
				skeletonAnim = anis[i];
			}
			else if(anis[i].CompareTag("SubModel"))
			{
				skeletonAnim = anis[i];
			}
		}

		if ( null != skeletonAnim )
		{				
			skeletonAnim.skeletonDataAsset = Resource.Load<SkeletonDataAsset>( defaultPath + animationPath );
			skeletonAnim.Update();	
			skeletonAnim.animationName = "Stand_Front_";
		}

	}

	public	void	SetRenderQueue(int renderQueue)
	{		
		// skeletons is only set by Init, so calling this before Init changes just the shadow and
		// gold children.
		if(skeletons != null){
			foreach(SkeletonAnimation lv_skl in skeletons){
				lv_skl.Initialize();
				if(lv_skl.renderer && lv_skl.renderer.sharedMaterial){
					// sharedMaterial changes the material asset itself, so every renderer using it
					// gets the new queue.
					lv_skl.renderer.sharedMaterial.renderQueue = renderQueue;
				}
			}
		}
		
		Transform lv_shadow = transform.FindChild("Shadow");
		if(lv_shadow != null){
			lv_shadow.renderer.sharedMaterial.renderQueue = renderQueue;
		} 
		
		lv_shadow = transform.FindChild("7Sung_Gold");
		if(lv_shadow != null && lv_shadow.renderer != null && lv_shadow.renderer.sharedMaterial != null){
			lv_shadow.renderer.sharedMaterial.renderQueue = renderQueue;
		}
	}

	// --- IGBehaviourArchive
	public T GetComponentInBehaviourArchive<T>() where T : class {
		return GComponentUtil.GetComponentInBehaviourArchive<T>(this);
	}

	public System.Collections.IList Behaviours {
		get { return m_Behaviours; }
	}
}
