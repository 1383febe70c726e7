/*
 * Builds a display settings object for the 3D view by reading each flag, plus the opacity and
 * anti-aliasing values, from the print settings in the unit of work's prefab settings repository.
 */
using Domain.Converter.StruXML;
using Domain.DataTransferObject.Eyeshot;
using Domain.Models.Settings.Eyeshot;
using Domain.UnitOfWork;

namespace PREFAB.Implementations.Converter.StruXML {
    public class EyeshotSettingsConverterService : IEyeshotSettingsConverterService
    {
        private readonly IUnitOfWork unitOfWork;

        public EyeshotSettingsConverterService(IUnitOfWork unitOfWork) => this.unitOfWork = unitOfWork;

        /// <summary>
        /// A new object is built on every call, and each value is read from the repository at call
        /// time, so a later change to the print settings shows up on the next call.
        /// </summary>
        public IEyeshotSettings Convert() => new EyeshotSettings() {
                                                                       ShowFloors = unitOfWork.PrefabSettingsRepository.PrintSettings.GetShowFloors(),
                                                                       ShowGridLines = unitOfWork.PrefabSettingsRepository.PrintSettings.GetShowGridLines(),
                                                                       ShowTags = unitOfWork.PrefabSettingsRepository.PrintSettings.GetShowTags(),
                                                                       Opacity = unitOfWork.PrefabSettingsRepository.PrintSettings.GetOpacity(),
                                                                       AntiAliasing = unitOfWork.PrefabSettingsRepository.PrintSettings.GetAntiAliasing(),
                                                                       ShowCoverThickness = unitOfWork.PrefabSettingsRepository.PrintSettings.GetShowCoverThickness(),
                                                                       ShowElementUtilization = unitOfWork.PrefabSettingsRepository.PrintSettings.GetShowElementUtilization()
                                                                   };
    }
}
