// Stand-in for the BehaviorDesigner runtime: the Behavior component that owns a tree of tasks.
// Tree assets are not written, so a tree's tasks are set in code: SetRootTasks(params Task[]) puts the
// tasks under a Sequence root (or SetRootTask(Task) sets any root). EnableBehavior loads the tree once
// (binds tasks to the owner, creates missing Shared* fields, binds named variables, calls OnAwake) and
// registers it with the BehaviorManager, whose frame-loop Update ticks it at its interval.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

namespace BehaviorDesigner.Runtime
{
    // The variables and root task of one tree. Serializable, so a copied Behavior (Instantiate) gets its
    // own source naming the same tasks; the copy clones them when it loads.
    [System.Serializable]
    public class BehaviorSource : IVariableSource
    {
        public string behaviorName = "Behavior";
        public string behaviorDescription = string.Empty;

        public Task RootTask;

        private List<SharedVariable> variables = new List<SharedVariable>();

        public List<SharedVariable> GetAllVariables()
        {
            return variables;
        }

        public SharedVariable GetVariable(string name)
        {
            for (int i = 0; i < variables.Count; i++)
            {
                if (variables[i].Name == name)
                {
                    return variables[i];
                }
            }

            return null;
        }

        public void SetAllVariables(List<SharedVariable> variables)
        {
            this.variables = variables ?? new List<SharedVariable>();
        }

        // An existing variable keeps its object (tasks hold it) and takes the new value.
        public void SetVariable(string name, SharedVariable sharedVariable)
        {
            SharedVariable existing = GetVariable(name);

            if (existing != null && existing != sharedVariable && existing.GetType() == sharedVariable.GetType())
            {
                existing.SetValue(sharedVariable.GetValue());
                return;
            }

            if (existing != null)
            {
                variables.Remove(existing);
            }

            sharedVariable.Name = name;
            variables.Add(sharedVariable);
        }

        public void UpdateVariableName(SharedVariable sharedVariable, string name)
        {
            sharedVariable.Name = name;
        }
    }

    // A tree kept apart from any game object, run by a Behavior or a BehaviorReference task.
    public class ExternalBehavior : ScriptableObject
    {
        private BehaviorSource behaviorSource = new BehaviorSource();

        public BehaviorSource BehaviorSource
        {
            get { return behaviorSource; }
            set { behaviorSource = value; }
        }
    }

    // A coroutine started for a task by method name; tells its Behavior when it ends.
    public class TaskCoroutine
    {
        private readonly IEnumerator routine;
        private readonly Behavior parent;
        private readonly string methodName;
        private readonly Coroutine coroutine;
        private bool stop;

        public TaskCoroutine(Behavior parent, IEnumerator routine, string methodName)
        {
            this.parent = parent;
            this.routine = routine;
            this.methodName = methodName;
            coroutine = parent.StartCoroutine(RunCoroutine());
        }

        public Coroutine Coroutine
        {
            get { return coroutine; }
        }

        public void Stop()
        {
            stop = true;
        }

        private IEnumerator RunCoroutine()
        {
            while (!stop && routine != null && routine.MoveNext())
            {
                yield return routine.Current;
            }

            parent.TaskCoroutineEnded(this, methodName);
        }
    }

    public class Behavior : MonoBehaviour
    {
        public enum GizmoViewMode
        {
            Running,
            Always,
            Selected,
            Never,
        }

        // The trigger and collision messages forwarded to the running tasks that declare them.
        private static readonly string[] forwardedMessages =
        {
            "OnCollisionEnter", "OnCollisionExit", "OnCollisionStay", "OnTriggerEnter", "OnTriggerExit", "OnTriggerStay",
            "OnCollisionEnter2D", "OnCollisionExit2D", "OnCollisionStay2D", "OnTriggerEnter2D", "OnTriggerExit2D", "OnTriggerStay2D",
            "OnControllerColliderHit",
        };

