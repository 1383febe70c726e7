/*
 * Declares an element Guid selection step and four void exports of edge connection results:
 * vertical, non-vertical, horizontal and all.
 */
using System;
using System.Collections.Generic;

namespace Domain.Services.StruXML.Builders
{
    public interface IStruXMLShellEdgeConnectionsResult
    {
        void ElementGuidSelection(IEnumerable<Guid> elementGuids);
        void Vertical();
        void NonVertical();
        void Horizontal();
        void All();
    }
}
