using System.Text;
using Clipper2Lib;

namespace GeometryMerge
{
    /// <summary>
    /// Simple class to transform a Paths object to string, only for debug reasons
    /// </summary>
    internal class PathToString
    {
        private readonly Path64 path;

        public PathToString(Path64 path)
        {
            this.path = path;
        }

        /// <summary>
        /// Writes one line per point, with integer X and Y separated by a tab.
        /// </summary>
        public override string ToString()
        {
            var pathstring = new StringBuilder();

            foreach (var point in path.ToArray())
            {
                pathstring.AppendLine($"{point.X}\t{point.Y}");
            }

            return pathstring.ToString();
        }
    }
}
