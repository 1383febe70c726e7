/*
 * Creates plastic line and point supports for the optimization model from the unit of work's
 * support repositories. Each support needs an edge connection, and a missing one aborts with an
 * exception. Point supports can be extended with caller-supplied fake supports, whose own edge
 * connections serve as a fallback lookup. Line supports whose EdgeType equals one fixed guid are
 * left out.
 */
using System.Collections.Generic;
using System.Linq;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.Support;
using Domain.UnitOfWork;
using PREFAB.PlasticOptimization.Elements;

namespace PREFAB.PlasticOptimization.Services.Builder.Supports
{
    public class PlasticSupportBuilder
    {
        private readonly IUnitOfWork unitOfWork;
        private List<PlasticLineSupport> plasticLineSupports;
        private List<PlasticPointSupport> plasticPointSupports;

        public PlasticSupportBuilder(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }
        /// <summary>
        /// Returns a new list on every call; the field is replaced, so lists handed out earlier are
        /// not changed.
        /// </summary>
        public List<PlasticLineSupport> GetLineSupports()
        {
            plasticLineSupports = new List<PlasticLineSupport>();

            var lineSupportType = new System.Guid("21111111-1111-1111-1111-111111111111");

            foreach (var lineSupport in unitOfWork.LineSupportRepository.GetAll()
                .Where(x => x.EdgeType != lineSupportType).ToList())
            {
                var edgeConnection = unitOfWork.EdgeConnectionRepository.Get(lineSupport.EdgeType);
                if (edgeConnection == null)
                {
                    throw new System.Exception("Not able to create temporary line support.");
                }

                // Only the support, its edge connection and its segment carry data here; the other
                // arguments are fixed at 0 and null.
                var plasticLineSupport = new PlasticLineSupport(lineSupport, edgeConnection, 0, lineSupport.Get3DLineSegment(), 0, null);
                plasticLineSupports.Add(plasticLineSupport);
            }

            return plasticLineSupports;
        }

        public List<PlasticPointSupport> GetPointSupports()
        {
            // With no fake supports, only repository point supports are built.
            return GetPointSupports(new List<FakePlasticPointSupport>());
        }

        public List<PlasticPointSupport> GetPointSupports(IList<FakePlasticPointSupport> fakeSupports)
        {
            plasticPointSupports = new List<PlasticPointSupport>();
            var pointSupports = unitOfWork.PointSupportRepository.GetAll().ToList();
            var edgeConnections =
                fakeSupports.Select(x => x.EdgeConnection)
                    .ToList();
            var allPointSupports = pointSupports
                .Select(x => new FakePlasticPointSupport(x,
                    unitOfWork.EdgeConnectionRepository.Get(x.EdgeType)))
                .ToList();
            // Fake supports are appended after the repository ones, so the result lists repository
            // supports first.
            allPointSupports.AddRange(fakeSupports);

            foreach (var supportWithEdgeConnection in allPointSupports)
            {
                // The repository is tried first; the fake supports' edge connections are consulted
                // only when it has no entry for the EdgeType.
                var edgeConnection = unitOfWork.EdgeConnectionRepository.Get(supportWithEdgeConnection.PointSupport.EdgeType)
                                     ?? edgeConnections.FirstOrDefault(x => x.Guid.Equals(supportWithEdgeConnection.PointSupport.EdgeType));
                if (edgeConnection == null)
                {
                    throw new System.Exception("Not able to create temporary point support.");
                }

                var stiffnessLimits = edgeConnection.MergeStiffnessPlasticLimit();

                var plasticPointSupport =
                    new PlasticPointSupport(supportWithEdgeConnection.PointSupport, stiffnessLimits);
                // Supports named exactly PFPTemp are flagged IsFake, whether they came from the
                // repository or from fakeSupports.
                if (supportWithEdgeConnection.PointSupport.Name.Equals("PFPTemp"))
                {
                    plasticPointSupport.IsFake = true;
                }

                plasticPointSupports.Add(plasticPointSupport);
            }
            return plasticPointSupports;
        }
    }
}
