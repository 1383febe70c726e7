/*
 * Declares the same eight members as ICrossLaminatedTimber but as its own type with its own
 * IFloatingEquatable comparison, so the two kinds of settings cannot be used in place of each
 * other.
 */
using Common.Geometry;
using Common.InversionOfControl;

namespace Domain.Models.Dimension.Material.Types.OrthotropicShell
{
    public interface IOrthotropicShell : IModel, IFloatingEquatable<IOrthotropicShell>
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
