/*
 * Holds project-level metadata and calculation options as an IModel. It carries the source
 * software and controlling-user strings, a block of enum-typed design settings such as method,
 * solution, national annex and consequence class, and the time the project was read. Boolean
 * switches cover recalculation state, whether results are calculated, and which supports go into
 * StruXML output.
 */
using System;
using Common;
using Common.Enum;
using Domain.DataTransferObject.Enums;

namespace Domain.Models.Dimension.ProjectInformation
{
    public interface IOtherProjectInformation :  IModel
    {
        string SourceSoftware { get; set; }

        string ControlledByUser { get; set; }

        #region Advanced Settings

    MethodEnum Method { get; set; }

    SolutionEnum Solution { get; set; }

    CompressionZoneEnum CompressionZone { get; set; }
    
    RedistributionTypeEnum RedistributionTypeEnum { get; set; }

    /// <summary>
    /// Qualified with Common.Enum so the type resolves there, whatever the other imported enum
    /// namespaces contain.
    /// </summary>
    Common.Enum.NationalAnnexEnum NationalAnnex { get; set; }

    ConcreteFabricationEnum ConcreteFabricationSelectedValue { get; set; }

    ConsequenceClassEnum ConsequenceClassSelectedValue { get; set; }

    StrengthClassesForConcreteEnum StrengthClassesForConcreteSelectedValue { get; set; }

    ScopeOfCheckingEnum ScopeOfCheckingSelectedValue { get; set; }

    #endregion

    DateTime ReadTime { get; set; }

    // Results

    bool AssignLoadsStruXML { get; set; }

    bool AutomaticRecalculate { get; set; }

    bool IsCalculated { get; set; }

    bool AddPointSupportToStruXML { get; set; }

    bool AddLineSupportToStruXML { get; set; }

    bool AddSurfaceSupportToStruXML { get; set; }

    bool IsSimplifiedMaterialModel { get; set; }
    }
}
