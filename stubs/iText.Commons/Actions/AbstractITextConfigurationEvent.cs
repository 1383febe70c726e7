// Stand-in for iText.Commons (not served by any registry here): the configuration event base 008 derives from.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using iText.Commons.Actions.Processors;

namespace iText.Commons.Actions {
    /// <summary>
    /// An event that changes the shared configuration: the product processors (one per product
    /// name) and the internal namespaces. The event manager performs its action.
    /// </summary>
    public abstract class AbstractITextConfigurationEvent : IEvent {
        private static readonly Dictionary<String, ITextProductEventProcessor> PROCESSORS =
            new Dictionary<String, ITextProductEventProcessor>();

        private static readonly HashSet<String> INTERNAL_NAMESPACES = new HashSet<String>();

        protected internal abstract void DoAction();

        protected ITextProductEventProcessor AddProcessor(ITextProductEventProcessor processor) {
            lock (PROCESSORS) {
                PROCESSORS.TryGetValue(processor.GetProductName(), out ITextProductEventProcessor previous);
                PROCESSORS[processor.GetProductName()] = processor;
                return previous;
            }
        }

        protected ITextProductEventProcessor RemoveProcessor(String productName) {
            lock (PROCESSORS) {
                if (productName != null && PROCESSORS.Remove(productName, out ITextProductEventProcessor removed)) {
                    return removed;
                }
                return null;
            }
        }

        /// <summary>
        /// A product name with no processor gives null here. iText instead creates a default
        /// processor for a name listed in ProductNameConstant.PRODUCT_NAMES, registers it and
        /// returns it.
        /// </summary>
        protected ITextProductEventProcessor GetActiveProcessor(String productName) {
            lock (PROCESSORS) {
                ITextProductEventProcessor processor = null;
                if (productName != null) {
                    PROCESSORS.TryGetValue(productName, out processor);
                }
                return processor;
            }
        }

        protected IDictionary<String, ITextProductEventProcessor> GetProcessors() {
            lock (PROCESSORS) {
                return new ReadOnlyDictionary<String, ITextProductEventProcessor>(
                    new Dictionary<String, ITextProductEventProcessor>(PROCESSORS));
            }
        }

        protected void RegisterInternalNamespace(String @namespace) {
            lock (INTERNAL_NAMESPACES) {
                INTERNAL_NAMESPACES.Add(@namespace);
            }
        }
    }
}
