/*
 * Defines two marks whose stiffness values sit directly on the mark, with no material Guid. The
 * first is a bar with four stiffnesses, a unit mass, one edge and end conditions. The second is a
 * shell built on CoverMarkDto with a density and membrane, flexural and shear stiffness objects.
 */
using Common.DataModels;
using Domain.DataTransferObject.EndConditions;
using Domain.DataTransferObject.GeometryParts;
using Domain.DataTransferObject.Mark.Covers;
using Domain.DataTransferObject.Stiffness;
using System;

namespace Domain.DataTransferObject.Mark.Fictitious
{
    public class FictitiousBarMarkDto : ElementMarkDto
    {
        public Double NormalStiffness { get; set; }
        public Double FirstAxisBendingStiffness { get; set; }
        public Double SecondAxisBendingStiffness { get; set; }
        public Double RotationStiffness { get; set; }
        public Double UnitMass { get; set; }
        public EdgeDto Edge { get; set; }
        public EndConditionDto StartEndCondition { get; set; }
        public EndConditionDto EndEndCondition { get; set; }
    }

    /// <summary>
    /// Inherits geometry, alignment, thickness and span direction from CoverMarkDto. T1, T2, Alfa1
    /// and Alfa2 are plain doubles that stay at zero unless set.
    /// </summary>
    public class FictitiousShellMarkDto : CoverMarkDto
    {
        public Double Density { get; set; }
        public MatrixStiffnessFEMDto MembraneStiffness { get; set; }
        public MatrixStiffnessFEMDto FlexuralStiffness { get; set; }
        public ShearStiffnessFEMDto ShearStiffness { get; set; }
        public Double T1 { get; set; }
        public Double T2 { get; set; }
        public Double Alfa1 { get; set; }
        public Double Alfa2 { get; set; }
    }
}
