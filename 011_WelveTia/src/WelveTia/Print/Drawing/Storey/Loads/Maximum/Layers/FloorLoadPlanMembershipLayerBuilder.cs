/*
 * Builds the PDF layer memberships that storey load-plan labels are drawn into, and the names,
 * colour and value text those labels use. All outputs come from one mutable state: element type,
 * up/down sense, top/bottom side and load-combination layer. Callers set these properties,
 * register memberships, and then attach labels whose layer name comes from the same state.
 */
using System.Collections.Generic;
using Common.ExtensionMethods;
using Domain.DataTransferObject.Enums;
using FluentPDF.Canvas.Content.MultiLeader;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Text.Regular;

namespace WelveTia.Print.Drawing.Storey.Loads.Maximum.Layers
{
    public class FloorLoadPlanMembershipLayerBuilder
    {
        /// <summary>
        /// Extra layer names added to every membership built after they are set.
        /// </summary>
        public List<string> AdditionalLayers { get; set; } = new List<string>();
    
        private readonly IPdfBuilder pdfBuilder;
        
        public FloorLoadPlanMembershipLayerBuilder(IPdfBuilder pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
        }
        
        public ElementType ElementType { get; set; }
        
        public bool IsTop { get; set; }
        
        public bool IsUp { get; set; }
        
        public string LoadCombinationLayer { get; set; }

        /// <summary>
        /// Leaves out the element type, so labels of different element types with the same sense,
        /// side and combination share one no-overlap group.
        /// </summary>
        public string GroupName()
        {
            return GetUpDownLayerName() + GetTopBottomLayerName() + LoadCombinationLayer;
        }
        
        /// <summary>
        /// Joins the parts with no separator: RebarAnchorage, IsUp true, IsTop false and
        /// combination layer "X" give "RebarAnchorageUpBottomX". A null combination layer adds
        /// nothing.
        /// </summary>
        public string GetLayerMembershipName()
        {
            return ElementType + GetUpDownLayerName() + GetTopBottomLayerName() + LoadCombinationLayer;
        }

        public string GetTopBottomLayerName()
        {
            // Walls have no top/bottom split, so their names and memberships skip this part.
            if (ElementType == ElementType.Wall) return "";
            return IsTop ? "Top" : "Bottom";
        }

        public string GetUpDownLayerName()
        {
            return IsUp ? "Up" : "Down";
        }
        
        /// <summary>
        /// For n element types this builds 4n memberships, one per up/down, top/bottom and type.
        /// The loop overwrites the public state, so that state is saved first and restored at the
        /// end.
        /// </summary>
        public void AddLayerColumnMemberships(List<ElementType> elementTypes)
        {
            var inputIsTop = IsTop;
            var inputIsUp = IsUp;
            var inputType = ElementType;
                
            var tops = new List<bool> {true, false};
            var ups = new List<bool>();
            ups.Add(true);
            ups.Add(false);
            foreach (var isUp in ups)
            {
                foreach (var isTop in tops)
                {
                    foreach (var elementType in elementTypes)
                    {
                        IsUp = isUp;
                        IsTop = isTop;
                        ElementType = elementType;
                        AddLayerColumnMembership();
                    }
                }
            }

            IsTop = inputIsTop;
            IsUp = inputIsUp;
            ElementType = inputType;
        }
    
        public string GetValueString(double value)
        {
            // Chooses one of two prefix strings by IsUp, then appends the value rounded to a whole
            // number.
            return pdfBuilder.Add.Text(IsUp ? "̈ " : "̅ ")
                            .Append(value.Round(0)).GetText();
        }

        public Color GetColor()
        {
            return IsUp ? Color.Red : Color.Brown;
        }

        private void AddLayerColumnMembership()
        {
            // The membership's name is the same string that labels pass to AddToLayer. Its layers
            // are the element type and up/down sense, plus the optional ones added below.
            var builder = pdfBuilder.ContinueCanvas().Layer.AddLayerMembership()
                .Name(GetLayerMembershipName())
                .AllOn()
                .AddLayer(ElementType.ToString())
                .AddLayer(GetUpDownLayerName());
            if (!string.IsNullOrEmpty(LoadCombinationLayer))
            {
                builder.AddLayer(LoadCombinationLayer);
            }
            if (ElementType != ElementType.Wall)
            {
                builder.AddLayer(GetTopBottomLayerName());
            }
            foreach (var additionalLayer in AdditionalLayers)
            {
                builder.AddLayer(additionalLayer);
            }
            builder.Build();
        }
    }
}
