/*
 * Carries the inputs for the shell information table: the print format, which decides whether the
 * arrow column is added; the caller's column builder; the shell ids to list; and the X offset
 * subtracted from each centre of gravity.
 */
using System;
using System.Collections.Generic;
using Domain.DataTransferObject.Enums;
using FluentPDF.Table.Layer;

namespace PREFAB.Print.Tables.ShellInformation
{
    public class ShellInformationTableContext
    {
        public PrintFormat PrintFormat { get; set; }

        public IColumnAddLayerBuilder TableBuilder { get; set; }

        public IEnumerable<Guid> ShellGuids { get; set; }

        public double OrigoOffsetXDirection { get; set; }
    }
}
