using System;
using System.IO;
using System.Linq;
using Common.InversionOfControl.Base;
using DataStructureDimension.Enums;
using Domain.Converter.StruXML;
using Domain.File.IO;
using Fluent.StruXML;
using Fluent.StruXML.Loads.LoadCase;
using PribeDex.Interop.StruXml.Data;
using Xunit;

namespace Program.Tests.MainProgram
{
    /// <summary>
    /// A model saved as .struxml is read by DatabaseStruXML and its load cases and load
    /// combinations are turned into the project's by the import converters.
    /// </summary>
    [Collection("IoC")]
    public class StruXMLImportTests
    {
        [Fact]
        public void LoadCasesAndCombinationsComeInWithTheirKinds()
        {
            var folder = Start.TheProgram.Start();
            Guid dead = Guid.NewGuid(), imposed = Guid.NewGuid(), uls = Guid.NewGuid();
            // The model is saved to a file, so the import goes through the same reading as a real
            // .struxml.
            IFluentStruXML fluent = new FluentStruXML().NewStruXML().SetGuid(Guid.NewGuid()).SetSourceSoftware("FEM-Design 23.00").SetCountry(Eurocodetype.DK);
            fluent.AddLoadCase().SetGuid(dead).SetName("Dead load")
                .SetLoadCaseType(LoadCaseType.DeadLoad).DurationClass(Loadcasedurationtype.Permanent).Build();
            fluent.AddLoadCase().SetGuid(imposed).SetName("Imposed")
                .SetLoadCaseType(LoadCaseType.Static).DurationClass(Loadcasedurationtype.Mediumterm).Build();
            fluent.AddLoadCombination().SetGuid(uls).SetName("ULS")
                .Type(Loadcombtype.ULS_STR).AddLoadCase(dead).GammaFactor(1.35).Build();
            var path = Path.Combine(folder, "import.struxml");
            fluent.Save(path);

            // Initialize returns whether the file was read. The converters below work from what it
            // loaded, so it must come first.
            Assert.True(IoC.Get<IDatabaseStruXML>().Initialize(path));
            var loadCases = IoC.Get<ILoadCaseConverterService>().Convert().ToList();
            // The file holds one combination, so Single also fails on a duplicate.
            var combination = IoC.Get<ILoadCombinationConverterService>().Convert().Single();

            // The DeadLoad type comes in as self weight and the Static type does not.
            Assert.True(loadCases.Single(x => x.Guid == dead).SelfWeight);
            Assert.False(loadCases.Single(x => x.Guid == imposed).SelfWeight);
            // global:: is needed because inside this namespace Domain would resolve to
            // Program.Tests.Domain. Mediumterm maps to MediumTerm.
            Assert.Equal(global::Domain.DataTransferObject.Enums.DurationClass.MediumTerm, loadCases.Single(x => x.Guid == imposed).DurationClass);
            Assert.Equal(uls, combination.Guid);
            // ULS_STR comes in as an ultimate combination.
            Assert.Equal(LoadCombinationType.Ultimate, combination.LoadCombinationType);
        }
    }
}
