// Stand-in for the BehaviorDesigner runtime (Opsive's behaviour tree plug-in): CompareFieldValue, the
// conditional of its reflection tasks. It reads the field or property fieldName of the component
// componentName on the tree's unit (the tree's object or the first of its parents that has one) and
// succeeds when it equals compareValue's value, fails otherwise.
using System.Reflection;
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    public class CompareFieldValue : Conditional
    {
        public SharedString componentName = "";
        public SharedString fieldName = "";
        public SharedVariable compareValue;

        public override TaskStatus OnUpdate()
        {
            Component component = null;
            for (Transform t = transform; t != null && component == null; t = t.parent)
            {
                component = t.GetComponent(componentName.Value);
            }
            if (component == null)
            {
                return TaskStatus.Failure;
            }

            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            FieldInfo field = component.GetType().GetField(fieldName.Value, flags);
            object value = field != null ? field.GetValue(component) : component.GetType().GetProperty(fieldName.Value, flags).GetValue(component, null);
            object expected = compareValue == null ? null : compareValue.GetValue();

            // a destroyed object compares equal to null, as in Unity
            if (value is Object && expected == null)
            {
                return (Object)value == null ? TaskStatus.Success : TaskStatus.Failure;
            }
            return Equals(value, expected) ? TaskStatus.Success : TaskStatus.Failure;
        }
    }
}
