
namespace Domain.DataTransferObject.Stiffness
{
    /// <summary>
    /// Membrane or flexural stiffness matrix terms of a fictitious shell.
    /// </summary>
    public class MatrixStiffnessFEMDto
    {
        public double XX { get; set; }
        public double XY { get; set; }
        public double YY { get; set; }
        public double GXY { get; set; }
    }
}
