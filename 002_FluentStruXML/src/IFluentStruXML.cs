/*
 * Root of the fluent API for building one StruXML model. Each Add method returns the first step of
 * a typed chain for one kind of element, and that chain's final step returns this root, so calls
 * can be chained one element after another. NewStruXML starts a model with a Guid and then the
 * source software. Save and RunFileWithFEMDesign also return the root, so they can follow further
 * additions.
 */
using Fluent.StruXML.Bars;
using Fluent.StruXML.Bars.FictitiousBar;
using Fluent.StruXML.Bars.Section;
using Fluent.StruXML.Bars.Section.Interface;
using Fluent.StruXML.Common;
using Fluent.StruXML.Initialize;
using Fluent.StruXML.Library;
using Fluent.StruXML.Loads;
using Fluent.StruXML.Loads.LoadCase;
using Fluent.StruXML.Loads.LoadCombination;
using Fluent.StruXML.Materials;
using Fluent.StruXML.Shells;
using Fluent.StruXML.Shells.Panel;
using Fluent.StruXML.StructureGrid.Axis;
using Fluent.StruXML.StructureGrid.Storeys;
using Fluent.StruXML.Supports;
using PribeDex.Interop.StruXml;
using PribeDex.Interop.StruXml.Data;
using System;

namespace Fluent.StruXML
{
    public interface IFluentStruXML : IFluentInterface
    {
        IGuidBuilder<ISourceSoftWareBuilder> NewStruXML();

        IGuidBuilder<IIdBuilder<IIdIsLetterBuilder<IPrefixBuilder<IStartPointBuilder<IEndPointBuilder<IAxisBuilder>>>>>> AddAxis();

        IGuidBuilder<INameBuilder<IDimensionXBuilder<IDimensionYBuilder<IOrigoBuilder<StructureGrid.Storeys.IDirectionBuilder<IStoreyBuilder>>>>>> AddStorey();

        INameBuilder<IGuidBuilder<IMaterialBuilder>> AddMaterial();

        INameBuilder<IGuidBuilder<IShellBuilder>> AddShell();

        INameBuilder<IGuidBuilder<IBarBuilderFacade>> AddBar();

        IGuidBuilder<INameBuilder<ILoadCaseTypeBuilder>> AddLoadCase();

        IGuidBuilder<INameBuilder<ITypeBuilder<IAddLoadCaseGamma>>> AddLoadCombination();

        IGuidBuilder<INameBuilder<IMaterialType>> AddSection();

        ILoadBuilder AddLoad();

        ISupportBuilder AddSupport();

        IConnectionLibraryBuilder AddConnectionToLibrary();

        /// <summary>
        /// Unlike the other Add methods, the Guid and name are passed here directly rather than as
        /// chain steps.
        /// </summary>
        ITimberPanelTypeGuidBuilder AddTimberPanelType(Guid guid, string name);

        IFluentStruXML Save(string fullPath);

        /// <summary>
        /// This takes a program directory and a model file path and returns the root so chaining
        /// can continue.
        /// </summary>
        IFluentStruXML RunFileWithFEMDesign(string fdDirectory, string fullPath);

    }
}
