/*
 * Defines a fixed set of page instances, each built from an integer passed to the ApplicationPage
 * base. The private constructor on this sealed class stops other instances from being created.
 */
using Common.DataModels;

namespace Domain.DataModels
{
    public sealed class OtherApplicationPage : ApplicationPage
    {
        private OtherApplicationPage(int value) : base(value) { }
        public static readonly OtherApplicationPage ProjectInformationPage = new OtherApplicationPage(4);
        public static readonly OtherApplicationPage Viewer3DPage = new OtherApplicationPage(5);
        public static readonly OtherApplicationPage PrintPage = new OtherApplicationPage(10);
        public static readonly OtherApplicationPage ExportPage = new OtherApplicationPage(6);
    }
}
