/*
 * Builds the in-app user manual as a navigable tree. The constructor creates one UserManualBuilder
 * and calls five private methods in a fixed order: element modelling, loads, design, theory and
 * new features. Each method appends a top-level section with its sub-sections, text, LaTeX
 * formulas and slide shows. Build then runs once and the result is published through
 * TreeViewWithContextViewModel. All methods share that one builder, so sections are appended in
 * call order. Display strings come from per-topic language objects held in fields, and slide-show
 * content comes from step-by-step classes and from the INewFeatures instances the IoC container
 * returns.
 */
using Common.Builders.SlideShow.Interfaces;
using Common.ExtensionMethods;
using Common.Icon;
using Common.InversionOfControl.Base;
using Common.Language.Default;
using Common.Language.MaterialTypes;
using Common.Language.Mechanics;
using Common.ViewModels.Base;
using Domain.Language.AnchoragesModeling;
using Domain.Language.BreakEdgeConnectionSubtitle;
using Domain.Language.ElementTypes;
using Domain.Language.EyeshotPage;
using Domain.Language.NewFeatures;
using Domain.Language.PlasticOptimization;
using Domain.Language.PlasticOptimizationModeling;
using Domain.Language.SplitBeamSubtitle;
using Domain.Language.StepByStepAssignLoadToStructure;
using Domain.Language.UserManualDesignAnchorages;
using Domain.Language.UserManualDesignConcrete;
using Domain.Language.UserManualPage;
using Domain.Language.UserManualPlasticOptimization;
using MahApps.Metro.IconPacks;
using PREFAB.NewFeatures;
using PREFAB.UserManual.Builder;
using PREFAB.UserManual.Builder.Interface;
using PREFAB.UserManual.SlideShows.Loads;
using PREFAB.UserManual.SlideShows.Modeling;
using PREFAB.UserManual.SlideShows.Modeling.Concrete;
using PREFAB.UserManual.SlideShows.Modeling.TrussAnchorages;
using PREFAB.UserManual.ViewModels.XamlViewModels;

namespace PREFAB.UserManual.ViewModels
{
    public class UserManualViewModel : BaseViewModel
    {
        /// <summary>
        /// Backing field for the finished manual tree; it stays null until the constructor's final
        /// Build call assigns it.
        /// </summary>
        private ITreeViewWithContextViewModel treeViewWithContextViewModel;

        public ITreeViewWithContextViewModel TreeViewWithContextViewModel
        {
            get => treeViewWithContextViewModel;
            set
            {
                // Returns early when the same instance, or one Equals deems equal, is set again,
                // so no PropertyChanged is raised and bound views are not refreshed for nothing.
                if (Equals(treeViewWithContextViewModel, value)) return;
                treeViewWithContextViewModel = value;
                OnPropertyChanged(nameof(TreeViewWithContextViewModel));
            }
        }

        /// <summary>
        /// The single builder every section method appends to; it is created in the constructor
        /// before any section method runs and is never replaced.
        /// </summary>
        private readonly IUserManualBuilder userManualBuilder;
        /// <summary>
        /// Each language object is created once per view model and read for the localized titles
        /// and paragraphs of one topic, and several are shared across sections, such as
        /// elementTypesLanguage in modelling, design and theory.
        /// </summary>
        private readonly UserManualPageLanguage language = new UserManualPageLanguage();
        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        private readonly MaterialTypesLanguage materialTypesLanguage = new MaterialTypesLanguage();
        private readonly ElementTypesLanguage elementTypesLanguage = new ElementTypesLanguage();
        private readonly AnchoragesModelingLanguage anchoragesModelingLanguage = new AnchoragesModelingLanguage();
        private readonly PlasticOptimizationModelingLanguage plasticOptimizationModelingLanguage = new PlasticOptimizationModelingLanguage();
        private readonly UserManualDesignAnchoragesLanguage userManualDesignAnchoragesLanguage = new UserManualDesignAnchoragesLanguage();
        private readonly UserManualDesignConcreteLanguage userManualDesignConcreteLanguage = new UserManualDesignConcreteLanguage();
        private readonly UserManualPlasticOptimizationLanguage userManualPlasticOptimizationLanguage = new UserManualPlasticOptimizationLanguage();
        private readonly PlasticOptimizationLanguage plasticOptimizationLanguage = new PlasticOptimizationLanguage();
        private readonly StepByStepAssignLoadToStructureLanguage stepAssignLoadToStructureLanguage = new StepByStepAssignLoadToStructureLanguage();
        private readonly BreakEdgeConnectionSubtitleLanguage breakEdgeConnectionSubtitleLanguage = new BreakEdgeConnectionSubtitleLanguage();
        private readonly SplitBeamSubtitleLanguage splitBeamSubtitleLanguage = new SplitBeamSubtitleLanguage();
        private readonly EyeshotPageLanguage eyeshotPageLanguage = new EyeshotPageLanguage();

