using System.Xml.Serialization;

namespace PribeDex.Interop.StruXml.Data
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute("DatabaseEntities", Namespace="urn:pribedex", AnonymousType=true)]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class DatabaseEntities
	{
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Collections.Generic.List<Foundation_type> _foundations;
		[System.Xml.Serialization.XmlElementAttribute("foundations")]
		public System.Collections.Generic.List<Foundation_type> Foundations
		{
			get
			{
				return this._foundations;
			}
			set
			{
				this._foundations = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool FoundationsSpecified {
			get {
				return ((this.Foundations != null) 
							&& (0 != this.Foundations.Count));
			}
		}
		
		public DatabaseEntities()
		{
			this._foundations = new System.Collections.Generic.List<Foundation_type>();
			this._retaining_wall = new System.Collections.Generic.List<Retaining_wall_type>();
			this._bar = new System.Collections.Generic.List<Bar_type>();
			this._column_corbel = new System.Collections.Generic.List<Column_corbel_type>();
			this._steel_bar_haunch = new System.Collections.Generic.List<Stbar_haunch_type>();
			this._steel_bar_stiffener = new System.Collections.Generic.List<Stbar_siffener_type>();
			this._rc_beam_reduction_zone = new System.Collections.Generic.List<Beam_reduction_zone_type>();
			this._hidden_bar = new System.Collections.Generic.List<Hidden_bar_type>();
			this._bar_reinforcement = new System.Collections.Generic.List<Bar_rf_type>();
			this._slab = new System.Collections.Generic.List<Slab_type>();
			this._shell_buckling = new System.Collections.Generic.List<Shell_buckling_type>();
			this._wall_corbel = new System.Collections.Generic.List<Wall_corbel_type>();
			this._surface_reinforcement_parameters = new System.Collections.Generic.List<Shell_rf_params_type>();
			this._surface_reinforcement = new System.Collections.Generic.List<Surface_rf_type>();
			this._surface_reinforcement_single_by_line = new System.Collections.Generic.List<Surface_rf_line_type>();
			this._surface_reinforcement_single_by_rectangle = new System.Collections.Generic.List<Surface_rf_rect_type>();
			this._punching_area = new System.Collections.Generic.List<Punching_area_type>();
			this._punching_area_wall = new System.Collections.Generic.List<Punching_area_wall_type>();
			this._punching_reinforcement = new System.Collections.Generic.List<Punching_reinforcement_type>();
			this._noshear_region = new System.Collections.Generic.List<Noshear_region_type>();
			this._shear_control_region = new System.Collections.Generic.List<Shear_control_region_type>();
			this._surface_shear_reinforcement = new System.Collections.Generic.List<Surface_shear_rf_type>();
			this._panel = new System.Collections.Generic.List<Panel_type>();
			this._posttensioned_cable = new System.Collections.Generic.List<Ptc_type>();
			this._storeys = new System.Collections.Generic.List<Storey_type>();
			this._axes = new System.Collections.Generic.List<Axis_type>();
			this._reference_planes = new System.Collections.Generic.List<Refplane_type>();
			this._labelled_sections_geometry = new System.Collections.Generic.List<Labsecgeom_type>();
			this._result_points = new System.Collections.Generic.List<Respoint_type>();
			this._result_lines = new System.Collections.Generic.List<Resline_type>();
			this._tsolids = new System.Collections.Generic.List<Polyhedron_type>();
			this._peak_smoothing_region = new System.Collections.Generic.List<Psr_type>();
			this._regions = new System.Collections.Generic.List<Drawing_region_type>();
		}
		
		[System.Xml.Serialization.XmlElementAttribute("soil_elements")]
		public DatabaseEntitiesSoil_elements Soil_elements
		{
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Collections.Generic.List<Retaining_wall_type> _retaining_wall;
		[System.Xml.Serialization.XmlElementAttribute("retaining_wall")]
		public System.Collections.Generic.List<Retaining_wall_type> Retaining_wall
		{
			get
			{
				return this._retaining_wall;
			}
			set
			{
				this._retaining_wall = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool Retaining_wallSpecified {
			get {
				return ((this.Retaining_wall != null) 
							&& (0 != this.Retaining_wall.Count));
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Collections.Generic.List<Bar_type> _bar;
		[System.Xml.Serialization.XmlElementAttribute("bar")]
		public System.Collections.Generic.List<Bar_type> Bar
		{
			get
			{
				return this._bar;
			}
			set
			{
				this._bar = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool BarSpecified {
			get {
				return ((this.Bar != null) 
							&& (0 != this.Bar.Count));
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Collections.Generic.List<Column_corbel_type> _column_corbel;
		[System.Xml.Serialization.XmlElementAttribute("column_corbel")]
		public System.Collections.Generic.List<Column_corbel_type> Column_corbel
		{
			get
			{
				return this._column_corbel;
			}
			set
			{
				this._column_corbel = value;
			}
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool Column_corbelSpecified {
			get {
				return ((this.Column_corbel != null) 
							&& (0 != this.Column_corbel.Count));
			}
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Collections.Generic.List<Stbar_haunch_type> _steel_bar_haunch;
		[System.Xml.Serialization.XmlElementAttribute("steel_bar_haunch")]
		public System.Collections.Generic.List<Stbar_haunch_type> Steel_bar_haunch
		{
			get
			{
				return this._steel_bar_haunch;
			}
			set
			{
				this._steel_bar_haunch = value;
			}
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool Steel_bar_haunchSpecified {
			get {
				return ((this.Steel_bar_haunch != null) 
							&& (0 != this.Steel_bar_haunch.Count));
			}
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Collections.Generic.List<Stbar_siffener_type> _steel_bar_stiffener;
		[System.Xml.Serialization.XmlElementAttribute("steel_bar_stiffener")]
		public System.Collections.Generic.List<Stbar_siffener_type> Steel_bar_stiffener
		{
			get
			{
				return this._steel_bar_stiffener;
			}
			set
			{
				this._steel_bar_stiffener = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool Steel_bar_stiffenerSpecified {
			get {
				return ((this.Steel_bar_stiffener != null) 
							&& (0 != this.Steel_bar_stiffener.Count));
			}
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Collections.Generic.List<Beam_reduction_zone_type> _rc_beam_reduction_zone;
		[System.Xml.Serialization.XmlElementAttribute("rc_beam_reduction_zone")]
		public System.Collections.Generic.List<Beam_reduction_zone_type> Rc_beam_reduction_zone
		{
			get
			{
				return this._rc_beam_reduction_zone;
			}
			set
			{
				this._rc_beam_reduction_zone = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool Rc_beam_reduction_zoneSpecified {
			get {
				return ((this.Rc_beam_reduction_zone != null) 
							&& (0 != this.Rc_beam_reduction_zone.Count));
			}
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Collections.Generic.List<Hidden_bar_type> _hidden_bar;
		[System.Xml.Serialization.XmlElementAttribute("hidden_bar")]
		public System.Collections.Generic.List<Hidden_bar_type> Hidden_bar
		{
			get
			{
				return this._hidden_bar;
			}
			set
			{
				this._hidden_bar = value;
			}
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool Hidden_barSpecified {
			get {
				return ((this.Hidden_bar != null) 
							&& (0 != this.Hidden_bar.Count));
			}
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Collections.Generic.List<Bar_rf_type> _bar_reinforcement;
		[System.Xml.Serialization.XmlElementAttribute("bar_reinforcement")]
		public System.Collections.Generic.List<Bar_rf_type> Bar_reinforcement
		{
			get
			{
				return this._bar_reinforcement;
			}
			set
			{
				this._bar_reinforcement = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool Bar_reinforcementSpecified {
			get {
				return ((this.Bar_reinforcement != null) 
							&& (0 != this.Bar_reinforcement.Count));
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Collections.Generic.List<Slab_type> _slab;
		[System.Xml.Serialization.XmlElementAttribute("slab")]
		public System.Collections.Generic.List<Slab_type> Slab
		{
			get
			{
				return this._slab;
			}
			set
			{
				this._slab = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool SlabSpecified {
			get {
				return ((this.Slab != null) 
							&& (0 != this.Slab.Count));
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Collections.Generic.List<Shell_buckling_type> _shell_buckling;
		[System.Xml.Serialization.XmlElementAttribute("shell_buckling")]
		public System.Collections.Generic.List<Shell_buckling_type> Shell_buckling
		{
			get
			{
				return this._shell_buckling;
			}
			set
			{
				this._shell_buckling = value;
			}
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool Shell_bucklingSpecified {
			get {
				return ((this.Shell_buckling != null) 
							&& (0 != this.Shell_buckling.Count));
			}
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Collections.Generic.List<Wall_corbel_type> _wall_corbel;
		[System.Xml.Serialization.XmlElementAttribute("wall_corbel")]
		public System.Collections.Generic.List<Wall_corbel_type> Wall_corbel
		{
			get
			{
				return this._wall_corbel;
			}
			set
			{
				this._wall_corbel = value;
			}
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool Wall_corbelSpecified {
			get {
				return ((this.Wall_corbel != null) 
							&& (0 != this.Wall_corbel.Count));
			}
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Collections.Generic.List<Shell_rf_params_type> _surface_reinforcement_parameters;
		[System.Xml.Serialization.XmlElementAttribute("surface_reinforcement_parameters")]
		public System.Collections.Generic.List<Shell_rf_params_type> Surface_reinforcement_parameters
		{
			get
			{
				return this._surface_reinforcement_parameters;
			}
			set
			{
				this._surface_reinforcement_parameters = value;
			}
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool Surface_reinforcement_parametersSpecified {
			get {
				return ((this.Surface_reinforcement_parameters != null) 
							&& (0 != this.Surface_reinforcement_parameters.Count));
			}
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Collections.Generic.List<Surface_rf_type> _surface_reinforcement;
		[System.Xml.Serialization.XmlElementAttribute("surface_reinforcement")]
		public System.Collections.Generic.List<Surface_rf_type> Surface_reinforcement
		{
			get
			{
				return this._surface_reinforcement;
			}
			set
			{
				this._surface_reinforcement = value;
			}
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool Surface_reinforcementSpecified {
			get {
				return ((this.Surface_reinforcement != null) 
							&& (0 != this.Surface_reinforcement.Count));
			}
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Collections.Generic.List<Surface_rf_line_type> _surface_reinforcement_single_by_line;
		[System.Xml.Serialization.XmlElementAttribute("surface_reinforcement_single_by_line")]
		public System.Collections.Generic.List<Surface_rf_line_type> Surface_reinforcement_single_by_line
		{
			get
			{
				return this._surface_reinforcement_single_by_line;
			}
			set
			{
				this._surface_reinforcement_single_by_line = value;
			}
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool Surface_reinforcement_single_by_lineSpecified {
			get {
				return ((this.Surface_reinforcement_single_by_line != null) 
							&& (0 != this.Surface_reinforcement_single_by_line.Count));
			}
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Collections.Generic.List<Surface_rf_rect_type> _surface_reinforcement_single_by_rectangle;
		[System.Xml.Serialization.XmlElementAttribute("surface_reinforcement_single_by_rectangle")]
		public System.Collections.Generic.List<Surface_rf_rect_type> Surface_reinforcement_single_by_rectangle
		{
			get
			{
				return this._surface_reinforcement_single_by_rectangle;
			}
			set
			{
				this._surface_reinforcement_single_by_rectangle = value;
			}
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool Surface_reinforcement_single_by_rectangleSpecified {
			get {
				return ((this.Surface_reinforcement_single_by_rectangle != null) 
							&& (0 != this.Surface_reinforcement_single_by_rectangle.Count));
			}
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Collections.Generic.List<Punching_area_type> _punching_area;
		[System.Xml.Serialization.XmlElementAttribute("punching_area")]
		public System.Collections.Generic.List<Punching_area_type> Punching_area
		{
			get
			{
				return this._punching_area;
			}
			set
			{
				this._punching_area = value;
			}
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool Punching_areaSpecified {
			get {
				return ((this.Punching_area != null) 
							&& (0 != this.Punching_area.Count));
			}
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Collections.Generic.List<Punching_area_wall_type> _punching_area_wall;
		[System.Xml.Serialization.XmlElementAttribute("punching_area_wall")]
		public System.Collections.Generic.List<Punching_area_wall_type> Punching_area_wall
		{
			get
			{
				return this._punching_area_wall;
			}
			set
			{
				this._punching_area_wall = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool Punching_area_wallSpecified {
			get {
				return ((this.Punching_area_wall != null) 
							&& (0 != this.Punching_area_wall.Count));
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Collections.Generic.List<Punching_reinforcement_type> _punching_reinforcement;
		[System.Xml.Serialization.XmlElementAttribute("punching_reinforcement")]
		public System.Collections.Generic.List<Punching_reinforcement_type> Punching_reinforcement
		{
			get
			{
				return this._punching_reinforcement;
			}
			set
			{
				this._punching_reinforcement = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool Punching_reinforcementSpecified {
			get {
				return ((this.Punching_reinforcement != null) 
							&& (0 != this.Punching_reinforcement.Count));
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Collections.Generic.List<Noshear_region_type> _noshear_region;
		[System.Xml.Serialization.XmlElementAttribute("no-shear_region")]
		public System.Collections.Generic.List<Noshear_region_type> Noshear_region
		{
			get
			{
				return this._noshear_region;
			}
			set
			{
				this._noshear_region = value;
			}
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool Noshear_regionSpecified {
			get {
				return ((this.Noshear_region != null) 
							&& (0 != this.Noshear_region.Count));
			}
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Collections.Generic.List<Shear_control_region_type> _shear_control_region;
		[System.Xml.Serialization.XmlElementAttribute("shear_control_region")]
		public System.Collections.Generic.List<Shear_control_region_type> Shear_control_region
		{
			get
			{
				return this._shear_control_region;
			}
			set
			{
				this._shear_control_region = value;
			}
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool Shear_control_regionSpecified {
			get {
				return ((this.Shear_control_region != null) 
							&& (0 != this.Shear_control_region.Count));
			}
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Collections.Generic.List<Surface_shear_rf_type> _surface_shear_reinforcement;
		[System.Xml.Serialization.XmlElementAttribute("surface_shear_reinforcement")]
		public System.Collections.Generic.List<Surface_shear_rf_type> Surface_shear_reinforcement
		{
			get
			{
				return this._surface_shear_reinforcement;
			}
			set
			{
				this._surface_shear_reinforcement = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool Surface_shear_reinforcementSpecified {
			get {
				return ((this.Surface_shear_reinforcement != null) 
							&& (0 != this.Surface_shear_reinforcement.Count));
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Collections.Generic.List<Panel_type> _panel;
		[System.Xml.Serialization.XmlElementAttribute("panel")]
		public System.Collections.Generic.List<Panel_type> Panel
		{
			get
			{
				return this._panel;
			}
			set
			{
				this._panel = value;
			}
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool PanelSpecified {
			get {
				return ((this.Panel != null) 
							&& (0 != this.Panel.Count));
			}
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Collections.Generic.List<Ptc_type> _posttensioned_cable;
		[System.Xml.Serialization.XmlElementAttribute("post-tensioned_cable")]
		public System.Collections.Generic.List<Ptc_type> Posttensioned_cable
		{
			get
			{
				return this._posttensioned_cable;
			}
			set
			{
				this._posttensioned_cable = value;
			}
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool Posttensioned_cableSpecified {
			get {
				return ((this.Posttensioned_cable != null) 
							&& (0 != this.Posttensioned_cable.Count));
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("loads")]
		public DatabaseEntitiesLoads Loads
		{
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlElementAttribute("supports")]
		public DatabaseEntitiesSupports Supports
		{
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlElementAttribute("advanced-fem")]
		public DatabaseEntitiesAdvancedfem Advancedfem
		{
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Collections.Generic.List<Storey_type> _storeys;
		[System.Xml.Serialization.XmlArrayAttribute("storeys")]
		[System.Xml.Serialization.XmlArrayItemAttribute("storey", Namespace="urn:pribedex")]
		public System.Collections.Generic.List<Storey_type> Storeys
		{
			get
			{
				return this._storeys;
			}
			set
			{
				this._storeys = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool StoreysSpecified {
			get {
				return ((this.Storeys != null) 
							&& (0 != this.Storeys.Count));
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Collections.Generic.List<Axis_type> _axes;
		[System.Xml.Serialization.XmlArrayAttribute("axes")]
		[System.Xml.Serialization.XmlArrayItemAttribute("axis", Namespace="urn:pribedex")]
		public System.Collections.Generic.List<Axis_type> Axes
		{
			get
			{
				return this._axes;
			}
			set
			{
				this._axes = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool AxesSpecified {
			get {
				return ((this.Axes != null) 
							&& (0 != this.Axes.Count));
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Collections.Generic.List<Refplane_type> _reference_planes;
		[System.Xml.Serialization.XmlArrayAttribute("reference_planes")]
		[System.Xml.Serialization.XmlArrayItemAttribute("reference_plane", Namespace="urn:pribedex")]
		public System.Collections.Generic.List<Refplane_type> Reference_planes
		{
			get
			{
				return this._reference_planes;
			}
			set
			{
				this._reference_planes = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool Reference_planesSpecified {
			get {
				return ((this.Reference_planes != null) 
							&& (0 != this.Reference_planes.Count));
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Collections.Generic.List<Labsecgeom_type> _labelled_sections_geometry;
		[System.Xml.Serialization.XmlArrayAttribute("labelled_sections_geometry")]
		[System.Xml.Serialization.XmlArrayItemAttribute("section_geometry", Namespace="urn:pribedex")]
		public System.Collections.Generic.List<Labsecgeom_type> Labelled_sections_geometry
		{
			get
			{
				return this._labelled_sections_geometry;
			}
			set
			{
				this._labelled_sections_geometry = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool Labelled_sections_geometrySpecified {
			get {
				return ((this.Labelled_sections_geometry != null) 
							&& (0 != this.Labelled_sections_geometry.Count));
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Collections.Generic.List<Respoint_type> _result_points;
		[System.Xml.Serialization.XmlArrayAttribute("result_points")]
		[System.Xml.Serialization.XmlArrayItemAttribute("result_point", Namespace="urn:pribedex")]
		public System.Collections.Generic.List<Respoint_type> Result_points
		{
			get
			{
				return this._result_points;
			}
			set
			{
				this._result_points = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool Result_pointsSpecified {
			get {
				return ((this.Result_points != null) 
							&& (0 != this.Result_points.Count));
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Collections.Generic.List<Resline_type> _result_lines;
		[System.Xml.Serialization.XmlArrayAttribute("result_lines")]
		[System.Xml.Serialization.XmlArrayItemAttribute("result_line", Namespace="urn:pribedex")]
		public System.Collections.Generic.List<Resline_type> Result_lines
		{
			get
			{
				return this._result_lines;
			}
			set
			{
				this._result_lines = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool Result_linesSpecified {
			get {
				return ((this.Result_lines != null) 
							&& (0 != this.Result_lines.Count));
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Collections.Generic.List<Polyhedron_type> _tsolids;
		[System.Xml.Serialization.XmlArrayAttribute("tsolids")]
		[System.Xml.Serialization.XmlArrayItemAttribute("polyhedron", Namespace="urn:pribedex")]
		public System.Collections.Generic.List<Polyhedron_type> Tsolids
		{
			get
			{
				return this._tsolids;
			}
			set
			{
				this._tsolids = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool TsolidsSpecified {
			get {
				return ((this.Tsolids != null) 
							&& (0 != this.Tsolids.Count));
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Collections.Generic.List<Psr_type> _peak_smoothing_region;
		[System.Xml.Serialization.XmlElementAttribute("peak_smoothing_region")]
		public System.Collections.Generic.List<Psr_type> Peak_smoothing_region
		{
			get
			{
				return this._peak_smoothing_region;
			}
			set
			{
				this._peak_smoothing_region = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool Peak_smoothing_regionSpecified {
			get {
				return ((this.Peak_smoothing_region != null) 
							&& (0 != this.Peak_smoothing_region.Count));
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Collections.Generic.List<Drawing_region_type> _regions;
		[System.Xml.Serialization.XmlArrayAttribute("regions")]
		[System.Xml.Serialization.XmlArrayItemAttribute("region", Namespace="urn:pribedex")]
		public System.Collections.Generic.List<Drawing_region_type> Regions
		{
			get
			{
				return this._regions;
			}
			set
			{
				this._regions = value;
			}
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool RegionsSpecified {
			get {
				return ((this.Regions != null) 
							&& (0 != this.Regions.Count));
			}
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute("DatabaseEntitiesSoil_elements", Namespace="urn:pribedex", AnonymousType=true)]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class DatabaseEntitiesSoil_elements
	{
		
		[System.Xml.Serialization.XmlElementAttribute("strata")]
		public Strata_type Strata
		{
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Collections.Generic.List<Borehole_type> _borehole;
		[System.Xml.Serialization.XmlElementAttribute("borehole")]
		public System.Collections.Generic.List<Borehole_type> Borehole
		{
			get
			{
				return this._borehole;
			}
			set
			{
				this._borehole = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool BoreholeSpecified {
			get {
				return ((this.Borehole != null) 
							&& (0 != this.Borehole.Count));
			}
		}
		
		public DatabaseEntitiesSoil_elements()
		{
			this._borehole = new System.Collections.Generic.List<Borehole_type>();
			this._filling = new System.Collections.Generic.List<Filling_type>();
			this._excavation = new System.Collections.Generic.List<Excavation_type>();
			this._pile = new System.Collections.Generic.List<Pile_type>();
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Collections.Generic.List<Filling_type> _filling;
		[System.Xml.Serialization.XmlElementAttribute("filling")]
		public System.Collections.Generic.List<Filling_type> Filling
		{
			get
			{
				return this._filling;
			}
			set
			{
				this._filling = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool FillingSpecified {
			get {
				return ((this.Filling != null) 
							&& (0 != this.Filling.Count));
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Collections.Generic.List<Excavation_type> _excavation;
		[System.Xml.Serialization.XmlElementAttribute("excavation")]
		public System.Collections.Generic.List<Excavation_type> Excavation
		{
			get
			{
				return this._excavation;
			}
			set
			{
				this._excavation = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool ExcavationSpecified {
			get {
				return ((this.Excavation != null) 
							&& (0 != this.Excavation.Count));
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Collections.Generic.List<Pile_type> _pile;
		[System.Xml.Serialization.XmlElementAttribute("pile")]
		public System.Collections.Generic.List<Pile_type> Pile
		{
			get
			{
				return this._pile;
			}
			set
			{
				this._pile = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool PileSpecified {
			get {
				return ((this.Pile != null) 
							&& (0 != this.Pile.Count));
			}
		}
	}
}
