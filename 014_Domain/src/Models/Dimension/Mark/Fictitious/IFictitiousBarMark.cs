/*
 * Describes a bar location mark given directly by a truss flag, normal, bending and rotation
 * stiffness values, a unit mass, and tension and compression plastic limits. It can turn those
 * properties into an ISection.
 */
using System.Collections.Generic;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Bars.Truss;
using Domain.Models.Dimension.Section;

namespace Domain.Models.Dimension.Mark.Fictitious
{
    public interface IFictitiousBarMark : IBarLocationMark
    {
        bool IsTruss { get; set; }
        double NormalStiffness { get; set; }
        double FirstAxisBendingStiffness { get; set; }
        double SecondAxisBendingStiffness { get; set; }
        double RotationStiffness { get; set; }
        double UnitMass { get; set; }
        IEnumerable<ITrussPlasticLimit> TensionLimit { get; set; }
        IEnumerable<ITrussPlasticLimit> CompressionLimit { get; set; }
        ISection ConvertPropertiesToSection();
    }
}
