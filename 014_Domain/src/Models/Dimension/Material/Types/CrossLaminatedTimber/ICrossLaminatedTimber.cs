/*
 * Holds eight settable numeric values, including a service class, for cross laminated timber and
 * compares them through IFloatingEquatable. IOrthotropicShell declares the same member names.
 */
using Common.Geometry;
using Common.InversionOfControl;

namespace Domain.Models.Dimension.Material.Types.CrossLaminatedTimber
{
    public interface ICrossLaminatedTimber : IModel, IFloatingEquatable<ICrossLaminatedTimber>
    {
        double gammaMUltimate { get; set; }
        double gammaMAccident { get; set; }
        double kDefUltimate { get; set; }
        double kDefQuasi { get; set; }
        double kDefFrequent { get; set; }
        double kDefCharacteristic { get; set; }
        int ServiceClass { get; set; }
        double SystemFactor { get; set; }
    }
}
