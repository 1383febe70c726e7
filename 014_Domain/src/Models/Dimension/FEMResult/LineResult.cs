/*
 * One sampled point of a result line: a placement along the line plus a force vector and a moment
 * vector, each a Force. Every operation delegates to both vectors and changes them in place, so
 * results that share Force objects change together.
 */
using System;
using Common.Geometry;
using Common.Interfaces.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.FEMResult;

namespace Domain.Models.Dimension.FEMResult
{
    public class LineResult : ILineResult
    {
        /// <summary>
        /// Both vectors start as zero Force objects, so Force and Moment are non-null unless a
        /// caller sets them to null.
        /// </summary>
        public IForce Force { get; set; } = new Force();

        public IForce Moment { get; set; } = new Force();

        public LineResult()
        {
        }

        public LineResult(LineResultDto dto)
        {
            Placement = dto.Placement;
            Force = new Force(dto.Force);
            Moment = new Force(dto.Moment);
        }

        /// <summary>
        /// Position along the line. Rotate, SwitchSign, Add and Subtract never change it.
        /// </summary>
        public double Placement { get; set; }

        public ILineResult Rotate(Quaternion quaternion)
        {
            Force.Rotate(quaternion);
            Moment.Rotate(quaternion);
            return this;
        }

        public ILineResult SwitchSign()
        {
            Force.SwitchSign();
            Moment.SwitchSign();
            return this;
        }

        /// <summary>
        /// Returns true only when both the force and the moment are zero within 0.000001.
        /// </summary>
        public bool IsZero()
        {
            if (!Force.IsZero())
            {
                return false;
            }

            if (!Moment.IsZero())
            {
                return false;
            }

            return true;
        }

        public bool IsZero(int decimalTolerance)
        {
            if (!Force.IsZero(decimalTolerance))
            {
                return false;
            }

            if (!Moment.IsZero(decimalTolerance))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Uses the same component mapping that FEMResult uses when it projects whole lists.
        /// </summary>
        public double GetForceValue(ForceType forceType)
        {
            switch (forceType)
            {
                case ForceType.ForceX:
                    return Force.X;
                case ForceType.ForceY:
                    return Force.Y;
                case ForceType.ForceZ:
                    return Force.Z;
                case ForceType.MomentX:
                    return Moment.X;
                case ForceType.MomentY:
                    return Moment.Y;
                case ForceType.MomentZ:
                    return Moment.Z;
                default:
                    throw new ArgumentOutOfRangeException(nameof(forceType), forceType, null);
            }
        }

        /// <summary>
        /// Adds the other result's force and moment component by component; the other result's
        /// placement is ignored.
        /// </summary>
        public ILineResult Add(ILineResult force)
        {
            Force.Add(force.Force);
            Moment.Add(force.Moment);
            return this;
        }

        public ILineResult Subtract(ILineResult force)
        {
            Force.Subtract(force.Force);
            Moment.Subtract(force.Moment);
            return this;
        }

        public ILineResult DeepCopy()
        {
            return new LineResult()
            {
                Placement = Placement,
                Force = Force.DeepCopy(),
                Moment = Moment.DeepCopy()
            };
        }

        /// <summary>
        /// The clone shares the Force and Moment objects, so changing a vector through the copy
        /// also changes the original.
        /// </summary>
        public ILineResult ShallowCopy()
        {
            return (ILineResult) MemberwiseClone();
        }

        /// <summary>
        /// Both vectors must be Force instances for the casts to succeed. The DTO then holds those
        /// same objects, because Force.ConvertToDto returns itself.
        /// </summary>
        public LineResultDto ConvertToDto()
        {
            return new LineResultDto()
            {
                Placement = Placement,
                Force = ((Force) Force).ConvertToDto(),
                Moment = ((Force) Moment).ConvertToDto()
            };
        }
    }
}