        public GizmoViewMode gizmoViewMode;
        public bool selected;
        public bool showBehaviorDesignerGizmo = true;

        [SerializeField] private bool startWhenEnabled = true;
        [SerializeField] private bool pauseWhenDisabled;
        [SerializeField] private bool restartWhenComplete;
        [SerializeField] private bool resetValuesOnRestart;
        [SerializeField] private bool logTaskChanges;
        [SerializeField] private int group;
        [SerializeField] private ExternalBehavior externalBehavior;
        [SerializeField] private bool hasInheritedVariables;
        [SerializeField] private BehaviorSource behaviorSource;

        private TaskStatus executionStatus = TaskStatus.Inactive;
        private bool loaded;
        private bool paused;
        private bool pendingRestart;
        private bool disabledByComponent;
        private bool[] hasEvent = new bool[forwardedMessages.Length];
        private List<Task> allTasks = new List<Task>();
        internal List<Task> activeTasks = new List<Task>();
        private Dictionary<string, object> resetValues;
        private Dictionary<string, System.Action> events = new Dictionary<string, System.Action>();
        private Dictionary<string, List<TaskCoroutine>> taskCoroutines = new Dictionary<string, List<TaskCoroutine>>();

        public string BehaviorName
        {
            get { return GetBehaviorSource().behaviorName; }
            set { GetBehaviorSource().behaviorName = value; }
        }

        public string BehaviorDescription
        {
            get { return GetBehaviorSource().behaviorDescription; }
            set { GetBehaviorSource().behaviorDescription = value; }
        }

        public TaskStatus ExecutionStatus
        {
            get { return executionStatus; }
            set { executionStatus = value; }
        }

        // Setting one runs its tree (root and variables) in this Behavior, loaded afresh on the next enable.
        public ExternalBehavior ExternalBehavior
        {
            get { return externalBehavior; }
            set
            {
                externalBehavior = value;

                if (value != null)
                {
                    SetRootTask(value.BehaviorSource.RootTask);
                    GetBehaviorSource().SetAllVariables(value.BehaviorSource.GetAllVariables());
                }
            }
        }

        public int Group
        {
            get { return group; }
            set { group = value; }
        }

        // Per forwarded message: whether a task of the loaded tree declares it.
        public bool[] HasEvent
        {
            get { return hasEvent; }
        }

        public bool HasInheritedVariables
        {
            get { return hasInheritedVariables; }
            set { hasInheritedVariables = value; }
        }

        public bool LogTaskChanges
        {
            get { return logTaskChanges; }
            set { logTaskChanges = value; }
        }

        public bool PauseWhenDisabled
        {
            get { return pauseWhenDisabled; }
            set { pauseWhenDisabled = value; }
        }

        public bool ResetValuesOnRestart
        {
            get { return resetValuesOnRestart; }
            set { resetValuesOnRestart = value; }
        }

        public bool RestartWhenComplete
        {
            get { return restartWhenComplete; }
            set { restartWhenComplete = value; }
        }

        public bool StartWhenEnabled
        {
            get { return startWhenEnabled; }
            set { startWhenEnabled = value; }
        }

        public static BehaviorManager CreateBehaviorManager()
        {
            if (BehaviorManager.instance == null)
            {
                BehaviorManager.instance = FindObjectOfType<BehaviorManager>();
            }

            if (BehaviorManager.instance == null)
            {
                GameObject managerObject = new GameObject("Behavior Manager");
                DontDestroyOnLoad(managerObject);
                BehaviorManager.instance = managerObject.AddComponent<BehaviorManager>();
            }

            return BehaviorManager.instance;
        }

        // Building a tree in code: the tasks run in order under a Sequence root.
        public void SetRootTasks(params Task[] tasks)
        {
            SetRootTask(new Sequence(tasks));
        }

        public void SetRootTask(Task root)
        {
            if (executionStatus == TaskStatus.Running)
            {
                DisableBehavior();
            }

            GetBehaviorSource().RootTask = root;
            loaded = false;
        }

