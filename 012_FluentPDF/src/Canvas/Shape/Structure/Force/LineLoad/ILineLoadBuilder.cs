using FluentPDF.Canvas.Shape.Structure.Common;
using FluentPDF.Canvas.Shape.Structure.Force.MultiLeader;
using FluentPDF.Canvas.Shape.Structure.Force.PointForce;
using FluentPDF.Common;
using FluentPDF.Common.Add;
using FluentPDF.Common.Scaling;
using FluentPDF.Enum;

namespace FluentPDF.Canvas.Shape.Structure.Force.LineLoad
{
    /// <summary>
    /// Interface to define line loads
    /// </summary>
    public interface ILineLoadBuilder : IStartPointBuilder<IEndPointBuilder<ILineLoadBuilder>>,
        IEndPointBuilder<ILineLoadBuilder>, IColorBuilder<ILineLoadBuilder>, IStartValueBuilder<ILineLoadBuilder>,
        IEndValueBuilder<ILineLoadBuilder>, IAddMultiLeader<IForceMultiLeaderBuilder<ILineLoadBuilder>>,
        IDefaultBuildCanvas<ILineLoadBuilder>

    {
        /// <summary>
        /// Set start value as tension
        /// </summary>
        /// <param name="isStartValueTension">Start value is tension</param>
        /// <returns>Setting for line load</returns>
        ILineLoadBuilder IsStartValueTension(bool isStartValueTension = false);

        /// <summary>
        /// Set end value as tension
        /// </summary>
        /// <param name="isEndValueTension">End value is tension</param>
        /// <returns>Setting for line load</returns>
        ILineLoadBuilder IsEndValueTension(bool isEndValueTension = false);

        /// <summary>
        /// Set the color for the compression force
        /// </summary>
        /// <param name="color">Color</param>
        /// <returns>Setting for line load</returns>
        ILineLoadBuilder CompressionColor(Color color);

        /// <summary>
        /// Set the color for the compression force
        /// </summary>
        /// <param name="hexColor">Hex color, eg #FFAAFF</param>
        /// <returns>Setting for line load</returns>
        ILineLoadBuilder CompressionColor(string hexColor);

        /// <summary>
        /// Set the color for the tension force
        /// </summary>
        /// <param name="color">Color</param>
        /// <returns>Setting for line load</returns>
        ILineLoadBuilder TensionColor(Color color);

        /// <summary>
        /// Set the color for the tension force
        /// </summary>
        /// <param name="hexColor">Hex color, eg #FFAAFF</param>
        /// <returns>Setting for line load</returns>
        ILineLoadBuilder TensionColor(string hexColor);

        /// <summary>
        /// Add the reactionEqualActionICon
        /// </summary>
        /// <param name="reactionEqualActionICon">true = icon added</param>
        /// <returns>Setting for line load</returns>
        ILineLoadBuilder AddReactionEqualActionIcon(bool reactionEqualActionICon = true);
    }
}
