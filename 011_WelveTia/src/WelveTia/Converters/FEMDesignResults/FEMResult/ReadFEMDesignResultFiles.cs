using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Common.Geometry;
using Domain.Models.Dimension.LoadCase;
using Domain.Models.Dimension.LoadCombination;
using WelveTia.Converters.FEMDesignResults.AnalysisResults.Definition;
using WelveTia.Converters.FEMDesignResults.AnalysisResults.Enums;

namespace WelveTia.Converters.FEMDesignResults.FEMResult
{
    /// <summary>
    /// Reads the result files the analysis program writes for one calculation into its temp
    /// folder, named after the calculation: "FD004321.101", "FD004321.102" and so on. Each file is
    /// text with one record a line, values parted by blanks, numbers written with a point. A file
    /// that is missing gives null. Node numbers are 1-based; load combinations follow the model's
    /// order (file 128) and elements the order of file 104. See the README for each file's record.
    /// </summary>
    public static class ReadFEMDesignResultFiles
    {
        private static readonly Regex CalculationName = new Regex(@"^FD\d{6}$", RegexOptions.IgnoreCase);

        /// <summary>
        /// Returns true when the name is not a calculation's name ("FD" and six digits), with the
        /// message in the out argument.
        /// </summary>
        public static bool GetId(string femDesignFileName, out string message)
        {
            message = string.Empty;
            if (femDesignFileName != null && CalculationName.IsMatch(femDesignFileName))
            {
                return false;
            }

            message = $"FEM Design calculation not found/Error in reading FEM-Design calculation name \"{femDesignFileName}\"";
            return true;
        }

        /// <summary>
        /// The name of the calculation in calcPath whose .struxml is the given file, or null when
        /// none is.
        /// </summary>
        public static string GetId(string calcPath, string struXMLPath)
        {
            if (string.IsNullOrEmpty(calcPath) || !Directory.Exists(calcPath) || !File.Exists(struXMLPath))
            {
                return null;
            }

            var struXML = File.ReadAllBytes(struXMLPath);
            return Directory.GetFiles(calcPath, "FD*.struxml")
                .Where(file => CalculationName.IsMatch(Path.GetFileNameWithoutExtension(file)))
                .Where(file => File.ReadAllBytes(file).SequenceEqual(struXML))
                .Select(Path.GetFileNameWithoutExtension)
                .FirstOrDefault();
        }

        /// <summary>
        /// The counts of the model, one a line: line 0 nodes, 2 elements, 9 load combinations, and
        /// the counts of the kinds of objects at the lines the importer compares.
        /// </summary>
        public static ResultAnalysis ReadFile101(string directory, string id)
        {
            var lines = ReadLines(directory, id, 101);
            return lines == null ? null : new ResultAnalysis { DataItem = lines.Select(line => int.Parse(line.Trim(), CultureInfo.InvariantCulture)).ToList() };
        }

        /// <summary>
        /// One node a line: x y z.
        /// </summary>
        public static List<Node> ReadFile102(string directory, string id)
        {
            return ReadValues(directory, id, 102)?.Select(values => new Node { Point = new Point3D(values[0], values[1], values[2]) }).ToList();
        }

        /// <summary>
        /// One element a line: the numbers of its nodes.
        /// </summary>
        public static List<Element> ReadFile104(string directory, string id)
        {
            return ReadFields(directory, id, 104)?
                .Select(fields => new Element { SerialNumberOfNodeList = fields.Select(field => int.Parse(field, CultureInfo.InvariantCulture)).ToList() })
                .ToList();
        }

        /// <summary>
        /// One element type a line, in the order of file 104, by its name; a name that is no type
        /// gives NotDefined.
        /// </summary>
        public static List<ElementType> ReadFile105(string directory, string id)
        {
            return ReadLines(directory, id, 105)?
                .Select(line => Enum.TryParse(line.Trim(), true, out ElementType elementType) ? elementType : ElementType.NotDefined)
                .ToList();
        }

        /// <summary>
        /// One guid a line, in the order of file 104: the structural object the element belongs to.
        /// </summary>
        public static List<string> ReadFile155(string directory, string id)
        {
            return ReadLines(directory, id, 155)?.Select(line => line.Trim()).ToList();
        }

