namespace PREFAB.Implementations.Converter.StruXML.Elements.Marks.Bars
{
    using System;
    using global::Common.InversionOfControl.Base;
    using global::Common.ViewModels.Dialogs.MessageBox;
    using global::Domain.Converter.StruXML;
    using global::Domain.File.IO;
    using global::Domain.Models.Dimension.ElementDefinition;
    using global::Domain.Models.Dimension.GeometryParts;
    using global::Domain.Models.Dimension.Mark.Fictitious;
    using PREFAB.Implementations.Converter.StruXML.Elements.ExtractInformation.Bars;

    /// <summary>
    /// Represents a converter for fictitious bar marks.
    /// </summary>
    public class FictitiousBarMarkConverter
    {
        private readonly IEdgeTypeConverter edgeTypeConverter;
        private readonly ElementMarkConverter elementMarkConverter;

        /// <summary>
        /// Initializes a new instance of the <see cref="FictitiousBarMarkConverter"/> class.
        /// </summary>
        /// <param name="edgeTypeConverter">The edge type converter.</param>
        /// <param name="elementMarkConverter">The element mark converter.</param>
        public FictitiousBarMarkConverter(IEdgeTypeConverter edgeTypeConverter, ElementMarkConverter elementMarkConverter)
        {
            this.edgeTypeConverter = edgeTypeConverter;
            this.elementMarkConverter = elementMarkConverter;
        }

        /// <summary>
        /// Sets the fictitious mark information.
        /// </summary>
        /// <param name="mark">The fictitious bar mark.</param>
        /// <param name="fictiousEdgeMarkInformation">The fictitious edge mark information.</param>
        /// <param name="element">The element.</param>
        public void SetFictitiousMark(IFictitiousBarMark mark, IFictiousEdgeMarkInformation fictiousEdgeMarkInformation, IElement element)
        {
            // The edge is converted into element-local coordinates, in the same way as for
            // ordinary bars.
            var edge = this.edgeTypeConverter.CreateEdge(fictiousEdgeMarkInformation.GetEdge(), element.Quaternion.DeepCopy().Inverse(), element.Placement);

            // A non-line edge leaves the mark untouched and produces only the logged and displayed
            // error.
            if (this.IsLine(edge) == false)
            {
                return;
            }

            this.elementMarkConverter.SetElementMarkInformation(mark, fictiousEdgeMarkInformation);
            // The truss flag is copied as delivered and does not stop the bending stiffnesses
            // below from being set.
            mark.IsTruss = fictiousEdgeMarkInformation.IsTruss();

            mark.Edge = edge;
            mark.NormalStiffness = fictiousEdgeMarkInformation.GetAE();
            mark.FirstAxisBendingStiffness = fictiousEdgeMarkInformation.GetI1E();
            mark.SecondAxisBendingStiffness = fictiousEdgeMarkInformation.GetI2E();
            mark.RotationStiffness = fictiousEdgeMarkInformation.GetItG();
            mark.UnitMass = fictiousEdgeMarkInformation.GetUnitMass();
            mark.CompressionLimit = fictiousEdgeMarkInformation.GetCompressionLimits();
            mark.TensionLimit = fictiousEdgeMarkInformation.GetTensionLimits();
            mark.StartEndCondition = fictiousEdgeMarkInformation.GetStartEndCondition();
            mark.EndEndCondition = fictiousEdgeMarkInformation.GetEndEndCondition();
        }

        /// <summary>
        /// Checks if the provided edge is a line.
        /// </summary>
        /// <param name="edge">The edge to check.</param>
        /// <returns>True if the edge is a line, false otherwise.</returns>
        public bool IsLine(IEdge edge)
        {
            // Same rule as for ordinary bars: an edge with two points or fewer is accepted as a
            // line.
            if (edge.Points.Count <= 2)
            {
                return true;
            }

            const string msgString = "Bar can only be defined with a line.";
            var vm = new MessageBoxDialogViewModel { Title = "Error in bar conversion", CancelText = "OK" };
            vm.MessageStringBuilder.Append(msgString);
            IoC.Logger.Fatal(msgString);
            IoC.UI.ShowMessageThreadSafe(vm);
            return false;
        }
    }
}
