/*
 * Each test starts the program so that services resolve through IoC. It then fills the unit of
 * work, either from a converted project or by hand after Reset, and checks what comes back from
 * the unit of work or the element service. The project data is borrowed from a private static
 * method on DataTransferObjectConverterTests, reached by reflection.
 */
using System.Linq;
using System.Reflection;
using Common.Geometry;
using Common.InversionOfControl.Base;
using Domain.Converter;
using Domain.DataTransferObject;
using Domain.UnitOfWork;
using Program.Tests.Domain;
using Xunit;

namespace Program.Tests.MainProgram
{
    /// <summary>
    /// An opened project goes into the unit of work (ImportData) and a save reads it back
    /// out (ExportData) with what was imported.
    /// </summary>
    [Collection("IoC")]
    public class UnitOfWorkTests
    {
        /// <summary>
        /// Project must stay non-public, static and parameterless. Otherwise GetMethod or Invoke
        /// fails, and the ! turns a missing method into a NullReferenceException at run time.
        /// </summary>
        private static DimensionContextDto Project() =>
            (DimensionContextDto)typeof(DataTransferObjectConverterTests)
                .GetMethod("Project", BindingFlags.NonPublic | BindingFlags.Static)!.Invoke(null, null);

        [Fact]
        public void ImportDataThenExportDataKeepsTheProject()
        {
            // Start comes before any IoC.Get call in each test.
            Start.TheProgram.Start();
            var context = IoC.Get<IDataTransferObjectConverter>().ConvertDtoToContext(Project(), false);
            var unitOfWork = IoC.Get<IUnitOfWork>();

            unitOfWork.ImportData(context);
            var saved = unitOfWork.ExportData();

            // Each Single also asserts that the project holds exactly one item of that kind, so
            // the fixture and these expected values must change together.
            Assert.Equal("Level 1", saved.Storeys.Single().Name);
            Assert.Equal(new Point3D(1, 2, 0), saved.Elements.Single().Placement);
            Assert.Equal(35, saved.Concrete.Single().CharacteristicCompressiveCylinderStrength);
            Assert.Equal(-7.5, saved.LineLoads.Single().EndValue);
            Assert.Equal(12, saved.PointLoads.Single().Value);
            Assert.Equal(4, saved.DimensionResults.Single().ForceDistribution.Y.Single().y2);
            Assert.Equal("Tower", saved.ProjectInformation.Name);
        }

        [Fact]
        public void ALoadCombinationWithNoDimensionResultsGivesNone()
        {
            Start.TheProgram.Start();
            var unitOfWork = IoC.Get<IUnitOfWork>();
            unitOfWork.ImportData(IoC.Get<IDataTransferObjectConverter>().ConvertDtoToContext(Project(), false));

            // A new Guid matches no combination, so an empty sequence is expected; a null result
            // would fail the assertion too.
            Assert.Empty(unitOfWork.DimensionResultRepository.GetResultsInLoadCombination(System.Guid.NewGuid()));
        }

        [Fact]
        public void TheFEMShellMarkIsGivenForAFictitiousShellOnly()
        {
            Start.TheProgram.Start();
            var unitOfWork = IoC.Get<IUnitOfWork>();
            // Reset runs before anything is added, so the lookups below work on just these two
            // marks and two elements.
            unitOfWork.Reset();
            var fictitious = new global::Domain.Models.Dimension.Mark.Fictitious.FictitiousShellMark { Guid = System.Guid.NewGuid(), Type = global::Domain.DataTransferObject.Enums.ElementType.FictitiousShell };
            var cover = new global::Domain.Models.Dimension.Mark.Covers.CoverMark { Guid = System.Guid.NewGuid(), Type = global::Domain.DataTransferObject.Enums.ElementType.Cover };
            unitOfWork.FictitiousShellRepository.Add(fictitious);
            unitOfWork.CoverRepository.Add(cover);
            // An element reaches its mark only through MarkGuid, so the service has to resolve
            // that Guid against the stored marks.
            var onFictitious = new global::Domain.Models.Dimension.ElementDefinition.Element { Guid = System.Guid.NewGuid(), MarkGuid = fictitious.Guid };
            var onCover = new global::Domain.Models.Dimension.ElementDefinition.Element { Guid = System.Guid.NewGuid(), MarkGuid = cover.Guid };
            unitOfWork.ElementRepository.AddRange(new[] { onFictitious, onCover });
            var elementService = IoC.Get<global::Domain.Services.Element.IElementService>();

            // Same checks reference identity, so the stored mark instance itself must come back.
            // An element on a cover mark gives null.
            Assert.Same(fictitious, elementService.GetFEMShellMark(onFictitious.Guid));
            Assert.Null(elementService.GetFEMShellMark(onCover.Guid));
        }
    }
}
