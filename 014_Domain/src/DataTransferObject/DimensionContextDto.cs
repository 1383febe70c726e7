/*
 * Holds a whole project as plain settable properties: three settings objects, then one flat list
 * per kind of object, with no logic of its own. Objects in different lists point at each other by
 * Guid rather than by reference. For example, a material's MaterialPropertyGuid names an entry in
 * Concrete, Steel or another type list, and a point connection's PointConnectionType names an
 * entry in PointConnectionTypes. Apart from EyeshotSettings, every property starts null, so code
 * that fills or reads this object has to set or null-check each list.
 */
using System.Collections.Generic;

namespace Domain.DataTransferObject
{
    /// <summary>
    /// The whole project as it is written to and read from a project file (.pfp/.prefab): the
    /// project information and settings, then one list per kind of model object.
    /// </summary>
    public class DimensionContextDto
    {
        /// <summary>
        /// Both this and PrintSettings start null; only EyeshotSettings below gets a default
        /// instance.
        /// </summary>
        public ProjectInformation.ProjectInformationDto ProjectInformation { get; set; }
        public Print.PrintSettingsDto PrintSettings { get; set; }
        /// <summary>
        /// Starts as a default instance, so a file written without the 3D view settings still
        /// reads (the converter builds its settings from this without a null check).
        /// </summary>
        public Eyeshot.EyeshotSettingsDto EyeshotSettings { get; set; } = new Eyeshot.EyeshotSettingsDto();
        /// <summary>
        /// Each MaterialDto carries a MaterialType and a MaterialPropertyGuid; the material's
        /// values sit in the list for that type (Concrete, Steel, Timber and so on), found by that
        /// Guid.
        /// </summary>
        public List<DataTransferObject.Material.MaterialDto> Materials { get; set; }
        public List<DataTransferObject.Material.Types.ConcreteDto> Concrete { get; set; }
        public List<DataTransferObject.Material.Types.SteelDto> Steel { get; set; }
        public List<DataTransferObject.Material.Types.TimberDto> Timber { get; set; }
        /// <summary>
        /// The cross-laminated timber layers, reduction factors and service factors are kept as
        /// separate flat lists beside CrossLaminatedTimber rather than nested inside it; the four
        /// orthotropic shell lists are laid out the same way.
        /// </summary>
        public List<DataTransferObject.Material.Types.CrossLaminatedTimber.CrossLaminatedTimberDto> CrossLaminatedTimber { get; set; }
        public List<DataTransferObject.Material.Types.CrossLaminatedTimber.CrossLaminatedTimberLayerDto> CrossLaminatedTimberLayer { get; set; }
        public List<DataTransferObject.Material.Types.CrossLaminatedTimber.CrossLaminatedTimberReductionFactorsDto> CrossLaminatedTimberReductionFactors { get; set; }
        public List<DataTransferObject.Material.Types.CrossLaminatedTimber.CrossLaminatedTimberServiceFactorsDto> CrossLaminatedTimberServiceFactors { get; set; }
        public List<DataTransferObject.Material.Types.OrthotropicShell.OrthotropicShellDto> OrthotropicShells { get; set; }
        public List<DataTransferObject.Material.Types.OrthotropicShell.OrthotropicShellStiffnessDto> OrthotropicShellStiffnesses { get; set; }
        public List<DataTransferObject.Material.Types.OrthotropicShell.OrthotropicShellStrengthDto> OrthotropicShellStrengths { get; set; }
        public List<DataTransferObject.Material.Types.OrthotropicShell.OrthotropicShellServiceFactorsDto> OrthotropicShellServiceFactors { get; set; }
        public List<DataTransferObject.Axis.GridLineDto> GridLines { get; set; }
        public List<DataTransferObject.Storey.StoreyDto> Storeys { get; set; }
        public List<DataTransferObject.EdgeConnection.EdgeConnectionDto> EdgeConnections { get; set; }
        public List<DataTransferObject.Section.SectionDto> Sections { get; set; }
        /// <summary>
        /// Each SectionMaterialDto joins a SectionGuid to a MaterialGuid, so a section's material
        /// is found through this list; SectionDto itself holds only a MaterialType.
        /// </summary>
        public List<DataTransferObject.SectionMaterial.SectionMaterialDto> SectionMaterials { get; set; }
        public List<DataTransferObject.LoadCase.LoadCaseDto> LoadCases { get; set; }
        public List<DataTransferObject.LoadCombination.LoadCase.LoadCombinationLoadCaseDto> LoadCombinationLoadCases { get; set; }
        public List<DataTransferObject.LoadCombination.LoadCombinationDto> LoadCombinations { get; set; }
        public List<DataTransferObject.Loads.PointLoad.PointLoadDto> PointLoads { get; set; }
        public List<DataTransferObject.Loads.LineLoad.LineLoadDto> LineLoads { get; set; }
        public List<DataTransferObject.Loads.SurfaceLoad.SurfaceLoadDto> SurfaceLoads { get; set; }
        public List<DataTransferObject.ElementDefinition.ElementDto> Elements { get; set; }
        public List<DataTransferObject.Mark.Bars.BarMarkDto> BarMarks { get; set; }
        public List<DataTransferObject.Mark.Fictitious.FictitiousBarMarkDto> FictitiousBarMarks { get; set; }
        public List<DataTransferObject.Mark.Covers.CoverMarkDto> CoverMarks { get; set; }
        public List<DataTransferObject.Mark.Fictitious.FictitiousShellMarkDto> FictitiousShellMarks { get; set; }
        public List<DataTransferObject.Mark.Slabs.SlabMarkDto> SlabMarks { get; set; }
        public List<DataTransferObject.Mark.Panels.PanelMarkDto> PanelMarks { get; set; }
        public List<FEMResult.FEMResultDto> FEMResults { get; set; }
        /// <summary>
        /// BarResults uses the same FEMResultDto type as FEMResults; the two sets are told apart
        /// only by which property holds them.
        /// </summary>
        public List<FEMResult.FEMResultDto> BarResults { get; set; }
        public List<DataTransferObject.DimensionResult.DimensionResultDto> DimensionResults { get; set; }
        /// <summary>
        /// Cover loads reuse PointLoadDto and LineLoadDto but are stored apart from PointLoads and
        /// LineLoads, so code reading one pair of lists does not see the other.
        /// </summary>
        public List<DataTransferObject.Loads.PointLoad.PointLoadDto> CoverPointLoads { get; set; }
        public List<DataTransferObject.Loads.LineLoad.LineLoadDto> CoverLineLoads { get; set; }
        public List<DataTransferObject.Support.LineSupportDto> LineSupports { get; set; }
        public List<DataTransferObject.Support.PointSupportDto> PointSupports { get; set; }
        public List<DataTransferObject.DimensionResult.PointSupportResultDto> PointSupportResults { get; set; }
        public List<DataTransferObject.BarShellResult.BarShellResultDto> BarShellResults { get; set; }
        public List<DataTransferObject.PointConnections.PointConnectionDto> PointConnections { get; set; }
        /// <summary>
        /// PointConnectionTypeDto comes from the EdgeConnection namespace; the PointConnectionType
        /// Guid of each PointConnectionDto names an entry here.
        /// </summary>
        public List<DataTransferObject.EdgeConnection.PointConnectionTypeDto> PointConnectionTypes { get; set; }
    }
}
