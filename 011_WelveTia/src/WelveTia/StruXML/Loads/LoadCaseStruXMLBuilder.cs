/*
 * Writes each load case into the StruXML output with its guid and name. Its case type comes from
 * the self-weight flag, and its duration class is mapped from the domain enum to the interop enum.
 * Each case is built before the next is read, so the output keeps the input order.
 */
using System.Collections.Generic;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.LoadCase;
using LoadCaseType = Fluent.StruXML.Loads.LoadCase.LoadCaseType;
using Fluent.StruXML;
using Fluent.StruXML.Loads.LoadCase;
using PribeDex.Interop.StruXml.Data;

namespace WelveTia.StruXML.Loads {
	public class LoadCaseStruXMLBuilder {
		private readonly IFluentStruXML fluentStruXML;

		public LoadCaseStruXMLBuilder(IFluentStruXML fluentStruXML) {
			this.fluentStruXML = fluentStruXML;
		}

		public void AddLoadCases(IEnumerable<ILoadCase> loadCases) {
			foreach (ILoadCase loadCase in loadCases) {
				// Self-weight cases get their own type; all other cases are written as
				// static.
				LoadCaseType loadCaseType = loadCase.SelfWeight
					? LoadCaseType.DeadLoad
					: LoadCaseType.Static;

				fluentStruXML.AddLoadCase().SetGuid(loadCase.Guid).SetName(loadCase.Name).SetLoadCaseType(loadCaseType)
					.DurationClass(ConvertDurationClass(loadCase.DurationClass))
					.Build();
			}
		}

		/// <summary>
		/// Maps the five domain duration classes one to one onto the interop values. Any other
		/// value falls through the switch and is written as Permanent.
		/// </summary>
		private Loadcasedurationtype ConvertDurationClass(DurationClass durationClass) {
			switch (durationClass) {

				case DurationClass.Permanent:
					return Loadcasedurationtype.Permanent;
				case DurationClass.Instantaneous:
					return Loadcasedurationtype.Instantaneous;
				case DurationClass.ShortTerm:
					return Loadcasedurationtype.Shortterm;
				case DurationClass.MediumTerm:
					return Loadcasedurationtype.Mediumterm;
				case DurationClass.LongTerm:
					return Loadcasedurationtype.Longterm;
			}

			return Loadcasedurationtype.Permanent;
		}
	}
}