        public BehaviorSource GetBehaviorSource()
        {
            if (behaviorSource == null)
            {
                behaviorSource = new BehaviorSource();
            }

            return behaviorSource;
        }

        public void SetBehaviorSource(BehaviorSource source)
        {
            SetRootTask(source == null ? null : source.RootTask);
            behaviorSource = source;
        }

        public Object GetObject()
        {
            return this;
        }

        public string GetOwnerName()
        {
            return gameObject.name;
        }

        public void Start()
        {
            if (startWhenEnabled && executionStatus == TaskStatus.Inactive && !paused)
            {
                EnableBehavior();
            }
        }

        // Resumes a paused tree, else starts the tree from its root.
        public void EnableBehavior()
        {
            Task root = GetBehaviorSource().RootTask;

            if (root == null)
            {
                return;
            }

            BehaviorManager manager = CreateBehaviorManager();

            if (paused)
            {
                paused = false;
                for (int i = 0; i < allTasks.Count; i++)
                {
                    allTasks[i].OnPause(false);
                }
                return;
            }

            if (executionStatus == TaskStatus.Running)
            {
                return;
            }

            if (!loaded)
            {
                Load(root);
            }

            executionStatus = TaskStatus.Running;
            pendingRestart = false;
            manager.AddBehavior(this);
            OnBehaviorStarted();
        }

        public void DisableBehavior()
        {
            DisableBehavior(false);
        }

        // With pause the tree keeps its place and its tasks get OnPause(true); without, running tasks end.
        public void DisableBehavior(bool pause)
        {
            if (executionStatus != TaskStatus.Running)
            {
                return;
            }

            if (pause)
            {
                if (!paused)
                {
                    paused = true;
                    for (int i = 0; i < allTasks.Count; i++)
                    {
                        allTasks[i].OnPause(true);
                    }
                }
                return;
            }

            paused = false;
            GetBehaviorSource().RootTask.Abort();
            StopAllTaskCoroutines();
            executionStatus = TaskStatus.Inactive;

            if (BehaviorManager.instance != null)
            {
                BehaviorManager.instance.RemoveBehavior(this);
            }
        }

        // Called by the BehaviorManager on each of its ticks.
        internal void Tick()
        {
            if (paused || executionStatus != TaskStatus.Running)
            {
                return;
            }

            if (pendingRestart)
            {
                pendingRestart = false;
                Restart();
            }

            Task root = GetBehaviorSource().RootTask;
            TaskStatus status = root.Execute();

            if (status == TaskStatus.Running)
            {
                return;
            }

            for (int i = 0; i < allTasks.Count; i++)
            {
                allTasks[i].OnBehaviorComplete();
            }

            OnBehaviorEnded();

            if (restartWhenComplete)
            {
                // Run again from the root on the next tick.
                pendingRestart = true;
                return;
            }

            executionStatus = status;

            if (BehaviorManager.instance != null)
            {
                BehaviorManager.instance.RemoveBehavior(this);
            }
        }

        internal void ForwardLateUpdate(bool isFixed)
        {
            if (paused || executionStatus != TaskStatus.Running)
            {
                return;
            }

            for (int i = activeTasks.Count - 1; i >= 0 && i < activeTasks.Count; i--)
            {
                if (isFixed)
                {
                    activeTasks[i].OnFixedUpdate();
                }
                else
                {
                    activeTasks[i].OnLateUpdate();
                }
            }
        }

        private void Restart()
        {
            if (resetValuesOnRestart)
            {
                for (int i = 0; i < allTasks.Count; i++)
                {
                    allTasks[i].OnReset();
                }

                BindVariables();
                RestoreResetValues();

                for (int i = 0; i < allTasks.Count; i++)
                {
                    allTasks[i].OnAwake();
                }
            }

            OnBehaviorRestarted();
        }

