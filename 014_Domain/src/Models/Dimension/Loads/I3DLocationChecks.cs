namespace Domain.Models.Dimension.Loads
{
    /// <summary>
    /// Marks a load as placed in 3D space; the plane checks it is tested with come from
    /// IPlaneChecks.
    /// </summary>
    public interface I3DLocationChecks
    {
    }
}
