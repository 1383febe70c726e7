/*
 * Declares one sample of a line result: a Placement with a force IForce and a moment IForce. It
 * also offers sign switching, zero tests, reading one ForceType, rotation, cloning and adding or
 * subtracting another sample.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Common.FileManagement;
using Common.Interfaces.Geometry;
using Domain.DataTransferObject.Enums;

namespace Domain.Models.Dimension.FEMResult

{
    public interface ILineResult : ICloneable<ILineResult>, IObjectRotation<ILineResult>
    {
        double Placement { get; set; }
        IForce Force { get; set; }
        IForce Moment { get; set; }

        ILineResult SwitchSign();
        bool IsZero();
        bool IsZero(int decimalTolerance);

        double GetForceValue(ForceType forceType);

        ILineResult Add(ILineResult force);
        ILineResult Subtract(ILineResult force);
    }
}
