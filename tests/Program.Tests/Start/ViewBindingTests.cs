using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using Xunit;

namespace Program.Tests.Start
{
    /// <summary>
    /// The window's views, read as they ship: every binding at a view's own data context names a
    /// public member of the view model that its code-behind (or its parent) sets, so a renamed
    /// command or choice leaves no control bound to nothing. Bindings inside templates and styles
    /// (they bind the elements they are applied to), below an element that sets its own DataContext,
    /// and those with their own source are left out.
    /// </summary>
    public class ViewBindingTests
    {
        /// <summary>
        /// View paths are relative to Root(), three folders above this file's folder. A view model
        /// name must be defined in exactly one of the four loaded assemblies, or Single throws.
        /// </summary>
        private static readonly (string View, string ViewModel)[] Views =
        {
            ("011_WelveTia/src/WelveTia/MainWindow.xaml", "Common.ViewModels.WindowViewModel"),
            ("006_Common/src/Views/PageControl.xaml", "Common.ViewModels.FileControl.TopMenuControlViewModel"),
            ("006_Common/src/Controls/TopMenu/File/FileControl.xaml", "Common.ViewModels.FileControl.FileControlViewModel"),
            ("006_Common/src/Controls/TopMenu/File/OpenControl.xaml", "Common.ViewModels.FileControl.OpenFileControlViewModel"),
            ("006_Common/src/Controls/TopMenu/File/SaveControl.xaml", "Common.ViewModels.FileControl.SaveFileControlViewModel"),
            ("011_WelveTia/src/WelveTia/Controls/TopMenuPageControl.xaml", "PREFAB.ViewModels.MainWindow.TopMenuControlViewModel"),
            ("011_WelveTia/src/WelveTia/Controls/ProfileSettingsControl.xaml", "WelveTia.Controls.ProfileSettingsViewModel"),
            ("011_WelveTia/src/WelveTia/Pages/ProjectInformationPage.xaml", "WelveTia.ViewModels.Pages.ProjectInformationViewModel"),
            ("011_WelveTia/src/WelveTia/Pages/ExportPage.xaml", "WelveTia.ViewModels.Pages.ExportViewModel"),
            ("011_WelveTia/src/WelveTia/Pages/PrintPage.xaml", "WelveTia.ViewModels.Pages.PrintViewModel"),
            ("011_WelveTia/src/WelveTia/Controls/Print/PrintBarsControl.xaml", "WelveTia.ViewModels.Pages.Print.PrintBarsViewModel"),
            ("011_WelveTia/src/WelveTia/Controls/Print/PrintCoverLoadPlanControl.xaml", "WelveTia.ViewModels.Pages.Print.PrintSurfaceLoadPlanViewModel"),
            ("011_WelveTia/src/WelveTia/Controls/Print/PrintElevationControl.xaml", "PREFAB.ViewModels.Pages.Print.PrintElevationViewModel"),
            ("011_WelveTia/src/WelveTia/Controls/Print/PrintFloorPlanControl.xaml", "WelveTia.ViewModels.Pages.Print.PrintFloorPlanViewModel"),
            ("011_WelveTia/src/WelveTia/Controls/Print/PrintFormatControl.xaml", "WelveTia.ViewModels.Pages.Print.PrintFormatViewModel"),
            ("011_WelveTia/src/WelveTia/Controls/Print/PrintHeaderControl.xaml", "WelveTia.ViewModels.Pages.Print.PrintHeaderViewModel"),
            ("011_WelveTia/src/WelveTia/Controls/Print/PrintSettingsControl.xaml", "WelveTia.ViewModels.Pages.Print.PrintSettingsViewModel"),
            ("011_WelveTia/src/WelveTia/Controls/LoadCombinations/LoadCombinationTypesControl.xaml", "PREFAB.ViewModels.LoadCombination.LoadCombinationTypeViewModel"),
            ("011_WelveTia/src/WelveTia/Controls/LoadCombinations/LoadCombinationsControl.xaml", "PREFAB.ViewModels.LoadCombination.LoadCombinationViewModels"),
            ("011_WelveTia/src/WelveTia/Pages/EyeshotPage.xaml", "PribeDex.Eyeshot.ViewModels.EyeshotViewModel"),
            ("007_PribeDexEyeshot/src/Controls/Properties/PropertiesControl.xaml", "PribeDex.Eyeshot.ViewModels.Properties.PropertiesViewModel"),
            ("007_PribeDexEyeshot/src/Controls/Properties/OpenPropertiesControl.xaml", "PribeDex.Eyeshot.ViewModels.Properties.PropertiesViewModel"),
            ("007_PribeDexEyeshot/src/Controls/Properties/GeneralInformationPropertiesControl.xaml", "PribeDex.Eyeshot.ViewModels.Properties.GeneralInformationPropertiesViewModel"),
            ("007_PribeDexEyeshot/src/Controls/Properties/LocationPropertiesControl.xaml", "PribeDex.Eyeshot.ViewModels.Properties.LocationPropertiesViewModel"),
            ("007_PribeDexEyeshot/src/Controls/Properties/GeometryPropertiesControl.xaml", "PribeDex.Eyeshot.ViewModels.Properties.GeometryPropertiesViewModel"),
            ("007_PribeDexEyeshot/src/Controls/Properties/MaterialPropertiesControl.xaml", "PribeDex.Eyeshot.ViewModels.Properties.MaterialPropertiesViewModel"),
            ("007_PribeDexEyeshot/src/Controls/Properties/CalculationPropertiesControl.xaml", "PribeDex.Eyeshot.ViewModels.Properties.CalculationPropertiesViewModel"),
            ("011_WelveTia/src/PREFAB/Pages/UserManualPage.xaml", "PREFAB.UserManual.ViewModels.UserManualViewModel"),
            ("011_WelveTia/src/PREFAB/Pages/XamlContentPresenter.xaml", "PREFAB.UserManual.ViewModels.ITreeViewWithContextViewModel"),
        };

