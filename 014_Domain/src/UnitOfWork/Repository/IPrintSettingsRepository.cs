/*
 * Extends the per-option print contract with whole-object transfer of IPrintSettings, plus a
 * separate get/set pair for the assign-load-to-StruXML flag.
 */
using Domain.Models.Dimension.Print;
using Domain.UnitOfWork.Repository.Print;

namespace Domain.UnitOfWork.Repository
{
    public interface IPrintSettingsRepository : IDefaultPrintSettingsRepository
    {
        void SetAllPrintSettings(IPrintSettings printSettings, bool isSameFile);
        IPrintSettings GetAllPrintSettings();


        void SetAssignLoadToStruXML(bool assignLoadToStruXML);

        bool GetAssignLoadToStruXML();

    }
}