        private void Load(Task root)
        {
            if (root.Owner != null && root.Owner != this)
            {
                root = CloneTree(root);
            }

            allTasks.Clear();
            activeTasks.Clear();
            CollectTasks(root);

            for (int i = 0; i < allTasks.Count; i++)
            {
                allTasks[i].Bind(this);
            }

            BindVariables();

            for (int m = 0; m < forwardedMessages.Length; m++)
            {
                hasEvent[m] = false;
                for (int i = 0; i < allTasks.Count && !hasEvent[m]; i++)
                {
                    hasEvent[m] = FindMessage(allTasks[i], forwardedMessages[m]) != null;
                }
            }

            if (resetValues == null)
            {
                SaveResetValues();
            }

            loaded = true;

            for (int i = 0; i < allTasks.Count; i++)
            {
                allTasks[i].OnAwake();
            }
        }

        private void CollectTasks(Task task)
        {
            if (task == null || allTasks.Contains(task))
            {
                return;
            }

            allTasks.Add(task);
            IList<Task> children = task.Children;

            if (children != null)
            {
                for (int i = 0; i < children.Count; i++)
                {
                    CollectTasks(children[i]);
                }
            }
        }

        // The tasks of a tree another Behavior runs (this one was copied from it): each task and shared
        // variable is copied, so this tree runs and keeps its values on its own.
        private Task CloneTree(Task root)
        {
            Dictionary<SharedVariable, SharedVariable> copies = new Dictionary<SharedVariable, SharedVariable>();
            System.Func<SharedVariable, SharedVariable> copyOf = v =>
            {
                SharedVariable copy;
                if (!copies.TryGetValue(v, out copy))
                {
                    copy = v.Copy();
                    copies[v] = copy;
                }
                return copy;
            };
            System.Func<Task, Task> cloneTask = null;
            cloneTask = task =>
            {
                Task copy = task.Copy();
                ForEachSharedField(copy, field =>
                {
                    SharedVariable value = (SharedVariable)field.GetValue(copy);
                    if (value != null)
                    {
                        field.SetValue(copy, copyOf(value));
                    }
                });
                copy.CopyChildren(cloneTask);
                return copy;
            };

            BehaviorSource source = GetBehaviorSource();
            source.SetAllVariables(source.GetAllVariables().ConvertAll(v => copyOf(v)));
            source.RootTask = cloneTask(root);
            return source.RootTask;
        }

        private static void ForEachSharedField(Task task, System.Action<FieldInfo> action)
        {
            for (System.Type type = task.GetType(); type != null && type != typeof(Task); type = type.BaseType)
            {
                FieldInfo[] fields = type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);

                for (int f = 0; f < fields.Length; f++)
                {
                    if (typeof(SharedVariable).IsAssignableFrom(fields[f].FieldType) && !fields[f].FieldType.IsAbstract)
                    {
                        action(fields[f]);
                    }
                }
            }
        }

        // Missing Shared* fields get an instance; named ones share the tree's variable of that name.
        private void BindVariables()
        {
            BehaviorSource source = GetBehaviorSource();

            for (int i = 0; i < allTasks.Count; i++)
            {
                Task task = allTasks[i];

                ForEachSharedField(task, field =>
                {
                    SharedVariable value = (SharedVariable)field.GetValue(task);

                    if (value == null)
                    {
                        field.SetValue(task, System.Activator.CreateInstance(field.FieldType));
                        return;
                    }

                    if (string.IsNullOrEmpty(value.Name))
                    {
                        return;
                    }

                    SharedVariable shared = source.GetVariable(value.Name);

                    if (shared == null)
                    {
                        source.SetVariable(value.Name, value);
                    }
                    else if (field.FieldType.IsInstanceOfType(shared))
                    {
                        field.SetValue(task, shared);
                    }
                });
            }
        }

