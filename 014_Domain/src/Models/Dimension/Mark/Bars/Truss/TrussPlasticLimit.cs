/*
 * A truss plastic limit holding a load combination type and a plastic limit value, inherited from
 * its DTO type, with conversion from the DTO, back to it, and copying.
 */
using Common.FileManagement;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.Stiffness;
using Domain.Models.Dimension.Stiffness;

namespace Domain.Models.Dimension.Mark.Bars.Truss
{
    public class TrussPlasticLimit : TrussPlasticLimitDto, ITrussPlasticLimit
    {
        public TrussPlasticLimit() { }

        public TrussPlasticLimit(TrussPlasticLimitDto dto)
        {
            LoadCombinationType = dto.LoadCombinationType;
            PlasticLimit = dto.PlasticLimit;
        }

        public ITrussPlasticLimit DeepCopy()
        {
            return new TrussPlasticLimit()
            {
                LoadCombinationType = LoadCombinationType,
                PlasticLimit = PlasticLimit,
            };
        }

        public ITrussPlasticLimit ShallowCopy()
        {
            // MemberwiseClone copies the field values into a new object of the same runtime type.
            return (TrussPlasticLimit)MemberwiseClone();
        }

        /// <summary>
        /// Returns a plain TrussPlasticLimitDto, not the derived type, so the result has none of
        /// the copy methods.
        /// </summary>
        public TrussPlasticLimitDto ConvertToDto()
        {
            return new TrussPlasticLimitDto
            {
                LoadCombinationType = LoadCombinationType,
                PlasticLimit = PlasticLimit
            };
        }
    }
}
