/*
 * Ties together the program's culture-dependent language types. For each of 47 language types it
 * has a factory method, a WPF ObjectDataProvider that is looked up once from the application's
 * resources and then cached, a binding in the shared container, and a line that sets the type's
 * static Culture. A culture switch goes through ChangeCulture. It first writes the new CultureInfo
 * into the static Culture member of every language type. It then calls RefreshResources, which
 * calls Refresh on every provider so that bindings using those providers re-read their data with
 * the new culture in place. The provider properties need a running WPF Application whose resources
 * hold an ObjectDataProvider under each key; SetupLanguageIoC registers every language type with
 * the shared kernel.
 */
namespace Domain.Language
{
    /// <summary>
    /// The only state here is the 47 provider cache fields. Each DomainLanguage instance therefore
    /// does its own first lookup per provider, while the Culture values it sets are static on the
    /// language types and shared by every caller. Five lists follow: factory methods, providers,
    /// culture assignments, kernel bindings and refresh calls. They cover the same 47 types in the
    /// same order. A type left out of ChangeCulture keeps its previous culture, and one left out of
    /// RefreshResources is never refreshed on a culture change.
    /// </summary>
    public class DomainLanguage
    {

        #region Instances
        /// <summary>
        /// Creates a new object with new on every call and caches nothing, unlike the provider
        /// properties below. Two calls give two distinct objects, and neither is the object any
        /// provider exposes through its Data. Culture is static on this type, so the value
        /// ChangeCulture last set belongs to the type as a whole, not to the object returned here.
        /// </summary>
        public Language.TopMenuControl.TopMenuControlLanguage GetTopMenuControlLanguageInstance()
        {
            return new Language.TopMenuControl.TopMenuControlLanguage();
        }
        /// <summary>
        /// Follows the same pattern as every factory method here: nothing in it reads or sets
        /// Culture, touches the provider cache or goes through the kernel.
        /// </summary>
        public Language.EdgeConnections.EdgeConnectionsLanguage GetEdgeConnectionsLanguageInstance()
        {
            return new Language.EdgeConnections.EdgeConnectionsLanguage();
        }
        public Language.FileSupport.FileSupportLanguage GetFileSupportLanguageInstance()
        {
            return new Language.FileSupport.FileSupportLanguage();
        }
        public Language.ElementTypes.ElementTypesLanguage GetElementTypesLanguageInstance()
        {
            return new Language.ElementTypes.ElementTypesLanguage();
        }
        public Language.EyeshotPage.EyeshotPageLanguage GetEyeshotPageLanguageInstance()
        {
            return new Language.EyeshotPage.EyeshotPageLanguage();
        }
        public Language.PrintElements.PrintElementsLanguage GetPrintElementsLanguageInstance()
        {
            return new Language.PrintElements.PrintElementsLanguage();
        }
        public Language.FEMDesignWatcher.FEMDesignWatcherLanguage GetFEMDesignWatcherLanguageInstance()
        {
            return new Language.FEMDesignWatcher.FEMDesignWatcherLanguage();
        }
        public Language.Printing.PrintingLanguage GetPrintingLanguageInstance()
        {
            return new Language.Printing.PrintingLanguage();
        }
        /// <summary>
        /// None of the factory methods use Application.Current, FindResource or the container.
        /// Calling them does not depend on the WPF resources that the provider properties need.
        /// </summary>
        public Language.Window.WindowLanguage GetWindowLanguageInstance()
        {
            return new Language.Window.WindowLanguage();
        }
        public Language.LoadErrors.LoadErrorsLanguage GetLoadErrorsLanguageInstance()
        {
            return new Language.LoadErrors.LoadErrorsLanguage();
        }
        public Language.FEMDesignTip.FEMDesignTipLanguage GetFEMDesignTipLanguageInstance()
        {
            return new Language.FEMDesignTip.FEMDesignTipLanguage();
        }
        public Language.LoadCombinations.LoadCombinationsLanguage GetLoadCombinationsLanguageInstance()
        {
            return new Language.LoadCombinations.LoadCombinationsLanguage();
        }
        public Language.Instruction.InstructionLanguage GetInstructionLanguageInstance()
        {
            return new Language.Instruction.InstructionLanguage();
        }
        public Language.DesignErrors.DesignErrorsLanguage GetDesignErrorsLanguageInstance()
        {
            return new Language.DesignErrors.DesignErrorsLanguage();
        }
        public Language.ProjectInformationPage.ProjectInformationPageLanguage GetProjectInformationPageLanguageInstance()
        {
            return new Language.ProjectInformationPage.ProjectInformationPageLanguage();
        }
        public Language.PlasticOptimization.PlasticOptimizationLanguage GetPlasticOptimizationLanguageInstance()
        {
            return new Language.PlasticOptimization.PlasticOptimizationLanguage();
        }
        public Language.ImportStruXML.ImportStruXMLLanguage GetImportStruXMLLanguageInstance()
        {
            return new Language.ImportStruXML.ImportStruXMLLanguage();
        }
        public Language.AssignLineLoadsSubtitle.AssignLineLoadsSubtitleLanguage GetAssignLineLoadsSubtitleLanguageInstance()
        {
            return new Language.AssignLineLoadsSubtitle.AssignLineLoadsSubtitleLanguage();
        }
        public Language.SplitBeamSubtitle.SplitBeamSubtitleLanguage GetSplitBeamSubtitleLanguageInstance()
        {
            return new Language.SplitBeamSubtitle.SplitBeamSubtitleLanguage();
        }
        public Language.KeyWords.KeyWordsLanguage GetKeyWordsLanguageInstance()
        {
            return new Language.KeyWords.KeyWordsLanguage();
        }
        public Language.BreakEdgeConnectionSubtitle.BreakEdgeConnectionSubtitleLanguage GetBreakEdgeConnectionSubtitleLanguageInstance()
        {
            return new Language.BreakEdgeConnectionSubtitle.BreakEdgeConnectionSubtitleLanguage();
        }
        public Language.UserManualPage.UserManualPageLanguage GetUserManualPageLanguageInstance()
        {
            return new Language.UserManualPage.UserManualPageLanguage();
        }
        public Language.UserManualYieldStrength.UserManualYieldStrengthLanguage GetUserManualYieldStrengthLanguageInstance()
        {
            return new Language.UserManualYieldStrength.UserManualYieldStrengthLanguage();
        }
        public Language.UserManualDesignConcrete.UserManualDesignConcreteLanguage GetUserManualDesignConcreteLanguageInstance()
        {
            return new Language.UserManualDesignConcrete.UserManualDesignConcreteLanguage();
        }
        public Language.UserManualDesignConcreteGuide.UserManualDesignConcreteGuideLanguage GetUserManualDesignConcreteGuideLanguageInstance()
        {
            return new Language.UserManualDesignConcreteGuide.UserManualDesignConcreteGuideLanguage();
        }
        public Language.UserManualPlasticOptimization.UserManualPlasticOptimizationLanguage GetUserManualPlasticOptimizationLanguageInstance()
        {
            return new Language.UserManualPlasticOptimization.UserManualPlasticOptimizationLanguage();
        }
        public Language.PlasticOptimizationModeling.PlasticOptimizationModelingLanguage GetPlasticOptimizationModelingLanguageInstance()
        {
            return new Language.PlasticOptimizationModeling.PlasticOptimizationModelingLanguage();
        }
        public Language.AnchoragesModeling.AnchoragesModelingLanguage GetAnchoragesModelingLanguageInstance()
        {
            return new Language.AnchoragesModeling.AnchoragesModelingLanguage();
        }
        public Language.StepByStepConnectingAnchorages.StepByStepConnectingAnchoragesLanguage GetStepByStepConnectingAnchoragesLanguageInstance()
        {
            return new Language.StepByStepConnectingAnchorages.StepByStepConnectingAnchoragesLanguage();
        }
        public Language.UserManualDesignAnchorages.UserManualDesignAnchoragesLanguage GetUserManualDesignAnchoragesLanguageInstance()
        {
            return new Language.UserManualDesignAnchorages.UserManualDesignAnchoragesLanguage();
        }
        public Language.Excel.ExcelLanguage GetExcelLanguageInstance()
        {
            return new Language.Excel.ExcelLanguage();
        }
        public Language.EquilibriumPdf.EquilibriumPdfLanguage GetEquilibriumPdfLanguageInstance()
        {
            return new Language.EquilibriumPdf.EquilibriumPdfLanguage();
        }
        public Language.ExportPage.ExportPageLanguage GetExportPageLanguageInstance()
        {
            return new Language.ExportPage.ExportPageLanguage();
        }
        public Language.NewFeatures.NewFeaturesLanguage GetNewFeaturesLanguageInstance()
        {
            return new Language.NewFeatures.NewFeaturesLanguage();
        }
        public Language.NewFeature2204.NewFeature2204Language GetNewFeature2204LanguageInstance()
        {
            return new Language.NewFeature2204.NewFeature2204Language();
        }
        public Language.StepByStepAssignLoadToStructure.StepByStepAssignLoadToStructureLanguage GetStepByStepAssignLoadToStructureLanguageInstance()
        {
            return new Language.StepByStepAssignLoadToStructure.StepByStepAssignLoadToStructureLanguage();
        }
        public Language.UserManualCoverThickness.UserManualCoverThicknessLanguage GetUserManualCoverThicknessLanguageInstance()
        {
            return new Language.UserManualCoverThickness.UserManualCoverThicknessLanguage();
        }
        public Language.NewFeatures2301.NewFeatures2301Language GetNewFeatures2301LanguageInstance()
        {
            return new Language.NewFeatures2301.NewFeatures2301Language();
        }
        public Language.NewFeatures2303.NewFeatures2303Language GetNewFeatures2303LanguageInstance()
        {
            return new Language.NewFeatures2303.NewFeatures2303Language();
        }
        public Language.NewFeatures2304.NewFeatures2304Language GetNewFeatures2304LanguageInstance()
        {
            return new Language.NewFeatures2304.NewFeatures2304Language();
        }
        public Language.NewFeatures2305.NewFeatures2305Language GetNewFeatures2305LanguageInstance()
        {
            return new Language.NewFeatures2305.NewFeatures2305Language();
        }
        public Language.NewFeatures2403.NewFeatures2403Language GetNewFeatures2403LanguageInstance()
        {
            return new Language.NewFeatures2403.NewFeatures2403Language();
        }
        public Language.NewFeatures2404.NewFeatures2404Language GetNewFeatures2404LanguageInstance()
        {
            return new Language.NewFeatures2404.NewFeatures2404Language();
        }
        public Language.NewFeatures2405.NewFeatures2405Language GetNewFeatures2405LanguageInstance()
        {
            return new Language.NewFeatures2405.NewFeatures2405Language();
        }
        public Language.NewFeatures2408.NewFeatures2408Language GetNewFeatures2408LanguageInstance()
        {
            return new Language.NewFeatures2408.NewFeatures2408Language();
        }
        public Language.NewFeatures2502.NewFeatures2502Language GetNewFeatures2502LanguageInstance()
        {
            return new Language.NewFeatures2502.NewFeatures2502Language();
        }
        /// <summary>
        /// Last of the 47 factory methods. Its type is also the last entry in the provider,
        /// culture, binding and refresh lists, so the lists can be compared line by line.
        /// </summary>
        public Language.NewFeatures2503.NewFeatures2503Language GetNewFeatures2503LanguageInstance()
        {
            return new Language.NewFeatures2503.NewFeatures2503Language();
        }
        #endregion Instances

