// Stand-in for iText.Commons (not served by any registry here): the event manager 008 calls.
using System.Collections.Generic;
using iText.Commons.Actions.Contexts;

namespace iText.Commons.Actions {
    /// <summary>
    /// The one event manager of the process. A configuration event performs its action first,
    /// then every registered handler gets the event. Exceptions reach the caller.
    /// </summary>
    public sealed class EventManager {
        private static readonly EventManager INSTANCE = new EventManager();

        private readonly List<IEventHandler> handlers = new List<IEventHandler>();

        private EventManager() {
        }

        public static EventManager GetInstance() {
            return INSTANCE;
        }

        public void OnEvent(IEvent @event) {
            if (@event is AbstractITextConfigurationEvent configurationEvent) {
                configurationEvent.DoAction();
            }
            else if (@event is AbstractContextManagerConfigurationEvent contextEvent) {
                contextEvent.DoAction();
            }
            IEventHandler[] current;
            lock (handlers) {
                current = handlers.ToArray();
            }
            foreach (IEventHandler handler in current) {
                handler.OnEvent(@event);
            }
        }

        public void Register(IEventHandler handler) {
            lock (handlers) {
                if (handler != null && !handlers.Contains(handler)) {
                    handlers.Add(handler);
                }
            }
        }

        public bool Unregister(IEventHandler handler) {
            lock (handlers) {
                return handlers.Remove(handler);
            }
        }
    }
}
