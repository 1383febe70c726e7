/*
 * Looks up the partial safety coefficients of a concrete material, for reinforcement and for
 * concrete compression, based on a load combination. The Guid-based overloads load the generic
 * material, accept it only if its type is Concrete, follow its MaterialPropertyGuid to the
 * concrete record and pass that to the matching IConcrete overload. Each failed check (a material
 * that is not concrete, or a null concrete) shows a message dialog through IoC.UI, logs a warning
 * and returns 0, so callers get 0 rather than an exception. The IConcrete overloads choose between
 * the ultimate coefficient and the service/accident coefficient.
 */
using System;
using Common.InversionOfControl.Base;
using DataStructureDimension.Enums;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Material.Types;
using Domain.Services.Material.Concrete;
using Domain.UnitOfWork;

namespace PREFAB.Services.Material
{
    public class ConcretePartialCoefficient : IConcretePartialCoefficient
    {
        /// <summary>
        /// Repository access used by every overload; it is set once in the constructor and never
        /// replaced.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;

        
        public ConcretePartialCoefficient(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }


        /// <summary>
        /// Resolves the material by guid and then calls the IConcrete/LoadCombinationType overload.
        /// If the concrete lookup returns null, that overload shows its own dialog and returns 0.
        /// </summary>
        public double Reinforcement(Guid concreteMaterialGuid, LoadCombinationType loadCombinationType)
        {
            IMaterial material = unitOfWork.MaterialRepository.Get(concreteMaterialGuid);
            // Only concrete materials go on; any other type gets the dialog, a warning log and 0
            // instead of a coefficient.
            if (material.MaterialType != MaterialType.Concrete)
            {
                Common.ViewModels.Dialogs.MessageBox.MessageBoxDialogViewModel messageBoxVm = new Common.ViewModels.Dialogs.MessageBox.MessageBoxDialogViewModel
                {
                    CancelText = "OK",
                    Title = "Material not supported for anchoring"
                };
                messageBoxVm.MessageStringBuilder.Append("We are working on supporting anchorage of other types than steel.");
                IoC.UI.ShowMessageThreadSafe(messageBoxVm);
                IoC.Logger.Warn("Rebar anchorage of type other than steel not supported");
                return 0;
            }

            // MaterialPropertyGuid links the generic material row to its concrete property record,
            // which is read from a separate repository.
            return Reinforcement(unitOfWork.ConcreteMaterialRepository.Get(material.MaterialPropertyGuid), loadCombinationType);
        }


        /// <summary>
        /// Uses the same lookup path as the type-based overload but passes the load combination
        /// guid along, so the result depends on the stored combination rather than an enum value.
        /// </summary>
        public double Reinforcement(Guid concreteMaterialGuid, Guid loadCombinationGuid)
        {
            IMaterial material = unitOfWork.MaterialRepository.Get(concreteMaterialGuid);
            if (material.MaterialType != MaterialType.Concrete)
            {
                Common.ViewModels.Dialogs.MessageBox.MessageBoxDialogViewModel messageBoxVm = new Common.ViewModels.Dialogs.MessageBox.MessageBoxDialogViewModel
                {
                    CancelText = "OK",
                    Title = "Material not supported for anchoring"
                };
                messageBoxVm.MessageStringBuilder.Append("We are working on supporting anchorage of other types than steel.");
                IoC.UI.ShowMessageThreadSafe(messageBoxVm);
                IoC.Logger.Warn("Rebar anchorage of type other than steel not supported");
                return 0;
            }

            return Reinforcement(unitOfWork.ConcreteMaterialRepository.Get(material.MaterialPropertyGuid), loadCombinationGuid);
        }


        /// <summary>
        /// Chooses by enum alone: Ultimate returns PartialCoefficientReinforcement and every other
        /// type returns the service/accident coefficient. Neither value is divided by
        /// AlphaCompression here.
        /// </summary>
        public double Reinforcement(IConcrete concrete, LoadCombinationType loadCombinationType)
        {
            if (concrete == null)
            {
                Common.ViewModels.Dialogs.MessageBox.MessageBoxDialogViewModel messageBoxVm = new Common.ViewModels.Dialogs.MessageBox.MessageBoxDialogViewModel
                {
                    CancelText = "OK",
                    Title = "Error"
                };
                messageBoxVm.MessageStringBuilder.Append("The material is null");
                IoC.UI.ShowMessageThreadSafe(messageBoxVm);
                IoC.Logger.Warn("Concrete is null");
                return 0;
            }

            if (loadCombinationType == LoadCombinationType.Ultimate)
                return concrete.PartialCoefficientReinforcement;

            return concrete.PartialServiceAccidentCoefficientReinforcement;
        }


