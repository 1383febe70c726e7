namespace PribeDex.Interop.StruXml.Data
{
    using System.ComponentModel;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.1.1162.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("horizontal_polygon_2d", Namespace="urn:pribedex")]
    public class Horizontal_polygon_2d {
        [System.Xml.Serialization.XmlIgnore]
        private System.Collections.Generic.List<Point_type_2d> _point;

        [System.Xml.Serialization.XmlIgnore]
        private double _height;
        
        [System.Xml.Serialization.XmlElementAttribute("point")]
        public System.Collections.Generic.List<Point_type_2d> Point {
            get {
                return this._point;
            }
            set {
                this._point = value;
            }
        }
        
        public Horizontal_polygon_2d() {
            this._point = new System.Collections.Generic.List<Point_type_2d>();
        }
        
        [System.ComponentModel.DefaultValueAttribute(0D)]
        [System.Xml.Serialization.XmlAttributeAttribute("height")]
        public double Height {
            get {
                return this._height;
            }
            set {
                this._height = value;
            }
        }
    }
}
