/*
 * Builds a domain DimensionContext from a DimensionContextDto in a single call.
 * ConvertDtoToContext turns each DTO collection into a new list of domain objects by passing every
 * DTO element to the matching domain constructor. It also splits the DTO's project information
 * into two domain objects through the two private helpers. No state is kept between calls, so one
 * converter can serve any number of conversions in any order. The viewerMode flag reaches only the
 * construction of the default project information and has no effect on the other collections.
 */
using Domain.DataTransferObject;
using Domain.Models.Dimension;
using System;
using System.Linq;
using Domain.Converter;
using Domain.Models.Dimension.Axis;
using Domain.Models.Dimension.Storey;
using Domain.Models.Dimension.LoadCase;
using Domain.Models.Dimension.LoadCombination.LoadCase;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.SurfaceLoad;
using Domain.Models.Dimension.Section;
using Domain.Models.Dimension.SectionMaterial;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.BarShellResult;
using Domain.Models.Dimension.PointConnections;
using Domain.Models.Dimension.Support;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.Print;
using Domain.Models.Dimension.ProjectInformation;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Material.Types;
using Domain.Models.Dimension.Material.Types.CrossLaminatedTimber;
using Domain.Models.Dimension.Material.Types.OrthotropicShell;
using Domain.Models.Dimension.LoadCombination;
using Common.Models.ProjectInformation;
using Domain.Models.Settings.Eyeshot;
using ProjectInformationDto = Domain.DataTransferObject.ProjectInformation.ProjectInformationDto;

