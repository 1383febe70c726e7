using DataStructureDimension.Enums;

namespace Domain.DataTransferObject.Stiffness
{
    /// <summary>
    /// Plastic limit of a truss for one load combination type.
    /// </summary>
    public class TrussPlasticLimitDto
    {
        public LoadCombinationType LoadCombinationType { get; set; }
        public double PlasticLimit { get; set; }
    }
}