        public UserManualViewModel()
        {
            // Must exist before the section calls below, since each of them appends to this
            // instance.
            userManualBuilder = new UserManualBuilder();

            // Sections are appended in this order, so moving a call moves that section within the
            // manual.
            ElementModeling();
            Loads();
            Design();
            Theory();
            NewFeatures();

            // Called once, after every section method, so the tree it returns is built from all
            // the sections added above.
            TreeViewWithContextViewModel = userManualBuilder.Build();
        }

        /// <summary>
        /// Adds the element-modelling section with anchorage and plastic-optimization text. That
        /// text includes a size-24 Limitations heading and a size-14 bullet list of supported
        /// element types. After it comes a Guides sub-section, followed by one sub-sub-section per
        /// step-by-step slide show.
        /// </summary>
        private void ElementModeling()
        {
            // Each Add call opens an element and its Build call closes it so the chain can
            // continue with the next element; the Guides sub-section at the end of this chain is
            // what the separate AddSubSubSection calls below follow.
            userManualBuilder.AddSection(language.ElementModelling.UppercaseFirst())
                .SetIcon(new IconViewModel(PackIconVaadinIconsKind.Magic))
                .Build()
                .AddSubSection(elementTypesLanguage.Anchorages.UppercaseFirst())
                .Build()
                .AddText()
                .Append(anchoragesModelingLanguage.ConnectedTo)
                .AppendLine(anchoragesModelingLanguage.UsedFor)
                .Build()
                .AddText()
                .Append(anchoragesModelingLanguage.DeadLoad)
                .AppendLine(anchoragesModelingLanguage.Strength)
                .Build()
                .AddSubSection(mechanicsLanguage.PlasticOptimization.UppercaseFirst())
                .Build()
                .AddText()
                .Append(plasticOptimizationModelingLanguage.InPlane)
                .Build()
                .AddText()
                .Append(defaultLanguage.Limitations.UppercaseFirst())
                .TextStyle.Size(24).Return()
                .Build()
                .AddText()
                .Append(plasticOptimizationModelingLanguage.ElementSupport)
                .Build()
                .AddText()
                .Append("• " + elementTypesLanguage.Walls.UppercaseFirst())
                .AppendLine("• " + elementTypesLanguage.Plates.UppercaseFirst())
                .AppendLine("• " + elementTypesLanguage.FictitiousShells.UppercaseFirst())
                .AppendLine("• " + elementTypesLanguage.Anchorages.UppercaseFirst())
                .AppendLine("• " + elementTypesLanguage.Covers.UppercaseFirst()).TextStyle.Size(14).Return()
                .Build()
                .AddText()
                .Append(plasticOptimizationModelingLanguage.VerticalShells)
                .AppendLine(plasticOptimizationModelingLanguage.BarElements)
                .Append(" " + plasticOptimizationModelingLanguage.BarElementsFictitiousShell)
                .Build()

                .AddSubSection(language.Guides.UppercaseFirst())
                .Build();

            // Every guide follows one pattern: CreateViewModel produces the slide show, a
            // sub-sub-section titled from a language string is added, and the slide show is
            // wrapped in XamlSlideShowViewModel so it can sit in the tree as an IXamlViewModel.
            var breakEdgeConnectionViewModel = new StepByStepSplitEdge().CreateViewModel();
            userManualBuilder.AddSubSubSection(breakEdgeConnectionSubtitleLanguage.Title.UppercaseFirst())
                .Build()
                .AddSlideShow(new XamlSlideShowViewModel(breakEdgeConnectionViewModel));

            var splitBeamViewModel = new StepByStepSplitElement().CreateViewModel();
            userManualBuilder.AddSubSubSection(splitBeamSubtitleLanguage.Title.UppercaseFirst())
                .Build()
                .AddSlideShow(new XamlSlideShowViewModel(splitBeamViewModel));


            // Connecting anchorages is titled from the page language itself rather than from a
            // topic language.
            var connectingAnchoragesViewModel = new StepByStepConnectAnchorage().CreateViewModel();
            userManualBuilder.AddSubSubSection(language.ConnectingAnchorages.UppercaseFirst())
                .Build()
                .AddSlideShow(new XamlSlideShowViewModel(connectingAnchoragesViewModel));

            var anchorageYieldStrengthViewModel = new StepByStepYieldStrengthAnchorage().CreateViewModel();
            userManualBuilder.AddSubSubSection(language.AnchorageYieldStrength.UppercaseFirst())
                .Build()
                .AddSlideShow(new XamlSlideShowViewModel(anchorageYieldStrengthViewModel));

            var concreteViewModel = new StepByStepConcrete().CreateViewModel();
            userManualBuilder.AddSubSubSection(language.ConcreteMaterial.UppercaseFirst())
                .Build()
                .AddSlideShow(new XamlSlideShowViewModel(concreteViewModel))
                .Build();
            
            // This title is passed as given, without UppercaseFirst, so its casing is whatever the
            // language string holds.
            var coverThicknessViewModel = new StepByStepCoverThickness().CreateViewModel();
            userManualBuilder.AddSubSubSection(eyeshotPageLanguage.ShowCoverThickness)
                .Build()
                .AddSlideShow(new XamlSlideShowViewModel(coverThicknessViewModel))
                .Build();
        }

