/*
 * Pairs a plastic limit value with its load combination type and can clone itself.
 */
using Common.FileManagement;
using DataStructureDimension.Enums;

namespace Domain.Models.Dimension.Mark.Bars.Truss
{
    public interface ITrussPlasticLimit : ICloneable<ITrussPlasticLimit>
    {
        LoadCombinationType LoadCombinationType { get; set; }
        double PlasticLimit { get; set; }
    }
}
