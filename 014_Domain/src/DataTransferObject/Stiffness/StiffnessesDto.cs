
namespace Domain.DataTransferObject.Stiffness
{
    /// <summary>
    /// Stiffnesses of the six degrees of freedom in local axes.
    /// </summary>
    public class StiffnessesDto
    {
        public StiffnessDto MovingLocalX { get; set; }
        public StiffnessDto MovingLocalY { get; set; }
        public StiffnessDto MovingLocalZ { get; set; }
        public StiffnessDto RotationLocalX { get; set; }
        public StiffnessDto RotationLocalY { get; set; }
        public StiffnessDto RotationLocalZ { get; set; }
    }
}