        [Fact]
        public void EachViewBindsOnlyMembersOfItsViewModel()
        {
            // The view models hold WPF types, which don't load here: their metadata is read instead.
            var folder = Path.GetDirectoryName(typeof(ViewBindingTests).Assembly.Location);
            // The output folder is listed before the runtime folder, so grouping by file name
            // keeps the copy from the output folder when both hold a file of the same name.
            var files = Directory.GetFiles(folder, "*.dll").Concat(Directory.GetFiles(RuntimeEnvironment.GetRuntimeDirectory(), "*.dll"));
            using var context = new MetadataLoadContext(new PathAssemblyResolver(files.GroupBy(Path.GetFileName).Select(x => x.First())));
            // Only these four are loaded by path; the assemblies they refer to come from the
            // resolver.
            var assemblies = new[] { "Common", "PREFAB", "PribeDex.Eyeshot", "Domain" }.Select(x => context.LoadFromAssemblyPath(Path.Combine(folder, x + ".dll"))).ToList();
            var faults = new List<string>();
            foreach (var (view, name) in Views)
            {
                // Single throws unless exactly one assembly defines the type: none, or two, fails
                // the test here.
                var viewModel = assemblies.Select(x => x.GetType(name)).Single(x => x != null);
                Check(XDocument.Load(Path.Combine(Root(), view)).Root, viewModel, view, faults);
            }
            Assert.True(faults.Count == 0, string.Join(Environment.NewLine, faults));
        }

