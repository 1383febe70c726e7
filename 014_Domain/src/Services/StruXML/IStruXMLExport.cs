/*
 * Declares three void export modes: dispersed shell element, plane and custom selection.
 */
using Common.InversionOfControl.FluentAPI;

namespace Domain.Services.StruXML
{
    public interface IStruXMLExport
    {
        void DispersedShellElement();
        void Plane();
        void CustomSelection();
    }
}
