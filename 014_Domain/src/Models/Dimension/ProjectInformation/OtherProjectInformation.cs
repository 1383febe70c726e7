/*
 * OtherProjectInformation is a plain property bag of project-level options, with no behaviour of
 * its own. It covers the calculation method, solution, concrete class and fabrication, and whether
 * supports and loads are added to StruXML. Initializers set the starting values. ReadTime takes
 * the local clock time at the moment of construction. The three support flags and IsCalculated
 * start false, while load assignment, automatic recalculation and the simplified material model
 * start true. CompressionZone, RedistributionTypeEnum and NationalAnnex take their enum type
 * defaults.
 */
using System;
using Common.Enum;
using Domain.DataTransferObject.Enums;

namespace Domain.Models.Dimension.ProjectInformation
{
    public class OtherProjectInformation : IOtherProjectInformation, IModel
    {
        public Guid Guid { get; set; }
        public string SourceSoftware { get; set; }
        public string ControlledByUser { get; set; }
        public MethodEnum Method { get; set; } = MethodEnum.BasedOnFEMDesign;
        public CompressionZoneEnum CompressionZone { get; set; }
        public SolutionEnum Solution { get; set; } = SolutionEnum.PlasticCompressionZones;
        public ConcreteFabricationEnum ConcreteFabricationSelectedValue { get; set; } = ConcreteFabricationEnum.Prefabricated;
        public RedistributionTypeEnum RedistributionTypeEnum { get; set; }
        public ConsequenceClassEnum ConsequenceClassSelectedValue { get; set; } = ConsequenceClassEnum.MediumConsequenceClass;
        public StrengthClassesForConcreteEnum StrengthClassesForConcreteSelectedValue { get; set; } = StrengthClassesForConcreteEnum.C35C45;
        public ScopeOfCheckingEnum ScopeOfCheckingSelectedValue { get; set; } = ScopeOfCheckingEnum.Normal;
        public NationalAnnexEnum NationalAnnex { get; set; }
        /// <summary>
        /// DateTime.Now is evaluated once, when the object is created, and gives local time, not
        /// UTC.
        /// </summary>
        public DateTime ReadTime { get; set; } = DateTime.Now;
        public bool IsCalculated { get; set; }

        public bool AddPointSupportToStruXML { get; set; }
        public bool AddLineSupportToStruXML { get; set; }
        public bool AddSurfaceSupportToStruXML { get; set; }

        public bool AssignLoadsStruXML { get; set; } = true;
        public bool AutomaticRecalculate { get; set; } = true;
        public bool IsSimplifiedMaterialModel { get; set; } = true;
    }
}
