/*
 * Reports which save formats are available; PDF, Excel and StruXML all start enabled and can each
 * be switched off.
 */
using Common.InversionOfControl;

namespace WelveTia.Implementations.Common.InversionOfControl
{
    public class SupportSavingFileTypes : ISupportSavingFileTypes
    {
        public bool Pdf { get; set; } = true;

        public bool Excel { get; set; } = true;

        public bool StruXML { get; set; } = true;
    }
}
