/*
 * Panel-section step that takes the section Guid; the name and material type follow.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Fluent.StruXML.Common;

namespace Fluent.StruXML.Shells.Panel
{
    public interface IPanelSectionGuidBuilder : IFluentInterface
    {
        IPanelSectionNameBuilder SetGuid(Guid guid);
    }
}
