/*
 * Root document builder that exposes the Add, Get and Set facades and the settings, takes a path,
 * and can be closed.
 */
using FluentPDF.Common;
using FluentPDF.File.Add;
using FluentPDF.File.Get;
using FluentPDF.File.Set;
using FluentPDF.Settings;

namespace FluentPDF.File
{
    public interface IPdfBuilder : IFilePath<IPdfBuilder>, IFluentInterface, ICloseBuilder
    {
        DocumentActionAdd Document { get; set; }
        ISettings Settings { get; }

        IBuilderFacade Add { get; }
        IPdfGetBuilder Get { get; }
        IPdfSetBuilder Set { get; }

        /// <summary>
        /// Returns a canvas builder directly, skipping the placement steps.
        /// </summary>
        Canvas.ICanvasBuilderFacade ContinueCanvas();

        /// <summary>
        /// Separate void call that flushes tool tips.
        /// </summary>
        void FlushToolTips();
    }
}