        /// <summary>
        /// One load combination a line, in the order of the model's combinations: Active, Crack,
        /// Uplift, Plastic and SecondOrder as 0 or 1, the ImpShape and ConstructionStage numbers,
        /// NonLinearSoil as 0 or 1, the GroundWater number, then the combination's error codes, if
        /// any.
        /// </summary>
        public static List<LoadCombinationResult> ReadFile128(List<ILoadCombination> loadCombinations, string directory, string id)
        {
            var records = ReadFields(directory, id, 128);
            if (records == null)
            {
                return null;
            }

            var results = new List<LoadCombinationResult>();
            for (var i = 0; i < records.Count; i++)
            {
                var flags = records[i].Select(field => int.Parse(field, CultureInfo.InvariantCulture)).ToList();
                results.Add(new LoadCombinationResult
                {
                    LoadCombination = loadCombinations[i].Guid,
                    Active = flags[0] != 0,
                    Crack = flags[1] != 0,
                    Uplift = flags[2] != 0,
                    Plastic = flags[3] != 0,
                    SecondOrder = flags[4] != 0,
                    ImpShape = flags[5],
                    ConstructionStage = flags[6],
                    NonLinearSoil = flags[7] != 0,
                    GroundWater = flags[8],
                    ErrorCode = flags.Skip(9).ToList()
                });
            }

            return results;
        }

        /// <summary>
        /// The displacement of each node, one line per combination and node: ux uy uz rx ry rz.
        /// Only load combination results are written, so the result type is not read.
        /// </summary>
        public static List<Displacement> ReadFile261(string directory, string id, ResultType resultType)
        {
            return ReadValues(directory, id, 261)?.Select(values => ToDisplacement(values, 0)).ToList();
        }

        /// <summary>
        /// The displacements of the bars, one line per combination and bar element: ux uy uz rx ry
        /// rz for each of its nodes.
        /// </summary>
        public static List<List<Displacement>> ReadFile262(string directory, string id, ResultType resultType)
        {
            return ReadValues(directory, id, 262)?
                .Select(values => Enumerable.Range(0, values.Count / 6).Select(node => ToDisplacement(values, 6 * node)).ToList())
                .ToList();
        }

        /// <summary>
        /// Point support forces.
        /// </summary>
        public static List<List<InternalForce>> ReadFile264(string directory, string id, ResultType resultType) => ReadInternalForces(directory, id, 264);

        /// <summary>
        /// Line support forces.
        /// </summary>
        public static List<List<InternalForce>> ReadFile265(string directory, string id, ResultType resultType) => ReadInternalForces(directory, id, 265);

        /// <summary>
        /// Surface support forces.
        /// </summary>
        public static List<List<InternalForce>> ReadFile266(string directory, string id, ResultType resultType) => ReadInternalForces(directory, id, 266);

        /// <summary>
        /// Bar internal forces.
        /// </summary>
        public static List<List<InternalForce>> ReadFile267(string directory, string id, ResultType resultType) => ReadInternalForces(directory, id, 267);

        /// <summary>
        /// Shell internal forces.
        /// </summary>
        public static List<List<InternalForce>> ReadFile268(string directory, string id, ResultType resultType) => ReadInternalForces(directory, id, 268);

        /// <summary>
        /// Surface connection forces.
        /// </summary>
        public static List<List<InternalForce>> ReadFile270(string directory, string id, ResultType resultType) => ReadInternalForces(directory, id, 270);

        /// <summary>
        /// Point connection forces.
        /// </summary>
        public static List<List<InternalForce>> ReadFile271(string directory, string id, ResultType resultType) => ReadInternalForces(directory, id, 271);

        /// <summary>
        /// Line connection forces.
        /// </summary>
        public static List<List<InternalForce>> ReadFile272(string directory, string id, ResultType resultType) => ReadInternalForces(directory, id, 272);

