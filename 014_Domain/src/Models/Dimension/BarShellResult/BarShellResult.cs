/*
 * Holds the force and moment at one point connection for one load combination, linked to a shell
 * and a set of bars, and converts to and from its DTO. DeepCopy duplicates the vectors and the bar
 * list, while ShallowCopy shares them. Because SwitchSign negates in place, a sign change made
 * through a shallow copy also reaches the original.
 */
using Common.Geometry;
using Domain.DataTransferObject.BarShellResult;
using Domain.Models.Dimension.FEMResult;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Domain.Models.Dimension.BarShellResult
{
    public class BarShellResult : IBarShellResult, IDto<BarShellResultDto>
    {
        public Guid Guid { get; set; }
        public Guid PointConnectionGuid { get; set; }
        public Guid LoadCombinationGuid { get; set; }
        public IForce Force { get; set; }
        public IForce Moment { get; set; }
        public Guid ShellGuid { get; set; }
        public IEnumerable<Guid> BarGuids { get; set; }
        public Point3D Point { get; set; }

        public BarShellResult()
        {
            Guid = Guid.NewGuid();
            Force = new Force();
            Moment = new Force();
            BarGuids = new List<Guid>();
        }

        /// <summary>
        /// BarGuids and Point are taken by reference, so this result shares them with the DTO;
        /// Force and Moment are rebuilt from the DTO values.
        /// </summary>
        public BarShellResult(BarShellResultDto dto)
        {
            Guid = dto.Guid;
            PointConnectionGuid = dto.PointConnectionGuid;
            LoadCombinationGuid = dto.LoadCombinationGuid;
            Force = new Force(dto.Force);
            Moment = new Force(dto.Moment);
            ShellGuid = dto.ShellGuid;
            BarGuids = dto.BarGuids;
            Point = dto.Point;
        }

        /// <summary>
        /// Guid is not copied, so the copy keeps the new Guid from the default constructor; Point
        /// may be null here.
        /// </summary>
        public IBarShellResult DeepCopy() =>
            new BarShellResult
            {
                LoadCombinationGuid = LoadCombinationGuid,
                PointConnectionGuid = PointConnectionGuid,
                Force = Force.DeepCopy(),
                Moment = Moment.DeepCopy(),
                ShellGuid = ShellGuid,
                BarGuids = BarGuids.ToList(),
                Point = Point?.DeepCopy(),
            };

        public IBarShellResult ShallowCopy() => (IBarShellResult)MemberwiseClone();

        /// <summary>
        /// Force and Moment must be the concrete Force type, or the casts throw
        /// InvalidCastException.
        /// </summary>
        public BarShellResultDto ConvertToDto() =>
            new BarShellResultDto
            {
                Guid = Guid,
                PointConnectionGuid = PointConnectionGuid,
                LoadCombinationGuid = LoadCombinationGuid,
                Force = ((Force)Force).ConvertToDto(),
                Moment = ((Force)Moment).ConvertToDto(),
                ShellGuid = ShellGuid,
                BarGuids = BarGuids,
                Point = Point,
            };

        public bool AnyLoad()
        {
            if (!Force.IsZero())
            {
                return true;
            }

            return !Moment.IsZero();
        }

        /// <summary>
        /// Negates both vectors in place and returns this for chaining.
        /// </summary>
        public IBarShellResult SwitchSign()
        {
            Force.SwitchSign();
            Moment.SwitchSign();

            return this;
        }
    }
}
