using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Common.InversionOfControl.Base;
using DataStructureDimension.Enums;
using Domain.Converter;
using Domain.DataTransferObject;
using Domain.DataTransferObject.LoadCombination;
using Domain.DataTransferObject.LoadCombination.LoadCase;
using Domain.Services.StruXML;
using Domain.UnitOfWork;
using PribeDex.Interop.StruXml.Data;
using Program.Tests.Domain;
using Xunit;

namespace Program.Tests.MainProgram
{
    /// <summary>
    /// J4: the project's load cases and combinations are written as StruXML by the program's
    /// builder; each combination gets its reaction load case with gamma 1.
    /// </summary>
    [Collection("IoC")]
    public class StruXMLExportTests
    {
        [Fact]
        public void LoadCasesAndCombinationsAreWrittenWithTheReactionCase()
        {
            var folder = Start.TheProgram.Start();
            var project = (DimensionContextDto)typeof(DataTransferObjectConverterTests)
                .GetMethod("Project", BindingFlags.NonPublic | BindingFlags.Static)!.Invoke(null, null);
            var uls = Guid.NewGuid();
            project.LoadCombinations.Add(new LoadCombinationDto { Guid = uls, Name = "ULS", LoadCombinationType = LoadCombinationType.Ultimate });
            project.LoadCombinationLoadCases.Add(new LoadCombinationLoadCaseDto { Guid = Guid.NewGuid(), LoadCombination = uls, LoadCase = project.LoadCases[0].Guid, Coefficient = 1.35 });
            var unitOfWork = IoC.Get<IUnitOfWork>();
            unitOfWork.ImportData(IoC.Get<IDataTransferObjectConverter>().ConvertDtoToContext(project, false));
            var path = Path.Combine(folder, "export.struxml");

            IoC.Get<IStruXMLBuilder>().SetPath(path).AddLoadCases(unitOfWork.LoadCaseRepository.GetAll())
                .AddLoadCombinations(unitOfWork.LoadCombinationRepository.GetAll()).BuildStruXMLResults();

            var loads = Database.Load(path).Entities.Loads;
            Assert.Equal(Loadcasetype_type.deadLoad, loads.Load_case.Single(x => x.Name == "Dead load").Type);
            var combination = Assert.Single(loads.Load_combination);
            Assert.Equal(Loadcombtype.ULS_STR, combination.Type);
            Assert.Equal(new[] { 1.35, 1 }, combination.Load_case.Select(x => x.Gamma));
            Assert.Equal(2, loads.Load_case.Count);
        }
    }
}
