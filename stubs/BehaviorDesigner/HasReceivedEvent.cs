// Stand-in for the BehaviorDesigner runtime (Opsive's behaviour tree plug-in): HasReceivedEvent, the
// conditional of its Events tasks. It listens on its tree for the named event (Behavior.SendEvent,
// which scripts call) and succeeds once the event has come since it last succeeded; it fails before.
// The listener stays on the tree between runs, so an event sent while the tree waits to restart is
// kept.
using BehaviorDesigner.Runtime;

namespace BehaviorDesigner.Runtime.Tasks
{
    public class HasReceivedEvent : Conditional
    {
        public SharedString eventName = "";

        private bool registered;
        private bool eventReceived;

        public override void OnStart()
        {
            if (!registered)
            {
                Owner.RegisterEvent(eventName.Value, ReceivedEvent);
                registered = true;
            }
        }

        public override TaskStatus OnUpdate()
        {
            return eventReceived ? TaskStatus.Success : TaskStatus.Failure;
        }

        public override void OnEnd()
        {
            eventReceived = false;
        }

        private void ReceivedEvent()
        {
            eventReceived = true;
        }
    }
}
