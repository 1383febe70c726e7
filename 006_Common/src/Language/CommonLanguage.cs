/*
 * Switches and registers the generated string-resource groups of Common. Each group keeps its
 * culture in a static field that its ResourceManager.GetString calls read. ChangeCulture writes
 * one culture into all eighteen groups, so lookups change for every instance of them at once.
 * SetupLanguageIoC only registers the group types with the shared container kernel and does not
 * touch culture, so the two methods can be called in either order.
 */
namespace Common.Language
{
    /// <summary>
    /// The text groups of Common in one place: ChangeCulture switches them all to one language,
    /// SetupLanguageIoC binds each to itself. A group left out of either keeps its old culture or is
    /// not resolved by the container.
    /// </summary>
    public class CommonLanguage
    {
        /// <summary>
        /// In the generated classes shown, a null culture makes GetString fall back to the calling
        /// thread's CurrentUICulture. Strings already read keep their old language, and only later
        /// property reads return the new one.
        /// </summary>
        public void ChangeCulture(System.Globalization.CultureInfo culture)
        {
            About.AboutLanguage.Culture = culture;
            ActionsOnStructures.ActionsOnStructuresLanguage.Culture = culture;
            Architecture.ArchitectureLanguage.Culture = culture;
            BuildingElements.BuildingElementsLanguage.Culture = culture;
            CloseOpenFileDialog.CloseOpenFileDialogLanguage.Culture = culture;
            Default.DefaultLanguage.Culture = culture;
            Dialogs.DialogsLanguage.Culture = culture;
            FileControl.FileControlLanguage.Culture = culture;
            Geometry.GeometryLanguage.Culture = culture;
            MainWindow.MainWindowLanguage.Culture = culture;
            MaterialProperties.MaterialPropertiesLanguage.Culture = culture;
            MaterialTypes.MaterialTypesLanguage.Culture = culture;
            // Inside namespace Common.Language, the bare name Math resolves to the
            // Common.Language.Math namespace, not System.Math.
            Math.MathLanguage.Culture = culture;
            Mechanics.MechanicsLanguage.Culture = culture;
            OpenFileControl.OpenFileControlLanguage.Culture = culture;
            SaveFileControl.SaveFileControlLanguage.Culture = culture;
            ToolTips.ToolTipsLanguage.Culture = culture;
            VariableNames.VariableNamesLanguage.Culture = culture;
        }

        public void SetupLanguageIoC()
        {
            // ToSelf maps each group type to itself, so resolving one builds it through its
            // parameterless constructor.
            var kernel = InversionOfControl.Base.IoC.Kernel;
            kernel.Bind<About.AboutLanguage>().ToSelf();
            kernel.Bind<ActionsOnStructures.ActionsOnStructuresLanguage>().ToSelf();
            kernel.Bind<Architecture.ArchitectureLanguage>().ToSelf();
            kernel.Bind<BuildingElements.BuildingElementsLanguage>().ToSelf();
            kernel.Bind<CloseOpenFileDialog.CloseOpenFileDialogLanguage>().ToSelf();
            kernel.Bind<Default.DefaultLanguage>().ToSelf();
            kernel.Bind<Dialogs.DialogsLanguage>().ToSelf();
            kernel.Bind<FileControl.FileControlLanguage>().ToSelf();
            kernel.Bind<Geometry.GeometryLanguage>().ToSelf();
            kernel.Bind<MainWindow.MainWindowLanguage>().ToSelf();
            kernel.Bind<MaterialProperties.MaterialPropertiesLanguage>().ToSelf();
            kernel.Bind<MaterialTypes.MaterialTypesLanguage>().ToSelf();
            kernel.Bind<Math.MathLanguage>().ToSelf();
            kernel.Bind<Mechanics.MechanicsLanguage>().ToSelf();
            kernel.Bind<OpenFileControl.OpenFileControlLanguage>().ToSelf();
            kernel.Bind<SaveFileControl.SaveFileControlLanguage>().ToSelf();
            kernel.Bind<ToolTips.ToolTipsLanguage>().ToSelf();
            kernel.Bind<VariableNames.VariableNamesLanguage>().ToSelf();
        }
    }
}
