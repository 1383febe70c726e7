
namespace Domain.DataTransferObject.Stiffness
{
    /// <summary>
    /// Transverse shear stiffness terms of a fictitious shell.
    /// </summary>
    public class ShearStiffnessFEMDto
    {
        public double XZ { get; set; }
        public double YZ { get; set; }
    }
}
