/*
 * Stores the project's identity text, its calculation choices as enums and a set of flags; each
 * property is plain and unvalidated, so strings may be null and a new instance has every flag
 * false.
 */
using System;
using Common.Enum;
using Domain.DataTransferObject.Enums;

namespace Domain.DataTransferObject.ProjectInformation
{
    /// <summary>
    /// The project details and calculation settings stored in the project file.
    /// </summary>
    public class ProjectInformationDto
    {
        public Guid Guid { get; set; }
        public string Name { get; set; }
        public string Number { get; set; }
        public string DocumentNumber { get; set; }
        public string Description { get; set; }
        public NationalAnnexEnum NationalAnnex { get; set; }
        public string SourceSoftware { get; set; }
        public string ControlledByUser { get; set; }
        public MethodEnum Method { get; set; }
        public SolutionEnum Solution { get; set; }
        public CompressionZoneEnum CompressionZone { get; set; }
        public RedistributionTypeEnum RedistributionTypeEnum { get; set; }
        public ConcreteFabricationEnum ConcreteFabricationSelectedValue { get; set; }
        public ConsequenceClassEnum ConsequenceClassSelectedValue { get; set; }
        public StrengthClassesForConcreteEnum StrengthClassesForConcreteSelectedValue { get; set; }
        public ScopeOfCheckingEnum ScopeOfCheckingSelectedValue { get; set; }
        /// <summary>
        /// A new instance holds DateTime.MinValue here until a time is set.
        /// </summary>
        public DateTime ReadTime { get; set; }
        public bool AutomaticRecalculate { get; set; }
        /// <summary>
        /// Three separate flags, one each for point, line and surface supports; any combination may
        /// be set.
        /// </summary>
        public bool AddPointSupportToStruXML { get; set; }
        public bool AddLineSupportToStruXML { get; set; }
        public bool AddSurfaceSupportToStruXML { get; set; }
        public bool IsSimplifiedMaterialModel { get; set; }
        /// <summary>
        /// Stored as a plain flag; this class does not reset it when other properties change.
        /// </summary>
        public bool IsCalculated { get; set; }
    }
}
