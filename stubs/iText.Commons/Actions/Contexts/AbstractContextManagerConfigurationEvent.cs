// Stand-in for iText.Commons (not served by any registry here): the context configuration event base 008 derives from.
using System;
using System.Collections.Generic;

namespace iText.Commons.Actions.Contexts {
    /// <summary>
    /// An event that links namespaces to the products whose licences cover them. The event
    /// manager performs its action.
    /// </summary>
    public abstract class AbstractContextManagerConfigurationEvent : IEvent {
        private static readonly Dictionary<String, ICollection<String>> CONTEXTS = new Dictionary<String, ICollection<String>>();

        protected internal abstract void DoAction();

        protected void RegisterGenericContext(ICollection<String> namespaces, ICollection<String> products) {
            lock (CONTEXTS) {
                foreach (String @namespace in namespaces) {
                    CONTEXTS[@namespace] = new List<String>(products);
                }
            }
        }
    }
}
