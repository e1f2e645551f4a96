// Stand-in for the BehaviorDesigner runtime (Opsive's behaviour tree plug-in): the task base classes.
// A Task is ticked by its Behavior through OnStart/OnUpdate/OnEnd and answers with a TaskStatus;
// a ParentTask runs its children, Sequence runs them in order until one fails, Selector until one
// succeeds.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    public abstract class Task
    {
        protected GameObject gameObject;
        protected Transform transform;

        // The name FindTaskWithName looks for; the class name when not set.
        public string FriendlyName;

        internal bool started;

        public Behavior Owner { get; set; }

        public virtual void OnAwake()
        {
        }

        public virtual void OnStart()
        {
        }

        public virtual TaskStatus OnUpdate()
        {
            return TaskStatus.Success;
        }

        public virtual void OnLateUpdate()
        {
        }

        public virtual void OnFixedUpdate()
        {
        }

        public virtual void OnEnd()
        {
        }

        public virtual void OnPause(bool paused)
        {
        }

        public virtual float GetPriority()
        {
            return 0;
        }

        public virtual void OnBehaviorComplete()
        {
        }

        public virtual void OnReset()
        {
        }

        public virtual void OnDrawGizmos()
        {
        }

        protected Coroutine StartCoroutine(IEnumerator routine)
        {
            return Owner.StartCoroutine(routine);
        }

        protected GameObject GetDefaultGameObject(GameObject go)
        {
            return go == null ? gameObject : go;
        }

        // The tasks run under this one (children of a parent task, roots of referenced trees).
        internal virtual IList<Task> Children
        {
            get { return null; }
        }

        // A copy for another tree: not yet started or bound; children are copied through clone.
        internal Task Copy()
        {
            Task copy = (Task)MemberwiseClone();
            copy.started = false;
            copy.Owner = null;
            return copy;
        }

        internal virtual void CopyChildren(System.Func<Task, Task> clone)
        {
        }

        internal void Bind(Behavior owner)
        {
            Owner = owner;
            gameObject = owner.gameObject;
            transform = owner.transform;
        }

        // One tick: OnStart on the first tick of a run, OnUpdate, and OnEnd once it stops running.
        internal TaskStatus Execute()
        {
            if (!started)
            {
                started = true;
                Owner.activeTasks.Add(this);
                OnStart();
            }

            TaskStatus status = OnUpdate();

            if (status != TaskStatus.Running && started)
            {
                started = false;
                Owner.activeTasks.Remove(this);
                OnEnd();
            }

            return status;
        }

        // Ends a running task (and its running children) without waiting for its result.
        internal void Abort()
        {
            if (!started)
            {
                return;
            }

            IList<Task> children = Children;

            if (children != null)
            {
                for (int i = 0; i < children.Count; i++)
                {
                    children[i].Abort();
                }
            }

            started = false;
            Owner.activeTasks.Remove(this);
            OnEnd();
        }
    }

    public class Action : Task
    {
    }

    public class Conditional : Task
    {
    }

    public abstract class ParentTask : Task
    {
        protected List<Task> children = new List<Task>();

        internal override IList<Task> Children
        {
            get { return children; }
        }

        internal override void CopyChildren(System.Func<Task, Task> clone)
        {
            children = children.ConvertAll(c => clone(c));
        }
    }

    // Runs its children one after another: fails with the first child that fails, succeeds when all did.
    // Children that finish go on to the next within the same tick. With the abort type Self (or Both),
    // the conditionals already passed are checked again each tick while a later child runs: one that
    // fails now stops that child and the sequence fails.
    public class Sequence : ParentTask
    {
        public AbortType abortType;
        private int currentChild;

        public Sequence(params Task[] tasks)
        {
            children.AddRange(tasks);
        }

        public override void OnStart()
        {
            currentChild = 0;
        }

        public override TaskStatus OnUpdate()
        {
            if ((abortType == AbortType.Self || abortType == AbortType.Both) && currentChild > 0 && currentChild < children.Count)
            {
                for (int i = 0; i < currentChild; i++)
                {
                    if (children[i] is Conditional && children[i].Execute() == TaskStatus.Failure)
                    {
                        children[currentChild].Abort();
                        currentChild = children.Count;
                        return TaskStatus.Failure;
                    }
                }
            }

            return RunInOrder(children, ref currentChild);
        }

        public override void OnEnd()
        {
            if (currentChild < children.Count)
            {
                children[currentChild].Abort();
            }
        }

        internal static TaskStatus RunInOrder(IList<Task> tasks, ref int current)
        {
            while (current < tasks.Count)
            {
                TaskStatus status = tasks[current].Execute();

                if (status == TaskStatus.Running)
                {
                    return status;
                }

                if (status == TaskStatus.Failure)
                {
                    current = tasks.Count;
                    return status;
                }

                current++;
            }

            return TaskStatus.Success;
        }
    }

    // Runs its children one after another until one succeeds: succeeds with the first child that
    // succeeds, fails when all did. Children that fail go on to the next within the same tick.
    public class Selector : ParentTask
    {
        private int currentChild;

        public Selector(params Task[] tasks)
        {
            children.AddRange(tasks);
        }

        public override void OnStart()
        {
            currentChild = 0;
        }

        public override TaskStatus OnUpdate()
        {
            while (currentChild < children.Count)
            {
                TaskStatus status = children[currentChild].Execute();

                if (status == TaskStatus.Running)
                {
                    return status;
                }

                if (status == TaskStatus.Success)
                {
                    currentChild = children.Count;
                    return status;
                }

                currentChild++;
            }

            return TaskStatus.Failure;
        }

        public override void OnEnd()
        {
            if (currentChild < children.Count)
            {
                children[currentChild].Abort();
            }
        }
    }

    // Runs the root tasks of other trees (ExternalBehavior) as a sequence inside this tree.
    public class BehaviorReference : Action
    {
        public ExternalBehavior[] externalBehaviors;

        private List<Task> roots;
        private int currentRoot;

        public virtual ExternalBehavior[] GetExternalBehaviors()
        {
            return externalBehaviors;
        }

        internal override IList<Task> Children
        {
            get
            {
                if (roots == null)
                {
                    roots = new List<Task>();
                    ExternalBehavior[] behaviors = GetExternalBehaviors();

                    if (behaviors != null)
                    {
                        for (int i = 0; i < behaviors.Length; i++)
                        {
                            if (behaviors[i] != null && behaviors[i].BehaviorSource.RootTask != null)
                            {
                                roots.Add(behaviors[i].BehaviorSource.RootTask);
                            }
                        }
                    }
                }

                return roots;
            }
        }

        internal override void CopyChildren(System.Func<Task, Task> clone)
        {
            roots = new List<Task>(Children).ConvertAll(c => clone(c));
        }

        public override void OnStart()
        {
            currentRoot = 0;
        }

        public override TaskStatus OnUpdate()
        {
            return Sequence.RunInOrder(Children, ref currentRoot);
        }

        public override void OnEnd()
        {
            if (currentRoot < Children.Count)
            {
                Children[currentRoot].Abort();
            }
        }
    }

    [System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class TaskDescriptionAttribute : System.Attribute
    {
        public readonly string Description;

        public TaskDescriptionAttribute(string description)
        {
            Description = description;
        }
    }

    [System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class TaskCategoryAttribute : System.Attribute
    {
        public readonly string Category;

        public TaskCategoryAttribute(string category)
        {
            Category = category;
        }
    }

    [System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class TaskIconAttribute : System.Attribute
    {
        public readonly string IconPath;

        public TaskIconAttribute(string iconPath)
        {
            IconPath = iconPath;
        }
    }

    [System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class HelpURLAttribute : System.Attribute
    {
        public readonly string URL;

        public HelpURLAttribute(string url)
        {
            URL = url;
        }
    }
}
