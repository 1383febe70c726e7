/*
 * Read access to an imported structure file through its interop record types. Initialize takes the
 * file path and returns a bool, and no other method takes an argument, so they read state prepared
 * beforehand, such as by Initialize. Getters are grouped by region into project identity,
 * libraries and materials, storeys, shell elements, sections and bars, loads, supports and point
 * connections, and GetDatabase returns the underlying Database object itself.
 */
using System.Collections.Generic;
using PribeDex.Interop.StruXml.Data;

namespace Domain.File.IO
{
    public interface IDatabaseStruXML
    {
        bool Initialize(string filePath);

        #region StruXML ver3.5.11

        /// <summary>
        /// Project identity: software version and project Guid come back as strings, the project
        /// version as an int.
        /// </summary>
        string GetSoftwareVersion();

        int GetProjectVersion();

        string GetProjectGuid();

        #endregion

        #region Materials

        /// <summary>
        /// Three rigidity libraries: line connections use Rigidity_datalib_type3, while line and
        /// point supports share Rigidity_datalib_type2.
        /// </summary>
        IEnumerable<Rigidity_datalib_type3> GetLineConnectionLibrary();
        IEnumerable<Rigidity_datalib_type2> GetLineSupportLibrary();
        IEnumerable<Rigidity_datalib_type2> GetPointSupportLibrary();
        IEnumerable<Material_type> GetMaterials();
        IEnumerable<Cltpanel_lib_type> GetCrossLaminatedTimberMaterials();
        IEnumerable<Timberpanel_lib_type> GetOrthotropicShellMaterials();
        IEnumerable<Axis_type> GetAxes();

        #endregion

        #region Sections

        IEnumerable<Storey_type> GetStoreys();

        #endregion

        #region Elements

        IEnumerable<Slab_type> GetSlabs();

        IEnumerable<Cover_type> GetCovers();

        IEnumerable<Panel_type> GetPanels();

        IEnumerable<Virtual_shell_type> GetFictitiousShells();

        #endregion

        #region Mark

        IEnumerable<Section_type> GetSections();

        IEnumerable<Complex_section_type> GetComplexSections();

        IEnumerable<Complex_composite_type> GetComplexComposites();

        IEnumerable<Composite_data> GetCompositeSections();

        IEnumerable<Bar_type> GetBars();

        IEnumerable<Virtual_bar_type> GetFictitiousBars();

        #endregion

        #region Loads

        IEnumerable<Load_case_type> GetLoadCases();

        IEnumerable<Load_combination_type> GetLoadCombinations();

        IEnumerable<Point_load_type> GetPointLoads();

        IEnumerable<Line_load_type> GetLineLoads();

        IEnumerable<Surface_load_type> GetSurfaceLoads();

        #endregion

        #region Supports

        IEnumerable<Surface_support_type> GetSurfaceSupports();

        IEnumerable<Line_support_type> GetLineSupports();

        IEnumerable<Point_support_type> GetPointSupports();

        #endregion

        #region Connections

        IEnumerable<Connected_points_type> GetPointConnections();

        /// <summary>
        /// Point connection types use the same Rigidity_datalib_type2 record as the support
        /// libraries, which is also the type that one IEdgeTypeConverter.ConvertEdgeConnection
        /// overload accepts.
        /// </summary>
        IEnumerable<Rigidity_datalib_type2> GetPointConnectionTypesLibrary();

        // Edge Connection Types Library - GetMaterials() -> Cltpanel_lib_type.Contour/Edge_type/Rigidity_datalib_type/Rigidity_datalib_type2/Rigidity_datalib_type3

        #endregion

        Database GetDatabase();
    }
}
