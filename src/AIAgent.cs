/*
 * Loads a behavior-tree prefab named by prefabName and keeps its BehaviorTree stopped during
 * Awake. Start then enables it, so the tree runs only after every Awake call has finished.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
public class AIAgent : MonoBehaviour {
    public string prefabName;
    private GameObject objAIRoot;

    void Awake()
    {
        objAIRoot = GameObject.Instantiate(Resource.Load("AI/Prefabs/"+prefabName)) as GameObject;
        BehaviorTree behaviorTree = objAIRoot.GetComponent<BehaviorTree>();
        // The tree restarts each time it completes, and DisableBehavior(true) pauses it rather
        // than ending it.
        behaviorTree.RestartWhenComplete = true;
        behaviorTree.DisableBehavior(true);
        behaviorTree.enabled = false;
    }
    void Start()
    {
        StartBehavior();
    }
	public void StartBehavior()
    {
        BehaviorTree behaviorTree = objAIRoot.GetComponent<BehaviorTree>();
        if (behaviorTree == null)
        {
            return;
        }
        behaviorTree.EnableBehavior();
    }
}