        #region ObjectDataProviders
        /// <summary>
        /// Cache for TopMenuControlProvider. It stays null until the first read of that property,
        /// then keeps the resource found at that moment for the life of this object. Nothing in
        /// this class ever sets it back to null.
        /// </summary>
        private System.Windows.Data.ObjectDataProvider topMenuControlProvider;
        /// <summary>
        /// Lazy lookup. On the first read the field is null, so the right side of ?? runs
        /// FindResource with the key, casts the result, stores it in the field and returns it;
        /// every later read returns the field with no lookup. FindResource throws
        /// ResourceReferenceKeyNotFoundException when no resource has this key. The cast throws
        /// InvalidCastException when the resource is not an ObjectDataProvider. With no current
        /// Application, Application.Current is null and the call throws NullReferenceException. In
        /// each case the field stays null, so the next read tries the lookup again.
        /// </summary>
        public System.Windows.Data.ObjectDataProvider TopMenuControlProvider
        {
            get
            {
                return topMenuControlProvider ?? (topMenuControlProvider =
                     (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("TopMenuControlLanguage"));
            }
        }
        /// <summary>
        /// Each provider key equals the simple name of its language class, here
        /// EdgeConnectionsLanguage. It must also equal the key under which the resource is declared
        /// in the application's resources. A mismatch shows up only at run time, on the first read
        /// of the property.
        /// </summary>
        private System.Windows.Data.ObjectDataProvider edgeConnectionsProvider;
        public System.Windows.Data.ObjectDataProvider EdgeConnectionsProvider
        {
            get
            {
                return edgeConnectionsProvider ?? (edgeConnectionsProvider =
                     (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("EdgeConnectionsLanguage"));
            }
        }
        private System.Windows.Data.ObjectDataProvider fileSupportProvider;
        public System.Windows.Data.ObjectDataProvider FileSupportProvider
        {
            get
            {
                return fileSupportProvider ?? (fileSupportProvider =
                     (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("FileSupportLanguage"));
            }
        }
        private System.Windows.Data.ObjectDataProvider elementTypesProvider;
        public System.Windows.Data.ObjectDataProvider ElementTypesProvider
        {
            get
            {
                return elementTypesProvider ?? (elementTypesProvider =
                     (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("ElementTypesLanguage"));
            }
        }
        /// <summary>
        /// Like every provider getter here, it takes no lock. Two threads reading it for the first
        /// time at once may each do the lookup, and the field then holds whichever assignment runs
        /// last.
        /// </summary>
        private System.Windows.Data.ObjectDataProvider eyeshotPageProvider;
        public System.Windows.Data.ObjectDataProvider EyeshotPageProvider
        {
            get
            {
                return eyeshotPageProvider ?? (eyeshotPageProvider =
                     (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("EyeshotPageLanguage"));
            }
        }
        private System.Windows.Data.ObjectDataProvider printElementsProvider;
        public System.Windows.Data.ObjectDataProvider PrintElementsProvider
        {
            get
            {
                return printElementsProvider ?? (printElementsProvider =
                     (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("PrintElementsLanguage"));
            }
        }
        private System.Windows.Data.ObjectDataProvider fEMDesignWatcherProvider;
        public System.Windows.Data.ObjectDataProvider FEMDesignWatcherProvider
        {
            get
            {
                return fEMDesignWatcherProvider ?? (fEMDesignWatcherProvider =
                     (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("FEMDesignWatcherLanguage"));
            }
        }
        private System.Windows.Data.ObjectDataProvider printingProvider;
        public System.Windows.Data.ObjectDataProvider PrintingProvider
        {
            get
            {
                return printingProvider ?? (printingProvider =
                     (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("PrintingLanguage"));
            }
        }

        /// <summary>
        /// The reference is kept after the first read. Replacing the resource under this key later
        /// in the application's resources does not change what this property returns.
        /// </summary>
        private System.Windows.Data.ObjectDataProvider windowProvider;
        public System.Windows.Data.ObjectDataProvider WindowProvider
        {
            get
            {
                return windowProvider ?? (windowProvider =
                     (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("WindowLanguage"));
            }
        }

        /// <summary>
        /// RefreshResources reads this property too, so the first culture change is where any
        /// provider not yet read gets looked up. A missing key then throws from inside
        /// ChangeCulture rather than from the code that binds to the provider.
        /// </summary>
        private System.Windows.Data.ObjectDataProvider loadErrorsProvider;
        public System.Windows.Data.ObjectDataProvider LoadErrorsProvider
        {
            get
            {
                return loadErrorsProvider ?? (loadErrorsProvider =
                     (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("LoadErrorsLanguage"));
            }
        }

        private System.Windows.Data.ObjectDataProvider fEMDesignTipProvider;
        public System.Windows.Data.ObjectDataProvider FEMDesignTipProvider
        {
            get
            {
                return fEMDesignTipProvider ?? (fEMDesignTipProvider =
                     (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("FEMDesignTipLanguage"));
            }
        }

        private System.Windows.Data.ObjectDataProvider loadCombinationsProvider;
        public System.Windows.Data.ObjectDataProvider LoadCombinationsProvider
        {
            get
            {
                return loadCombinationsProvider ?? (loadCombinationsProvider =
                     (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("LoadCombinationsLanguage"));
            }
        }

        private System.Windows.Data.ObjectDataProvider instructionProvider;
        public System.Windows.Data.ObjectDataProvider InstructionProvider
        {
            get
            {
                return instructionProvider ?? (instructionProvider =
                     (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("InstructionLanguage"));
            }
        }

        /// <summary>
        /// The property only finds and returns the provider. This class never reads or sets the
        /// provider's Data, ObjectType or ObjectInstance, so what the provider wraps is decided
        /// entirely by the resource definition.
        /// </summary>
        private System.Windows.Data.ObjectDataProvider designErrorsProvider;
        public System.Windows.Data.ObjectDataProvider DesignErrorsProvider
        {
            get
            {
                return designErrorsProvider ?? (designErrorsProvider =
                     (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("DesignErrorsLanguage"));
            }
        }

        private System.Windows.Data.ObjectDataProvider projectInformationPageProvider;
        public System.Windows.Data.ObjectDataProvider ProjectInformationPageProvider
        {
            get
            {
                return projectInformationPageProvider ?? (projectInformationPageProvider =
                     (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("ProjectInformationPageLanguage"));
            }
        }

        private System.Windows.Data.ObjectDataProvider plasticOptimizationProvider;
        public System.Windows.Data.ObjectDataProvider PlasticOptimizationProvider
        {
            get
            {
                return plasticOptimizationProvider ?? (plasticOptimizationProvider =
                     (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("PlasticOptimizationLanguage"));
            }
        }

        private System.Windows.Data.ObjectDataProvider importStruXMLProvider;
        public System.Windows.Data.ObjectDataProvider ImportStruXMLProvider
        {
            get
            {
                return importStruXMLProvider ?? (importStruXMLProvider =
                     (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("ImportStruXMLLanguage"));
            }
        }

        private System.Windows.Data.ObjectDataProvider assignLineLoadsSubtitleProvider;
        public System.Windows.Data.ObjectDataProvider AssignLineLoadsSubtitleProvider
        {
            get
            {
                return assignLineLoadsSubtitleProvider ?? (assignLineLoadsSubtitleProvider =
                     (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("AssignLineLoadsSubtitleLanguage"));
            }
        }

        private System.Windows.Data.ObjectDataProvider splitBeamSubtitleProvider;
        public System.Windows.Data.ObjectDataProvider SplitBeamSubtitleProvider
        {
            get
            {
                return splitBeamSubtitleProvider ?? (splitBeamSubtitleProvider =
                     (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("SplitBeamSubtitleLanguage"));
            }
        }

        private System.Windows.Data.ObjectDataProvider keyWordsProvider;
        public System.Windows.Data.ObjectDataProvider KeyWordsProvider
        {
            get
            {
                return keyWordsProvider ?? (keyWordsProvider =
                     (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("KeyWordsLanguage"));
            }
        }

        private System.Windows.Data.ObjectDataProvider breakEdgeConnectionSubtitleProvider;
        public System.Windows.Data.ObjectDataProvider BreakEdgeConnectionSubtitleProvider
        {
            get
            {
                return breakEdgeConnectionSubtitleProvider ?? (breakEdgeConnectionSubtitleProvider =
                     (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("BreakEdgeConnectionSubtitleLanguage"));
            }
        }

        /// <summary>
        /// Reading a provider property only looks it up and caches it; it does not refresh it. In
        /// this class only RefreshResources calls Refresh.
        /// </summary>
        private System.Windows.Data.ObjectDataProvider userManualPageProvider;
        public System.Windows.Data.ObjectDataProvider UserManualPageProvider
        {
            get
            {
                return userManualPageProvider ?? (userManualPageProvider =
                     (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("UserManualPageLanguage"));
            }
        }

        private System.Windows.Data.ObjectDataProvider userManualYieldStrengthProvider;
        public System.Windows.Data.ObjectDataProvider UserManualYieldStrengthProvider
        {
            get
            {
                return userManualYieldStrengthProvider ?? (userManualYieldStrengthProvider =
                     (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("UserManualYieldStrengthLanguage"));
            }
        }

        private System.Windows.Data.ObjectDataProvider userManualDesignConcreteProvider;
        public System.Windows.Data.ObjectDataProvider UserManualDesignConcreteProvider
        {
            get
            {
                return userManualDesignConcreteProvider ?? (userManualDesignConcreteProvider =
                     (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("UserManualDesignConcreteLanguage"));
            }
        }

        private System.Windows.Data.ObjectDataProvider userManualDesignConcreteGuideProvider;
        public System.Windows.Data.ObjectDataProvider UserManualDesignConcreteGuideProvider
        {
            get
            {
                return userManualDesignConcreteGuideProvider ?? (userManualDesignConcreteGuideProvider =
                     (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("UserManualDesignConcreteGuideLanguage"));
            }
        }

        private System.Windows.Data.ObjectDataProvider userManualPlasticOptimizationProvider;
        public System.Windows.Data.ObjectDataProvider UserManualPlasticOptimizationProvider
        {
            get
            {
                return userManualPlasticOptimizationProvider ?? (userManualPlasticOptimizationProvider =
                     (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("UserManualPlasticOptimizationLanguage"));
            }
        }

        private System.Windows.Data.ObjectDataProvider plasticOptimizationModelingProvider;
        public System.Windows.Data.ObjectDataProvider PlasticOptimizationModelingProvider
        {
            get
            {
                return plasticOptimizationModelingProvider ?? (plasticOptimizationModelingProvider =
                     (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("PlasticOptimizationModelingLanguage"));
            }
        }

        private System.Windows.Data.ObjectDataProvider anchoragesModelingProvider;
        public System.Windows.Data.ObjectDataProvider AnchoragesModelingProvider
        {
            get
            {
                return anchoragesModelingProvider ?? (anchoragesModelingProvider =
                     (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("AnchoragesModelingLanguage"));
            }
        }

        private System.Windows.Data.ObjectDataProvider stepByStepConnectingAnchoragesProvider;
        public System.Windows.Data.ObjectDataProvider StepByStepConnectingAnchoragesProvider
        {
            get
            {
                return stepByStepConnectingAnchoragesProvider ?? (stepByStepConnectingAnchoragesProvider =
                     (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("StepByStepConnectingAnchoragesLanguage"));
            }
        }

        private System.Windows.Data.ObjectDataProvider userManualDesignAnchoragesProvider;
        public System.Windows.Data.ObjectDataProvider UserManualDesignAnchoragesProvider
        {
            get
            {
                return userManualDesignAnchoragesProvider ?? (userManualDesignAnchoragesProvider =
                     (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("UserManualDesignAnchoragesLanguage"));
            }
        }

        /// <summary>
        /// The return type is the WPF ObjectDataProvider, so callers can use it as a binding Source
        /// or call Refresh themselves. Such an outside Refresh re-queries the provider just as
        /// RefreshResources does, but changes no culture.
        /// </summary>
        private System.Windows.Data.ObjectDataProvider excelProvider;
        public System.Windows.Data.ObjectDataProvider ExcelProvider
        {
            get
            {
                return excelProvider ?? (excelProvider =
                     (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("ExcelLanguage"));
            }
        }

        private System.Windows.Data.ObjectDataProvider equilibriumPdfProvider;
        public System.Windows.Data.ObjectDataProvider EquilibriumPdfProvider
        {
            get
            {
                return equilibriumPdfProvider ?? (equilibriumPdfProvider =
                     (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("EquilibriumPdfLanguage"));
            }
        }

        private System.Windows.Data.ObjectDataProvider exportPageProvider;
        public System.Windows.Data.ObjectDataProvider ExportPageProvider
        {
            get
            {
                return exportPageProvider ?? (exportPageProvider =
                     (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("ExportPageLanguage"));
            }
        }

        private System.Windows.Data.ObjectDataProvider newFeaturesProvider;
        public System.Windows.Data.ObjectDataProvider NewFeaturesProvider
        {
            get
            {
                return newFeaturesProvider ?? (newFeaturesProvider =
                     (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("NewFeaturesLanguage"));
            }
        }

        /// <summary>
        /// The key follows this type's own name, NewFeature2204Language, not the NewFeatures
        /// pattern of the providers after it.
        /// </summary>
        private System.Windows.Data.ObjectDataProvider newFeature2204Provider;
        public System.Windows.Data.ObjectDataProvider NewFeature2204Provider
        {
            get
            {
                return newFeature2204Provider ?? (newFeature2204Provider =
                     (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("NewFeature2204Language"));
            }
        }

        private System.Windows.Data.ObjectDataProvider stepByStepAssignLoadToStructureProvider;
        public System.Windows.Data.ObjectDataProvider StepByStepAssignLoadToStructureProvider
        {
            get
            {
                return stepByStepAssignLoadToStructureProvider ?? (stepByStepAssignLoadToStructureProvider =
                     (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("StepByStepAssignLoadToStructureLanguage"));
            }
        }

        private System.Windows.Data.ObjectDataProvider userManualCoverThicknessProvider;
        public System.Windows.Data.ObjectDataProvider UserManualCoverThicknessProvider
        {
            get
            {
                return userManualCoverThicknessProvider ?? (userManualCoverThicknessProvider =
                     (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("UserManualCoverThicknessLanguage"));
            }
        }

        private System.Windows.Data.ObjectDataProvider newFeatures2301Provider;
        public System.Windows.Data.ObjectDataProvider NewFeatures2301Provider
        {
            get
            {
                return newFeatures2301Provider ?? (newFeatures2301Provider =
                     (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("NewFeatures2301Language"));
            }
        }

        private System.Windows.Data.ObjectDataProvider newFeatures2303Provider;
        public System.Windows.Data.ObjectDataProvider NewFeatures2303Provider
        {
            get
            {
                return newFeatures2303Provider ?? (newFeatures2303Provider =
                     (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("NewFeatures2303Language"));
            }
        }

        private System.Windows.Data.ObjectDataProvider newFeatures2304Provider;
        public System.Windows.Data.ObjectDataProvider NewFeatures2304Provider
        {
            get
            {
                return newFeatures2304Provider ?? (newFeatures2304Provider =
                     (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("NewFeatures2304Language"));
            }
        }

        private System.Windows.Data.ObjectDataProvider newFeatures2305Provider;
        public System.Windows.Data.ObjectDataProvider NewFeatures2305Provider
        {
            get
            {
                return newFeatures2305Provider ?? (newFeatures2305Provider =
                     (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("NewFeatures2305Language"));
            }
        }

        private System.Windows.Data.ObjectDataProvider newFeatures2403Provider;
        public System.Windows.Data.ObjectDataProvider NewFeatures2403Provider
        {
            get
            {
                return newFeatures2403Provider ?? (newFeatures2403Provider =
                     (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("NewFeatures2403Language"));
            }
        }

        private System.Windows.Data.ObjectDataProvider newFeatures2404Provider;
        public System.Windows.Data.ObjectDataProvider NewFeatures2404Provider
        {
            get
            {
                return newFeatures2404Provider ?? (newFeatures2404Provider =
                     (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("NewFeatures2404Language"));
            }
        }

        private System.Windows.Data.ObjectDataProvider newFeatures2405Provider;
        public System.Windows.Data.ObjectDataProvider NewFeatures2405Provider
        {
            get
            {
                return newFeatures2405Provider ?? (newFeatures2405Provider =
                     (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("NewFeatures2405Language"));
            }
        }

        private System.Windows.Data.ObjectDataProvider newFeatures2408Provider;
        public System.Windows.Data.ObjectDataProvider NewFeatures2408Provider
        {
            get
            {
                return newFeatures2408Provider ?? (newFeatures2408Provider =
                     (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("NewFeatures2408Language"));
            }
        }

        private System.Windows.Data.ObjectDataProvider newFeatures2502Provider;
        public System.Windows.Data.ObjectDataProvider NewFeatures2502Provider
        {
            get
            {
                return newFeatures2502Provider ?? (newFeatures2502Provider =
                     (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("NewFeatures2502Language"));
            }
        }

        /// <summary>
        /// Last of the 47 providers, and RefreshResources reads it last. A lookup failure in any
        /// earlier provider during a culture change leaves this one unrefreshed.
        /// </summary>
        private System.Windows.Data.ObjectDataProvider newFeatures2503Provider;
        public System.Windows.Data.ObjectDataProvider NewFeatures2503Provider
        {
            get
            {
                return newFeatures2503Provider ?? (newFeatures2503Provider =
                     (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("NewFeatures2503Language"));
            }
        }
        #endregion ObjectDataProviders

        /// <summary>
        /// Switches every language type to the given culture, then refreshes the providers, in that
        /// order, so that whatever the providers re-query already sees the new Culture values. The
        /// culture is passed on as it is, with no null or equality check. Calling this twice with
        /// the same culture repeats all 47 assignments and all 47 refreshes. Example:
        /// ChangeCulture(new CultureInfo("sv-SE")) sets 47 static Culture members to that one
        /// object, then RefreshResources calls Refresh 47 times.
        /// </summary>
        public void ChangeCulture(System.Globalization.CultureInfo culture)
        {
            // Culture is static on each language type, so each assignment changes it for the type
            // as a whole, at once for every part of the program that uses that type.
            Language.TopMenuControl.TopMenuControlLanguage.Culture = culture;
            Language.EdgeConnections.EdgeConnectionsLanguage.Culture = culture;
            Language.FileSupport.FileSupportLanguage.Culture = culture;
            Language.ElementTypes.ElementTypesLanguage.Culture = culture;
            Language.EyeshotPage.EyeshotPageLanguage.Culture = culture;
            Language.PrintElements.PrintElementsLanguage.Culture = culture;
            Language.FEMDesignWatcher.FEMDesignWatcherLanguage.Culture = culture;
            Language.Printing.PrintingLanguage.Culture = culture;
            Language.Window.WindowLanguage.Culture = culture;
            Language.LoadErrors.LoadErrorsLanguage.Culture = culture;
            Language.FEMDesignTip.FEMDesignTipLanguage.Culture = culture;
            Language.LoadCombinations.LoadCombinationsLanguage.Culture = culture;
            Language.Instruction.InstructionLanguage.Culture = culture;
            Language.DesignErrors.DesignErrorsLanguage.Culture = culture;
            Language.ProjectInformationPage.ProjectInformationPageLanguage.Culture = culture;
            Language.PlasticOptimization.PlasticOptimizationLanguage.Culture = culture;
            Language.ImportStruXML.ImportStruXMLLanguage.Culture = culture;
            Language.AssignLineLoadsSubtitle.AssignLineLoadsSubtitleLanguage.Culture = culture;
            Language.SplitBeamSubtitle.SplitBeamSubtitleLanguage.Culture = culture;
            Language.KeyWords.KeyWordsLanguage.Culture = culture;
            // If any Culture setter throws, the types after it keep their previous culture and
            // RefreshResources is not reached. Some types are then switched while no provider has
            // been refreshed.
            Language.BreakEdgeConnectionSubtitle.BreakEdgeConnectionSubtitleLanguage.Culture = culture;
            Language.UserManualPage.UserManualPageLanguage.Culture = culture;
            Language.UserManualYieldStrength.UserManualYieldStrengthLanguage.Culture = culture;
            Language.UserManualDesignConcrete.UserManualDesignConcreteLanguage.Culture = culture;
            Language.UserManualDesignConcreteGuide.UserManualDesignConcreteGuideLanguage.Culture = culture;
            Language.UserManualPlasticOptimization.UserManualPlasticOptimizationLanguage.Culture = culture;
            Language.PlasticOptimizationModeling.PlasticOptimizationModelingLanguage.Culture = culture;
            Language.AnchoragesModeling.AnchoragesModelingLanguage.Culture = culture;
            Language.StepByStepConnectingAnchorages.StepByStepConnectingAnchoragesLanguage.Culture = culture;
            Language.UserManualDesignAnchorages.UserManualDesignAnchoragesLanguage.Culture = culture;
            Language.Excel.ExcelLanguage.Culture = culture;
            Language.EquilibriumPdf.EquilibriumPdfLanguage.Culture = culture;
            Language.ExportPage.ExportPageLanguage.Culture = culture;
            Language.NewFeatures.NewFeaturesLanguage.Culture = culture;
            Language.NewFeature2204.NewFeature2204Language.Culture = culture;
            Language.StepByStepAssignLoadToStructure.StepByStepAssignLoadToStructureLanguage.Culture = culture;
            Language.UserManualCoverThickness.UserManualCoverThicknessLanguage.Culture = culture;
            Language.NewFeatures2301.NewFeatures2301Language.Culture = culture;
            Language.NewFeatures2303.NewFeatures2303Language.Culture = culture;
            Language.NewFeatures2304.NewFeatures2304Language.Culture = culture;
            Language.NewFeatures2305.NewFeatures2305Language.Culture = culture;
            Language.NewFeatures2403.NewFeatures2403Language.Culture = culture;
            Language.NewFeatures2404.NewFeatures2404Language.Culture = culture;
            Language.NewFeatures2405.NewFeatures2405Language.Culture = culture;
            Language.NewFeatures2408.NewFeatures2408Language.Culture = culture;
            Language.NewFeatures2502.NewFeatures2502Language.Culture = culture;
            Language.NewFeatures2503.NewFeatures2503Language.Culture = culture;
            // Runs only after all 47 assignments, so the providers re-query once the switch is
            // complete rather than type by type. This is the only call of RefreshResources in this
            // class.
            RefreshResources();
        }
        /// <summary>
        /// Registers each of the 47 language types with the shared kernel reached through
        /// Common.InversionOfControl.Base.IoC.Kernel. Each type is bound to itself, so a request
        /// for that type is answered by the container with an object of the same type. It uses no
        /// instance fields, so the DomainLanguage instance that calls it does not matter. It
        /// touches neither Culture nor the providers, so it has no effect on which culture applies
        /// and needs no WPF resources.
        /// </summary>
        public void SetupLanguageIoC()
        {
            // Kernel is read again on every line rather than kept in a local. Each binding goes to
            // whatever that static member returns at the moment the line runs.
            Common.InversionOfControl.Base.IoC.Kernel.Bind<Domain.Language.TopMenuControl.TopMenuControlLanguage>().ToSelf();
            Common.InversionOfControl.Base.IoC.Kernel.Bind<Domain.Language.EdgeConnections.EdgeConnectionsLanguage>().ToSelf();
            Common.InversionOfControl.Base.IoC.Kernel.Bind<Domain.Language.FileSupport.FileSupportLanguage>().ToSelf();
            Common.InversionOfControl.Base.IoC.Kernel.Bind<Domain.Language.ElementTypes.ElementTypesLanguage>().ToSelf();
            Common.InversionOfControl.Base.IoC.Kernel.Bind<Domain.Language.EyeshotPage.EyeshotPageLanguage>().ToSelf();
            Common.InversionOfControl.Base.IoC.Kernel.Bind<Domain.Language.PrintElements.PrintElementsLanguage>().ToSelf();
            Common.InversionOfControl.Base.IoC.Kernel.Bind<Domain.Language.FEMDesignWatcher.FEMDesignWatcherLanguage>().ToSelf();
            Common.InversionOfControl.Base.IoC.Kernel.Bind<Domain.Language.Printing.PrintingLanguage>().ToSelf();
            Common.InversionOfControl.Base.IoC.Kernel.Bind<Domain.Language.Window.WindowLanguage>().ToSelf();
            Common.InversionOfControl.Base.IoC.Kernel.Bind<Domain.Language.LoadErrors.LoadErrorsLanguage>().ToSelf();
            Common.InversionOfControl.Base.IoC.Kernel.Bind<Domain.Language.FEMDesignTip.FEMDesignTipLanguage>().ToSelf();
            Common.InversionOfControl.Base.IoC.Kernel.Bind<Domain.Language.LoadCombinations.LoadCombinationsLanguage>().ToSelf();
            Common.InversionOfControl.Base.IoC.Kernel.Bind<Domain.Language.Instruction.InstructionLanguage>().ToSelf();
            Common.InversionOfControl.Base.IoC.Kernel.Bind<Domain.Language.DesignErrors.DesignErrorsLanguage>().ToSelf();
            Common.InversionOfControl.Base.IoC.Kernel.Bind<Domain.Language.ProjectInformationPage.ProjectInformationPageLanguage>().ToSelf();
            Common.InversionOfControl.Base.IoC.Kernel.Bind<Domain.Language.PlasticOptimization.PlasticOptimizationLanguage>().ToSelf();
            Common.InversionOfControl.Base.IoC.Kernel.Bind<Domain.Language.ImportStruXML.ImportStruXMLLanguage>().ToSelf();
            Common.InversionOfControl.Base.IoC.Kernel.Bind<Domain.Language.AssignLineLoadsSubtitle.AssignLineLoadsSubtitleLanguage>().ToSelf();
            Common.InversionOfControl.Base.IoC.Kernel.Bind<Domain.Language.SplitBeamSubtitle.SplitBeamSubtitleLanguage>().ToSelf();
            Common.InversionOfControl.Base.IoC.Kernel.Bind<Domain.Language.KeyWords.KeyWordsLanguage>().ToSelf();
            Common.InversionOfControl.Base.IoC.Kernel.Bind<Domain.Language.BreakEdgeConnectionSubtitle.BreakEdgeConnectionSubtitleLanguage>().ToSelf();
            Common.InversionOfControl.Base.IoC.Kernel.Bind<Domain.Language.UserManualPage.UserManualPageLanguage>().ToSelf();
            Common.InversionOfControl.Base.IoC.Kernel.Bind<Domain.Language.UserManualYieldStrength.UserManualYieldStrengthLanguage>().ToSelf();
            Common.InversionOfControl.Base.IoC.Kernel.Bind<Domain.Language.UserManualDesignConcrete.UserManualDesignConcreteLanguage>().ToSelf();
            // These bindings cover the same types as the factory methods. Objects from the factory
            // methods are made with new and never come from the kernel, so the two routes never
            // share an object.
            Common.InversionOfControl.Base.IoC.Kernel.Bind<Domain.Language.UserManualDesignConcreteGuide.UserManualDesignConcreteGuideLanguage>().ToSelf();
            Common.InversionOfControl.Base.IoC.Kernel.Bind<Domain.Language.UserManualPlasticOptimization.UserManualPlasticOptimizationLanguage>().ToSelf();
            Common.InversionOfControl.Base.IoC.Kernel.Bind<Domain.Language.PlasticOptimizationModeling.PlasticOptimizationModelingLanguage>().ToSelf();
            Common.InversionOfControl.Base.IoC.Kernel.Bind<Domain.Language.AnchoragesModeling.AnchoragesModelingLanguage>().ToSelf();
            Common.InversionOfControl.Base.IoC.Kernel.Bind<Domain.Language.StepByStepConnectingAnchorages.StepByStepConnectingAnchoragesLanguage>().ToSelf();
            Common.InversionOfControl.Base.IoC.Kernel.Bind<Domain.Language.UserManualDesignAnchorages.UserManualDesignAnchoragesLanguage>().ToSelf();
            Common.InversionOfControl.Base.IoC.Kernel.Bind<Domain.Language.Excel.ExcelLanguage>().ToSelf();
            Common.InversionOfControl.Base.IoC.Kernel.Bind<Domain.Language.EquilibriumPdf.EquilibriumPdfLanguage>().ToSelf();
            Common.InversionOfControl.Base.IoC.Kernel.Bind<Domain.Language.ExportPage.ExportPageLanguage>().ToSelf();
            Common.InversionOfControl.Base.IoC.Kernel.Bind<Domain.Language.NewFeatures.NewFeaturesLanguage>().ToSelf();
            Common.InversionOfControl.Base.IoC.Kernel.Bind<Domain.Language.NewFeature2204.NewFeature2204Language>().ToSelf();
            Common.InversionOfControl.Base.IoC.Kernel.Bind<Domain.Language.StepByStepAssignLoadToStructure.StepByStepAssignLoadToStructureLanguage>().ToSelf();
            Common.InversionOfControl.Base.IoC.Kernel.Bind<Domain.Language.UserManualCoverThickness.UserManualCoverThicknessLanguage>().ToSelf();
            Common.InversionOfControl.Base.IoC.Kernel.Bind<Domain.Language.NewFeatures2301.NewFeatures2301Language>().ToSelf();
            Common.InversionOfControl.Base.IoC.Kernel.Bind<Domain.Language.NewFeatures2303.NewFeatures2303Language>().ToSelf();
            Common.InversionOfControl.Base.IoC.Kernel.Bind<Domain.Language.NewFeatures2304.NewFeatures2304Language>().ToSelf();
            Common.InversionOfControl.Base.IoC.Kernel.Bind<Domain.Language.NewFeatures2305.NewFeatures2305Language>().ToSelf();
            Common.InversionOfControl.Base.IoC.Kernel.Bind<Domain.Language.NewFeatures2403.NewFeatures2403Language>().ToSelf();
            Common.InversionOfControl.Base.IoC.Kernel.Bind<Domain.Language.NewFeatures2404.NewFeatures2404Language>().ToSelf();
            Common.InversionOfControl.Base.IoC.Kernel.Bind<Domain.Language.NewFeatures2405.NewFeatures2405Language>().ToSelf();
            Common.InversionOfControl.Base.IoC.Kernel.Bind<Domain.Language.NewFeatures2408.NewFeatures2408Language>().ToSelf();
            Common.InversionOfControl.Base.IoC.Kernel.Bind<Domain.Language.NewFeatures2502.NewFeatures2502Language>().ToSelf();
            Common.InversionOfControl.Base.IoC.Kernel.Bind<Domain.Language.NewFeatures2503.NewFeatures2503Language>().ToSelf();
        }

        /// <summary>
        /// Reads every provider property and calls Refresh on it. Refresh makes the
        /// ObjectDataProvider re-query its data and notify bindings that use it as their source, so
        /// bound values are read again. It goes through the properties, not the fields, so a
        /// provider never read before is looked up here first. A missing or wrongly typed resource
        /// throws at that point, after ChangeCulture has already changed every Culture, and the
        /// providers later in the list are then not refreshed.
        /// </summary>
        private void RefreshResources()
        {
            // Each line is a property read followed by Refresh. After one complete run all 47
            // fields are filled, so later culture changes do no resource lookups at all and only
            // refresh.
            TopMenuControlProvider.Refresh();
            EdgeConnectionsProvider.Refresh();
            FileSupportProvider.Refresh();
            ElementTypesProvider.Refresh();
            EyeshotPageProvider.Refresh();
            PrintElementsProvider.Refresh();
            FEMDesignWatcherProvider.Refresh();
            PrintingProvider.Refresh();
            WindowProvider.Refresh();
            LoadErrorsProvider.Refresh();
            FEMDesignTipProvider.Refresh();
            LoadCombinationsProvider.Refresh();
            InstructionProvider.Refresh();
            DesignErrorsProvider.Refresh();
            ProjectInformationPageProvider.Refresh();
            PlasticOptimizationProvider.Refresh();
            ImportStruXMLProvider.Refresh();
            AssignLineLoadsSubtitleProvider.Refresh();
            SplitBeamSubtitleProvider.Refresh();
            KeyWordsProvider.Refresh();
            BreakEdgeConnectionSubtitleProvider.Refresh();
            UserManualPageProvider.Refresh();
            UserManualYieldStrengthProvider.Refresh();
            UserManualDesignConcreteProvider.Refresh();
            UserManualDesignConcreteGuideProvider.Refresh();
            UserManualPlasticOptimizationProvider.Refresh();
            PlasticOptimizationModelingProvider.Refresh();
            AnchoragesModelingProvider.Refresh();
            StepByStepConnectingAnchoragesProvider.Refresh();
            UserManualDesignAnchoragesProvider.Refresh();
            ExcelProvider.Refresh();
            EquilibriumPdfProvider.Refresh();
            ExportPageProvider.Refresh();
            NewFeaturesProvider.Refresh();
            NewFeature2204Provider.Refresh();
            StepByStepAssignLoadToStructureProvider.Refresh();
            UserManualCoverThicknessProvider.Refresh();
            NewFeatures2301Provider.Refresh();
            NewFeatures2303Provider.Refresh();
            NewFeatures2304Provider.Refresh();
            NewFeatures2305Provider.Refresh();
            NewFeatures2403Provider.Refresh();
            NewFeatures2404Provider.Refresh();
            NewFeatures2405Provider.Refresh();
            NewFeatures2408Provider.Refresh();
            NewFeatures2502Provider.Refresh();
            // Last refresh. When it returns, ChangeCulture is complete and every provider has
            // re-queried with the new Culture values already set.
            NewFeatures2503Provider.Refresh();
        }
    }
}
