/*
 * Holds one row of the shell edge results table: identity columns for the shell, edge index, edge
 * connection and load combination, the force type, the two end values of a distribution segment,
 * the 3D coordinates of both segment ends, the length, the design value and the utilization. The
 * numeric setters round on assignment, values and coordinates to 6 digits and length, design value
 * and utilization to 3, so the table only ever receives rounded numbers. When a list of rows is
 * inserted as a ClosedXML table, its columns follow the properties. SetHeaders then replaces all
 * 19 header captions by position with localized text, subscripts and hover comments, so it depends
 * on the properties keeping their declared order.
 */
using System;
using ClosedXML.Excel;
using Common.ExtensionMethods;
using Common.Language.Default;
using Common.Language.Geometry;
using Common.Language.Mechanics;
using Domain.Language.ElementTypes;
using Domain.Language.Excel;

namespace WelveTia.Excel.Types
{
    public class LineResultExcel
    {
        private double value1;
        private double value2;
        private double x1;
        private double y1;
        private double z1;
        private double x2;
        private double y2;
        private double z2;
        private double designValue;
        private double utilization;
        private double length;

        public Guid ShellGuid
        {
            get;
            set;
        }

        public string ShellName
        {
            get;
            set;
        }

        public int LineIndex
        {
            get;
            set;
        }

        public string EdgeConnectionName
        {
            get;
            set;
        }

        public Guid LoadCombinationGuid
        {
            get;
            set;
        }

        public string LoadCombinationName
        {
            get;
            set;
        }

        public string LoadCombinationType
        {
            get;
            set;
        }

        public string ForceType
        {
            get;
            set;
        }

        public double Value1
        {
            get => value1;
            // Rounding happens in the setter, so the unrounded input is never stored; for example,
            // 0.1234567 is kept as 0.123457.
            set => this.value1 = value.Round(6);
        }

        public double Value2
        {
            get => value2;
            set => this.value2 = value.Round(6);
        }

        public double X1
        {
            get => x1;
            set => this.x1 = value.Round(6);
        }

        public double Y1
        {
            get => y1;
            set => this.y1 = value.Round(6);
        }

        public double Z1
        {
            get => z1;
            set => this.z1 = value.Round(6);
        }

        public double X2
        {
            get => x2;
            set => this.x2 = value.Round(6);
        }

        public double Y2
        {
            get => y2;
            set => this.y2 = value.Round(6);
        }

        public double Z2
        {
            get => z2;
            set => this.z2 = value.Round(6);
        }

        public double Length
        {
            get => length;
            // Length, DesignValue and Utilization keep 3 digits, so a utilization of 0.45678 is
            // stored as 0.457.
            set => this.length = value.Round(3);
        }

        public double DesignValue
        {
            get => designValue;
            set => this.designValue = value.Round(3);
        }

        public double Utilization
        {
            get => utilization;
            set => this.utilization = value.Round(3);
        }

        /// <summary>
        /// Counts the public properties through reflection, which gives 19 for this class and
        /// matches the number of header cells SetHeaders fills; adding a property changes both this
        /// count and the table columns.
        /// </summary>
        public int HeaderSize()
        {
            return GetType().GetProperties().Length;
        }

        public void SetHeaders(IXLTable table)
        {
            var defaultLanguage = new DefaultLanguage();
            var elementTypesLanguage = new ElementTypesLanguage();
            var mechanicsLanguage = new MechanicsLanguage();
            var excelLanguage = new ExcelLanguage();
            var geometryLanguage = new GeometryLanguage();

            // HeadersRow().Cell(n) is 1-based within the table, so cell 1 is the table's first
            // column wherever the table starts on the sheet.
            table.HeadersRow().Cell(1).Value = elementTypesLanguage.Element.UppercaseFirst() + " Guid";
            table.HeadersRow().Cell(2).Value = elementTypesLanguage.Element.UppercaseFirst() + " " + defaultLanguage.Name;
            table.HeadersRow().Cell(3).Value = excelLanguage.LineIndex;
            table.HeadersRow().Cell(4).Value = defaultLanguage.EdgeConnection.UppercaseFirst() + " " + defaultLanguage.Name;
            table.HeadersRow().Cell(5).Value = mechanicsLanguage.LoadCombination.UppercaseFirst() + " Guid";
            table.HeadersRow().Cell(6).Value = mechanicsLanguage.LoadCombination.UppercaseFirst() + " " + defaultLanguage.Name;
            table.HeadersRow().Cell(7).Value = mechanicsLanguage.LoadCombination.UppercaseFirst() + " " + defaultLanguage.Type;
            table.HeadersRow().Cell(8).Value = excelLanguage.ForceType;
            table.HeadersRow().Cell(9).Value = "q1";
            table.HeadersRow().Cell(10).Value = "q2";
            table.HeadersRow().Cell(11).Value = "x1 [m]";
            table.HeadersRow().Cell(12).Value = "y1 [m]";
            table.HeadersRow().Cell(13).Value = "z1 [m]";
            table.HeadersRow().Cell(14).Value = "x2 [m]";
            table.HeadersRow().Cell(15).Value = "y2 [m]";
            table.HeadersRow().Cell(16).Value = "z2 [m]";
            table.HeadersRow().Cell(17).Value = geometryLanguage.EffectiveLength.UppercaseFirst() + " [m]";
            table.HeadersRow().Cell(18).Value = "qRd [kN/m]";
            // Attaches a hover note explaining qRd and sets the note width to 30 so the text wraps
            // less.
            table.HeadersRow().Cell(18).GetComment().AddText(excelLanguage.DesignValueEdgeConnection);
            table.HeadersRow().Cell(18).GetComment().Style.Size.SetWidth(30);
            table.HeadersRow().Cell(19).Value = "u";
            table.HeadersRow().Cell(19).GetComment().AddText(excelLanguage.UtilizationEdgeConnection);
            table.HeadersRow().Cell(19).GetComment().Style.Size.SetWidth(30);

            // Substring(1) covers everything from index 1 to the end, so in "q1" and "q2" only the
            // digit becomes subscript.
            table.HeadersRow().Cell(9).GetRichText().Substring(1).VerticalAlignment = XLFontVerticalTextAlignmentValues.Subscript;
            table.HeadersRow().Cell(10).GetRichText().Substring(1).VerticalAlignment = XLFontVerticalTextAlignmentValues.Subscript;
            // Columns 11 to 16 hold "x1 [m]" to "z2 [m]", so SubScript lowers just the digit and
            // leaves the unit on the baseline.
            for (var i = 11; i < 17; i++)
            {
                SubScript(table, i);
            }
            // In "qRd [kN/m]", index 1 onward is first made subscript and then index 3 onward is
            // reset to baseline, which leaves only "Rd" lowered.
            table.HeadersRow().Cell(18).GetRichText().Substring(1).VerticalAlignment = XLFontVerticalTextAlignmentValues.Subscript;
            table.HeadersRow().Cell(18).GetRichText().Substring(3).VerticalAlignment = XLFontVerticalTextAlignmentValues.Baseline;
        }

        /// <summary>
        /// Assumes a caption made of a one-letter symbol, a one-digit index, and then text that
        /// must stay on the baseline.
        /// </summary>
        private static void SubScript(IXLTable table, int columnIndex)
        {
            IXLCell headerCell = table.HeadersRow().Cell(columnIndex);
            headerCell.GetRichText().Substring(1).VerticalAlignment = XLFontVerticalTextAlignmentValues.Subscript;
            headerCell.GetRichText().Substring(2).VerticalAlignment = XLFontVerticalTextAlignmentValues.Baseline;
        }
    }
}
