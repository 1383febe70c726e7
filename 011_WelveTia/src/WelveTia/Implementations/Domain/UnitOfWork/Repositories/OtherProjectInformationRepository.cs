/*
 * Holds one project's settings in fields. UpdateAllOtherProjectInformation copies them in from an
 * IOtherProjectInformation, individual setters change them one at a time, and
 * GetAllOtherProjectInformation copies them back out into a new object. When the incoming object
 * has no Solution or Method, both are derived from its legacy compression zone and redistribution
 * type. Setting the solution through SetSolutionEnum can also rebind the plastic optimization
 * services in the IoC kernel.
 */
using System;
using Common;
using Common.Enum;
using Common.InversionOfControl.Base;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.ProjectInformation;
using Domain.UnitOfWork.Repository;
using PREFAB.PlasticOptimization.Dialog;

namespace WelveTia.Implementations.Domain.UnitOfWork.Repositories
{
    public class OtherProjectInformationRepository : IOtherProjectInformationRepository
    {
        protected Guid Guid;
        protected string? SourceSoftware;
        protected DateTime ReadTime;
        protected string? ControlledByUser;
        protected SolutionEnum Solution;
        protected MethodEnum Method;
        protected NationalAnnexEnum NationalAnnex;
        protected bool AssignLoadsStruXML;
        protected bool AutomaticRecalculate;
        protected bool IsCalculated;
        protected bool AddPointSupportToStruXML;
        protected bool AddLineSupportToStruXML;
        protected bool AddSurfaceSupportToStruXML;
        protected bool IsSimplifiedMaterialModel = true;

        public OtherProjectInformationRepository()
        {
            // Passing null makes the update start from a fresh OtherProjectInformation, so every
            // field takes that object's defaults.
            UpdateAllOtherProjectInformation(null);
        }

        public void UpdateAllOtherProjectInformation(
            IOtherProjectInformation? otherProjectInformation,
            bool isSameFile = false)
        {
            // For the same file, only ReadTime is refreshed. The argument is ignored and every
            // other field keeps its value.
            if(isSameFile)
            {
                ReadTime = DateTime.Now;
                return;
            }

            otherProjectInformation ??= new OtherProjectInformation();

            // Fix for single element is loaded==default values for reading in PREFAB 18.2->25
            if (otherProjectInformation.Solution == SolutionEnum.None ||
                otherProjectInformation.Method == MethodEnum.None)
            {
                // Compression zone and redistribution type previously
                (MethodEnum method, SolutionEnum solution)
                    = OldTypeVersion25(otherProjectInformation.CompressionZone, otherProjectInformation.RedistributionTypeEnum);
                otherProjectInformation.Solution = solution;
                otherProjectInformation.Method = method;
            }
            Guid = otherProjectInformation.Guid;
            SourceSoftware = otherProjectInformation.SourceSoftware;
            ControlledByUser = otherProjectInformation.ControlledByUser;
            // The field is assigned directly, not through SetSolutionEnum, so an update never
            // rebinds the IoC services.
            Solution = otherProjectInformation.Solution;
            Method = otherProjectInformation.Method;
            NationalAnnex = otherProjectInformation.NationalAnnex;
            // ReadTime always comes from the clock, never from the incoming object.
            ReadTime = DateTime.Now;
            AssignLoadsStruXML = otherProjectInformation.AssignLoadsStruXML;
            AutomaticRecalculate = otherProjectInformation.AutomaticRecalculate;
            IsCalculated = otherProjectInformation.IsCalculated;
            AddPointSupportToStruXML = otherProjectInformation.AddPointSupportToStruXML;
            AddLineSupportToStruXML = otherProjectInformation.AddLineSupportToStruXML;
            AddSurfaceSupportToStruXML = otherProjectInformation.AddSurfaceSupportToStruXML;
            IsSimplifiedMaterialModel = otherProjectInformation.IsSimplifiedMaterialModel;
        }
        public bool GetIsCalculated()
        {
            return IsCalculated;
        }

        /// <summary>
        /// Every method other than BasedOnFEMDesign counts as plastic optimized, including None.
        /// </summary>
        public bool IsPlasticOptimized()
        {
            if (Method == MethodEnum.BasedOnFEMDesign)
            {
                return false;
            }
            return true;
        }

        public IOtherProjectInformation GetAllOtherProjectInformation()
        {
            // Each call builds a new object, so later setter calls do not change a snapshot
            // already handed out.
            return new OtherProjectInformation
            {
                Guid = GetGuid(),
                SourceSoftware = GetSourceSoftware(),
                ControlledByUser = GetControlledByUser(),
                Solution = GetSolutionEnum(),
                Method = GetMethodEnum(),
                NationalAnnex = GetNationalAnnex(),
                ReadTime = GetReadTime(),
                AssignLoadsStruXML = GetAssignLoadToStruXML(),
                AddPointSupportToStruXML = GetAddPointSupportToStruXML(),
                AddLineSupportToStruXML = GetAddLineSupportToStruXML(),
                AddSurfaceSupportToStruXML = GetAddSurfaceSupportToStruXML(),
                IsSimplifiedMaterialModel = GetIsSimplifiedMaterialModel(),
                AutomaticRecalculate = GetAutomaticRecalculate(),
                IsCalculated = GetIsCalculated()
            };
        }

