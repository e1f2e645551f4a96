/*
 * Takes a type name, adds the suffix "Wrap", and calls the static Register method of the wrap
 * class with that name, passing L through unchanged. Each name is recorded so it is dispatched at
 * most once for the life of the process. Bind checks and updates the shared static wrapList before
 * it adds the suffix, so the list holds bare names. A name with no matching case falls to the
 * default branch and is still recorded. Callers must use the exact spelling and case of a case
 * label without its suffix, with underscores where the label has them.
 */
using LuaInterface;
using System;
using System.Collections.Generic;

/// <summary>
/// Holds no instance state; wrapList is its only state and is shared by every caller of Bind.
/// </summary>
public static class LuaBinder
{
    /// <summary>
    /// Holds the bare names Bind has already handled, without the "Wrap" suffix: "Transform", not
    /// "TransformWrap". Nothing in this class removes entries, so once a name is here Bind will not
    /// dispatch it again. The list is public, so other code can read or change it, and removing an
    /// entry is the only shown way to let that name be dispatched again.
    /// </summary>
    public static List<String> wrapList = new List<string>();
    /// <summary>
    /// With the default argument, Bind(L) returns at once and records nothing. Each call dispatches
    /// to at most one Register method. L is only forwarded and takes no part in the repeat check,
    /// so binding the same name again with a different L also does nothing.
    /// </summary>
    public static void Bind(System.IntPtr L,string type = null)
    {
        // Null is rejected before the list is touched, so null is never stored. Contains does a
        // case-sensitive search, so "transform" and "Transform" count as different names.
        if (type == null || wrapList.Contains(type))
        {
            // Repeats end here: a second Bind(L, "Transform") does not call TransformWrap.Register
            // again.
            return;
        }
        else
        {
            // The name is recorded before the switch runs, so it stays recorded even when no case
            // matches or the Register call throws. A later Bind with the same name will not retry
            // it.
            wrapList.Add(type);
        }
        // Adding the suffix only after the record step keeps wrapList keyed by the bare name. An
        // empty string becomes "Wrap", which matches no case and goes to the default branch.
        type = type + "Wrap";
        // A C# string switch compares ordinally, so the suffixed name must equal a label character
        // for character. For example, "GameObject" becomes "GameObjectWrap" and calls
        // GameObjectWrap.Register(L), but "gameObject" becomes "gameObjectWrap" and matches
        // nothing.
        switch (type)
        {
            // Every case follows one pattern: the label is the wrap class name, and the body calls
            // that class's static Register with the same L. A new type needs a matching case here;
            // without one, Bind records the name but registers nothing.
            case "AppConstWrap":
                AppConstWrap.Register(L);
                break;

            case "ApplicationWrap":
                ApplicationWrap.Register(L);
                break;

            case "AppUtilWrap":
                AppUtilWrap.Register(L);
                break;

            case "AssetBundleWrap":
                AssetBundleWrap.Register(L);
                break;

            case "AssetManagerWrap":
                AssetManagerWrap.Register(L);
                break;

            case "AssetUpdateWrap":
                AssetUpdateWrap.Register(L);
                break;
			
			case "AssistantInfoWrap":
                AssistantInfoWrap.Register(L);
                break;
			
			case "AssistantTableWrap":
                AssistantTableWrap.Register(L);
                break;
				
            case "AsyncOperationWrap":
                AsyncOperationWrap.Register(L);
                break;

            case "AttrDataTableWrap":
                AttrDataTableWrap.Register(L);
                break;

            case "BackgroundObjectWrap":
                BackgroundObjectWrap.Register(L);
                break;

            case "BagHeroInfoWrap":
                BagHeroInfoWrap.Register(L);
                break;

            case "BagSlugInfoWrap":
                BagSlugInfoWrap.Register(L);
                break;

            case "BattleWrap":
                BattleWrap.Register(L);
                break;

            // Names like this use underscores as separators, so the caller must pass
            // "BehaviorDesigner_Runtime_BehaviorTree" exactly. The same name with dots in place of
            // the underscores matches no case.
            case "BehaviorDesigner_Runtime_BehaviorTreeWrap":
                BehaviorDesigner_Runtime_BehaviorTreeWrap.Register(L);
                break;

            case "BehaviorDesigner_Runtime_BehaviorWrap":
                BehaviorDesigner_Runtime_BehaviorWrap.Register(L);
                break;

            // "Behaviour" and "MonoBehaviour" are separate keys with separate wrap classes.
            // Binding one neither records nor registers the other.
            case "BehaviourWrap":
                BehaviourWrap.Register(L);
                break;

            case "BoardSlugWrap":
                BoardSlugWrap.Register(L);
                break;

            case "BossObjectWrap":
                BossObjectWrap.Register(L);
                break;

            case "BoxColliderWrap":
                BoxColliderWrap.Register(L);
                break;

            case "BuffTableWrap":
                BuffTableWrap.Register(L);
                break;

            case "BulletTableWrap":
                BulletTableWrap.Register(L);
                break;

            case "ByteBufferWrap":
                ByteBufferWrap.Register(L);
                break;

            case "CapsuleColliderWrap":
                CapsuleColliderWrap.Register(L);
                break;

            case "CharacterManagerWrap":
                CharacterManagerWrap.Register(L);
                break;

            case "ColliderWrap":
                ColliderWrap.Register(L);
                break;

            case "ComponentWrap":
                ComponentWrap.Register(L);
                break;

            case "DebuggerWrap":
                DebuggerWrap.Register(L);
                break;

            case "DelegateWrap":
                DelegateWrap.Register(L);
                break;

            case "DemoDataWrap":
                DemoDataWrap.Register(L);
                break;

            case "DieEffectTableWrap":
                DieEffectTableWrap.Register(L);
                break;

            case "EffectTableWrap":
                EffectTableWrap.Register(L);
                break;

            case "EnemyDieStateWrap":
                EnemyDieStateWrap.Register(L);
                break;

            case "EnumWrap":
                EnumWrap.Register(L);
                break;

            case "Ferr2DUtilWrap":
                Ferr2DUtilWrap.Register(L);
                break;

            case "FixedObjectTableWrap":
                FixedObjectTableWrap.Register(L);
                break;

            case "FixedObjectWrap":
                FixedObjectWrap.Register(L);
                break;

            case "ForceMoveControllerWrap":
                ForceMoveControllerWrap.Register(L);
                break;

            case "GameObjectWrap":
                GameObjectWrap.Register(L);
                break;

            case "GameStatusWrap":
                GameStatusWrap.Register(L);
                break;

            case "GBehaviorTreeManagerWrap":
                GBehaviorTreeManagerWrap.Register(L);
                break;

            // "GLuaBehaviour" and "LuaBehaviour" are likewise distinct names, and each must be
            // bound on its own.
            case "GLuaBehaviourWrap":
                GLuaBehaviourWrap.Register(L);
                break;

            case "GLuaHelperWrap":
                GLuaHelperWrap.Register(L);
                break;

            case "GNetworkManagerWrap":
                GNetworkManagerWrap.Register(L);
                break;

            case "HeroControllerWrap":
                HeroControllerWrap.Register(L);
                break;

            case "HeroInfoWrap":
                HeroInfoWrap.Register(L);
                break;

            case "HeroObjectWrap":
                HeroObjectWrap.Register(L);
                break;

            case "HeroTableWrap":
                HeroTableWrap.Register(L);
                break;

            case "HUDScaleWrap":
                HUDScaleWrap.Register(L);
                break;

            case "IEnumeratorWrap":
                IEnumeratorWrap.Register(L);
                break;

            case "IgnoreGameObjectMangerWrap":
                IgnoreGameObjectMangerWrap.Register(L);
                break;

            case "InputWrap":
                InputWrap.Register(L);
                break;

            case "ItemInfoTableWrap":
                ItemInfoTableWrap.Register(L);
                break;

            case "ItemInfoWrap":
                ItemInfoWrap.Register(L);
                break;

            case "ItemObjectWrap":
                ItemObjectWrap.Register(L);
                break;

            case "KeyCodeWrap":
                KeyCodeWrap.Register(L);
                break;

            case "LiftObjectTableWrap":
                LiftObjectTableWrap.Register(L);
                break;

            case "LiftObjectWrap":
                LiftObjectWrap.Register(L);
                break;

            case "LocomotionWrap":
                LocomotionWrap.Register(L);
                break;

            case "LuaBehaviourWrap":
                LuaBehaviourWrap.Register(L);
                break;

            case "LuaGameObjectWrap":
                LuaGameObjectWrap.Register(L);
                break;

            case "MapManagerWrap":
                MapManagerWrap.Register(L);
                break;

            case "MasterAudioWrap":
                MasterAudioWrap.Register(L);
                break;

            case "MaterialWrap":
                MaterialWrap.Register(L);
                break;

            case "MeshColliderWrap":
                MeshColliderWrap.Register(L);
                break;

            case "MeshRendererWrap":
                MeshRendererWrap.Register(L);
                break;

            case "MiddleBossHpAppearWrap":
                MiddleBossHpAppearWrap.Register(L);
                break;

            case "MissionClearConditionWrap":
                MissionClearConditionWrap.Register(L);
                break;

            case "MonoBehaviourWrap":
                MonoBehaviourWrap.Register(L);
                break;

            case "MonsterInfoWrap":
                MonsterInfoWrap.Register(L);
                break;

            case "MonsterObjectWrap":
                MonsterObjectWrap.Register(L);
                break;

            case "MonsterTableWrap":
                MonsterTableWrap.Register(L);
                break;

            case "MSControllerBaseWrap":
                MSControllerBaseWrap.Register(L);
                break;

            case "MSEnemyDataWrap":
                MSEnemyDataWrap.Register(L);
                break;

            case "MSGameObjectDataWrap":
                MSGameObjectDataWrap.Register(L);
                break;

            case "MSGameObjectWrap":
                MSGameObjectWrap.Register(L);
                break;

            case "MSHeroDataWrap":
                MSHeroDataWrap.Register(L);
                break;

            case "MSHeroInfoWrap":
                MSHeroInfoWrap.Register(L);
                break;

            case "MSItemDataWrap":
                MSItemDataWrap.Register(L);
                break;

            case "MSItemInfoWrap":
                MSItemInfoWrap.Register(L);
                break;

            case "MSLiftDataWrap":
                MSLiftDataWrap.Register(L);
                break;

            case "MSNPCDataWrap":
                MSNPCDataWrap.Register(L);
                break;

            case "MSSkillWrap":
                MSSkillWrap.Register(L);
                break;

            case "MSSlugDataWrap":
                MSSlugDataWrap.Register(L);
                break;

            case "MSSlugInfoWrap":
                MSSlugInfoWrap.Register(L);
                break;

            case "MSUIObjectWrap":
                MSUIObjectWrap.Register(L);
                break;

            case "MSUnitInfoWrap":
                MSUnitInfoWrap.Register(L);
                break;

            case "MSUnitObjectWrap":
                MSUnitObjectWrap.Register(L);
                break;

            case "MSWeaponInfoWrap":
                MSWeaponInfoWrap.Register(L);
                break;

            case "MSWeaponWrap":
                MSWeaponWrap.Register(L);
                break;

            case "NGUIToolsWrap":
                NGUIToolsWrap.Register(L);
                break;

            case "NPCDieStateWrap":
                NPCDieStateWrap.Register(L);
                break;

            case "NPCObjectTableWrap":
                NPCObjectTableWrap.Register(L);
                break;

            case "NPCObjectWrap":
                NPCObjectWrap.Register(L);
                break;

            // "Object" and "System_Object" are separate keys, so binding one does not record or
            // register the other.
            case "ObjectWrap":
                ObjectWrap.Register(L);
                break;

            case "PathologicalGames_PoolManagerWrap":
                PathologicalGames_PoolManagerWrap.Register(L);
                break;

            case "PathologicalGames_SpawnPoolWrap":
                PathologicalGames_SpawnPoolWrap.Register(L);
                break;

            case "PhysicsWrap":
                PhysicsWrap.Register(L);
                break;

            case "PrefsUtilWrap":
                PrefsUtilWrap.Register(L);
                break;

            case "RendererWrap":
                RendererWrap.Register(L);
                break;

            case "ResAttrDataWrap":
                ResAttrDataWrap.Register(L);
                break;

            case "ResBuffWrap":
                ResBuffWrap.Register(L);
                break;

            case "ResBulletWrap":
                ResBulletWrap.Register(L);
                break;

            case "ResDieEffectWrap":
                ResDieEffectWrap.Register(L);
                break;

            case "ResEffectWrap":
                ResEffectWrap.Register(L);
                break;

            case "ResHeroWrap":
                ResHeroWrap.Register(L);
                break;

            case "ResMonsterWrap":
                ResMonsterWrap.Register(L);
                break;

            // "Resources" and "Resource" differ by one letter, and that letter decides which of
            // the two Register methods runs.
            case "ResourcesWrap":
                ResourcesWrap.Register(L);
                break;

            case "ResourceWrap":
                ResourceWrap.Register(L);
                break;

            case "ResSkillWrap":
                ResSkillWrap.Register(L);
                break;

            case "ResSlugWrap":
                ResSlugWrap.Register(L);
                break;

            case "ScreenWrap":
                ScreenWrap.Register(L);
                break;

            case "SDKManagerWrap":
                SDKManagerWrap.Register(L);
                break;

            case "SectorWrap":
                SectorWrap.Register(L);
                break;

            case "SettingsDataHandlerWrap":
                SettingsDataHandlerWrap.Register(L);
                break;

            case "SkeletonAnimationWrap":
                SkeletonAnimationWrap.Register(L);
                break;

            case "SkeletonComponentWrap":
                SkeletonComponentWrap.Register(L);
                break;

            case "SkeletonDataAssetWrap":
                SkeletonDataAssetWrap.Register(L);
                break;

            case "SkillButtonNewWrap":
                SkillButtonNewWrap.Register(L);
                break;

            case "SkillInterfaceWrap":
                SkillInterfaceWrap.Register(L);
                break;

            case "SkillObjectResLoadWrap":
                SkillObjectResLoadWrap.Register(L);
                break;

            case "SkillTableWrap":
                SkillTableWrap.Register(L);
                break;

            case "SkillWrap":
                SkillWrap.Register(L);
                break;

            case "SkinnedMeshRendererWrap":
                SkinnedMeshRendererWrap.Register(L);
                break;

            case "SlugControllerWrap":
                SlugControllerWrap.Register(L);
                break;

            case "SlugInfoWrap":
                SlugInfoWrap.Register(L);
                break;

            case "SlugSetEffectManagerWrap":
                SlugSetEffectManagerWrap.Register(L);
                break;

            case "SlugTableWrap":
                SlugTableWrap.Register(L);
                break;

            case "SpawnManagerWrap":
                SpawnManagerWrap.Register(L);
                break;

            case "SpawnTypeWrap":
                SpawnTypeWrap.Register(L);
                break;

            case "SphereColliderWrap":
                SphereColliderWrap.Register(L);
                break;

            case "Spine_AnimationWrap":
                Spine_AnimationWrap.Register(L);
                break;

            case "Spine_SkeletonDataWrap":
                Spine_SkeletonDataWrap.Register(L);
                break;

            // The label starts in lowercase, so only "string" reaches stringWrap.Register;
            // "String" falls to the default branch.
            case "stringWrap":
                stringWrap.Register(L);
                break;

            case "System_ObjectWrap":
                System_ObjectWrap.Register(L);
                break;

            case "TempUtilWrap":
                TempUtilWrap.Register(L);
                break;

            case "TimeUtilWrap":
                TimeUtilWrap.Register(L);
                break;

            case "TimeWrap":
                TimeWrap.Register(L);
                break;

            // The tk2d names keep their lowercase prefix: the caller passes "tk2dTiledSprite" to
            // reach tk2dTiledSpriteWrap.
            case "tk2dBaseSpriteWrap":
                tk2dBaseSpriteWrap.Register(L);
                break;

            // "tk2dBaseSprite" and "tk2dBaseSprite_Anchor" are distinct keys. Binding the first
            // does not record the second, so each must be bound separately.
            case "tk2dBaseSprite_AnchorWrap":
                tk2dBaseSprite_AnchorWrap.Register(L);
                break;

            case "tk2dSpriteCollectionDataWrap":
                tk2dSpriteCollectionDataWrap.Register(L);
                break;

            case "tk2dTiledSpriteWrap":
                tk2dTiledSpriteWrap.Register(L);
                break;

            case "TouchPhaseWrap":
                TouchPhaseWrap.Register(L);
                break;

            case "TransformWrap":
                TransformWrap.Register(L);
                break;

            case "TriggerAffterAttackWrap":
                TriggerAffterAttackWrap.Register(L);
                break;

            case "TriggerTargetPositionEffectWrap":
                TriggerTargetPositionEffectWrap.Register(L);
                break;

            case "TriggerTypeWrap":
                TriggerTypeWrap.Register(L);
                break;

            case "TriggerUserBlockWrap":
                TriggerUserBlockWrap.Register(L);
                break;

            case "TypeWrap":
                TypeWrap.Register(L);
                break;

            case "UIEventListenerWrap":
                UIEventListenerWrap.Register(L);
                break;

            case "UIParticleDepthManagerWrap":
                UIParticleDepthManagerWrap.Register(L);
                break;

            case "UtilWrap":
                UtilWrap.Register(L);
                break;

			// Unmatched names end here with no call and no error, so a misspelled name fails
			// silently. Because it is already recorded in wrapList, it cannot be retried until it
			// is removed from the list.
			default :break;
        }
    }
}