        // Keeps the variables' current values; a restart with ResetValuesOnRestart puts them back.
        public void SaveResetValues()
        {
            resetValues = new Dictionary<string, object>();
            List<SharedVariable> variables = GetBehaviorSource().GetAllVariables();

            for (int i = 0; i < variables.Count; i++)
            {
                resetValues[variables[i].Name] = variables[i].GetValue();
            }
        }

        private void RestoreResetValues()
        {
            List<SharedVariable> variables = GetBehaviorSource().GetAllVariables();

            for (int i = 0; i < variables.Count; i++)
            {
                object value;
                if (resetValues != null && resetValues.TryGetValue(variables[i].Name, out value))
                {
                    variables[i].SetValue(value);
                }
            }
        }

        public List<Task> FindTasksWithName(string name)
        {
            List<Task> found = new List<Task>();
            List<Task> tasks = GetTasks();

            for (int i = 0; i < tasks.Count; i++)
            {
                string taskName = tasks[i].FriendlyName ?? tasks[i].GetType().Name;
                if (taskName == name)
                {
                    found.Add(tasks[i]);
                }
            }

            return found;
        }

        public Task FindTaskWithName(string name)
        {
            List<Task> found = FindTasksWithName(name);
            return found.Count > 0 ? found[0] : null;
        }

        public List<Task> GetActiveTasks()
        {
            return new List<Task>(activeTasks);
        }

        private List<Task> GetTasks()
        {
            if (!loaded)
            {
                allTasks.Clear();
                CollectTasks(GetBehaviorSource().RootTask);
            }

            return allTasks;
        }

        public List<SharedVariable> GetAllVariables()
        {
            return GetBehaviorSource().GetAllVariables();
        }

        public SharedVariable GetVariable(string name)
        {
            return GetBehaviorSource().GetVariable(name);
        }

        public void SetVariable(string name, SharedVariable item)
        {
            GetBehaviorSource().SetVariable(name, item);
        }

        public void SetVariableValue(string name, object value)
        {
            SharedVariable variable = GetVariable(name);

            if (variable != null)
            {
                variable.SetValue(value);
            }
        }

        /// <summary>
        /// Handlers here take no arguments; the real Behavior also has generic RegisterEvent and
        /// SendEvent overloads that pass arguments along with the event.
        /// </summary>
        public void RegisterEvent(string name, System.Action handler)
        {
            System.Action current;
            events.TryGetValue(name, out current);
            events[name] = current + handler;
        }

        public void UnregisterEvent(string name, System.Action handler)
        {
            System.Action current;
            if (events.TryGetValue(name, out current))
            {
                events[name] = current - handler;
            }
        }

        public void SendEvent(string name)
        {
            System.Action handler;
            if (events.TryGetValue(name, out handler) && handler != null)
            {
                handler();
            }
        }

        // The tree's own life events go out as events of the same name.
        public void OnBehaviorStarted()
        {
            SendEvent("OnBehaviorStarted");
        }

        public void OnBehaviorRestarted()
        {
            SendEvent("OnBehaviorRestarted");
        }

        public void OnBehaviorEnded()
        {
            SendEvent("OnBehaviorEnded");
        }

        public Coroutine StartTaskCoroutine(Task task, string methodName)
        {
            return StartTaskCoroutine(task, methodName, null);
        }

        public Coroutine StartTaskCoroutine(Task task, string methodName, object value)
        {
            MethodInfo method = task.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

            if (method == null)
            {
                Debug.LogError("Unable to start coroutine " + methodName + ": method not found");
                return null;
            }

            object[] args = method.GetParameters().Length == 0 ? null : new object[] { value };
            TaskCoroutine taskCoroutine = new TaskCoroutine(this, (IEnumerator)method.Invoke(task, args), methodName);

            List<TaskCoroutine> list;
            if (!taskCoroutines.TryGetValue(methodName, out list))
            {
                list = new List<TaskCoroutine>();
                taskCoroutines[methodName] = list;
            }

            list.Add(taskCoroutine);
            return taskCoroutine.Coroutine;
        }

