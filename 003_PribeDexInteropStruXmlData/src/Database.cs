// The root of a StruXML file (element database in urn:pribedex) and its anonymous parts, which no
// file declared: the libraries, sections, materials, composites, loads, supports and the
// advanced FEM elements that the program and 002 Fluent.StruXML read and write.
namespace PribeDex.Interop.StruXml.Data {
    using System.IO;
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("database", Namespace="urn:pribedex")]
    [System.Xml.Serialization.XmlRootAttribute("database", Namespace="urn:pribedex")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class Database {
        
        public Database() {
            this.Point_support_group_types = new System.Collections.Generic.List<Rigidity_datalib_type2>();
            this.Line_support_group_types = new System.Collections.Generic.List<Rigidity_datalib_type2>();
            this.Surface_support_types = new System.Collections.Generic.List<Rigidity_datalib_type1>();
            this.Point_connection_types = new System.Collections.Generic.List<Rigidity_datalib_type2>();
            this.Line_connection_types = new System.Collections.Generic.List<Rigidity_datalib_type3>();
            this.Timber_panel_types = new System.Collections.Generic.List<Timberpanel_lib_type>();
            this.Clt_panel_types = new System.Collections.Generic.List<Cltpanel_lib_type>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("entities")]
        public DatabaseEntities Entities { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("sections")]
        public DatabaseSections Sections { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("materials")]
        public DatabaseMaterials Materials { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("composites")]
        public DatabaseComposites Composites { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("point_support_group_types")]
        public System.Collections.Generic.List<Rigidity_datalib_type2> Point_support_group_types { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Point_support_group_typesSpecified {
            get {
                return ((this.Point_support_group_types != null) && (0 != this.Point_support_group_types.Count));
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("line_support_group_types")]
        public System.Collections.Generic.List<Rigidity_datalib_type2> Line_support_group_types { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Line_support_group_typesSpecified {
            get {
                return ((this.Line_support_group_types != null) && (0 != this.Line_support_group_types.Count));
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("surface_support_types")]
        public System.Collections.Generic.List<Rigidity_datalib_type1> Surface_support_types { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Surface_support_typesSpecified {
            get {
                return ((this.Surface_support_types != null) && (0 != this.Surface_support_types.Count));
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("point_connection_types")]
        public System.Collections.Generic.List<Rigidity_datalib_type2> Point_connection_types { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Point_connection_typesSpecified {
            get {
                return ((this.Point_connection_types != null) && (0 != this.Point_connection_types.Count));
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("line_connection_types")]
        public System.Collections.Generic.List<Rigidity_datalib_type3> Line_connection_types { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Line_connection_typesSpecified {
            get {
                return ((this.Line_connection_types != null) && (0 != this.Line_connection_types.Count));
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("timber_panel_types")]
        public System.Collections.Generic.List<Timberpanel_lib_type> Timber_panel_types { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Timber_panel_typesSpecified {
            get {
                return ((this.Timber_panel_types != null) && (0 != this.Timber_panel_types.Count));
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("clt_panel_types")]
        public System.Collections.Generic.List<Cltpanel_lib_type> Clt_panel_types { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Clt_panel_typesSpecified {
            get {
                return ((this.Clt_panel_types != null) && (0 != this.Clt_panel_types.Count));
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("end")]
        public Empty_type End { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("struxml_version")]
        public string Struxml_version { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("source_software")]
        public string Source_software { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("start_time", DataType="dateTime")]
        public System.DateTime Start_time { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("end_time", DataType="dateTime")]
        public System.DateTime End_time { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("guid")]
        public string Guid { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("country")]
        public Eurocodetype Country { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("standard")]
        public Standardtype Standard { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private static XmlSerializer serializer;
        
        private static XmlSerializer Serializer {
            get {
                return serializer ??= new XmlSerializer(typeof(Database));
            }
        }
        
        /// <summary>Reads a StruXML file; a file that is not a StruXML database throws InvalidOperationException.</summary>
        public static Database Load(string path) {
            using (FileStream stream = File.OpenRead(path)) {
                return (Database)Serializer.Deserialize(stream);
            }
        }
        
        public void Save(string path) {
            XmlWriterSettings settings = new XmlWriterSettings { Indent = true };
            using (XmlWriter writer = XmlWriter.Create(path, settings)) {
                Serializer.Serialize(writer, this);
            }
        }
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("DatabaseSections", Namespace="urn:pribedex", AnonymousType=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class DatabaseSections {
        
        public DatabaseSections() {
            this.Section = new System.Collections.Generic.List<Section_type>();
            this.Complex_section = new System.Collections.Generic.List<Complex_section_type>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("section")]
        public System.Collections.Generic.List<Section_type> Section { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SectionSpecified {
            get {
                return ((this.Section != null) && (0 != this.Section.Count));
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("complex_section")]
        public System.Collections.Generic.List<Complex_section_type> Complex_section { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Complex_sectionSpecified {
            get {
                return ((this.Complex_section != null) && (0 != this.Complex_section.Count));
            }
        }
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("DatabaseMaterials", Namespace="urn:pribedex", AnonymousType=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class DatabaseMaterials {
        
        public DatabaseMaterials() {
            this.Material = new System.Collections.Generic.List<Material_type>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("material")]
        public System.Collections.Generic.List<Material_type> Material { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaterialSpecified {
            get {
                return ((this.Material != null) && (0 != this.Material.Count));
            }
        }
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("DatabaseComposites", Namespace="urn:pribedex", AnonymousType=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class DatabaseComposites {
        
        public DatabaseComposites() {
            this.Composite_section = new System.Collections.Generic.List<Composite_data>();
            this.Complex_composite = new System.Collections.Generic.List<Complex_composite_type>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("composite_section")]
        public System.Collections.Generic.List<Composite_data> Composite_section { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Composite_sectionSpecified {
            get {
                return ((this.Composite_section != null) && (0 != this.Composite_section.Count));
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("complex_composite")]
        public System.Collections.Generic.List<Complex_composite_type> Complex_composite { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Complex_compositeSpecified {
            get {
                return ((this.Complex_composite != null) && (0 != this.Complex_composite.Count));
            }
        }
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("DatabaseEntitiesLoads", Namespace="urn:pribedex", AnonymousType=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class DatabaseEntitiesLoads {
        
        public DatabaseEntitiesLoads() {
            this.Point_load = new System.Collections.Generic.List<Point_load_type>();
            this.Line_load = new System.Collections.Generic.List<Line_load_type>();
            this.Surface_load = new System.Collections.Generic.List<Surface_load_type>();
            this.Load_case = new System.Collections.Generic.List<Load_case_type>();
            this.Load_combination = new System.Collections.Generic.List<Load_combination_type>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("point_load")]
        public System.Collections.Generic.List<Point_load_type> Point_load { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Point_loadSpecified {
            get {
                return ((this.Point_load != null) && (0 != this.Point_load.Count));
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("line_load")]
        public System.Collections.Generic.List<Line_load_type> Line_load { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Line_loadSpecified {
            get {
                return ((this.Line_load != null) && (0 != this.Line_load.Count));
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("surface_load")]
        public System.Collections.Generic.List<Surface_load_type> Surface_load { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Surface_loadSpecified {
            get {
                return ((this.Surface_load != null) && (0 != this.Surface_load.Count));
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("load_case")]
        public System.Collections.Generic.List<Load_case_type> Load_case { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Load_caseSpecified {
            get {
                return ((this.Load_case != null) && (0 != this.Load_case.Count));
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("load_combination")]
        public System.Collections.Generic.List<Load_combination_type> Load_combination { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Load_combinationSpecified {
            get {
                return ((this.Load_combination != null) && (0 != this.Load_combination.Count));
            }
        }
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("DatabaseEntitiesSupports", Namespace="urn:pribedex", AnonymousType=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class DatabaseEntitiesSupports {
        
        public DatabaseEntitiesSupports() {
            this.Point_support = new System.Collections.Generic.List<Point_support_type>();
            this.Line_support = new System.Collections.Generic.List<Line_support_type>();
            this.Surface_support = new System.Collections.Generic.List<Surface_support_type>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("point_support")]
        public System.Collections.Generic.List<Point_support_type> Point_support { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Point_supportSpecified {
            get {
                return ((this.Point_support != null) && (0 != this.Point_support.Count));
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("line_support")]
        public System.Collections.Generic.List<Line_support_type> Line_support { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Line_supportSpecified {
            get {
                return ((this.Line_support != null) && (0 != this.Line_support.Count));
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("surface_support")]
        public System.Collections.Generic.List<Surface_support_type> Surface_support { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Surface_supportSpecified {
            get {
                return ((this.Surface_support != null) && (0 != this.Surface_support.Count));
            }
        }
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("DatabaseEntitiesAdvancedfem", Namespace="urn:pribedex", AnonymousType=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class DatabaseEntitiesAdvancedfem {
        
        public DatabaseEntitiesAdvancedfem() {
            this.Cover = new System.Collections.Generic.List<Cover_type>();
            this.Virtual_bar = new System.Collections.Generic.List<Virtual_bar_type>();
            this.Virtual_shell = new System.Collections.Generic.List<Virtual_shell_type>();
            this.Connected_points = new System.Collections.Generic.List<Connected_points_type>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("cover")]
        public System.Collections.Generic.List<Cover_type> Cover { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CoverSpecified {
            get {
                return ((this.Cover != null) && (0 != this.Cover.Count));
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("virtual_bar")]
        public System.Collections.Generic.List<Virtual_bar_type> Virtual_bar { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Virtual_barSpecified {
            get {
                return ((this.Virtual_bar != null) && (0 != this.Virtual_bar.Count));
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("virtual_shell")]
        public System.Collections.Generic.List<Virtual_shell_type> Virtual_shell { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Virtual_shellSpecified {
            get {
                return ((this.Virtual_shell != null) && (0 != this.Virtual_shell.Count));
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("connected_points")]
        public System.Collections.Generic.List<Connected_points_type> Connected_points { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Connected_pointsSpecified {
            get {
                return ((this.Connected_points != null) && (0 != this.Connected_points.Count));
            }
        }
        
    }
    
}
