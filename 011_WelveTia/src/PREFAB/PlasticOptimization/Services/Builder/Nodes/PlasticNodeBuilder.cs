/*
 * Groups the point connections of all plastic elements into nodes: one PlasticNode per distinct
 * location, as judged by Point3DComparer, each created with the given solver and holding every
 * connection found at that location.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Common.Geometry.EqualityComparer;
using Google.OrTools.LinearSolver;
using PREFAB.PlasticOptimization.Connections;
using PREFAB.PlasticOptimization.Elements;

namespace PREFAB.PlasticOptimization.Services.Builder.Nodes
{
    public class PlasticNodeBuilder
    {

        public IList<PlasticNode> GetNodes(Solver solver, IList<IPlasticElement> plasticElements)
        {
            var nodes = new List<PlasticNode>();

            //Step 1: get all connectionPoints from elements
            var pointConnections = plasticElements.SelectMany(x => x.GetPointConnections()).ToList();

            //Step 2: create a node for every unique location
            var locations = new HashSet<Point3D>(new Point3DComparer());
            locations.UnionWith(pointConnections.Select(x => x.Location));

            foreach (var plasticPointConnection in locations)
            {
                var node = new PlasticNode(solver);
                // Connections are matched with Equals on GetLocation, so elements that meet at a
                // point end up sharing one node.
                node.AddPointConnections(pointConnections.Where(x => x.GetLocation().Equals(plasticPointConnection)).ToList());
                nodes.Add(node);
            }

            return nodes;
        }
    }
}
