/*
 * Holds the force and moment vectors at one support for one load combination, and its state is the
 * inherited DTO, so ConvertToDto returns this object itself. DeepCopy duplicates the vectors under
 * a new Guid. ShallowCopy and the DTO constructor share the vectors, so SwitchSign affects every
 * holder.
 */
using Common.Geometry;
using Domain.DataTransferObject.DimensionResult;
using System;

namespace Domain.Models.Dimension.DimensionResult
{
    public class PointSupportResult : PointSupportResultDto, IPointSupportResult, IDto<PointSupportResultDto>
    {
        #region Constructors

        public PointSupportResult()
        {
            Guid = Guid.NewGuid();
            Force = new Point3D();
            Moment = new Point3D();
        }

        /// <summary>
        /// Force and Moment are taken by reference, so negating them later also changes the DTO's
        /// vectors.
        /// </summary>
        public PointSupportResult(PointSupportResultDto dto)
        {
            Guid = dto.Guid;
            LoadCombinationGuid = dto.LoadCombinationGuid;
            SupportGuid = dto.SupportGuid;
            Force = dto.Force;
            Moment = dto.Moment;
        }

        #endregion Constructors

        #region Methods

        public bool AnyLoad()
        {
            if (!Force.IsZero())
            {
                return true;
            }

            return !Moment.IsZero();
        }

        public IPointSupportResult SwitchSign()
        {
            Force.SwitchSign();
            Moment.SwitchSign();

            return this;
        }

        public IPointSupportResult DeepCopy() =>
            new PointSupportResult
            {
                LoadCombinationGuid = LoadCombinationGuid,
                SupportGuid = SupportGuid,
                Force = Force.DeepCopy(),
                Moment = Moment.DeepCopy(),
            };

        public IPointSupportResult ShallowCopy() => (IPointSupportResult)MemberwiseClone();

        public PointSupportResultDto ConvertToDto() => this;

        #endregion Methods
    }
}
