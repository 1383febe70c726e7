
namespace Domain.DataTransferObject.Stiffness
{
    /// <summary>
    /// Plastic limits of the six degrees of freedom in local axes.
    /// </summary>
    public class PlasticLimitsDto
    {
        public PlasticLimitDto MovingLocalX { get; set; }
        public PlasticLimitDto MovingLocalY { get; set; }
        public PlasticLimitDto MovingLocalZ { get; set; }
        public PlasticLimitDto RotationLocalX { get; set; }
        public PlasticLimitDto RotationLocalY { get; set; }
        public PlasticLimitDto RotationLocalZ { get; set; }
    }
}