        private static void Check(XElement element, Type viewModel, string view, List<string> faults)
        {
            // Templates and styles are skipped together with everything beneath them.
            if (element.Name.LocalName.EndsWith("Template") || element.Name.LocalName.EndsWith("Style"))
                return;
            var dataContext = element.Attribute("DataContext");
            // Where an element sets DataContext, only that attribute binds the outer view model;
            // the element's other attributes bind the new context, so they are not checked.
            var bindings = (dataContext == null ? element.Attributes() : new[] { dataContext }).Select(x => (x.Name.LocalName, x.Value));
            // A binding written as an element, <Binding Path="…" />, reads as its markup form.
            if (element.Name.LocalName == "Binding")
                bindings = new[] { ("Binding", "{Binding " + string.Join(", ", element.Attributes().Select(x => $"{x.Name.LocalName}={x.Value}")) + "}") };
            foreach (var (name, value) in bindings)
            {
                var path = BindingPath(value);
                if (path != null && !Resolves(viewModel, path))
                    faults.Add($"{view}: {element.Name.LocalName}.{name} binds {path}, not a member of {viewModel.Name}");
            }
            // An element that sets its own DataContext, as an attribute or as a property element,
            // gives its children a context this test doesn't know, so the walk stops there.
            if (dataContext != null || element.Elements().Any(x => x.Name.LocalName.EndsWith(".DataContext")))
                return;
            foreach (var child in element.Elements())
                Check(child, viewModel, view, faults);
        }

        /// <summary>The path of a {Binding} at the data context, or null where it has none or its own source.</summary>
        private static string BindingPath(string markup)
        {
            markup = markup.Trim();
            if (!markup.StartsWith("{Binding") || !markup.EndsWith("}"))
                return null;
            var parts = new List<string>();
            var depth = 0;
            var start = "{Binding".Length;
            // Commas split the arguments only at depth 0, so a nested markup extension such as a
            // Converter's {StaticResource …} stays one part; the loop stops before the closing
            // brace.
            for (var i = start; i < markup.Length - 1; i++)
            {
                depth += markup[i] == '{' ? 1 : markup[i] == '}' ? -1 : 0;
                if (markup[i] == ',' && depth == 0)
                {
                    parts.Add(markup[start..i].Trim());
                    start = i + 1;
                }
            }
            // The last part runs up to the final '}', which is not part of it.
            parts.Add(markup[start..^1].Trim());
            // A binding with its own source does not bind the data context.
            if (parts.Any(x => x.StartsWith("Source=") || x.StartsWith("RelativeSource=") || x.StartsWith("ElementName=")))
                return null;
            // An explicit Path= wins; otherwise the first argument without '=' is the path.
            // "{Binding Items[0].Name, Mode=OneWay}" gives "Items[0].Name".
            var path = parts.FirstOrDefault(x => x.StartsWith("Path="))?["Path=".Length..] ?? parts.FirstOrDefault(x => x.Length > 0 && !x.Contains('='));
            // "{Binding}" and "{Binding .}" bind the context itself, so there is nothing to look
            // up.
            return string.IsNullOrEmpty(path) || path == "." ? null : path;
        }

        /// <summary>Each step of the path is a public property of the type the step before gives.</summary>
        private static bool Resolves(Type type, string path)
        {
            // Indexers are dropped from each step: "Items[0].Name" is checked as Items, then Name.
            foreach (var name in path.Split('.').Select(x => x.Split('[')[0]))
            {
                // GetProperty on an interface does not search the interfaces it inherits, so those
                // are searched as well.
                var property = new[] { type }.Concat(type.IsInterface ? type.GetInterfaces() : Type.EmptyTypes)
                    .Select(x => x.GetProperty(name, BindingFlags.Public | BindingFlags.Instance)).FirstOrDefault(x => x != null);
                if (property == null)
                    return false;
                try { type = property.PropertyType; }
                catch (FileNotFoundException) { return true; } // a WPF type, which does not load here: the step before was found
                // A property typed object can hold anything, so the rest of the path is not
                // checked.
                if (type.FullName == "System.Object")
                    return true;
            }
            return true;
        }

        private static string Root([CallerFilePath] string file = "") => Path.GetFullPath(Path.Combine(Path.GetDirectoryName(file), "../../.."));
    }
}
