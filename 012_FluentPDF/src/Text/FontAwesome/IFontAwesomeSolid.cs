using FluentPDF.Common;

namespace FluentPDF.Text.FontAwesome
{
    /// <summary>
    /// One method per icon in the solid style that the program draws; each selects that glyph and
    /// returns the font builder. Names that also stand in the regular style end in Solid.
    /// </summary>
    public interface IFontAwesomeSolid : IFluentInterface
    {
        IFontBuilder ArrowDown();

        IFontBuilder ArrowUp();

        IFontBuilder ArrowsAltH();

        IFontBuilder ArrowsAltV();

        IFontBuilder Asterisk();

        IFontBuilder BalanceScale();

        IFontBuilder CalendarAltSolid();

        IFontBuilder Check();

        IFontBuilder CheckCircleSolid();

        IFontBuilder ChevronDown();

        IFontBuilder ChevronUp();

        IFontBuilder CircleSolid();

        IFontBuilder EnvelopeSolid();

        IFontBuilder Eraser();

        IFontBuilder ExclamationCircle();

        IFontBuilder ExclamationTriangle();

        IFontBuilder EyeSlashSolid();

        IFontBuilder EyeSolid();

        IFontBuilder FileExcelSolid();

        IFontBuilder Globe();

        IFontBuilder Hashtag();

        IFontBuilder InfoCircle();

        IFontBuilder LongArrowAltDown();

        IFontBuilder LongArrowAltLeft();

        IFontBuilder LongArrowAltRight();

        IFontBuilder LongArrowAltUp();

        IFontBuilder Magic();

        IFontBuilder MapMarker();

        IFontBuilder Pen();

        IFontBuilder Phone();

        IFontBuilder SquareFull();

        IFontBuilder Tag();

        IFontBuilder Tags();

        IFontBuilder Times();

        IFontBuilder Undo();

        IFontBuilder UserAlt();

        IFontBuilder UserCheck();

        IFontBuilder UserSolid();

        IFontBuilder WeightHanging();
    }
}