        /// <summary>
        /// Adds the Loads section, which holds only a Guides sub-section containing a single slide
        /// show on assigning loads to a structure.
        /// </summary>
        private void Loads()
        {
            userManualBuilder.AddSection(mechanicsLanguage.Loads.UppercaseFirst())
                .SetIcon(new IconViewModel(PackIconFeatherIconsKind.Package))
                .Build()
                .AddSubSection(language.Guides.UppercaseFirst())
                .Build();

            var viewModel = new StepByStepAssignLoadToStructure().CreateViewModel();

            userManualBuilder.AddSubSubSection(stepAssignLoadToStructureLanguage.Title.UppercaseFirst())
                .Build()
                .AddSlideShow(new XamlSlideShowViewModel(viewModel));
        }


        /// <summary>
        /// Adds the Design section. The anchorage tension strength T_Rd = A_s f_yk / γ_s and the
        /// concrete compression strength f_cd = α_cc f_ck / γ_c appear as LaTeX formulas surrounded
        /// by text. A tension sub-sub-section with text only closes the section.
        /// </summary>
        private void Design()
        {
            // An AddText followed directly by Build, with no Append between them, adds a text
            // entry with no content between the formula paragraphs.
            userManualBuilder
                .AddSection(language.Design)
                .SetIcon(new IconViewModel(PackIconUniconsKind.PenTool))
                .Build()
                .AddSubSection(elementTypesLanguage.Anchorages.UppercaseFirst())
                .Build()
                .AddText()
                .Append(userManualDesignAnchoragesLanguage.TensionStrength)
                .Build()
                .AddLatexFunction()
                .AddFunction("T_{Rd} = A_s \\frac{ f_{yk}}{\\gamma_s}")
                .Build()
                .AddText()
                .Build()
                .AddText()
                .Append(userManualDesignAnchoragesLanguage.PartialFactor)
                .Build()
                .AddText()
                .Build()
                .AddSubSection(materialTypesLanguage.Concrete.UppercaseFirst())
                .Build()
                .AddSubSubSection(mechanicsLanguage.Compression.UppercaseFirst())
                .Build()
                .AddText()
                .Append(userManualDesignConcreteLanguage.TextReferenceToEurocode)
                .Build()
                .AddLatexFunction()
                .AddFunction("f_{cd} = \\alpha_{cc} \\frac{ f_{ck}}{\\gamma_c}")
                .Build()
                .AddText()
                .Append(userManualDesignConcreteLanguage.OtherCalculations)
                .Build()
                .AddText()
                .Build()
                .AddSubSubSection(mechanicsLanguage.Tension.UppercaseFirst())
                .Build()
                .AddText()
                .Append(userManualDesignConcreteLanguage.TensionDesignValue)
                .Build();
        }

