using System;
using System.IO;
using System.Linq;
using Common.InversionOfControl.Base;
using Common.Services.Settings;
using Domain.Converter;
using Domain.File.IO;
using Domain.UnitOfWork;
using Fluent.StruXML;
using PREFAB;
using PribeDex.Interop.StruXml.Data;
using Xunit;

namespace Program.Tests.MainProgram
{
    /// <summary>
    /// J2 end to end: a .struxml model goes through the bound ConvertStruXML into the unit of work.
    /// </summary>
    [Collection("IoC")]
    public class ConvertStruXMLTests
    {
        [Fact]
        public void StoreysAndSectionsComeIntoTheUnitOfWorkAndTwinSectionsMerge()
        {
            var folder = Start.TheProgram.Start();
            // The program binds the licence system at start; the project information asks it which
            // analysis program folder to look in.
            CompositionRoot.BindLicenseSystem(LicenseSystemType.Flex);
            Guid storey = Guid.NewGuid(), first = Guid.NewGuid(), twin = Guid.NewGuid();
            IFluentStruXML fluent = new FluentStruXML().NewStruXML().SetGuid(Guid.NewGuid()).SetSourceSoftware("FEM-Design 23.00").SetCountry(Eurocodetype.DK);
            fluent.AddStorey().SetGuid(storey).SetName("Level 1").SetXDimension(10).SetYDimension(10).SetOrigo(0, 0, 3.0).SetDirection(1, 0).Build();
            foreach (var guid in new[] { first, twin })
            {
                fluent.AddSection().SetGuid(guid).SetName("R 100x200").MaterialType(Fd_mat_type.CARBON).SectionType(Sectiontype.Rect)
                    .SectionNameCode("Concrete").SectionNameType("R").SectionNameSize("100x200")
                    .OuterGeometry().BuildContour().BuildGeometry().Build();
            }
            var path = Path.Combine(folder, "convert.struxml");
            fluent.Save(path);

            Assert.True(IoC.Get<IDatabaseStruXML>().Initialize(path));
            var unitOfWork = IoC.Get<IUnitOfWork>();
            unitOfWork.ImportData(IoC.Get<IConvertStruXML>().Convert());

            var level = unitOfWork.StoreyRepository.GetAll().Single();
            Assert.Equal(storey, level.Guid);
            Assert.Equal(3.0, level.Height);
            Assert.Equal(first, unitOfWork.SectionRepository.GetAll().Single().Guid);
            var sectionMaterials = unitOfWork.SectionMaterialRepository.GetAll().ToList();
            Assert.Equal(new[] { first, twin }, sectionMaterials.Select(x => x.CombinedSectionMaterialGuid));
            Assert.All(sectionMaterials, x => Assert.Equal(first, x.SectionGuid));
        }
    }
}
