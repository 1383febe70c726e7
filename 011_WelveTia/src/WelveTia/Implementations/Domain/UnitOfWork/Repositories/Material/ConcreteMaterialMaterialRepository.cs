/*
 * Repository of concrete materials that adds two strength-based checks. EffectivenessFactor reads
 * a material's characteristic cylinder strength and applies the formula chosen by national annex.
 * UpperShearLimit multiplies that factor by the design cylinder strength for the load combination
 * type. A guid with no concrete material makes the factor report through a message box and the
 * logger and return 1. The shear limit then returns a very large value instead.
 */
using Common;
using Common.Enum;
using Common.InversionOfControl.Base;
using Common.ViewModels.Dialogs;
using Common.ViewModels.Dialogs.MessageBox;
using Domain.Models.Dimension.Material.Types;
using Domain.UnitOfWork;
using Domain.UnitOfWork.Repository.Material;
using System;
using System.Collections.Generic;
using DataStructureDimension.Enums;

namespace WelveTia.Implementations.Domain.UnitOfWork.Repositories.Material
{
	public class ConcreteMaterialMaterialRepository : Repository<IConcrete>, IConcreteMaterialRepository
	{
		public ConcreteMaterialMaterialRepository(IEnumerable<IConcrete> context) : base(context)
		{
		}

		/// <summary>
		/// Example with strength 30: the common formula gives 0.6 × (1 − 30/250) = 0.528. Norway
		/// gives max(0.7 − 30/200, 0.45) = 0.55. With strength 60 the Norway value 0.4 is raised to
		/// its floor of 0.45.
		/// </summary>
		public double EffectivenessFactor(Guid guid, NationalAnnexEnum nationalAnnex)
		{

			var concreteMaterial = Get(guid);
			// A missing concrete material shows a thread-safe message, logs a warning and returns
			// a neutral factor of 1 instead of throwing.
			if (concreteMaterial == null)
			{

				var messageBoxDialogViewModel = new MessageBoxDialogViewModel
				{
					CancelText = "OK",
					Title = "Material not supported for shell"
				};
				messageBoxDialogViewModel.MessageStringBuilder.Append("We are working on supporting shells which does not have material type concrete");

				IoC.UI.ShowMessageThreadSafe(messageBoxDialogViewModel);
				IoC.Logger.Warn("Shell material not supported");
				return 1;
			}

			double strength = concreteMaterial.CharacteristicCompressiveCylinderStrength;
			switch (nationalAnnex)
			{
				case NationalAnnexEnum.Common:
				case NationalAnnexEnum.Denmark:
				case NationalAnnexEnum.Sweden:
					return 0.6 * (1 - strength / 250.0);
				case NationalAnnexEnum.Norway:
					return Math.Max((0.7 - strength / 200.0), 0.45);
				// Annexes not listed fall back to the same formula as the common case.
				default:
					return 0.6 * (1 - strength / 250.0);
			}
		}

		public double UpperShearLimit(Guid guid, NationalAnnexEnum nationalAnnex, LoadCombinationType loadCombinationType)
		{

			// The factor is computed before the null check, so a missing material still shows the
			// message box once before the large limit is returned.
			var k = EffectivenessFactor(guid, nationalAnnex);
			var material = Get(guid);
			if (material == null)
			{
				return Math.Pow(10, 9); // returns a high number that should not appear in a check
			}
			double fck = material.GetDesignCompressiveCylinderStrength(loadCombinationType);

			// Example: with a factor of 0.528 and a design strength of 20, the limit is 0.5 ×
			// 0.528 × 20 = 5.28.
			return 0.5 * k * fck;
		}
	}
}
