/*
 * Defines a bar mark on top of the inherited physical alignment. It adds a section type with start
 * and end section Guids, one edge, tension and compression limit lists, and end conditions at both
 * ends.
 */
using Common.DataModels;
using Domain.DataModels;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.GeometryParts;
using Domain.DataTransferObject.Stiffness;
using System;
using System.Collections.Generic;
using Point2D = Common.Geometry.Point2D;

namespace Domain.DataTransferObject.Mark.Bars
{
    public class BarMarkDto : ElementMarkPhysicalDto
    {
        public SectionType SectionType { get; set; }
        public Guid StartSection { get; set; }
        public Guid EndSection { get; set; }
        public EdgeDto Edge { get; set; }
        public IList<TrussPlasticLimitDto> TensionLimit { get; set; }
        public IList<TrussPlasticLimitDto> CompressionLimit { get; set; }
        /// <summary>
        /// Qualified by its namespace because the file has no using directive for EndConditions.
        /// </summary>
        public EndConditions.EndConditionDto StartEndCondition { get; set; }
        public EndConditions.EndConditionDto EndEndCondition { get; set; }
    }
}