        public Guid GetGuid() => Guid;
        public string? GetSourceSoftware() => SourceSoftware;
        public string? GetControlledByUser() => ControlledByUser;
        public MethodEnum GetMethodEnum() => Method;
        public SolutionEnum GetSolutionEnum() => Solution;

        public NationalAnnexEnum GetNationalAnnex() => NationalAnnex;
        
        public DateTime GetReadTime() => ReadTime;
        public bool GetAssignLoadToStruXML() => AssignLoadsStruXML;
        public bool GetAddPointSupportToStruXML() => AddPointSupportToStruXML;
        public bool GetAddLineSupportToStruXML() => AddLineSupportToStruXML;
        public bool GetAddSurfaceSupportToStruXML() => AddSurfaceSupportToStruXML;
        public bool GetAutomaticRecalculate() => AutomaticRecalculate;
        public void SetGuid(Guid guid) => Guid = guid;
        public void SetIsCalculated(bool isCalculatedInPREFAB) => IsCalculated = isCalculatedInPREFAB;
        public void SetSourceSoftware(string? sourceSoftware) => SourceSoftware = sourceSoftware;
        public void SetControlledByUser(string? controlledByUser) => ControlledByUser = controlledByUser;
        public void SetMethodEnum(MethodEnum method) => Method = method;
        public void SetSolutionEnum(SolutionEnum solution)
        {
            // Only FullStructure and PerStorey rebind the progress dialog and optimizer to their
            // mode-specific types. The other values leave whatever bindings were set last. For
            // example, a switch from FullStructure to ElasticCompressionZones keeps the full-model
            // bindings.
            switch (solution)
            {
                case SolutionEnum.FullStructure:
                    IoC.Kernel.Rebind<IPlasticDialogOptimizationProgress>().To<PlasticDialogOptimizeFullModelMode>();
                    IoC.Kernel.Rebind<PREFAB.PlasticOptimization.OptimizationModes.IOptimizeModel>().To<PREFAB.PlasticOptimization.OptimizationModes.OptimizeFullModelMode>();
                    break;
                case SolutionEnum.PerStorey:
                    IoC.Kernel.Rebind<IPlasticDialogOptimizationProgress>().To<PlasticDialogStoreyMode>();
                    IoC.Kernel.Rebind<PREFAB.PlasticOptimization.OptimizationModes.IOptimizeModel>().To<PREFAB.PlasticOptimization.OptimizationModes.OptimizeByStoreyMode>();
                    break;
                case SolutionEnum.None:
                case SolutionEnum.ElasticCompressionZones:
                case SolutionEnum.PlasticCompressionZones:
                default:
                    break;
            }
            Solution = solution;
        }

        public void SetNationalAnnex(NationalAnnexEnum nationalAnnexEnum) => NationalAnnex = nationalAnnexEnum;
        public void SetReadTime(DateTime readTime) => ReadTime = readTime;
        public void SetAssignLoadToStruXML(bool value) => AssignLoadsStruXML = value;
        public void SetAddPointSupportToStruXML(bool value) => AddPointSupportToStruXML = value;
        public void SetAddLineSupportToStruXML(bool value) => AddLineSupportToStruXML = value;
        public void SetAddSurfaceSupportToStruXML(bool value) => AddSurfaceSupportToStruXML = value;
        public bool GetIsSimplifiedMaterialModel() => IsSimplifiedMaterialModel;
        public void SetIsSimplifiedMaterialModel(bool value) => IsSimplifiedMaterialModel = value;

        public void SetAutomaticRecalculate(bool value) => AutomaticRecalculate = value;
        
        /// <summary>
        /// The checks run in order, so an ElasticityClass compression zone wins regardless of the
        /// redistribution type. For example, a non-elastic zone with FEMDesign redistribution maps
        /// to (BasedOnFEMDesign, PlasticCompressionZones).
        /// </summary>
        private static (MethodEnum method, SolutionEnum solution) OldTypeVersion25(CompressionZoneEnum compressionZone, RedistributionTypeEnum redistributionType)
        {
            if (compressionZone == CompressionZoneEnum.ElasticityClass)
            {
                return new ValueTuple<MethodEnum, SolutionEnum>(MethodEnum.BasedOnFEMDesign, SolutionEnum.ElasticCompressionZones);
            }

            if (redistributionType == RedistributionTypeEnum.FEMDesign)
            {
                return new ValueTuple<MethodEnum, SolutionEnum>(MethodEnum.BasedOnFEMDesign, SolutionEnum.PlasticCompressionZones);
            }

            if (redistributionType == RedistributionTypeEnum.PlasticOptimized)
            {
                return new ValueTuple<MethodEnum, SolutionEnum>(MethodEnum.PrefabPlasticRedistribution, SolutionEnum.FullStructure);
            }

            // Any redistribution type other than FEMDesign or PlasticOptimized falls through to
            // per-storey PREFAB redistribution.
            return new ValueTuple<MethodEnum, SolutionEnum>(MethodEnum.PrefabPlasticRedistribution, SolutionEnum.PerStorey);
        }
    }
}
