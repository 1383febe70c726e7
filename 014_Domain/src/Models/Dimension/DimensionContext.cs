/*
 * Gathers a whole dimensioning model into one object and turns it into a single
 * DimensionContextDto. The model covers project settings, materials, geometry, loads, marks,
 * supports and results. ConvertToDto reads the project information and the two settings objects
 * directly. It then passes every collection to DtoListConverter, which asks each item to convert
 * itself through its own IDto implementation. Each collection is converted on its own, in the
 * order the initializer lists them, so the context checks no links between collections.
 * Collections may be left null before conversion, but the settings and project information objects
 * may not.
 */
using Common.Models.ProjectInformation;
using Domain.DataTransferObject;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Axis;
using Domain.Models.Dimension.BarShellResult;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Loads.SurfaceLoad;
using Domain.Models.Dimension.LoadCase;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.LoadCombination.LoadCase;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Material.Types;
using Domain.Models.Dimension.Material.Types.CrossLaminatedTimber;
using Domain.Models.Dimension.Material.Types.OrthotropicShell;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Models.Dimension.PointConnections;
using Domain.Models.Dimension.Print;
using Domain.Models.Dimension.ProjectInformation;
using Domain.Models.Dimension.Section;
using Domain.Models.Dimension.SectionMaterial;
using Domain.Models.Dimension.Storey;
using Domain.Models.Dimension.Support;
using Domain.Models.Settings.Eyeshot;
using System.Collections.Generic;
using DtoFEMResult = Domain.DataTransferObject.FEMResult.FEMResultDto;

namespace Domain.Models.Dimension
{
    /// <summary>
    /// Holds the model as interface-typed collections with public setters, so a caller can replace
    /// any list before conversion. Implementing IDto&lt;DimensionContextDto&gt; lets the whole
    /// context convert through the same interface as its items.
    /// </summary>
    public class DimensionContext : IDto<DimensionContextDto>
    {
        public IDefaultProjectInformation DefaultProjectInformation { get; set; }
        public IOtherProjectInformation OtherProjectInformation { get; set; }
        /// <summary>
        /// ConvertToDto casts this to the concrete PrintSettings class, so any other IPrintSettings
        /// implementation makes conversion throw an InvalidCastException.
        /// </summary>
        public IPrintSettings PrintSettings { get; set; }
        /// <summary>
        /// Same rule as PrintSettings: it must be the concrete EyeshotSettings class.
        /// </summary>
        public IEyeshotSettings EyeshotSettings { get; set; }
        /// <summary>
        /// Materials and the typed material lists below are converted independently, each into its
        /// own output list.
        /// </summary>
        public IEnumerable<IMaterial> Materials { get; set; }
        public IEnumerable<IConcrete> Concrete { get; set; }
        public IEnumerable<ISteel> Steel { get; set; }
        public IEnumerable<ITimber> Timber { get; set; }
        public IEnumerable<ICrossLaminatedTimber> CrossLaminatedTimber { get; set; }
        public IEnumerable<ICrossLaminatedTimberLayer> CrossLaminatedTimberLayer { get; set; }
        public IEnumerable<ICrossLaminatedTimberReductionFactors> CrossLaminatedTimberReductionFactors { get; set; }
        public IEnumerable<ICrossLaminatedTimberServiceFactors> CrossLaminatedTimberServiceFactors { get; set; }
        public IEnumerable<IOrthotropicShell> OrthotropicShells { get; set; }
        public IEnumerable<IOrthotropicShellStiffness> OrthotropicShellStiffnesses { get; set; }
        public IEnumerable<IOrthotropicShellStrength> OrthotropicShellStrengths { get; set; }
        public IEnumerable<IOrthotropicShellServiceFactors> OrthotropicShellServiceFactors { get; set; }
        /// <summary>
        /// Geometry, sections and loads follow the same pattern: one DtoListConverter call per
        /// property, with nothing shared between the calls.
        /// </summary>
        public IEnumerable<IGridLine> GridLines { get; set; }
        public IEnumerable<IStorey> Storeys { get; set; }
        public IEnumerable<IEdgeConnection> EdgeConnections { get; set; }
        public IEnumerable<ISection> Sections { get; set; }
        public IEnumerable<ISectionMaterial> SectionMaterials { get; set; }
        public IEnumerable<ILoadCase> LoadCases { get; set; }
        public IEnumerable<ILoadCombinationLoadCase> LoadCombinationLoadCases { get; set; }
        public IEnumerable<ILoadCombination> LoadCombinations { get; set; }
        public IEnumerable<IPointLoad> PointLoads { get; set; }
        public IEnumerable<ILineLoad3D> LineLoads { get; set; }
        public IEnumerable<ISurfaceLoad3D> SurfaceLoads { get; set; }
        public IEnumerable<IElement> Elements { get; set; }
        public IEnumerable<IBarMark> BarMarks { get; set; }
        public IEnumerable<IFictitiousBarMark> FictitiousBarMarks { get; set; }
        public IEnumerable<ICoverMark> CoverMarks { get; set; }
        public IEnumerable<IFictitiousShellMark> FictitiousShellMarks { get; set; }
        public IEnumerable<ISlabMark> SlabMarks { get; set; }
        public IEnumerable<IPanelMark> PanelMarks { get; set; }
        /// <summary>
        /// FEMResults and BarResults hold the same item type and both convert to DtoFEMResult; they
        /// stay apart only because they fill different DTO properties.
        /// </summary>
        public IEnumerable<IFEMResult> FEMResults { get; set; }
        public IEnumerable<IFEMResult> BarResults { get; set; }
        public IEnumerable<IDimensionResult> DimensionResults { get; set; }
        /// <summary>
        /// Cover loads reuse the point and line load types and DTOs of PointLoads and LineLoads,
        /// but they are written to their own DTO lists.
        /// </summary>
        public IEnumerable<IPointLoad> CoverPointLoads { get; set; }
        public IEnumerable<ILineLoad3D> CoverLineLoads { get; set; }
        /// <summary>
        /// LineSupport and PointSupport return themselves from ConvertToDto, so the DTO's support
        /// lists hold the model objects themselves.
        /// </summary>
        public IEnumerable<ILineSupport> LineSupports { get; set; }
        public IEnumerable<IPointSupport> PointSupports { get; set; }
        public IEnumerable<IPointSupportResult> PointSupportResults { get; set; }
        public IEnumerable<IPointConnection> PointConnections { get; set; }
        public IEnumerable<IPointConnectionType> PointConnectionTypes { get; set; }
        public IEnumerable<IBarShellResult> BarShellResults { get; set; }

