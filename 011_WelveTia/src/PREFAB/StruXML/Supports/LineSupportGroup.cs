/*
 * Holds one predefined line support group, as stored by PredefinedLineSupportGroupCache: its GUID,
 * its name and the stiffnesses it was created from.
 */
using System;
using Domain.Models.Dimension.Stiffness;

namespace PREFAB.StruXML.Supports
{
    public class LineSupportGroup
    {
        public LineSupportGroup(Guid guid, string name, Stiffnesses stiffnesses)
        {
            Guid = guid;
            Name = name;
            Stiffnesses = stiffnesses;
        }

        public Guid Guid { get; }
        public string Name { get; }
        public Stiffnesses Stiffnesses { get; }
    }
}