namespace PREFAB.Implementations.Converter
{
    /// <summary>
    /// Stateless implementation of IDataTransferObjectConverter: it declares no fields, so a result
    /// depends only on the arguments, apart from the Guid that is generated fresh for the default
    /// project information on each call.
    /// </summary>
    public class DataTransferObjectConverter : IDataTransferObjectConverter
    {
        /// <summary>
        /// Returns a fully populated context from one expression, and nothing is converted lazily
        /// because every projection ends in ToList. Items added to or removed from the DTO
        /// collections afterwards therefore do not change the returned lists, and each list keeps
        /// the source order and element count. If dto is null, or any of its collections is null,
        /// the call throws, since Select rejects a null source, and no context is produced.
        /// Example: a DTO with three Storeys and an empty GridLines collection yields a context
        /// with three Storey objects and an empty GridLines list.
        /// </summary>
        public DimensionContext ConvertDtoToContext(DimensionContextDto dto, bool viewerMode)
        {
            // Object initializer assignments run in the order written, so project information is
            // converted first and the collections after, and an exception in any constructor
            // aborts the whole conversion. Several targets reuse a domain type: FEMResults and
            // BarResults are both built as FEMResult from FEMResultDto, CoverPointLoads share
            // PointLoad with PointLoads, and CoverLineLoads share LineLoad3D with LineLoads. Code
            // reading the context must tell these apart by the property they sit in, not by their
            // type. Line and surface loads are created as the LineLoad3D and SurfaceLoad3D types.
            return new DimensionContext {
                DefaultProjectInformation = DefaultProjectInformation(dto.ProjectInformation, viewerMode),
                OtherProjectInformation = OtherProjectInformation(dto.ProjectInformation),

                PrintSettings = new PrintSettings(dto.PrintSettings),
                EyeshotSettings = new EyeshotSettings(dto.EyeshotSettings),
                Materials = dto.Materials.Select((global::Domain.DataTransferObject.Material.MaterialDto materialDto) => new Material(materialDto)).ToList(),
                Concrete = dto.Concrete.Select((global::Domain.DataTransferObject.Material.Types.ConcreteDto concreteDto) => new Concrete(concreteDto)).ToList(),
                Steel = dto.Steel.Select((global::Domain.DataTransferObject.Material.Types.SteelDto steelDto) => new Steel(steelDto)).ToList(),
                Timber = dto.Timber.Select((global::Domain.DataTransferObject.Material.Types.TimberDto timberDto) => new Timber(timberDto)).ToList(),
                CrossLaminatedTimber = dto.CrossLaminatedTimber.Select((global::Domain.DataTransferObject.Material.Types.CrossLaminatedTimber.CrossLaminatedTimberDto crossLaminatedTimberDto) => new CrossLaminatedTimber(crossLaminatedTimberDto)).ToList(),
                CrossLaminatedTimberLayer = dto.CrossLaminatedTimberLayer.Select((global::Domain.DataTransferObject.Material.Types.CrossLaminatedTimber.CrossLaminatedTimberLayerDto crossLaminatedTimberLayerDto) => new CrossLaminatedTimberLayer(crossLaminatedTimberLayerDto)).ToList(),
                CrossLaminatedTimberReductionFactors = dto.CrossLaminatedTimberReductionFactors.Select((global::Domain.DataTransferObject.Material.Types.CrossLaminatedTimber.CrossLaminatedTimberReductionFactorsDto crossLaminatedTimberReductionFactorsDto) => new CrossLaminatedTimberReductionFactors(crossLaminatedTimberReductionFactorsDto)).ToList(),
                CrossLaminatedTimberServiceFactors = dto.CrossLaminatedTimberServiceFactors.Select((global::Domain.DataTransferObject.Material.Types.CrossLaminatedTimber.CrossLaminatedTimberServiceFactorsDto crossLaminatedTimberServiceFactorsDto) => new CrossLaminatedTimberServiceFactors(crossLaminatedTimberServiceFactorsDto)).ToList(),
                OrthotropicShells = dto.OrthotropicShells.Select((global::Domain.DataTransferObject.Material.Types.OrthotropicShell.OrthotropicShellDto orthotropicShellDto) => new OrthotropicShell(orthotropicShellDto)).ToList(),
                OrthotropicShellStiffnesses = dto.OrthotropicShellStiffnesses.Select((global::Domain.DataTransferObject.Material.Types.OrthotropicShell.OrthotropicShellStiffnessDto orthotropicShellStiffnessDto) => new OrthotropicShellStiffness(orthotropicShellStiffnessDto)).ToList(),
                OrthotropicShellStrengths = dto.OrthotropicShellStrengths.Select((global::Domain.DataTransferObject.Material.Types.OrthotropicShell.OrthotropicShellStrengthDto orthotropicShellStrengthDto) => new OrthotropicShellStrength(orthotropicShellStrengthDto)).ToList(),
                OrthotropicShellServiceFactors = dto.OrthotropicShellServiceFactors.Select((global::Domain.DataTransferObject.Material.Types.OrthotropicShell.OrthotropicShellServiceFactorsDto orthotropicShellServiceFactorsDto) => new OrthotropicShellServiceFactors(orthotropicShellServiceFactorsDto)).ToList(),
                GridLines = dto.GridLines.Select((global::Domain.DataTransferObject.Axis.GridLineDto gridLineDto) => new GridLine(gridLineDto)).ToList(),
                Storeys = dto.Storeys.Select((global::Domain.DataTransferObject.Storey.StoreyDto storeyDto) => new Storey(storeyDto)).ToList(),
                LoadCases = dto.LoadCases.Select((global::Domain.DataTransferObject.LoadCase.LoadCaseDto loadCaseDto) => new LoadCase(loadCaseDto)).ToList(),
                LoadCombinationLoadCases = dto.LoadCombinationLoadCases.Select((global::Domain.DataTransferObject.LoadCombination.LoadCase.LoadCombinationLoadCaseDto loadCombinationLoadCaseDto) => new LoadCombinationLoadCase(loadCombinationLoadCaseDto)).ToList(),
                LoadCombinations = dto.LoadCombinations.Select((global::Domain.DataTransferObject.LoadCombination.LoadCombinationDto loadCombinationDto) => new LoadCombination(loadCombinationDto)).ToList(),
                PointLoads = dto.PointLoads.Select((global::Domain.DataTransferObject.Loads.PointLoad.PointLoadDto pointLoadDto) => new PointLoad(pointLoadDto)).ToList(),
                LineLoads = dto.LineLoads.Select((global::Domain.DataTransferObject.Loads.LineLoad.LineLoadDto lineLoadDto) => new LineLoad3D(lineLoadDto)).ToList(),
                SurfaceLoads = dto.SurfaceLoads.Select((global::Domain.DataTransferObject.Loads.SurfaceLoad.SurfaceLoadDto surfaceLoadDto) => new SurfaceLoad3D(surfaceLoadDto)).ToList(),
                Sections = dto.Sections.Select((global::Domain.DataTransferObject.Section.SectionDto sectionDto) => new Section(sectionDto)).ToList(),
                SectionMaterials = dto.SectionMaterials.Select((global::Domain.DataTransferObject.SectionMaterial.SectionMaterialDto sectionMaterialDto) => new SectionMaterial(sectionMaterialDto)).ToList(),
                Elements = dto.Elements.Select((global::Domain.DataTransferObject.ElementDefinition.ElementDto elementDto) => new Element(elementDto)).ToList(),
                SlabMarks = dto.SlabMarks.Select((global::Domain.DataTransferObject.Mark.Slabs.SlabMarkDto slabMarkDto) => new SlabMark(slabMarkDto)).ToList(),
                PanelMarks = dto.PanelMarks.Select((global::Domain.DataTransferObject.Mark.Panels.PanelMarkDto panelMarkDto) => new PanelMark(panelMarkDto)).ToList(),
                CoverMarks = dto.CoverMarks.Select((global::Domain.DataTransferObject.Mark.Covers.CoverMarkDto coverMarkDto) => new CoverMark(coverMarkDto)).ToList(),
                BarMarks = dto.BarMarks.Select((global::Domain.DataTransferObject.Mark.Bars.BarMarkDto barMarkDto) => new BarMark(barMarkDto)).ToList(),
                FictitiousBarMarks = dto.FictitiousBarMarks.Select((global::Domain.DataTransferObject.Mark.Fictitious.FictitiousBarMarkDto fictitiousBarMarkDto) => new FictitiousBarMark(fictitiousBarMarkDto)).ToList(),
                FictitiousShellMarks = dto.FictitiousShellMarks.Select((global::Domain.DataTransferObject.Mark.Fictitious.FictitiousShellMarkDto fictitiousShellMarkDto) => new FictitiousShellMark(fictitiousShellMarkDto)).ToList(),
                EdgeConnections = dto.EdgeConnections.Select((global::Domain.DataTransferObject.EdgeConnection.EdgeConnectionDto edgeConnectionDto) => new EdgeConnection(edgeConnectionDto)).ToList(),
                FEMResults = dto.FEMResults.Select((global::Domain.DataTransferObject.FEMResult.FEMResultDto femResultDto) => new FEMResult(femResultDto)).ToList(),
                BarResults = dto.BarResults.Select((global::Domain.DataTransferObject.FEMResult.FEMResultDto femResultDto) => new FEMResult(femResultDto)).ToList(),
                DimensionResults = dto.DimensionResults.Select((global::Domain.DataTransferObject.DimensionResult.DimensionResultDto x) => new DimensionResult(x)).ToList(),
                BarShellResults = dto.BarShellResults.Select((global::Domain.DataTransferObject.BarShellResult.BarShellResultDto barShellResultDto) => new BarShellResult(barShellResultDto)).ToList(),
                CoverPointLoads = dto.CoverPointLoads.Select((global::Domain.DataTransferObject.Loads.PointLoad.PointLoadDto pointLoadDto) => new PointLoad(pointLoadDto)).ToList(),
                CoverLineLoads = dto.CoverLineLoads.Select((global::Domain.DataTransferObject.Loads.LineLoad.LineLoadDto lineLoadDto) => new LineLoad3D(lineLoadDto)).ToList(),
                LineSupports = dto.LineSupports.Select((global::Domain.DataTransferObject.Support.LineSupportDto lineSupportDto) => new LineSupport(lineSupportDto)).ToList(),
                PointSupports = dto.PointSupports.Select((global::Domain.DataTransferObject.Support.PointSupportDto pointSupportDto) => new PointSupport(pointSupportDto)).ToList(),
                PointSupportResults = dto.PointSupportResults.Select((global::Domain.DataTransferObject.DimensionResult.PointSupportResultDto pointSupportResultDto) => new PointSupportResult(pointSupportResultDto)).ToList(),
                PointConnections = dto.PointConnections.Select((global::Domain.DataTransferObject.PointConnections.PointConnectionDto pointConnectionDto) => new PointConnection(pointConnectionDto)).ToList(),
                PointConnectionTypes = dto.PointConnectionTypes.Select((global::Domain.DataTransferObject.EdgeConnection.PointConnectionTypeDto pointConnectionTypeDto) => new PointConnectionType(pointConnectionTypeDto)).ToList()
            };


        }