        /// <summary>
        /// Adds the Theory section on plastic optimization. It covers the linear program (maximize
        /// c^T x subject to A x ≤ b and x ≥ 0) and its conditions. It then gives three utilization
        /// rules, for shells, anchorages and the whole system, each a formula followed by a legend
        /// of its symbols.
        /// </summary>
        private void Theory()
        {
            // Legend for the shell rule U + O_{s,max} + O_{max} ≤ 1, joining symbol names and
            // localized descriptions exactly as appended: with descriptions "a", "b" and "c" the
            // text becomes "U aOs,max b Omax c", because only some pieces are followed by a space.
            var shellUtilization = new System.Text.StringBuilder()
                .Append("U").Append(" ")
                .Append(userManualPlasticOptimizationLanguage.EdgeConnectionUtilization)
                .Append("O").Append("s,max").Append(" ")
                .Append(userManualPlasticOptimizationLanguage.ShellUtilization).Append(" ")
                .Append("O").Append("max").Append(" ")
                .Append(userManualPlasticOptimizationLanguage.ReamainingCapacity);

            // Legend for the anchorage rule U + O_{max} ≤ 1, the same pattern without the shell
            // term.
            var anchorageUtilization = new System.Text.StringBuilder()
                .Append("U").Append(" ")
                .Append(userManualPlasticOptimizationLanguage.EdgeConnectionUtilization)
                .Append("O").Append("max").Append(" ")
                .Append(userManualPlasticOptimizationLanguage.ReamainingCapacity);

            // Legend for U_sys = 1 - O_max; for example an O_max of 0.3 gives a system utilization
            // of 0.7.
            var systemUtilization = new System.Text.StringBuilder()
                .Append("U").Append("sys").Append(" ")
                .Append(userManualPlasticOptimizationLanguage.UtilizationSystem)
                .Append("O").Append("max").Append(" ")
                .Append(userManualPlasticOptimizationLanguage.ReamainingCapacity);


            // The three legends are turned into strings only where each one is appended, directly
            // after the formula it explains.
            userManualBuilder
                .AddSection(language.Theory.UppercaseFirst())
                .SetIcon(new IconViewModel(PackIconFontAwesomeKind.StickyNoteSolid))
                .Build()
                .AddSubSection(userManualPlasticOptimizationLanguage.Title.UppercaseFirst())
                .Build()
                .AddText()
                .Append(userManualPlasticOptimizationLanguage.ResultsFEMDesign)
                .AppendLine(userManualPlasticOptimizationLanguage.LinearProgramming)
                .Build()
                .AddLatexFunction()
                .AddFunction("max: c^T x")
                .Build()
                .AddLatexFunction()
                .AddFunction("s.t: A x \\le b")
                .Build()
                .AddLatexFunction()
                .AddFunction("x \\ge 0")
                .Build()
                .AddText()
                .Append(userManualPlasticOptimizationLanguage.LinearProgrammingDescription)
                .Build()
                .AddText()
                .Append(defaultLanguage.Conditions.UppercaseFirst()).TextStyle.Size(24).Return()
                .Build()
                .AddText()
                .Append("• " + userManualPlasticOptimizationLanguage.StaticallyAdmissible.UppercaseFirst())
                .AppendLine("• " + userManualPlasticOptimizationLanguage.PlasticLimits.UppercaseFirst())
                .Build()
                .AddText()
                .Append(userManualPlasticOptimizationLanguage.InPlane)
                .AppendLine(userManualPlasticOptimizationLanguage.UncriticalSLS)
                .Append(" " + userManualPlasticOptimizationLanguage.PlasticityRedistribution)
                .Build()
                .AddSubSubSection(elementTypesLanguage.ShellElements)
                .Build()
                .AddText()
                .Append(userManualPlasticOptimizationLanguage.ShellPlasticLimit)
                .AppendLine(userManualPlasticOptimizationLanguage.EdgeConnectionLimitsFormula)
                .Build()
                .AddLatexFunction()
                .AddFunction("U  + O_{s,max} + O_{max} \\le 1")
                .Build()
                .AddText()
                .Append(shellUtilization.ToString())
                .Build()
                .AddSubSubSection(elementTypesLanguage.Anchorages)
                .Build()
                .AddText()
                .Append(userManualPlasticOptimizationLanguage.Anchorage.UppercaseFirst())
                .Build()
                .AddLatexFunction()
                .AddFunction("U  + O_{max} \\le 1")
                .Build()
                .AddText()
                .Append(anchorageUtilization.ToString())
                .Build()
                .AddSubSubSection(plasticOptimizationLanguage.Utilization.UppercaseFirst())
                .Build()
                .AddText()
                .Append(userManualPlasticOptimizationLanguage.SystemUtilization)
                .Build()
                .AddLatexFunction().AddFunction("U_{sys} = 1 - O_{max}")
                .Build()
                .AddText()
                .Append(systemUtilization.ToString())
                .Build();
        }

        /// <summary>
        /// Adds the New Features section, then one sub-section per INewFeatures instance from the
        /// IoC container, each titled with the localized Version word and the instance's
        /// VersionNumber and holding that instance's slide show.
        /// </summary>
        private void NewFeatures()
        {
            // Sub-sections follow the order in which GetAll yields the instances; if it yields
            // none, the section has no sub-sections.
            var newFeaturesList = IoC.GetAll<INewFeatures>();

            // A null title is replaced by an empty string, so AddSection always receives a
            // non-null string.
            userManualBuilder.AddSection(new NewFeaturesLanguage().NewFeatures ?? "").Build();

            foreach (var newFeatures in newFeaturesList)
            {
                // With a VersionNumber of 2.1 the title reads as the capitalized Version word, a
                // space, then 2.1.
                userManualBuilder.AddSubSection(defaultLanguage.Version.UppercaseFirst() + " " + newFeatures.VersionNumber)
                    .Build()
                    .AddSlideShow(new XamlSlideShowViewModel(newFeatures.SlideShowViewModel));
            }
        }
    }
}
