/*
 * Keeps one line support group per distinct set of translational stiffnesses. GetOrCreate returns
 * the GUID of an existing group with the same key, or creates a group with a new GUID. GetAll
 * returns every group created so far.
 */
using Domain.Models.Dimension.Stiffness;
using System;
using System.Collections.Generic;

namespace PREFAB.StruXML.Supports
{
    public class PredefinedLineSupportGroupCache
    {
        private readonly Dictionary<string, LineSupportGroup> cache = new Dictionary<string, LineSupportGroup>();
        private const double DefaultStiffness = 5;
        private const string KeyPrefix = "LS.PREFAB";

        /// <summary>
        /// The name is used only when a group is created. A later call with equal stiffnesses but a
        /// different name gets the first group's GUID, and the first name is kept.
        /// </summary>
        public Guid GetOrCreate(Stiffnesses stiffnesses, string name)
        {
            var key = ToKey(stiffnesses);

            if (cache.TryGetValue(key, out var existing))
            {
                return existing.Guid;
            }

            var group = new LineSupportGroup(Guid.NewGuid(), name, stiffnesses);
            cache[key] = group;

            return group.Guid;
        }

        public IEnumerable<LineSupportGroup> GetAll()
        {
            return cache.Values;
        }

        /// <summary>
        /// Sets a stiffness of 5 for moving along X, Y and Z. The rotations are left unset.
        /// </summary>
        public static Stiffnesses CreateDefaultStiffnesses()
        {
            var stiff = new Stiffness(DefaultStiffness, DefaultStiffness);

            return new Stiffnesses
            {
                MovingLocalX = stiff,
                MovingLocalY = stiff,
                MovingLocalZ = stiff,
            };
        }

        /// <summary>
        /// The key uses only the negative and positive moving stiffnesses, so rotations do not
        /// affect it. For example, all values 5 give "LS.PREFAB5,5,5,5,5,5".
        /// </summary>
        public static string ToKey(Stiffnesses s)
        {
            return KeyPrefix +
                  $"{s.MovingLocalX.Negative},{s.MovingLocalX.Positive}," +
                  $"{s.MovingLocalY.Negative},{s.MovingLocalY.Positive}," +
                  $"{s.MovingLocalZ.Negative},{s.MovingLocalZ.Positive}";
        }
    }
}
