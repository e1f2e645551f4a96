/*
 * Declares a contract for listing, replacing, fetching, setting and renaming named shared
 * variables, plus enums for update timing, abort scope and task status.
 */
using System.Collections.Generic;

namespace BehaviorDesigner.Runtime
{
    public interface IVariableSource
    {
        List<SharedVariable> GetAllVariables();
        SharedVariable GetVariable(string name);
        void SetAllVariables(List<SharedVariable> variables);
        void SetVariable(string name, SharedVariable sharedVariable);
        void UpdateVariableName(SharedVariable sharedVariable, string name);
    }

    public enum UpdateIntervalType
    {
        EveryFrame = 0,
        SpecifySeconds = 1,
        Manual = 2,
    }
}

namespace BehaviorDesigner.Runtime.Tasks
{
    public enum AbortType
    {
        None = 0,
        Self = 1,
        LowerPriority = 2,
        /// <summary>
        /// Both is 3, equal to Self (1) | LowerPriority (2), although the enum carries no Flags
        /// attribute.
        /// </summary>
        Both = 3,
    }

    public enum TaskStatus
    {
        Inactive = 0,
        Failure = 1,
        Success = 2,
        Running = 3,
    }
}