        /// <summary>
        /// Like the other overload taking a concrete, a null concrete shows a dialog and returns 0.
        /// </summary>
        public double Reinforcement(IConcrete concrete, Guid loadCombinationGuid)
        {
            if (concrete == null)
            {
                Common.ViewModels.Dialogs.MessageBox.MessageBoxDialogViewModel messageBoxVm = new Common.ViewModels.Dialogs.MessageBox.MessageBoxDialogViewModel
                {
                    CancelText = "OK",
                    Title = "Error"
                };
                messageBoxVm.MessageStringBuilder.Append("The material is null");
                IoC.UI.ShowMessageThreadSafe(messageBoxVm);
                IoC.Logger.Warn("Concrete is null");
                return 0;
            }

            // The combination is read from the repository. If it is not found, neither branch runs
            // and the undivided service/accident coefficient is returned.
            Domain.Models.Dimension.LoadCombination.ILoadCombination loadCombination = unitOfWork.LoadCombinationRepository.Get(loadCombinationGuid);
            if (loadCombination != null)
            {
                // The ultimate and accident results are divided by AlphaCompression. For example,
                // a coefficient of 1.5 with AlphaCompression 0.85 gives about 1.765, while an
                // AlphaCompression of 1.0 leaves 1.5 unchanged.
                if (loadCombination.IsUltimate())
                    return concrete.PartialCoefficientReinforcement / concrete.AlphaCompression;
                if (loadCombination.IsTypeAccident())
                    return concrete.PartialServiceAccidentCoefficientReinforcement / concrete.AlphaCompression;
            }

            // Reached for combinations that are neither ultimate nor accident, and for a missing
            // combination; in both cases the coefficient is not divided.
            return concrete.PartialServiceAccidentCoefficientReinforcement;
        }


        /// <summary>
        /// Applies the same material-type check as the reinforcement overloads, with dialog text
        /// about shells, and then calls the IConcrete overload.
        /// </summary>
        public double ConcreteCompression(Guid concreteMaterialGuid, Guid loadCombinationGuid)
        {
            IMaterial material = unitOfWork.MaterialRepository.Get(concreteMaterialGuid);
            if (material.MaterialType != MaterialType.Concrete)
            {
                Common.ViewModels.Dialogs.MessageBox.MessageBoxDialogViewModel messageBoxVm = new Common.ViewModels.Dialogs.MessageBox.MessageBoxDialogViewModel
                {
                    CancelText = "OK",
                    Title = "Material not supported for shell"
                };
                messageBoxVm.MessageStringBuilder.Append("We are working on supporting shells which does not have material type concrete");
                IoC.UI.ShowMessageThreadSafe(messageBoxVm);
                IoC.Logger.Warn("Shell material not supported");
                return 0;
            }

            return ConcreteCompression(unitOfWork.ConcreteMaterialRepository.Get(material.MaterialPropertyGuid), loadCombinationGuid);
        }


        public double ConcreteCompression(IConcrete concrete, Guid loadCombinationGuid)
        {
            if (concrete == null)
            {
                Common.ViewModels.Dialogs.MessageBox.MessageBoxDialogViewModel messageBoxVm = new Common.ViewModels.Dialogs.MessageBox.MessageBoxDialogViewModel
                {
                    CancelText = "OK",
                    Title = "Error"
                };
                messageBoxVm.MessageStringBuilder.Append("The material is null");
                IoC.UI.ShowMessageThreadSafe(messageBoxVm);
                IoC.Logger.Warn("Concrete is null");
                return 0;
            }

            Domain.Models.Dimension.LoadCombination.ILoadCombination loadCombination = unitOfWork.LoadCombinationRepository.Get(loadCombinationGuid);
            // A missing combination is treated as ultimate here. The reinforcement overload
            // instead falls back to the service/accident value. This method also tests the
            // LoadCombinationType enum, not IsUltimate().
            if (loadCombination == null || loadCombination.LoadCombinationType == LoadCombinationType.Ultimate)
                return concrete.PartialCoefficientCompressionConcrete;
            return concrete.PartialServiceAccidentCoefficientCompressionConcrete;
        }
    }
}
