/*
 * Loads a .struxml file into a Database and hands out its libraries, sections, entities, loads and
 * supports as sequences. Initialize must succeed before the getters return data. Most getters
 * follow null-conditional chains and return an empty list when the database or any node on the way
 * is missing, so callers can enumerate without null checks. GetSoftwareVersion and
 * GetProjectVersion read Source_software directly, so they throw if nothing has been loaded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Common.InversionOfControl.Base;
using Common.ViewModels.Dialogs.MessageLogBox;
using Domain.File.IO;
using Domain.Language.DesignErrors;
using PribeDex.Interop.StruXml.Data;

namespace PREFAB.Implementations.Domain.File.IO.StruXML
{
    public class DatabaseStruXML : IDatabaseStruXML
    {
        /// <summary>
        /// Stays null until a load succeeds; a failed later load leaves the earlier database in
        /// place, because the assignment never happens.
        /// </summary>
        private Database struXML;

        public bool Initialize(string filePath)
        {
            // A null path or a missing file returns false without logging or showing a message.
            if (filePath != null && System.IO.File.Exists(filePath))
            {
                // The extension is lowered first, so "plan.StruXML" is accepted as well as
                // "plan.struxml".
                if (Path.GetExtension(filePath)?.ToLower() == ".struxml")
                {
                    try
                    {
                        struXML = Database.Load(filePath);
                    }
                    catch (Exception e)
                    {
                        // A load failure is logged, shown to the user with the full exception text
                        // in a thread-safe message dialog, and then reported as false instead of
                        // being rethrown.
                        IoC.Logger.Error($"Error loading StruXML\n\r{e}");

                        DesignErrorsLanguage designerrorsLang = new DesignErrorsLanguage();
                        MessageLogBoxDialogViewModel messageVM = new MessageLogBoxDialogViewModel()
                        {
                            Title = designerrorsLang.ErrorReadingStruXML,
                            Icon = global::Common.Enum.InformationTypeEnum.Error,
                        };
                        messageVM.MessageStringBuilder.Append(e.ToString());

                        IoC.UI.ShowMessageLogThreadSafe(messageVM);

                        return false;
                    }

                    return true;
                }
            }

            return false;
        }

        public string GetSoftwareVersion()
        {
            // Returns the text before the first dot, so "X.Y.Z" gives "X"; a value without a dot
            // comes back whole.
            return struXML.Source_software.Split('.')[0];
        }

        public int GetProjectVersion()
        {
            // This is an exact comparison, so a value differing in case or surrounding spaces
            // falls through to the parsing below.
            if (struXML.Source_software == "PREFAB")
            {
                throw new Exception("Project is a PREFAB project and does not have a version number");
            }

            // Parses the two characters at indexes 11 and 12 of the trimmed value;
            // "ABCDEFGHIJK21.00" gives 21. A shorter string throws ArgumentOutOfRangeException,
            // and non-digits throw FormatException.
            return Convert.ToInt32(struXML.Source_software.Trim().Substring(11, 2));
        }

        public string GetProjectGuid()
        {
            // Returns null when no database is loaded.
            return struXML?.Guid;
        }

        public IEnumerable<Rigidity_datalib_type3> GetLineConnectionLibrary()
        {
            return struXML?.Line_connection_types ?? new List<Rigidity_datalib_type3>();
        }

        public IEnumerable<Rigidity_datalib_type2> GetLineSupportLibrary()
        {
            return struXML?.Line_support_group_types ?? new List<Rigidity_datalib_type2>();
        }

        public IEnumerable<Rigidity_datalib_type2> GetPointSupportLibrary()
        {
            return struXML?.Point_support_group_types ?? new List<Rigidity_datalib_type2>();
        }

        public IEnumerable<Material_type> GetMaterials()
        {
            // Materials are wrapped in their own node, so a missing Materials element also yields
            // an empty list.
            return struXML?.Materials?.Material ?? new List<Material_type>();
        }

        public IEnumerable<Cltpanel_lib_type> GetCrossLaminatedTimberMaterials()
        {
            return struXML?.Clt_panel_types ?? new List<Cltpanel_lib_type>();
        }

        public IEnumerable<Timberpanel_lib_type> GetOrthotropicShellMaterials()
        {
            return struXML?.Timber_panel_types ?? new List<Timberpanel_lib_type>();
        }

        public IEnumerable<Axis_type> GetAxes()
        {
            return struXML?.Entities?.Axes ?? new List<Axis_type>();
        }

        public IEnumerable<Storey_type> GetStoreys()
        {
            return struXML?.Entities?.Storeys ?? new List<Storey_type>();
        }

        public IEnumerable<Slab_type> GetSlabs()
        {
            return struXML?.Entities?.Slab ?? new List<Slab_type>();
        }

        public IEnumerable<Cover_type> GetCovers()
        {
            // Covers, fictitious shells, fictitious bars and point connections sit under the
            // advanced FEM node of Entities.
            return struXML?.Entities?.Advancedfem?.Cover ?? new List<Cover_type>();
        }

        public IEnumerable<Panel_type> GetPanels()
        {
            return struXML?.Entities?.Panel ?? new List<Panel_type>();
        }

        public IEnumerable<Virtual_shell_type> GetFictitiousShells()
        {
            return struXML?.Entities?.Advancedfem?.Virtual_shell ?? new List<Virtual_shell_type>();
        }

        public IEnumerable<Section_type> GetSections()
        {
            return struXML?.Sections?.Section ?? new List<Section_type>();
        }

        public IEnumerable<Complex_section_type> GetComplexSections()
        {
            return struXML?.Sections?.Complex_section ?? new List<Complex_section_type>();
        }

        public IEnumerable<Complex_composite_type> GetComplexComposites()
        {
            return struXML?.Composites?.Complex_composite ?? new List<Complex_composite_type>();
        }

        public IEnumerable<Composite_data> GetCompositeSections()
        {
            return struXML?.Composites?.Composite_section ?? new List<Composite_data>();
        }

        public IEnumerable<Bar_type> GetBars()
        {
            return struXML?.Entities?.Bar ?? new List<Bar_type>();
        }

        public IEnumerable<Virtual_bar_type> GetFictitiousBars()
        {
            return struXML?.Entities?.Advancedfem?.Virtual_bar ?? new List<Virtual_bar_type>();
        }

        public IEnumerable<Load_case_type> GetLoadCases()
        {
            // All load kinds sit under Entities.Loads, so a file without that node yields empty
            // lists for each of them.
            return struXML?.Entities?.Loads?.Load_case ?? new List<Load_case_type>();
        }

        public IEnumerable<Load_combination_type> GetLoadCombinations()
        {
            return struXML?.Entities?.Loads?.Load_combination ?? new List<Load_combination_type>();
        }

        public IEnumerable<Point_load_type> GetPointLoads()
        {
            return struXML?.Entities?.Loads?.Point_load ?? new List<Point_load_type>();
        }

        public IEnumerable<Line_load_type> GetLineLoads()
        {
            return struXML?.Entities?.Loads?.Line_load ?? new List<Line_load_type>();
        }

        public IEnumerable<Surface_load_type> GetSurfaceLoads()
        {
            return struXML?.Entities?.Loads?.Surface_load ?? new List<Surface_load_type>();
        }

        public IEnumerable<Surface_support_type> GetSurfaceSupports()
        {
            // Supports are grouped under Entities.Supports, while their type libraries sit at the
            // root of the database.
            return struXML?.Entities?.Supports?.Surface_support ?? new List<Surface_support_type>();
        }

        public IEnumerable<Line_support_type> GetLineSupports()
        {
            return struXML?.Entities?.Supports?.Line_support ?? new List<Line_support_type>();
        }

        public IEnumerable<Point_support_type> GetPointSupports()
        {
            return struXML?.Entities?.Supports?.Point_support ?? new List<Point_support_type>();
        }

        public IEnumerable<Connected_points_type> GetPointConnections()
        {
            return struXML?.Entities?.Advancedfem?.Connected_points ?? new List<Connected_points_type>();
        }

        public IEnumerable<Rigidity_datalib_type2> GetPointConnectionTypesLibrary()
        {
            // The point connection type library sits at the database root, unlike the point
            // connections themselves.
            return struXML?.Point_connection_types ?? new List<Rigidity_datalib_type2>();
        }

        public Database GetDatabase()
        {
            // Returns the loaded database as is, which is null before a successful Initialize.
            return struXML;
        }
    }
}
