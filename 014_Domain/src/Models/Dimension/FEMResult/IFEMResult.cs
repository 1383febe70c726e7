/*
 * Declares the result along one line of one element under one load combination, stored as a list
 * of ILineResult samples. Its methods read values per ForceType and compute resultants and
 * moments, either over the whole line or between bounds with extra end forces and moments. It can
 * also cut out part of the line and convert to line loads or to an IDimensionResult, the type the
 * dimension selectors take in.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Common.FileManagement;
using Common.Geometry;
using Common.Interfaces.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Loads.LineLoad;

namespace Domain.Models.Dimension.FEMResult
{
    public interface IFEMResult : IModel, ICloneable<IFEMResult>, IObjectRotation<IFEMResult>
    {
        IList<ILineResult> LineResults { get; set; }

        Guid LoadCombinationGuid { get; set; }
        Guid ElementGuid { get; set; }
        int LineIndex { get; set; }
        double Length { get; set; }
        bool MovingLocal { get; set; }

        /// <summary>
        /// Needs a Line3D and a Quaternion from the caller, because the result itself holds no
        /// geometry apart from Length.
        /// </summary>
        List<ILineLoad3D> ToLineLoads(Line3D line, Quaternion quaternion);

        IEnumerable<double> GetForceValues(ForceType forceType);

        /// <summary>
        /// Takes flags for whether tension and compression are allowed, alongside the ForceType.
        /// </summary>
        double AbsMax(ForceType forceType, bool isTensionAllowed, bool isCompressionAllowed);
        double Resultant(ForceType forceType);
        /// <summary>
        /// The short overload takes only a ForceType. The long one adds bounds x1 and x2 and
        /// optional left and right forces, which default to 0.
        /// </summary>
        double Resultant(ForceType forceType, double x1, double x2, double addForceLeft = 0, double addForceRight = 0);
        /// <summary>
        /// Takes bounds y1 and y2 with optional addForceRight, addMomentLeft and addMomentRight,
        /// which default to 0. It has no addForceLeft.
        /// </summary>
        double ResultantMoment(ForceType forceType, double y1, double y2, double addForceRight = 0, double addMomentLeft = 0, double addMomentRight = 0);
        double ResultantMoment(ForceType forceType);

        /// <summary>
        /// These six methods share one parameter list: ForceType, bounds y1 and y2, and added left
        /// and right forces and moments. All of these are required here.
        /// </summary>
        double TrapezeLeft(ForceType forceType, double y1, double y2, double addForceLeft, double addForceRight, double addMomentLeft, double addMomentRight);
        double TrapezeRight(ForceType forceType, double y1, double y2, double addForceLeft, double addForceRight, double addMomentLeft, double addMomentRight);
        double ElasticLeft(ForceType forceType, double y1, double y2, double addForceLeft, double addForceRight, double addMomentLeft, double addMomentRight);
        double ElasticRight(ForceType forceType, double y1, double y2, double addForceLeft, double addForceRight, double addMomentLeft, double addMomentRight);
        double Plastic(ForceType forceType, double y1, double y2, double addForceLeft, double addForceRight, double addMomentLeft, double addMomentRight);
        double Eccentricity(ForceType forceType, double y1, double y2, double addForceLeft, double addForceRight, double addMomentLeft, double addMomentRight);
        bool PosNeg(ForceType forceType, double y1, double y2);

        /// <summary>
        /// Takes start and end positions and an oppositeDirection flag, and returns a separate
        /// IFEMResult.
        /// </summary>
        IFEMResult FEMResultToFEMResultByElement(double start, double end, bool oppositeDirection);

        LoadDirections GetLoadDirections();
        IDimensionResult ToDimensionResult();
    }
}
