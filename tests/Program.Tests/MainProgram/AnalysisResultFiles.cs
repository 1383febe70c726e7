using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Program.Tests.MainProgram
{
    /// <summary>
    /// Writes a calculation's result files as the analysis program leaves them in its temp folder
    /// (the layout the README describes), for a model a test writes, with values the test chooses.
    /// </summary>
    internal class AnalysisResultFiles
    {
        private readonly List<string> nodes = new();
        private readonly List<(string Type, Guid Owner, int[] Nodes, double[] Force)> elements = new();
        private static readonly Dictionary<string, int> ForceFile = new()
        {
            ["PointSupport"] = 264, ["LineSupport"] = 265, ["Bar"] = 267, ["PointConnection"] = 271, ["LineConnection"] = 272
        };

        /// <summary>The counts of file 101 the importer compares, by line.</summary>
        public readonly Dictionary<int, int> Counts = new();

        public int Node(double x, double y, double z)
        {
            nodes.Add(Line(x, y, z));
            return nodes.Count;
        }

        /// <summary>
        /// An element of the model object owner, with the same force and moment (Fx Fy Fz Mx My Mz)
        /// at each of its nodes in every load combination.
        /// </summary>
        public void Element(string type, Guid owner, double[] force, params int[] elementNodes)
        {
            elements.Add((type, owner, elementNodes, force));
        }

        public void Write(string folder, string id, int loadCombinations)
        {
            string Path(int number) => System.IO.Path.Combine(folder, $"{id}.{number}");
            var counts = new int[200];
            counts[0] = nodes.Count;
            counts[2] = elements.Count;
            counts[9] = loadCombinations;
            foreach (var count in Counts)
            {
                counts[count.Key] = count.Value;
            }

            File.WriteAllLines(Path(101), counts.Select(x => x.ToString(CultureInfo.InvariantCulture)));
            File.WriteAllLines(Path(102), nodes);
            File.WriteAllLines(Path(104), elements.Select(x => string.Join(" ", x.Nodes)));
            File.WriteAllLines(Path(105), elements.Select(x => x.Type));
            File.WriteAllLines(Path(155), elements.Select(x => x.Owner.ToString()));
            File.WriteAllLines(Path(128), Enumerable.Repeat("1 0 0 0 0 0 0 0 0", loadCombinations));
            foreach (var file in ForceFile)
            {
                File.WriteAllLines(Path(file.Value), Records(loadCombinations, file.Key, x => x.Force));
            }

            File.WriteAllLines(Path(262), Records(loadCombinations, "Bar", x => new double[6]));
        }

        private IEnumerable<string> Records(int loadCombinations, string type, Func<(string Type, Guid Owner, int[] Nodes, double[] Force), double[]> values)
        {
            return Enumerable.Range(0, loadCombinations).SelectMany(_ => elements.Where(x => x.Type == type || type == "Bar" && x.Type == "Truss")
                .Select(x => string.Join(" ", x.Nodes.Select(_ => Line(values(x))))));
        }

        private static string Line(params double[] values) => string.Join(" ", values.Select(x => x.ToString(CultureInfo.InvariantCulture)));
    }
}
