/*
 * Writes each grid line passed to AddAxes as an axis entry on the shared fluent StruXML builder.
 * It copies the guid, id, letter flag, prefix, and the X and Y of both end points; Z is not passed
 * on.
 */
using Domain.Models.Dimension.Axis;
using Fluent.StruXML;
using System;
using System.Collections.Generic;

namespace WelveTia.StruXML.StructureGrid.Axis {
    public class AxisStruXMLBuilder {
        private readonly IFluentStruXML fluentStruXML;

        public AxisStruXMLBuilder(IFluentStruXML fluentStruXML) {
            this.fluentStruXML = fluentStruXML;
        }

        public void AddAxes(IEnumerable<IGridLine> axes) {
            foreach (var axis in axes) {
                // Each chain ends with Build, so axes are added in enumeration order, and an empty
                // sequence adds nothing.
                fluentStruXML.
                    AddAxis().
                    SetGuid(axis.Guid).
                    SetId(axis.Id).
                    SetIdIsLetter(axis.IdIsLetter).
                    SetPrefix(axis.Prefix).
                    SetStartPoint(axis.StartPoint.X, axis.StartPoint.Y).
                    SetEndPoint(axis.EndPoint.X, axis.EndPoint.Y).
                    Build();
            }
        }
    }
}
