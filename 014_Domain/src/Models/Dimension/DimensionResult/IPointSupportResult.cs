/*
 * Declares a support reaction for one load combination and one support, with force and moment as
 * Point3D vectors. It also offers cloning, a load test and a sign switch that returns an
 * IPointSupportResult.
 */
using System.Diagnostics.CodeAnalysis;
using Common.FileManagement;
using Common.Geometry;

namespace Domain.Models.Dimension.DimensionResult
{
    public interface IPointSupportResult : IModel, ICloneable<IPointSupportResult>
    {
        System.Guid LoadCombinationGuid { get; set; }
        System.Guid SupportGuid { get; set; }

        Point3D Force { get; set; }
        Point3D Moment { get; set; }

        bool AnyLoad();
        IPointSupportResult SwitchSign();
    }
}
