/*
 * Writes each domain line load into the StruXML output through the fluent builder. Each entry is a
 * force or a moment depending on the load type, and carries the load's guid, load case, start and
 * end points and values, direction and comment. Build is called last for each load.
 */
using System.Collections.Generic;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.UnitOfWork;
using Fluent.StruXML;

namespace WelveTia.StruXML.Loads {
	public class LineLoadStruXMLBuilder {
		private readonly IUnitOfWork unitOfWork;
		private readonly IFluentStruXML fluentStruXML;

		public LineLoadStruXMLBuilder(IUnitOfWork unitOfWork, IFluentStruXML fluentStruXML) {
			this.unitOfWork = unitOfWork;
			this.fluentStruXML = fluentStruXML;
		}

		public void AddLineLoads(IEnumerable<ILineLoad3D> lineLoads) {
			foreach (ILineLoad3D lineLoad in lineLoads) {
				// Any load type other than Force is written as a line moment.
				var fluentBuilder = lineLoad.LoadType == LoadType.Force	? fluentStruXML.AddLoad().LineLoad() : fluentStruXML.AddLoad().LineMoment();

				var builder = fluentBuilder.SetGuid(lineLoad.Guid)
					.LoadCase(lineLoad.LoadCaseGuid)
					.StartLocation(lineLoad.Start.X, lineLoad.Start.Y, lineLoad.Start.Z)
					.StartValue(lineLoad.StartValue)
					.EndLocation(lineLoad.End.X, lineLoad.End.Y, lineLoad.End.Z)
					.EndValue(lineLoad.EndValue)
					.Direction(lineLoad.Direction.X, lineLoad.Direction.Y, lineLoad.Direction.Z)
					.Comment(lineLoad.Comment);
					// The project setting is read again for every load; when it is off, the
					// carrying element's guid is not written.
					if (unitOfWork.OtherProjectInformationRepository.GetAssignLoadToStruXML()) {
						builder.AssignedToStructure(lineLoad.AssignedToElementGuid);
					}
					builder.Build();
			}
		}
	}
}