        /// <summary>
        /// Builds one half of the project information from the same DTO that
        /// OtherProjectInformation reads, and NationalAnnex is set on both results. A null
        /// projectInformationDto throws a NullReferenceException when the first property is read.
        /// Inside the object creation expression the name resolves to the type, not to this method,
        /// because type-name lookup ignores methods.
        /// </summary>
        private DefaultProjectInformation DefaultProjectInformation(ProjectInformationDto projectInformationDto, bool viewerMode)
        {
            // viewerMode is passed only to the constructor, and the initializer runs after it, so
            // the values assigned here replace anything the constructor set for those same
            // properties. Guid is never taken from the DTO: each call gets a new one, so
            // converting the same DTO twice gives two different identifiers, while
            // OtherProjectInformation keeps the Guid stored in the DTO.
            return new DefaultProjectInformation(viewerMode)
            {
                Guid = Guid.NewGuid(),
                Name = projectInformationDto.Name,
                Number = projectInformationDto.Number,
                DocumentNumber = projectInformationDto.DocumentNumber,
                Description = projectInformationDto.Description,
                NationalAnnex = projectInformationDto.NationalAnnex
            };
        }

        /// <summary>
        /// Holds the project information fields that the default object does not take. Unlike
        /// DefaultProjectInformation, it keeps the Guid recorded in the DTO, so this half of the
        /// project information retains the identity it was saved with. It takes no viewerMode, so
        /// the result is the same for viewer and non-viewer conversions.
        /// </summary>
        private OtherProjectInformation OtherProjectInformation(ProjectInformationDto projectInformationDto)
        {
            // Every property is a direct assignment from the DTO property of the same name, with
            // no conversion, defaulting or validation, so enum and selected-value fields arrive
            // exactly as stored. A DTO field left out of this list is not carried into the
            // context, because nothing here maps properties automatically. ReadTime, IsCalculated
            // and AutomaticRecalculate keep the values held in the DTO rather than being reset or
            // stamped at the moment of conversion.
            return new OtherProjectInformation {
                Guid = projectInformationDto.Guid,
                SourceSoftware = projectInformationDto.SourceSoftware,
                ControlledByUser = projectInformationDto.ControlledByUser,
                Method = projectInformationDto.Method,
                Solution = projectInformationDto.Solution,
                CompressionZone = projectInformationDto.CompressionZone,
                RedistributionTypeEnum = projectInformationDto.RedistributionTypeEnum,
                NationalAnnex = projectInformationDto.NationalAnnex,
                ConcreteFabricationSelectedValue = projectInformationDto.ConcreteFabricationSelectedValue,
                ConsequenceClassSelectedValue = projectInformationDto.ConsequenceClassSelectedValue,
                StrengthClassesForConcreteSelectedValue = projectInformationDto.StrengthClassesForConcreteSelectedValue,
                ScopeOfCheckingSelectedValue = projectInformationDto.ScopeOfCheckingSelectedValue,
                ReadTime = projectInformationDto.ReadTime,
                AutomaticRecalculate = projectInformationDto.AutomaticRecalculate,
                AddPointSupportToStruXML = projectInformationDto.AddPointSupportToStruXML,
                AddLineSupportToStruXML = projectInformationDto.AddLineSupportToStruXML,
                AddSurfaceSupportToStruXML = projectInformationDto.AddSurfaceSupportToStruXML,
                IsSimplifiedMaterialModel = projectInformationDto.IsSimplifiedMaterialModel,
                IsCalculated = projectInformationDto.IsCalculated,
            };
        }
    }
}
