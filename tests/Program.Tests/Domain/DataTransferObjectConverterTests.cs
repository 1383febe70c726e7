/*
 * Round-trips a hand-built project through the converter. A DimensionContextDto is turned into a
 * context and back into a DTO, and that DTO is converted once more, so the two saves can be
 * compared as JSON text. Each test starts the program first and then takes the converter from the
 * IoC container. The second test adds a panel mark with one internal panel, changes an edge
 * connection on the context side after conversion, and checks that the saved DTO carries the
 * change. Project builds the shared input: one storey, element, concrete, load case, point load,
 * line load and dimension result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Domain.DataTransferObject;
using Domain.DataTransferObject.DimensionResult;
using Domain.DataTransferObject.ElementDefinition;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.GeometryParts;
using Domain.DataTransferObject.LoadCase;
using Domain.DataTransferObject.Loads.LineLoad;
using Domain.DataTransferObject.Loads.PointLoad;
using Domain.DataTransferObject.Mark.Panels;
using Domain.DataTransferObject.Material;
using Domain.DataTransferObject.Material.Types;
using Domain.DataTransferObject.Storey;
using Newtonsoft.Json;
using Common.InversionOfControl.Base;
using Domain.Converter;
using Xunit;

namespace Program.Tests.Domain
{
    /// <summary>
    /// A project file is read into a DTO, turned into the working DimensionContext by
    /// DataTransferObjectConverter, and written back through DimensionContext.ConvertToDto; the
    /// converter comes from the program's composition root.
    /// </summary>
    public class DataTransferObjectConverterTests
    {
        [Fact]
        public void AProjectGoesToItsContextAndBackToTheSameDto()
        {
            // Start runs before IoC.Get, so the container is set up by the time the converter is
            // requested.
            Start.TheProgram.Start();
            var converter = IoC.Get<IDataTransferObjectConverter>();
            var context = converter.ConvertDtoToContext(Project(), false);

            var saved = context.ConvertToDto();
            // A second pass through the converter shows the save is stable: if converting the
            // saved DTO changed anything, the two JSON texts would differ.
            var savedAgain = converter.ConvertDtoToContext(saved, false).ConvertToDto();

            // Serializing both with Newtonsoft compares every field in one step, without relying
            // on equality in the DTO classes.
            Assert.Equal(JsonConvert.SerializeObject(saved), JsonConvert.SerializeObject(savedAgain));
            Assert.Equal("Level 1", saved.Storeys.Single().Name);
            Assert.Equal(3.2, saved.Storeys.Single().Height);
            // The single-item checks show that concrete values survive the trip, for example the
            // line load's end value of -7.5 and the y2 of 4 in the Y force distribution.
            Assert.Equal(new Point3D(1, 2, 0), saved.Elements.Single().Placement);
            Assert.Equal(35, saved.Concrete.Single().CharacteristicCompressiveCylinderStrength);
            Assert.Equal(-7.5, saved.LineLoads.Single().EndValue);
            Assert.Equal(4, saved.DimensionResults.Single().ForceDistribution.Y.Single().y2);
            Assert.Equal("Tower", saved.ProjectInformation.Name);
        }

        /// <summary>
        /// The internal panels of an opened panel mark are the ones the save writes, so an edge
        /// connection given to a panel edge after opening (as MissingEdgeConnections does) is saved.
        /// </summary>
        [Fact]
        public void AnEdgeConnectionGivenToAnInternalPanelAfterOpeningIsSaved()
        {
            Start.TheProgram.Start();
            // The panel mark takes the element's MarkGuid, so the project's only element refers to
            // this mark.
            var project = Project();
            // Four lines trace a 2 by 3 rectangle that closes back at the origin. The same edge
            // list is used as the outer contour of both the mark and its internal panel.
            var edges = new List<EdgeDto> { Line(0, 0, 2, 0), Line(2, 0, 2, 3), Line(2, 3, 0, 3), Line(0, 3, 0, 0) };
            project.PanelMarks.Add(new PanelMarkDto
            {
                Guid = project.Elements.Single().MarkGuid, Type = ElementType.Wall, Name = "P1", Thickness = 0.2,
                PhysicalAlignment = new List<Point2D>(),
                Geometry = new GeometryDto { OuterGeometry = new ContourDto { Edges = edges }, Holes = new List<ContourDto>() },
                InternalPanels = new List<InternalPanelDto>
                {
                    new InternalPanelDto { Guid = Guid.NewGuid(), Geometry = new GeometryDto { OuterGeometry = new ContourDto { Edges = edges }, Holes = new List<ContourDto>() } }
                }
            });
            var context = IoC.Get<IDataTransferObjectConverter>().ConvertDtoToContext(project, false);
            var connection = Guid.NewGuid();

            // The edge is changed on the context's internal panel after conversion, so it can only
            // appear in the saved DTO if the save reads from those same internal panels.
            context.PanelMarks.Single().InternalPanels.Single().Geometry.OuterGeometry.Edges.First().EdgeConnectionType = connection;

            var saved = context.ConvertToDto().PanelMarks.Single().InternalPanels.Single();
            Assert.Equal(connection, saved.Geometry.OuterGeometry.Edges.First().EdgeConnectionType);
        }

        /// <summary>
        /// Builds a straight edge from its two end points.
        /// </summary>
        private static EdgeDto Line(double x1, double y1, double x2, double y2) =>
            new EdgeDto { EdgeType = EdgeType.Line, Points = new List<Point2D> { new Point2D(x1, y1), new Point2D(x2, y2) } };

        /// <summary>
        /// Every list property set here is given a value, most of them empty. Shared Guids tie the
        /// parts together, as listed below.
        /// </summary>
        private static DimensionContextDto Project()
        {
            // The same local Guid is used wherever one part refers to another. The material points
            // to the concrete through MaterialPropertyGuid, the element to the storey, the loads
            // to the load case, and the point load and dimension result to the element.
            var storey = Guid.NewGuid();
            var element = Guid.NewGuid();
            var concrete = Guid.NewGuid();
            var loadCase = Guid.NewGuid();
            return new DimensionContextDto
            {
                ProjectInformation = new global::Domain.DataTransferObject.ProjectInformation.ProjectInformationDto { Guid = Guid.NewGuid(), Name = "Tower", Number = "17", Method = MethodEnum.PrefabPlasticRedistribution, Solution = SolutionEnum.PerStorey },
                PrintSettings = new global::Domain.DataTransferObject.Print.PrintSettingsDto { FloorPlanLineLoadStyle = FloorPlanLineLoadStyle.Graph },
                Materials = new List<MaterialDto> { new MaterialDto { Guid = Guid.NewGuid(), Name = "C35/45", MaterialType = MaterialType.Concrete, MaterialPropertyGuid = concrete } },
                Concrete = new List<ConcreteDto> { new ConcreteDto { Guid = concrete, CharacteristicCompressiveCylinderStrength = 35, Density = 25 } },
                Steel = new(), Timber = new(), CrossLaminatedTimber = new(), CrossLaminatedTimberLayer = new(),
                CrossLaminatedTimberReductionFactors = new(), CrossLaminatedTimberServiceFactors = new(),
                OrthotropicShells = new(), OrthotropicShellStiffnesses = new(), OrthotropicShellStrengths = new(),
                OrthotropicShellServiceFactors = new(), GridLines = new(),
                Storeys = new List<StoreyDto> { new StoreyDto { Guid = storey, Name = "Level 1", Height = 3.2 } },
                EdgeConnections = new(), Sections = new(), SectionMaterials = new(),
                LoadCases = new List<LoadCaseDto> { new LoadCaseDto { Guid = loadCase, Name = "Dead load", SelfWeight = true } },
                LoadCombinationLoadCases = new(), LoadCombinations = new(),
                PointLoads = new List<PointLoadDto>
                {
                    new PointLoadDto { Guid = Guid.NewGuid(), LoadCaseGuid = loadCase, AssignedToElementGuid = element, LoadType = LoadType.Force, Value = 12, Placement = new Point3D(1, 2, 3), Direction = new Point3D(0, 0, -1) }
                },
                LineLoads = new List<LineLoadDto>
                {
                    new LineLoadDto { Guid = Guid.NewGuid(), LoadCaseGuid = loadCase, LoadType = LoadType.Force, StartValue = -5, EndValue = -7.5, Start = new Point3D(0, 0, 3), End = new Point3D(4, 0, 3), Direction = new Point3D(0, 0, 1) }
                },
                SurfaceLoads = new(),
                Elements = new List<ElementDto>
                {
                    new ElementDto { Guid = element, Name = "W1", Storey = storey, MarkGuid = Guid.NewGuid(), IsElementPrinted = true, Placement = new Point3D(1, 2, 0), Quaternion = new Quaternion(1, 0, 0, 0) }
                },
                BarMarks = new(), FictitiousBarMarks = new(), CoverMarks = new(), FictitiousShellMarks = new(),
                SlabMarks = new(), PanelMarks = new(), FEMResults = new(), BarResults = new(),
                DimensionResults = new List<DimensionResultDto>
                {
                    new DimensionResultDto
                    {
                        // Length 4 matches the Y distribution, which runs from x 0 to 4 with
                        // values -2 to 4; the round trip checks the y2 of 4.
                        Guid = Guid.NewGuid(), LoadCombinationGuid = Guid.NewGuid(), ElementGuid = element, Length = 4,
                        ForceDistribution = new ForceDistributionDto { X = new(), Y = new List<LineDistributionDto> { new LineDistributionDto { x1 = 0, x2 = 4, y1 = -2, y2 = 4 } }, Z = new() },
                        MomentDistribution = new ForceDistributionDto { X = new(), Y = new(), Z = new() }
                    }
                },
                CoverPointLoads = new(), CoverLineLoads = new(), LineSupports = new(), PointSupports = new(),
                PointSupportResults = new(), BarShellResults = new(), PointConnections = new(), PointConnectionTypes = new()
            };
        }
    }
}