        public void StopTaskCoroutine(string methodName)
        {
            List<TaskCoroutine> list;
            if (taskCoroutines.TryGetValue(methodName, out list))
            {
                for (int i = 0; i < list.Count; i++)
                {
                    list[i].Stop();
                }
            }
        }

        public void StopAllTaskCoroutines()
        {
            StopAllCoroutines();

            foreach (List<TaskCoroutine> list in taskCoroutines.Values)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    list[i].Stop();
                }
            }

            taskCoroutines.Clear();
        }

        public void TaskCoroutineEnded(TaskCoroutine taskCoroutine, string methodName)
        {
            List<TaskCoroutine> list;
            if (taskCoroutines.TryGetValue(methodName, out list))
            {
                list.Remove(taskCoroutine);
                if (list.Count == 0)
                {
                    taskCoroutines.Remove(methodName);
                }
            }
        }

        public void OnEnable()
        {
            if (disabledByComponent)
            {
                disabledByComponent = false;
                EnableBehavior();
            }
        }

        public void OnDisable()
        {
            if (executionStatus == TaskStatus.Running && !paused)
            {
                disabledByComponent = true;
                DisableBehavior(pauseWhenDisabled);
            }
        }

        private void OnDestroy()
        {
            if (BehaviorManager.instance != null)
            {
                BehaviorManager.instance.RemoveBehavior(this);
            }
        }

        /// <summary>
        /// Both gizmo callbacks are empty in this stub, so the tasks' own OnDrawGizmos never run
        /// and gizmoViewMode has no effect; in Behavior Designer these callbacks pass on to the
        /// tree's tasks as gizmoViewMode allows.
        /// </summary>
        public void OnDrawGizmos()
        {
        }

        public void OnDrawGizmosSelected()
        {
        }

        public void OnCollisionEnter(Collision collision)
        {
            Forward(0, collision);
        }

        public void OnCollisionExit(Collision collision)
        {
            Forward(1, collision);
        }

        public void OnCollisionStay(Collision collision)
        {
            Forward(2, collision);
        }

        public void OnTriggerEnter(Collider other)
        {
            Forward(3, other);
        }

        public void OnTriggerExit(Collider other)
        {
            Forward(4, other);
        }

        public void OnTriggerStay(Collider other)
        {
            Forward(5, other);
        }

        public void OnCollisionEnter2D(Collision2D collision)
        {
            Forward(6, collision);
        }

        public void OnCollisionExit2D(Collision2D collision)
        {
            Forward(7, collision);
        }

        public void OnCollisionStay2D(Collision2D collision)
        {
            Forward(8, collision);
        }

        public void OnTriggerEnter2D(Collider2D other)
        {
            Forward(9, other);
        }

        public void OnTriggerExit2D(Collider2D other)
        {
            Forward(10, other);
        }

        public void OnTriggerStay2D(Collider2D other)
        {
            Forward(11, other);
        }

        public void OnControllerColliderHit(ControllerColliderHit hit)
        {
            Forward(12, hit);
        }

        private void Forward(int message, object argument)
        {
            if (!hasEvent[message] || paused || executionStatus != TaskStatus.Running)
            {
                return;
            }

            List<Task> tasks = GetActiveTasks();

            for (int i = 0; i < tasks.Count; i++)
            {
                MethodInfo method = FindMessage(tasks[i], forwardedMessages[message]);
                if (method != null)
                {
                    method.Invoke(tasks[i], new object[] { argument });
                }
            }
        }

        private static MethodInfo FindMessage(Task task, string name)
        {
            MethodInfo method = task.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method != null && method.GetParameters().Length == 1 ? method : null;
        }

        public override string ToString()
        {
            return gameObject.name + " - " + BehaviorName;
        }
    }

    public class BehaviorTree : Behavior
    {
    }
}