        /// <summary>
        /// Builds one transfer object from the whole model. Project information is copied field by
        /// field from two sources: Guid and the calculation settings come from
        /// OtherProjectInformation, while Name, Number, DocumentNumber and Description come from
        /// DefaultProjectInformation. Both must be set, as must PrintSettings and EyeshotSettings, or this throws
        /// before any list is converted.
        /// </summary>
        public DimensionContextDto ConvertToDto()
        {
            // Object initializer members run in the order written. Project information, then
            // PrintSettings and EyeshotSettings, are read before any list. An exception from any
            // step, including an item's own conversion partway through a list, discards the whole
            // result.
            return new DimensionContextDto
            {
                ProjectInformation = new DataTransferObject.ProjectInformation.ProjectInformationDto
                {
                    Guid = OtherProjectInformation.Guid,
                    Name = DefaultProjectInformation.Name,
                    Number = DefaultProjectInformation.Number,
                    DocumentNumber = DefaultProjectInformation.DocumentNumber,
                    Description = DefaultProjectInformation.Description,
                    NationalAnnex = OtherProjectInformation.NationalAnnex,
                    SourceSoftware = OtherProjectInformation.SourceSoftware,
                    Solution = OtherProjectInformation.Solution,
                    Method = OtherProjectInformation.Method,
                    ControlledByUser = OtherProjectInformation.ControlledByUser,
                    CompressionZone = OtherProjectInformation.CompressionZone,
                    RedistributionTypeEnum = OtherProjectInformation.RedistributionTypeEnum,
                    ConcreteFabricationSelectedValue = OtherProjectInformation.ConcreteFabricationSelectedValue,
                    ConsequenceClassSelectedValue = OtherProjectInformation.ConsequenceClassSelectedValue,
                    StrengthClassesForConcreteSelectedValue = OtherProjectInformation.StrengthClassesForConcreteSelectedValue,
                    ScopeOfCheckingSelectedValue = OtherProjectInformation.ScopeOfCheckingSelectedValue,
                    ReadTime = OtherProjectInformation.ReadTime,
                    AutomaticRecalculate = OtherProjectInformation.AutomaticRecalculate,
                    AddPointSupportToStruXML = OtherProjectInformation.AddPointSupportToStruXML,
                    AddLineSupportToStruXML = OtherProjectInformation.AddLineSupportToStruXML,
                    AddSurfaceSupportToStruXML = OtherProjectInformation.AddSurfaceSupportToStruXML,
                    IsSimplifiedMaterialModel = OtherProjectInformation.IsSimplifiedMaterialModel,
                    IsCalculated = OtherProjectInformation.IsCalculated,
                },
                PrintSettings = ((PrintSettings)PrintSettings).ConvertToDto(),
                EyeshotSettings = ((EyeshotSettings)EyeshotSettings).ConvertToDto(),
                Materials = DtoListConverter<DataTransferObject.Material.MaterialDto, IMaterial>(Materials),
                Concrete = DtoListConverter<DataTransferObject.Material.Types.ConcreteDto, IConcrete>(Concrete),
                Steel = DtoListConverter<DataTransferObject.Material.Types.SteelDto, ISteel>(Steel),
                Timber = DtoListConverter<DataTransferObject.Material.Types.TimberDto, ITimber>(Timber),
                CrossLaminatedTimber = DtoListConverter<DataTransferObject.Material.Types.CrossLaminatedTimber.CrossLaminatedTimberDto, ICrossLaminatedTimber>(CrossLaminatedTimber),
                CrossLaminatedTimberLayer = DtoListConverter<DataTransferObject.Material.Types.CrossLaminatedTimber.CrossLaminatedTimberLayerDto, ICrossLaminatedTimberLayer>(CrossLaminatedTimberLayer),
                CrossLaminatedTimberReductionFactors = DtoListConverter<DataTransferObject.Material.Types.CrossLaminatedTimber.CrossLaminatedTimberReductionFactorsDto, ICrossLaminatedTimberReductionFactors>(CrossLaminatedTimberReductionFactors),
                CrossLaminatedTimberServiceFactors = DtoListConverter<DataTransferObject.Material.Types.CrossLaminatedTimber.CrossLaminatedTimberServiceFactorsDto, ICrossLaminatedTimberServiceFactors>(CrossLaminatedTimberServiceFactors),
                OrthotropicShells = DtoListConverter<DataTransferObject.Material.Types.OrthotropicShell.OrthotropicShellDto, IOrthotropicShell>(OrthotropicShells),
                OrthotropicShellStiffnesses = DtoListConverter<DataTransferObject.Material.Types.OrthotropicShell.OrthotropicShellStiffnessDto, IOrthotropicShellStiffness>(OrthotropicShellStiffnesses),
                OrthotropicShellStrengths = DtoListConverter<DataTransferObject.Material.Types.OrthotropicShell.OrthotropicShellStrengthDto, IOrthotropicShellStrength>(OrthotropicShellStrengths),
                OrthotropicShellServiceFactors = DtoListConverter<DataTransferObject.Material.Types.OrthotropicShell.OrthotropicShellServiceFactorsDto, IOrthotropicShellServiceFactors>(OrthotropicShellServiceFactors),
                GridLines = DtoListConverter<DataTransferObject.Axis.GridLineDto, IGridLine>(GridLines),
                Storeys = DtoListConverter<DataTransferObject.Storey.StoreyDto, IStorey>(Storeys),
                EdgeConnections = DtoListConverter<DataTransferObject.EdgeConnection.EdgeConnectionDto, IEdgeConnection>(EdgeConnections),
                Sections = DtoListConverter<DataTransferObject.Section.SectionDto, ISection >(Sections),
                SectionMaterials = DtoListConverter<DataTransferObject.SectionMaterial.SectionMaterialDto, ISectionMaterial >(SectionMaterials),
                LoadCases = DtoListConverter<DataTransferObject.LoadCase.LoadCaseDto, ILoadCase>(LoadCases),
                LoadCombinationLoadCases = DtoListConverter<DataTransferObject.LoadCombination.LoadCase.LoadCombinationLoadCaseDto, ILoadCombinationLoadCase>(LoadCombinationLoadCases),
                LoadCombinations = DtoListConverter<DataTransferObject.LoadCombination.LoadCombinationDto, ILoadCombination>(LoadCombinations),
                PointLoads = DtoListConverter<DataTransferObject.Loads.PointLoad.PointLoadDto, IPointLoad>(PointLoads),
                LineLoads = DtoListConverter<DataTransferObject.Loads.LineLoad.LineLoadDto, ILineLoad3D>(LineLoads),
                SurfaceLoads = DtoListConverter<DataTransferObject.Loads.SurfaceLoad.SurfaceLoadDto, ISurfaceLoad3D>(SurfaceLoads),
                Elements = DtoListConverter<DataTransferObject.ElementDefinition.ElementDto, IElement>(Elements),
                BarMarks = DtoListConverter<DataTransferObject.Mark.Bars.BarMarkDto, IBarMark>(BarMarks),
                FictitiousBarMarks = DtoListConverter<DataTransferObject.Mark.Fictitious.FictitiousBarMarkDto, IFictitiousBarMark>(FictitiousBarMarks),
                CoverMarks = DtoListConverter<DataTransferObject.Mark.Covers.CoverMarkDto, ICoverMark>(CoverMarks),
                FictitiousShellMarks = DtoListConverter<DataTransferObject.Mark.Fictitious.FictitiousShellMarkDto, IFictitiousShellMark>(FictitiousShellMarks),
                SlabMarks = DtoListConverter<DataTransferObject.Mark.Slabs.SlabMarkDto, ISlabMark>(SlabMarks),
                PanelMarks = DtoListConverter<DataTransferObject.Mark.Panels.PanelMarkDto, IPanelMark>(PanelMarks),
                FEMResults = DtoListConverter<DtoFEMResult, IFEMResult>(FEMResults),
                BarResults = DtoListConverter<DtoFEMResult, IFEMResult>(BarResults),
                DimensionResults = DtoListConverter<DataTransferObject.DimensionResult.DimensionResultDto, IDimensionResult>(DimensionResults),
                CoverPointLoads = DtoListConverter<DataTransferObject.Loads.PointLoad.PointLoadDto, IPointLoad>(CoverPointLoads),
                CoverLineLoads = DtoListConverter<DataTransferObject.Loads.LineLoad.LineLoadDto, ILineLoad3D>(CoverLineLoads),
                LineSupports = DtoListConverter<DataTransferObject.Support.LineSupportDto, ILineSupport>(LineSupports),
                PointSupports = DtoListConverter<DataTransferObject.Support.PointSupportDto, IPointSupport>(PointSupports),
                PointSupportResults = DtoListConverter<DataTransferObject.DimensionResult.PointSupportResultDto, IPointSupportResult>(PointSupportResults),
                BarShellResults = DtoListConverter<DataTransferObject.BarShellResult.BarShellResultDto, IBarShellResult>(BarShellResults),
                PointConnections = DtoListConverter<DataTransferObject.PointConnections.PointConnectionDto, IPointConnection>(PointConnections),
                PointConnectionTypes = DtoListConverter<DataTransferObject.EdgeConnection.PointConnectionTypeDto, IPointConnectionType>(PointConnectionTypes),
            };
        }

        /// <summary>
        /// Turns one model collection into a new list of DTOs in enumeration order, letting each
        /// item convert itself. T only has to be an IModel at compile time; whether an item can
        /// produce TDto is checked at run time by the cast. For example, two IConcrete items in
        /// Concrete give a List&lt;ConcreteDto&gt; of two entries, first item first.
        /// </summary>
        private static List<TDto> DtoListConverter<TDto, T>(IEnumerable<T> listToConvert) where T : IModel
        {
            // A null collection yields an empty list, the same result as an empty collection, so
            // the DTO never carries a null list for an unset property.
            if (listToConvert == null) return new List<TDto>();
            var list = new List<TDto>();
            // The source is enumerated exactly once here, so a lazy query behind the property runs
            // at conversion time.
            foreach (var item in listToConvert)
            {
                // Each item must implement IDto<TDto> for the exact TDto requested, or the cast
                // throws InvalidCastException and the whole ConvertToDto fails. A null item throws
                // as well. Where an item's ConvertToDto returns the item itself, the list holds
                // the model object rather than a copy.
                list.Add(((IDto<TDto>)item).ConvertToDto());
            }
            // The result is always a new List, never the source collection, even when the source
            // is already a list of DTOs.
            return list;
        }
    }
}
