// Stand-in for the engine's events, as a scene wires a button's click, a scroll rect's value change or an
// event trigger's drag to a script: listeners added in code, raised by Invoke. What a listener throws is
// logged and the rest still run, as the engine does.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        private readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            calls.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in calls.ToArray())
                Engine.Run(() => call());
        }
    }

    public class UnityEvent<T0>
    {
        private readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            calls.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in calls.ToArray())
                Engine.Run(() => call(arg0));
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
    }

    public enum EventTriggerType
    {
        BeginDrag,
        EndDrag
    }

    /// <summary>Holds what the scene wires to each pointer event; the host raises them.</summary>
    public class EventTrigger : Behaviour
    {
        public class Entry
        {
            public EventTriggerType eventID;
            public Events.UnityEvent<BaseEventData> callback = new Events.UnityEvent<BaseEventData>();
        }

        public List<Entry> triggers = new List<Entry>();
    }
}
