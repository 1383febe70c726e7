/*
 * Fills a panel's timber application data: a panel type GUID, then partial safety factors, kdef
 * values, service class and system factor in a fixed order. The last step returns to the panel
 * builder.
 */
using Fluent.StruXML;
using Fluent.StruXML.Common;
using Fluent.StruXML.Shells.Panel;
using System;
using PribeDex.Interop.StruXml.Data;

namespace Fluent.StruXML.Shells.Panel {
    public class TimberApplicationDataBuilder :
        ITimberApplicationDataPanelTypeBuilder,
        ITimberApplicationDataGammaMUBuilder,
        ITimberApplicationDataGammaMAsBuilder,
        ITimberApplicationDataKdefUBuilder,
        ITimberApplicationDataKdefSqBuilder,
        ITimberApplicationDataKdefSfBuilder,
        ITimberApplicationDataKdefScBuilder,
        ITimberApplicationDataServiceClassBuilder,
        ITimberApplicationDataSystemFactorBuilder
    {
        private readonly IPanelBuilder panelBuilder;
        private readonly Panel_typeTimber_application_data appData;
        private readonly Timber_factors_type factors;

        /// <summary>
        /// Attaches the new data block and its factors to the panel in the constructor. The panel
        /// holds the block even if the chain stops early, and each later setter writes straight
        /// into the attached object. Another SetTimberApplicationData call on the panel replaces
        /// the block.
        /// </summary>
        public TimberApplicationDataBuilder(IPanelBuilder panelBuilder, Panel_type panelType) {
            this.panelBuilder = panelBuilder;
            factors = new Timber_factors_type();
            appData = new Panel_typeTimber_application_data {
                Factors = factors
            };
            panelType.Timber_application_data = appData;
        }

        public ITimberApplicationDataGammaMUBuilder SetPanelTypeGuid(Guid panelTypeGuid) {
            appData.Panel_type = panelTypeGuid.ToString();
            return this;
        }

        public ITimberApplicationDataGammaMAsBuilder SetGammaMU(double gammaMU) {
            factors.Gamma_m_u = gammaMU;
            return this;
        }

        public ITimberApplicationDataKdefUBuilder SetGammaMAs(double gammaMAs) {
            factors.Gamma_m_as = gammaMAs;
            return this;
        }

        public ITimberApplicationDataKdefSqBuilder SetKdefU(double kdefU) {
            factors.Kdef_U = kdefU;
            return this;
        }

        public ITimberApplicationDataKdefSfBuilder SetKdefSq(double kdefSq) {
            factors.Kdef_Sq = kdefSq;
            return this;
        }

        public ITimberApplicationDataKdefScBuilder SetKdefSf(double kdefSf) {
            factors.Kdef_Sf = kdefSf;
            return this;
        }

        public ITimberApplicationDataServiceClassBuilder SetKdefSc(double kdefSc) {
            factors.Kdef_Sc = kdefSc;
            return this;
        }

        /// <summary>
        /// The service class is stored as a byte, and no range is checked here.
        /// </summary>
        public ITimberApplicationDataSystemFactorBuilder SetServiceClass(byte serviceClass) {
            factors.Service_class = serviceClass;
            return this;
        }

        /// <summary>
        /// Last step: stores the system factor and resumes the panel chain.
        /// </summary>
        public IPanelBuilder SetSystemFactor(double systemFactor) {
            factors.System_factor = systemFactor;
            return panelBuilder;
        }
    }
}
