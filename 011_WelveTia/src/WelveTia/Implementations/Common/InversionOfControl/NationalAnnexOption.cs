using Common.Enum;
using Common.InversionOfControl;

namespace WelveTia.Implementations.Common.InversionOfControl
{
    /// <summary>
    /// One national annex offered on the default project page, with the name shown for it.
    /// </summary>
    public class NationalAnnexOption : INationalAnnex
    {
        public NationalAnnexEnum NationalAnnex { get; set; }

        public string Name { get; set; }
    }
}
