
namespace Domain.DataTransferObject.Stiffness
{
    /// <summary>
    /// Plastic limit of one degree of freedom; null means no limit.
    /// </summary>
    public class PlasticLimitDto
    {
        public double? Positive { get; set; }
        public double? Negative { get; set; }
    }
}
