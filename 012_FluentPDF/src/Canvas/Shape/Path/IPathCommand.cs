using FluentPDF.Common;
using FluentPDF.Common.Scaling;

namespace FluentPDF.Canvas.Shape.Path
{
    /// <summary>
    /// Interface for command which are affecting the form elements
    /// E.g. change the created path element with a different style
    /// or enter a rotation or if the element is scaled or something like that
    /// settings are relative to center
    /// the command are executed while the Pdf is created
    /// </summary>
    interface IPathCommand : IFluentInterface, IRotationBuilder<IPathCommand>,
        ITranslationBuilder<IPathCommand>, IScale, IBoundingBox
    {
        /// <summary>
        /// Create the Path
        /// </summary>
        void Create();

        /// <summary>
        /// Close output, no command can be executed 
        /// </summary>
        void FinishDrawing();

        /// <summary>
        /// End point of the command
        /// </summary>
        /// <returns>end point</returns>
        PdfPoint GetEndPoint();
    }
}