        /// <summary>
        /// The point loads covers put on elements, one a line: the load case's number in the
        /// model's order (from 1), the guid of the element loaded, the guid of the cover, the
        /// position x y z, the direction x y z and the value. One result per load case of the
        /// model. The layout is the same for every version of the analysis program.
        /// </summary>
        public static List<LoadCaseResult> ReadFile500(List<ILoadCase> loadCases, string directory, string id, int femVersion)
        {
            return ReadCoverLoads(loadCases, directory, id, 500, fields =>
            {
                var values = ToValues(fields.Skip(3));
                var position = new Point3D(values[0], values[1], values[2]);
                var direction = new Point3D(values[3], values[4], values[5]);
                return new SectionResult
                {
                    StartPosition = position, EndPosition = position, StartDirection = direction, EndDirection = direction,
                    StartLoad = values[6], EndLoad = values[6]
                };
            });
        }

        /// <summary>
        /// The line loads covers put on elements, one section a line: the load case's number, the
        /// element's guid and the cover's guid as in file 500, then the start x y z, the end x y z,
        /// the direction x y z, the start value and the end value.
        /// </summary>
        public static List<LoadCaseResult> ReadFile501(List<ILoadCase> loadCases, string directory, string id, int femVersion)
        {
            return ReadCoverLoads(loadCases, directory, id, 501, fields =>
            {
                var values = ToValues(fields.Skip(3));
                var direction = new Point3D(values[6], values[7], values[8]);
                return new SectionResult
                {
                    StartPosition = new Point3D(values[0], values[1], values[2]), EndPosition = new Point3D(values[3], values[4], values[5]),
                    StartDirection = direction, EndDirection = direction, StartLoad = values[9], EndLoad = values[10]
                };
            });
        }

        private static List<LoadCaseResult> ReadCoverLoads(List<ILoadCase> loadCases, string directory, string id, int number, Func<string[], SectionResult> section)
        {
            var records = ReadFields(directory, id, number);
            if (records == null)
            {
                return null;
            }

            var results = loadCases.Select(loadCase => new LoadCaseResult { LoadCase = loadCase.Guid }).ToList();
            foreach (var fields in records)
            {
                var loadCaseResult = results[int.Parse(fields[0], CultureInfo.InvariantCulture) - 1];
                var shellBarId = Guid.Parse(fields[1]);
                var coverGuid = Guid.Parse(fields[2]);
                var coverResult = loadCaseResult.CoverResults.FirstOrDefault(x => x.ShellBarId == shellBarId && x.CoverOriginatedGuid == coverGuid);
                if (coverResult == null)
                {
                    coverResult = new CoverResult { ShellBarId = shellBarId, CoverOriginatedGuid = coverGuid };
                    loadCaseResult.CoverResults.Add(coverResult);
                }

                coverResult.SectionResults.Add(section(fields));
            }

            return results;
        }

        /// <summary>
        /// One line per combination and element of the file's kind: Fx Fy Fz Mx My Mz for each of
        /// the element's nodes.
        /// </summary>
        private static List<List<InternalForce>> ReadInternalForces(string directory, string id, int number)
        {
            return ReadValues(directory, id, number)?
                .Select(values => Enumerable.Range(0, values.Count / 6).Select(node => new InternalForce
                {
                    Force = new Point3D(values[6 * node], values[6 * node + 1], values[6 * node + 2]),
                    Moment = new Point3D(values[6 * node + 3], values[6 * node + 4], values[6 * node + 5])
                }).ToList())
                .ToList();
        }

        private static Displacement ToDisplacement(List<double> values, int start)
        {
            return new Displacement
            {
                Translation = new Point3D(values[start], values[start + 1], values[start + 2]),
                Rotation = new Point3D(values[start + 3], values[start + 4], values[start + 5])
            };
        }

        private static List<string> ReadLines(string directory, string id, int number)
        {
            var path = Path.Combine(directory ?? string.Empty, $"{id}.{number}");
            return File.Exists(path) ? File.ReadAllLines(path).Where(line => !string.IsNullOrWhiteSpace(line)).ToList() : null;
        }

        private static List<string[]> ReadFields(string directory, string id, int number)
        {
            return ReadLines(directory, id, number)?.Select(line => line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)).ToList();
        }

        private static List<List<double>> ReadValues(string directory, string id, int number)
        {
            return ReadFields(directory, id, number)?.Select(ToValues).ToList();
        }

        private static List<double> ToValues(IEnumerable<string> fields)
        {
            return fields.Select(field => double.Parse(field, CultureInfo.InvariantCulture)).ToList();
        }
    }
}
