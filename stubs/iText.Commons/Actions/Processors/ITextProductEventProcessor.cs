// Stand-in for iText.Commons (not served by any registry here): the product processor type 008 implements.
using System;

namespace iText.Commons.Actions.Processors {
    /// <summary>Handles the events of one product, named by its product name.</summary>
    public interface ITextProductEventProcessor {
        String GetProductName();
    }
}
