using FluentPDF.File;

namespace FluentPDF.Common
{
    /// <summary>
    /// Interface for adding the canvas to the document
    /// </summary>
    public interface IAddHere : IFluentInterface
    {
        /// <summary>
        /// Build is the command used to add the canvas to the document
        /// </summary>
        IPdfBuilder AddToDocumentHere();
    }
}
