/*
 * Loads FEM-Design analysis result files from the temp directory into a ResultAnalysis, then links
 * the results to the model's elements, supports and connections. LoadFEMResultsFiles drives the
 * whole process. AddData sets femDesignId, which every later reader uses as the result file
 * prefix. Nodes, elements, element types, element Guids and load combinations are then read and
 * checked against the counts in the file 101 header. Force and displacement files are read only
 * for the element types present, Guids are remapped from FEM edge and bar-mark Guids to model
 * element Guids, and edge, support and point-connection results are built for each active load
 * combination.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Common.Geometry;
using Domain.File.IO;
using Domain.Language.ImportStruXML;
using Domain.Models.Dimension;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.LoadCase;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Models.Dimension.PointConnections;
using Domain.Models.Dimension.Support;
using Domain.Services.Element;
using Domain.Services.Paths;
using Domain.UnitOfWork;
using WelveTia.Converters.FEMDesignResults.AnalysisResults.Definition;
using WelveTia.Converters.FEMDesignResults.AnalysisResults.Enums;
using Common.InversionOfControl.Base;
using Common.ViewModels.Dialogs.MessageBox;
using Common.ViewModels.Dialogs.MessageLogBox;
using Element = WelveTia.Converters.FEMDesignResults.AnalysisResults.Definition.Element;

namespace WelveTia.Converters.FEMDesignResults.FEMResult
{
    /// <summary>
    /// femDesignId and errorMessage are instance state rewritten by each LoadFEMResultsFiles call,
    /// so two concurrent loads on one instance would share them.
    /// </summary>
    public class LoadFEMResults
    {
        private readonly IFileLocations fileLocations;
        private readonly Domain.UnitOfWork.IUnitOfWork unitOfWork;
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        private readonly IElementService elementService;
        private readonly IPathService pathService;

        /// <summary>
        /// Prefix of the result file names. AddData sets it from FEMDesignFileName and every
        /// ReadFile call reads it, so AddData must run before any other reader.
        /// </summary>
        private string femDesignId;

        /// <summary>
        /// Holds the latest message. Reader methods overwrite it when a file comes back null but do
        /// not stop the run, and LoadFEMResultsFiles passes whatever it holds to its out error even
        /// when it returns data.
        /// </summary>
        private string errorMessage;

        public LoadFEMResults(IFileLocations fileLocations, Domain.UnitOfWork.IUnitOfWork unitOfWork, IElementJoinedMarkService elementJoinedMarkService, IElementService elementService, IPathService pathService)
        {
            this.fileLocations = fileLocations;
            this.unitOfWork = unitOfWork;
            this.elementJoinedMarkService = elementJoinedMarkService;
            this.elementService = elementService;
            this.pathService = pathService;
        }

        /// <summary>
        /// Sums the byte sizes of the files in the FEM-Design temp directory whose names begin with
        /// the id found for Calculation.StruXML, and returns 0 when no id is found. Example: two
        /// matching files of 2000 and 500 bytes give 2500. It does not use femDesignId, so it works
        /// before any load.
        /// </summary>
        public long GetSize()
        {
            var calcPath = fileLocations.FEMDesignTempDirectory;
            // This GetId overload takes the calc directory and the StruXML path and returns the id
            // string; AddData uses a different overload that returns a failure flag.
            var id = ReadFEMDesignResultFiles.GetId(calcPath, fileLocations.TempDirectory + "/Calculation.StruXML");
            if (string.IsNullOrEmpty(id))
            {
                return 0;
            }
            var d = new DirectoryInfo(calcPath);
            return d.GetFiles().Where(x => x.Name.StartsWith(id)).Sum(x => x.Length);
        }

        /// <summary>
        /// Returns the filled ResultAnalysis, or null with error set. The steps depend on each
        /// other: header, then nodes and elements, then per-element data by position, then load
        /// combinations that need Elements, then remapping before results are built.
        /// </summary>
        public ResultAnalysis LoadFEMResultsFiles(out string error)
        {
            try
            {
                // Cleared so that a message from an earlier call is not reported for this one.
                errorMessage = string.Empty;
                var data = AddData();
                if (data == null)
                {
                    error = errorMessage;
                    return null;
                }

                AddNodes(data);
                // DataItem holds header counts from file 101. Index 0 is compared with the nodes
                // read, index 2 with the elements and index 9 with the load combinations, so a
                // partly written result set is rejected.
                if (data.DataItem[0] != data.Nodes.Count() || data.Nodes == null)
                {
                    errorMessage = "FEM Design calculation not finished/Error in reading FEM-Design node result file";
                    error = errorMessage;
                    return null;
                }

                AddElements(data);
                if (data.DataItem[2] != data.Elements.Count || data.Elements == null)
                {
                    errorMessage = "FEM Design calculation not finished/Error in reading FEM-Design node result file";
                    error = errorMessage;
                    return null;
                }

                // Types and Guids are assigned by element position, so Elements must already be
                // read. Only a null Guid file ends the load here.
                AddElementType(data);
                if (!AddElementGuid(data))
                {
                    errorMessage = "FEM Design calculation not finished/Error in reading FEM-Design result file 155";
                    error = errorMessage;
                    return null;
                }

                // AddLoadCombinations also creates one ElementResult per element for every
                // combination, so it must follow AddElements. Zero combinations is treated as a
                // failure.
                AddLoadCombinations(data);
                if (data.DataItem[9] != data.LoadCombinations.Count || data.LoadCombinations == null || data.LoadCombinations.Count == 0)
                {
                    errorMessage = "FEM Design calculation done without load combinations/Error in reading FEM-Design load combination result file";
                    error = errorMessage;
                    return null;
                }

                // Each force file is read only when the header count for that element type is
                // above zero.
                if (data.NumberOfElements(ElementType.Bar) > 0)
                {
                    AddBars(data);
                }

                if (data.NumberOfElements(ElementType.PointSupport) > 0)
                {
                    AddPointSupports(data);
                }

                if (data.NumberOfElements(ElementType.LineSupport) > 0)
                {
                    AddLineSupports(data);
                }

                if (data.NumberOfElements(ElementType.PointConnection) > 0)
                {
                    AddPointConnections(data);
                }

                if (data.NumberOfElements(ElementType.LineConnection) > 0)
                {
                    AddLineConnections(data);
                }

                if (data.NumberOfElements(ElementType.SurfaceConnection) > 0)
                {
                    AddSurfaceConnections(data);
                }

                // The FEM-Design version read from the model file name is passed to the cover load
                // readers for files 500 and 501.
                var femversion = pathService.GetVersion(fileLocations.FEMDesignFileName);
                var loadCases = unitOfWork.LoadCaseRepository.GetAll();
                AddCovers(loadCases.ToList(), data, femversion);

                // Remaps ShellBarId from FEM Guids to model Guids: line connections first to the
                // shell element owning the edge, then bars from bar-mark Guid to element Guid.
                // CreatePointResults looks elements up by ShellBarId, so this must run before it.
                ChangeFEMGuidToShellGuid(data);
                ChangeBarMarkGuidToGuid(data);


                // For active combinations only, each result whose element is a line connection,
                // bar, point connection, point support or line support goes to AddElementResult.
                // An element matching more than one check is passed once per match.
                foreach (var loadCombinationResult in data.LoadCombinations)
                {
                    if (!loadCombinationResult.Active)
                    {
                        continue;
                    }
                    foreach (var e in loadCombinationResult.ElementResults)
                    {
                        if (e.Element.ElementType == ElementType.LineConnection)
                        {
                            loadCombinationResult.AddElementResult(e);
                        }

                        if (e.Element.IsElementOfType(ElementType.Bar))
                        {
                            loadCombinationResult.AddElementResult(e);
                        }

                        if (e.Element.IsElementOfType(ElementType.PointConnection))
                        {
                            loadCombinationResult.AddElementResult(e);
                        }

                        if (e.Element.IsElementOfType(ElementType.PointSupport))
                        {
                            loadCombinationResult.AddElementResult(e);
                        }

                        if (e.Element.IsElementOfType(ElementType.LineSupport))
                        {
                            loadCombinationResult.AddElementResult(e);
                        }
                    }
                }
                // CreatePointResults reads ElementResultEdges, keyed by point connection Guid, and
                // skips any combination without an entry.
                CreateEdgeResults(data);
                CreatePointResults(data);


                error = errorMessage;
                return data;
            }
            catch
            {
                // Any exception lands here, including the one thrown in ChangeFEMGuidToShellGuid
                // and a First call with no match in CreatePointResults. It replaces any more
                // specific message already in errorMessage.
                errorMessage = "FEM Design calculation not finished/Error in reading FEM Design result files";
                error = errorMessage;
                return null;
            }
        }

        /// <summary>
        /// Reads file 128 against the repository's load combinations. It then appends one empty
        /// ElementResult per element, in Elements order, to every combination. Example: 3
        /// combinations and 40 elements make 120 ElementResult objects.
        /// </summary>
        private void AddLoadCombinations(ResultAnalysis data)
        {
            data.LoadCombinations = ReadFEMDesignResultFiles.ReadFile128(unitOfWork.LoadCombinationRepository.GetAll().ToList(), fileLocations.FEMDesignTempDirectory, femDesignId);

            foreach (var loadCombinationResult in data.LoadCombinations)
            {
                foreach (var element in data.Elements)
                {
                    var elementResult = new ElementResult { Element = element };
                    loadCombinationResult.ElementResults.Add(elementResult);
                }
            }
        }

        /// <summary>
        /// GetId returning true means failure, and its out text becomes the message. Otherwise the
        /// model file name itself becomes femDesignId.
        /// </summary>
        private ResultAnalysis AddData()
        {
            if (ReadFEMDesignResultFiles.GetId(fileLocations.FEMDesignFileName, out string t))
            {
                errorMessage = t;
                return null;
            }
            femDesignId = fileLocations.FEMDesignFileName;

            // File 101 supplies the header, including the DataItem counts that LoadFEMResultsFiles
            // checks.
            var data = ReadFEMDesignResultFiles.ReadFile101(fileLocations.FEMDesignTempDirectory, femDesignId);

            if (data == null)
            {
                errorMessage = "FEM Design calculation not finished/Error in reading FEM-Design result file 101";
            }

            return data;
        }

        /// <summary>
        /// Nodes come from file 102; the caller compares their count with DataItem[0].
        /// </summary>
        private void AddNodes(ResultAnalysis data)
        {
            data.Nodes = ReadFEMDesignResultFiles.ReadFile102(fileLocations.FEMDesignTempDirectory, femDesignId);
        }

        /// <summary>
        /// Elements come from file 104; the caller compares their count with DataItem[2].
        /// </summary>
        private void AddElements(ResultAnalysis data)
        {
            data.Elements = ReadFEMDesignResultFiles.ReadFile104(fileLocations.FEMDesignTempDirectory, femDesignId);
        }

        /// <summary>
        /// Copies the types from file 105 onto elements by position, so the list needs one entry
        /// per element. A null list sets the message before the loop runs.
        /// </summary>
        private void AddElementType(ResultAnalysis data)
        {
            var elementTypes = ReadFEMDesignResultFiles.ReadFile105(fileLocations.FEMDesignTempDirectory, femDesignId);

            if (elementTypes == null)
            {
                errorMessage = "FEM Design calculation not finished/Error in reading FEM-Design result file 105";
            }

            for (var i = 0; i < data.Elements.Count; i++)
            {
                data.Elements[i].ElementType = elementTypes[i];
            }
        }
        /// <summary>
        /// Reads file 155 and parses each string into the ShellBarId of the element at the same
        /// position. A string that is not a Guid makes Guid.Parse throw a FormatException, which
        /// the catch in LoadFEMResultsFiles handles. For line connections and bars these Guids are
        /// replaced later by the remapping methods.
        /// </summary>
        private bool AddElementGuid(ResultAnalysis data)
        {
            var guids = ReadFEMDesignResultFiles.ReadFile155(fileLocations.FEMDesignTempDirectory, femDesignId);

            if (guids == null)
            {
                return false;
            }

            for (var i = 0; i < data.Elements.Count; i++)
            {
                data.Elements[i].ShellBarId = Guid.Parse(guids[i]);
            }
            return true;
        }

        /// <summary>
        /// File 261 stores the displacements of all nodes, one combination after another. The index
        /// is DataItem[0] (the node count) times the combination index, plus the node index.
        /// Example: with 100 nodes, combination 2 and node 5 give entry 205.
        /// </summary>
        private void AddDisplacements(ResultAnalysis data)
        {
            var nodeDisplacements = ReadFEMDesignResultFiles.ReadFile261(fileLocations.FEMDesignTempDirectory, femDesignId, ResultType.LoadCombination);

            if (nodeDisplacements == null)
            {
                errorMessage = "FEM Design calculation not finished/Error in reading FEM-Design result file 261";
            }

            for (var loadCombIndex = 0; loadCombIndex < data.LoadCombinations.Count; loadCombIndex++)
            {
                for (var nodeIndex = 0; nodeIndex < data.Nodes.Count; nodeIndex++)
                {
                    var nodeResult = new NodeResult
                    {
                        Node = data.Nodes[nodeIndex],
                        NodeDisplacement = nodeDisplacements[(data.DataItem[0] * loadCombIndex) + nodeIndex],
                    };
                    data.LoadCombinations[loadCombIndex].NodeResults.Add(nodeResult);
                }
            }
        }

        /// <summary>
        /// The connection and support readers share one pattern. Each reads its force file for load
        /// combinations, sets a message if the file is null, and hands the forces to
        /// LoadFEMDesignFunctions with the matching element type.
        /// </summary>
        private void AddPointConnections(ResultAnalysis data)
        {
            var internalForces = ReadFEMDesignResultFiles.ReadFile271(fileLocations.FEMDesignTempDirectory, femDesignId, ResultType.LoadCombination);

            if (internalForces == null)
            {
                errorMessage = "FEM Design calculation not finished/Error in reading FEM-Design result file 271";
            }

            LoadFEMDesignFunctions.AddShearForce(data, internalForces, ElementType.PointConnection);
        }

        private void AddLineConnections(ResultAnalysis data)
        {
            var internalForces = ReadFEMDesignResultFiles.ReadFile272(fileLocations.FEMDesignTempDirectory, femDesignId, ResultType.LoadCombination);

            if (internalForces == null)
            {
                errorMessage = "FEM Design calculation not finished/Error in reading FEM-Design result file 272";
            }

            LoadFEMDesignFunctions.AddShearForce(data, internalForces, ElementType.LineConnection);
        }

        /// <summary>
        /// Surface connections use the shell variant AddShearForceShell, as do surface supports and
        /// shells below.
        /// </summary>
        private void AddSurfaceConnections(ResultAnalysis data)
        {
            var internalForces = ReadFEMDesignResultFiles.ReadFile270(fileLocations.FEMDesignTempDirectory, femDesignId, ResultType.LoadCombination);

            if (internalForces == null)
            {
                errorMessage = "FEM Design calculation not finished/Error in reading FEM-Design result file 270";
            }

            LoadFEMDesignFunctions.AddShearForceShell(data, internalForces, ElementType.SurfaceConnection);
        }

        /// <summary>
        /// Bars take two files: 262 for displacements and 267 for internal forces. A null first
        /// file still lets the second be read.
        /// </summary>
        private void AddBars(ResultAnalysis data)
        {
            var displacements = ReadFEMDesignResultFiles.ReadFile262(fileLocations.FEMDesignTempDirectory, femDesignId, ResultType.LoadCombination);

            if (displacements == null)
            {
                errorMessage = "FEM Design calculation not finished/Error in reading FEM-Design result file 262";
            }

            LoadFEMDesignFunctions.AddDisplacement(data, displacements, ElementType.Bar);

            var internalForces = ReadFEMDesignResultFiles.ReadFile267(fileLocations.FEMDesignTempDirectory, femDesignId, ResultType.LoadCombination);

            if (internalForces == null)
            {
                errorMessage = "FEM Design calculation not finished/Error in reading FEM-Design result file 267";
            }

            LoadFEMDesignFunctions.AddShearForce(data, internalForces, ElementType.Bar);
        }

        private void AddPointSupports(ResultAnalysis data)
        {
            var internalForces = ReadFEMDesignResultFiles.ReadFile264(fileLocations.FEMDesignTempDirectory, femDesignId, ResultType.LoadCombination);

            if (internalForces == null)
            {
                errorMessage = "FEM Design calculation not finished/Error in reading FEM-Design result file 264";
            }

            LoadFEMDesignFunctions.AddShearForce(data, internalForces, ElementType.PointSupport);
        }

        private void AddLineSupports(ResultAnalysis data)
        {
            var internalForces = ReadFEMDesignResultFiles.ReadFile265(fileLocations.FEMDesignTempDirectory, femDesignId, ResultType.LoadCombination);

            if (internalForces == null)
            {
                errorMessage = "FEM Design calculation not finished/Error in reading FEM-Design result file 265";
            }

            LoadFEMDesignFunctions.AddShearForce(data, internalForces, ElementType.LineSupport);
        }

        /// <summary>
        /// Surface supports read file 266 and go through the shell variant.
        /// </summary>
        private void AddSurfaceSupports(ResultAnalysis data)
        {
            var internalForces = ReadFEMDesignResultFiles.ReadFile266(fileLocations.FEMDesignTempDirectory, femDesignId, ResultType.LoadCombination);

            if (internalForces == null)
            {
                errorMessage = "FEM Design calculation not finished/Error in reading FEM-Design result file 266";
            }

            LoadFEMDesignFunctions.AddShearForceShell(data, internalForces, ElementType.SurfaceSupport);
        }

        /// <summary>
        /// Shells read file 268 and go through the shell variant.
        /// </summary>
        private void AddShells(ResultAnalysis data)
        {
            var internalForces = ReadFEMDesignResultFiles.ReadFile268(fileLocations.FEMDesignTempDirectory, femDesignId, ResultType.LoadCombination);

            if (internalForces == null)
            {
                errorMessage = "FEM Design calculation not finished/Error in reading FEM-Design result file 268";
            }

            LoadFEMDesignFunctions.AddShearForceShell(data, internalForces, ElementType.Shell);
        }

        /// <summary>
        /// Point loads come from file 500 and line loads from file 501, both matched against the
        /// repository's load cases.
        /// </summary>
        private void AddCovers(List<ILoadCase> loadCases, ResultAnalysis data, int femversion)
        {
            data.CoverPointLoads = ReadFEMDesignResultFiles.ReadFile500(loadCases, fileLocations.FEMDesignTempDirectory, femDesignId, femversion);
            data.CoverLineLoads = ReadFEMDesignResultFiles.ReadFile501(loadCases, fileLocations.FEMDesignTempDirectory, femDesignId, femversion);
        }

        /// <summary>
        /// The element lists are fetched once and reused for every active combination. Slab, panel
        /// and fictitious shell edges get running edge indexes. Every bar mark edge, line support
        /// and point support gets index 0, and bars always pass clockwise false.
        /// </summary>
        private void CreateEdgeResults(ResultAnalysis data)
        {
            var slabs = elementJoinedMarkService.GetSlabElements().ToList();
            var panels = elementJoinedMarkService.GetPanelElements().ToList();
            var shells = elementJoinedMarkService.GetFictitiousShellElements().ToList();
            var bars = elementJoinedMarkService.GetAllBarElements().ToList();
            foreach (var loadCombinationResult in data.LoadCombinations)
            {
                if (!loadCombinationResult.Active)
                {
                    continue;
                }
                // The repository combination is fetched because results are created under its
                // Guid.
                var loadComb = unitOfWork.LoadCombinationRepository.Get(loadCombinationResult.LoadCombination);
                CreateSlabEdgeResults(data, loadComb, slabs);
                CreateSlabEdgeResults(data, loadComb, panels);
                CreateSlabEdgeResults(data, loadComb, shells);

                foreach (var bar in bars)
                {
                    var edge = bar.Mark.Edge;
                    DoEdgeResult(data, edge, bar.Element, 0, loadComb, false);
                }

                foreach (var item in unitOfWork.LineSupportRepository.GetAll())
                {
                    DoLineSupportResult(data, item, 0, loadComb);
                }

                foreach (var item in unitOfWork.PointSupportRepository.GetAll())
                {
                    DoPointSupportResult(data, item, 0, loadComb);
                }
            }
        }

        /// <summary>
        /// Builds one PointResult per point connection and active combination, listing the Guids of
        /// elements that share a node with the connection. It then rewrites that list so it names
        /// elements rather than other point connections.
        /// </summary>
        private void CreatePointResults(ResultAnalysis data)
        {
            foreach (var pointConnection in unitOfWork.PointConnectionRepository.GetAll())
            {
                // First throws when no element has this Guid as its ShellBarId, and the caller's
                // catch turns that into the generic error.
                var element = GetElements(data, pointConnection.Guid).First();
                // Node serial numbers are 1-based. The first one is read as data.Nodes[node - 1],
                // and only positive numbers join the neighbour search.
                var node = element.SerialNumberOfNodeList[0];
                var nodes = new HashSet<Guid>();
                // Collects the ShellBarId of every other element using one of this connection's
                // nodes, except elements the connection already references. The HashSet keeps each
                // Guid once even when several nodes are shared.
                foreach (var serialNodeNumber in element.SerialNumberOfNodeList.Where(x => 0 < x))
                {
                    foreach (var ele in data.Elements)
                    {
                        if (pointConnection.Guid == ele.ShellBarId)
                        {
                            continue;
                        }
                        if (ele.SerialNumberOfNodeList.Any(x => x == serialNodeNumber) && !pointConnection.ElementReferences.Any(x => x == ele.ShellBarId))
                        {
                            nodes.Add(ele.ShellBarId);
                        }
                    }
                }
                foreach (var loadCombinationResult in data.LoadCombinations)
                {
                    if (!loadCombinationResult.Active)
                    {
                        continue;
                    }
                    // A combination without an ElementResultEdges entry for this connection gets
                    // no point result.
                    ElementResult eleResult = null;
                    if (loadCombinationResult.ElementResultEdges.ContainsKey(pointConnection.Guid))
                    {
                        eleResult = loadCombinationResult.ElementResultEdges[pointConnection.Guid].First();
                    }
                    if (eleResult == null)
                    {
                        continue;
                    }
                    // Takes the first ShearForces entry of the first matching result, at X = 0.
                    // ToList gives each PointResult its own Bars list, so the edits below change
                    // only that result.
                    var pointResult = new PointResult
                    {
                        PointConnectionId = pointConnection.Guid,
                        Point = pointConnection.Points[0],
                        NodeResult = new NodeEdgeResult
                        {
                            X = 0, InternalForce =
                            {
                                Force = eleResult.ShearForces[0].Force,
                                Moment = eleResult.ShearForces[0].Moment,
                            },
                            Node = data.Nodes[node - 1]
                        },
                        Bars = nodes.ToList()
                    };
                    loadCombinationResult.PointConnectionResults.Add(pointResult);
                }
            }
            // An entry that is itself a point connection with element references is replaced by
            // its first reference, or removed when that reference is already listed. Entries for
            // connections without references are kept here.
            foreach (var loadCombinationResult in data.LoadCombinations)
            {
                if (!loadCombinationResult.Active)
                {
                    continue;
                }
                foreach (var pointResult in loadCombinationResult.PointConnectionResults)
                {
                    for (var i = 0; i < pointResult.Bars.Count; i++)
                    {
                        var barConnection = pointResult.Bars[i];
                        var pC = unitOfWork.PointConnectionRepository.Get(barConnection);
                        if (pC == null || !pC.ElementReferences.Any())
                        {
                            continue;
                        }
                        Guid shellGuid = pC.ElementReferences.First();
                        if (pointResult.Bars.Any(x => x == shellGuid))
                        {
                            // i steps back after RemoveAt so that the entry shifted into slot i is
                            // not skipped.
                            pointResult.Bars.RemoveAt(i);
                            i--;
                            continue;
                        }
                        pointResult.Bars[i] = pC.ElementReferences.First();
                    }
                }

                // Drops every entry that still resolves to a point connection. Example: Bars [B,
                // P], where P references S. If S is already listed, P was removed above; otherwise
                // P became S, and this loop removes S only if S is itself a point connection.
                foreach (var pointResult in loadCombinationResult.PointConnectionResults)
                {
                    for (var i = 0; i < pointResult.Bars.Count; i++)
                    {
                        var shellGuid = pointResult.Bars[i];
                        if (unitOfWork.PointConnectionRepository.Get(shellGuid) == null)
                        {
                            continue;
                        }
                        pointResult.Bars.RemoveAt(i);
                        i--;
                    }
                }
            }
        }

        /// <summary>
        /// edgeIndex runs over the outer edges and then the hole edges of all geometries of one
        /// element, counting only edges with a non-empty EdgeConnectionType.
        /// ChangeFEMGuidToShellGuid also skips those edges and counts across all geometries when it
        /// sets EdgeIndex.
        /// </summary>
        private void CreateSlabEdgeResults(ResultAnalysis data, Domain.Models.Dimension.LoadCombination.ILoadCombination loadCombination, IEnumerable<IElementDefinition<ICoverMark>> elements)
        {
            foreach (var element in elements)
            {
                var edgeIndex = 0;
                var geometries = elementService.GetGeometries(element.Element);

                foreach (var geometry in geometries)
                {
                    var edges = geometry.OuterGeometry.Edges;
                    foreach (var edge in edges)
                    {
                        // Ficticious edges has zero as guid
                        if (edge.EdgeConnectionType == Guid.Empty)
                        {
                            continue;
                        }
                        // Each edge uses the winding of its own loop: the outer loop here, and its
                        // hole below.
                        DoEdgeResult(data, edge, element.Element, edgeIndex, loadCombination, geometry.OuterGeometry.Clockwise());
                        edgeIndex++;
                    }
                    foreach (var hole in geometry.Holes)
                    {
                        foreach (var edge in hole.Edges)
                        {
                            // Ficticious edges has zero as guid
                            if (edge.EdgeConnectionType == Guid.Empty)
                            {
                                continue;
                            }
                            DoEdgeResult(data, edge, element.Element, edgeIndex, loadCombination, hole.Clockwise());
                            edgeIndex++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Points are moved from local to global coordinates with the element's quaternion and
        /// placement. Lines pass both ends, no radius or angles, and clockwise true. Arcs pass
        /// radius and angles with the loop's winding, and circles pass the full 0 to 2π sweep. Any
        /// other edge type creates no result.
        /// </summary>
        private void DoEdgeResult(ResultAnalysis data, IEdge edge, IElement element, int edgeIndex, ILoadCombination loadComb, bool clockwise)
        {
            var startPoint = edge.Points[0].TransformLocalToGlobal(element.Quaternion, element.Placement);
            switch (edge.EdgeType)
            {
                case Domain.DataTransferObject.Enums.EdgeType.Line:
                    var endPoint = edge.Points[1].TransformLocalToGlobal(element.Quaternion, element.Placement);
                    // The first argument is false only for an edge with an empty
                    // EdgeConnectionType, which can only come from the bar path, since
                    // CreateSlabEdgeResults skips such edges.
                    data.CreateEdgeResult(edge.EdgeConnectionType != Guid.Empty, element.Guid, edgeIndex, edge.MovingLocal, startPoint, endPoint, element.Quaternion, element.Placement, loadComb.Guid, false, 0, 0, 0, true);
                    break;
                case Domain.DataTransferObject.Enums.EdgeType.Arc:
                    data.CreateEdgeResult(edge.EdgeConnectionType != Guid.Empty, element.Guid, edgeIndex, edge.MovingLocal, startPoint, null, element.Quaternion, element.Placement, loadComb.Guid, true, edge.Radius, edge.StartAngle, edge.EndAngle, clockwise);
                    break;
                case Domain.DataTransferObject.Enums.EdgeType.Circle:
                    data.CreateEdgeResult(edge.EdgeConnectionType != Guid.Empty, element.Guid, edgeIndex, edge.MovingLocal, startPoint, null, element.Quaternion, element.Placement, loadComb.Guid, true, edge.Radius, 0, 2 * Math.PI, clockwise);
                    break;
            }
        }

        /// <summary>
        /// Uses the support's start and end points with a fixed index of 0, whatever edgeIndex is
        /// passed. Point supports below do the same with their position.
        /// </summary>
        private void DoLineSupportResult(ResultAnalysis data, ILineSupport support, int edgeIndex, ILoadCombination loadComb)
        {
            data.CreateLineSupportEdgeResult(support.Guid, 0, support.Start, support.End, loadComb.Guid);
        }

        private void DoPointSupportResult(ResultAnalysis data, IPointSupport support, int edgeIndex, ILoadCombination loadComb)
        {
            data.CreatePointSupportEdgeResult(support.Guid, 0, support.Position, loadComb.Guid);
        }

        /// <summary>
        /// For bar elements, a ShellBarId equal to a bar mark's Guid becomes the Guid of that
        /// mark's element. Ids with no matching mark keep the value read from file 155. Every mark
        /// is checked for every bar element.
        /// </summary>
        private void ChangeBarMarkGuidToGuid(ResultAnalysis data)
        {
            var barMarks = elementJoinedMarkService.GetAllBarElements().ToList();
            foreach (var e in data.Elements)
            {
                if (e.IsElementOfType(ElementType.Bar))
                {
                    foreach (var barMark in barMarks)
                    {
                        if (barMark.Mark.Guid == e.ShellBarId)
                        {
                            e.ShellBarId = barMark.Element.Guid;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Groups line connection elements by the Guid read from file 155, then walks the
        /// non-fictitious edges of each FEM shell element. Every group whose key equals an edge's
        /// FEMGuid moves to that shell's Guid and the edge's running index. Example: the third
        /// counted edge gets index 2, so its line connections get ShellBarId = shell Guid and
        /// EdgeIndex = 2.
        /// </summary>
        private void ChangeFEMGuidToShellGuid(ResultAnalysis data)
        {
            var elements = elementJoinedMarkService.GetFEMShellElements().ToList();
            var lineConns = data.Elements.Where(x => x.IsElementOfType(ElementType.LineConnection));
            var femDict = new Dictionary<Guid, List<Element>>();
            foreach (var lineConn in lineConns)
            {
                if (femDict.ContainsKey(lineConn.ShellBarId))
                {
                    femDict[lineConn.ShellBarId].Add(lineConn);
                    continue;
                }
                femDict.Add(lineConn.ShellBarId, new List<Element> { lineConn });
            }
            foreach (var e in elements)
            {
                var edgeIndex = 0;
                var geometries = elementService.GetGeometries(e.Element);
                foreach (var geometry in geometries)
                {
                    var edges = geometry.GetAllEdges();
                    foreach (var edge in edges)
                    {
                        // Ficticious edges has zero as guid
                        if (edge.EdgeConnectionType == Guid.Empty)
                        {
                            continue;
                        }
                        // An edge with no matching line connection logs an error, shows a message
                        // dialog and throws. LoadFEMResultsFiles catches the exception and returns
                        // null with its generic message.
                        if (!femDict.TryGetValue(edge.FEMGuid, out List<Element> bars))
                        {
                            var language = new ImportStruXMLLanguage();
                            IoC.Logger.Error(language.ErrorLogMessage);
                            var messageBox = new MessageLogBoxDialogViewModel
                            {
                                Icon = Common.Enum.InformationTypeEnum.Error,
                            };
                            messageBox.MessageStringBuilder.Append(language.CouldNotReadResultFileError);
                            IoC.UI.ShowMessageLogThreadSafe(messageBox);
                            throw new Exception(language.ErrorLogMessage);
                        }

                        foreach (var element in bars)
                        {
                            element.ShellBarId = e.Element.Guid;
                            element.EdgeIndex = edgeIndex;
                        }

                        // The counter moves only after an edge found its group, because a missing
                        // group throws before this point.
                        edgeIndex++;
                    }
                }
            }
        }

        /// <summary>
        /// Linear scan that returns every element whose ShellBarId equals guid, in Elements order,
        /// or an empty list when none match.
        /// </summary>
        private static List<Element> GetElements(ResultAnalysis data, Guid guid)
        {
            List<Element> elements = new List<Element>();
            foreach (var element in data.Elements)
            {
                if (element.ShellBarId != guid)
                {
                    continue;
                }
                elements.Add(element);
            }
            return elements;
        }
    }
}
