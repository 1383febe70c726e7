/*
 * Turns stored point-support reactions into point loads and point moments in the fluent StruXML
 * document. For each load combination it reads that combination's support results from the unit of
 * work and derives one reaction load-case guid. It then pairs each support with its first matching
 * result and writes the sign-switched force and moment as loads at the support position.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Support;
using Domain.UnitOfWork;
using Fluent.StruXML;

namespace WelveTia.StruXML.PrintFormat.Reactions.Supports
{
	public class StruXMLSupportToLoads
	{
		private readonly IFluentStruXML fluentStruXML;
		private readonly IUnitOfWork unitOfWork;
		public StruXMLSupportToLoads(IFluentStruXML fluentStruXML, IUnitOfWork unitOfWork)
		{
			this.fluentStruXML = fluentStruXML;
			this.unitOfWork = unitOfWork;
		}

		/// <summary>
		/// The supports are materialised once, so the sequence is enumerated a single time however
		/// many combinations there are. A support with no result in a combination is skipped.
		/// </summary>
		public void AddSupportAsLoads(IEnumerable<IPointSupport> pointSupports, List<ILoadCombination> loadCombinations)
		{
			List<IPointSupport> supports = pointSupports.ToList();
			foreach (ILoadCombination loadCombination in loadCombinations)
			{
				List<IPointSupportResult> supportResults = unitOfWork.PointSupportResultRepository.GetAllInLoadCombination(loadCombination.Guid)
					.ToList();

				// All loads written for this combination share this guid.
				var loadCaseGuid = loadCombination.ConvertToUniqueGuidReactionLoadCase();
				
				foreach (IPointSupport pointSupport in supports)
				{
					// If several results carry the same support guid, only the first one is used.
					IPointSupportResult result = supportResults.FirstOrDefault(x => x.SupportGuid == pointSupport.Guid);
					if (result != null)
					{
						// SwitchSign is applied to the DeepCopy result, not to result itself.
						var reactionsAsLoads = result.DeepCopy().SwitchSign();
						AddForce(pointSupport, reactionsAsLoads.Force, loadCaseGuid);
						AddMoment(pointSupport, reactionsAsLoads.Moment, loadCaseGuid);
					}
				}
			}
		}

		/// <summary>
		/// The value is the vector's length and the direction is the vector scaled by -1 and then
		/// normalised. For example, force (0, 0, 5) gives value 5 and direction (0, 0, -1).
		/// </summary>
		private void AddForce(IPointSupport support, Point3D force, System.Guid loadCaseGuid)
		{
			double value = force.GetLength();
			// Magnitudes below 0.1 produce no load.
			if (System.Math.Abs(value) < 0.1)
			{
				return;
			}

			Point3D position = support.Position;
			Point3D direction = force.DeepCopy().Scale(-1).ConvertToUnitVector();

			// Each load gets a new random guid and is tagged with the support's name as its
			// comment.
			fluentStruXML.AddLoad().PointLoad().SetGuid(System.Guid.NewGuid()).LoadCase(loadCaseGuid)
				.Location(position.X, position.Y, position.Z).Direction(direction.X, direction.Y, direction.Z).SetValue(value)
				.Comment(support.Name)
				.Build();
		}

		/// <summary>
		/// Same steps as AddForce, but it writes a point moment. The parameter named force carries
		/// the moment vector.
		/// </summary>
		private void AddMoment(IPointSupport support, Point3D force, System.Guid loadCaseGuid)
		{
			double value = force.GetLength();
			if (System.Math.Abs(value) < 0.1)
			{
				return;
			}

			Point3D position = support.Position;
			Point3D direction = force.DeepCopy().Scale(-1).ConvertToUnitVector();

			fluentStruXML.AddLoad().PointMoment().SetGuid(System.Guid.NewGuid()).LoadCase(loadCaseGuid)
				.Location(position.X, position.Y, position.Z).Direction(direction.X, direction.Y, direction.Z).SetValue(value)
				.Comment(support.Name)
				.Build();
		}
	}
}
