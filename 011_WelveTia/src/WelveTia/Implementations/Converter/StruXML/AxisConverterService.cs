/*
 * Turns the axis records that the StruXML database returns into grid-line domain objects,
 * converting each record's Guid text, identifier, letter flag, prefix and start and end
 * coordinates, and returning them as an eagerly built list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.Converter.StruXML;
using Domain.File.IO;
using Domain.Models.Dimension.Axis;

namespace WelveTia.Implementations.Converter.StruXML
{
   public class AxisConverterService : IAxisConverterService
   {
      private readonly IDatabaseStruXML databaseStruXML;

      public AxisConverterService(IDatabaseStruXML databaseStruXML)
      {
         this.databaseStruXML = databaseStruXML;
      }

      #region Implementation of IEnumerableConverter<IGridLine>

      public IEnumerable<IGridLine> Convert()
      {
         // The ToList call runs the query at once, so a malformed Guid string in any record throws
         // here rather than later when the result is enumerated.
         return databaseStruXML.GetAxes().Select(axisType => new GridLine()
            {
               Guid = new Guid(axisType.Guid),
               Id = axisType.Id,
               IdIsLetter = axisType.Id_is_letter,
               Prefix = axisType.Prefix,
               StartPoint = new global::Common.Geometry.Point2D(axisType.Start_point.X, axisType.Start_point.Y),
               EndPoint = new global::Common.Geometry.Point2D(axisType.End_point.X, axisType.End_point.Y),
            }).Cast<IGridLine>().ToList();
      }

      #endregion
   }
}
