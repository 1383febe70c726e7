
namespace Domain.DataTransferObject.Stiffness
{
    /// <summary>
    /// Stiffness of one degree of freedom in its positive and negative direction.
    /// </summary>
    public class StiffnessDto
    {
        public double Positive { get; set; }
        public double Negative { get; set; }
    }
}
