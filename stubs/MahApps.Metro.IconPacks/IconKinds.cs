// Stand-in for MahApps.Metro.IconPacks, which no registry here serves: the icon-kind enums with
// the members the program names. The user manual keeps an icon as its enum type and member name.
namespace MahApps.Metro.IconPacks
{
    public enum PackIconFontAwesomeKind
    {
        None,
        AmbulanceSolid,
        StickyNoteSolid,
        TableSolid,
        TachometerAltSolid,
    }

    public enum PackIconFeatherIconsKind
    {
        None,
        Package,
    }

    public enum PackIconUniconsKind
    {
        None,
        PenTool,
    }

    public enum PackIconVaadinIconsKind
    {
        None,
        Magic,
    }
}
