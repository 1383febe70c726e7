/*
 * Builds a timber panel library entry and adds it to the database once its last set of factors is
 * complete. The chain runs description, thickness, stiffness and strength, then three
 * ServiceClassFactorBuilder passes that store factors for service classes 0, 1 and 2. Every pass
 * but the last returns to this builder; the last returns the IFluentStruXML. The record is created
 * in the constructor but only reaches the database from the ServiceClass2 callback.
 */
using Fluent.StruXML;
using Fluent.StruXML.Common;
using Fluent.StruXML.Shells.Panel;
using System;
using System.Collections.Generic;
using System.Linq;
using PribeDex.Interop.StruXml.Data;

namespace Fluent.StruXML.Shells.Panel {
    public class TimberPanelTypeBuilder :
        ITimberPanelTypeGuidBuilder,
        ITimberPanelTypeThicknessBuilder,
        ITimberPanelTypeStiffnessBuilder,
        ITimberPanelTypeStrengthBuilder,
        ITimberPanelTypeServiceClass1Builder,
        ITimberPanelTypeServiceClass2Builder
    {
        private readonly IFluentStruXML fluentStruXML;
        private readonly Database database;
        private readonly Timberpanel_lib_type timberPanelType;
        /// <summary>
        /// Shared by the record and every setter; the stiffness, strength and factor objects all
        /// hang from it.
        /// </summary>
        private readonly Tp_datatype data;

        /// <summary>
        /// Stamps the record with the current local time and marks it as added. Nothing is written
        /// to the database here.
        /// </summary>
        public TimberPanelTypeBuilder(IFluentStruXML fluentStruXML, Database database, Guid guid, string name) {
            this.fluentStruXML = fluentStruXML;
            this.database = database;
            data = new Tp_datatype();
            timberPanelType = new Timberpanel_lib_type {
                Guid = guid.ToString(),
                Name = name,
                Last_change = DateTime.Now,
                Action = Modification_type.Added,
                Timber_panel_data = data
            };
        }

        public ITimberPanelTypeThicknessBuilder SetDescription(string description) {
            data.Description = description;
            return this;
        }

        public ITimberPanelTypeStiffnessBuilder SetThickness(double thickness) {
            data.Thickness = thickness;
            return this;
        }

        /// <summary>
        /// Replaces the whole stiffness block with the ten given values in one call.
        /// </summary>
        public ITimberPanelTypeStrengthBuilder SetStiffness(double emK0, double emK90, double etK0, double etK90, double ecK0, double ecK90, double grK0, double grK90, double gvK, double rho) {
            data.Stiffness = new Tp_datatypeStiffness {
                Em_k0 = emK0,
                Em_k90 = emK90,
                Et_k0 = etK0,
                Et_k90 = etK90,
                Ec_k0 = ecK0,
                Ec_k90 = ecK90,
                Gr_k0 = grK0,
                Gr_k90 = grK90,
                Gv_k = gvK,
                Rho = rho
            };
            return this;
        }

        public IServiceClassKdefBuilder<IServiceClassKmodPermanentBuilder<IServiceClassKmodLongTermBuilder<IServiceClassKmodMediumTermBuilder<IServiceClassKmodShortTermBuilder<IServiceClassKmodInstantaneousBuilder<ITimberPanelTypeServiceClass1Builder>>>>>> SetStrength(double fmK0, double fmK90, double ftK0, double ftK90, double fcK0, double fcK90, double frK0, double frK90, double fvK) {
            data.Strength = new Tp_datatypeStrength {
                Fm_k0 = fmK0,
                Fm_k90 = fmK90,
                Ft_k0 = ftK0,
                Ft_k90 = ftK90,
                Fc_k0 = fcK0,
                Fc_k90 = fcK90,
                Fr_k0 = frK0,
                Fr_k90 = frK90,
                Fv_k = fvK
            };
            // The factor builder resumes at ServiceClass1 on this object, and its callback stores
            // the first factor set as Service_class_0_factors.
            return new ServiceClassFactorBuilder<ITimberPanelTypeServiceClass1Builder>(this, f => {data.Service_class_0_factors = f;});
        }

        public IServiceClassKdefBuilder<IServiceClassKmodPermanentBuilder<IServiceClassKmodLongTermBuilder<IServiceClassKmodMediumTermBuilder<IServiceClassKmodShortTermBuilder<IServiceClassKmodInstantaneousBuilder<ITimberPanelTypeServiceClass2Builder>>>>>> ServiceClass1() {
            return new ServiceClassFactorBuilder<ITimberPanelTypeServiceClass2Builder>(this, f => { data.Service_class_1_factors = f; });
        }

        public IServiceClassKdefBuilder<IServiceClassKmodPermanentBuilder<IServiceClassKmodLongTermBuilder<IServiceClassKmodMediumTermBuilder<IServiceClassKmodShortTermBuilder<IServiceClassKmodInstantaneousBuilder<IFluentStruXML>>>>>> ServiceClass2() {
            // The next step is the IFluentStruXML, so the panel type chain ends once the
            // instantaneous kmod is set.
            return new ServiceClassFactorBuilder<IFluentStruXML>(fluentStruXML, f => {
                data.Service_class_2_factors = f;
                // Runs only when the last service class chain completes. It creates the list if
                // null, then adds the record unless an entry with the same GUID string is already
                // there. In that case the existing entry stays and this record is not added.
                if (database.Timber_panel_types == null) {
                    database.Timber_panel_types = new List<Timberpanel_lib_type>();
                }

                if (!database.Timber_panel_types.Any(x => x.Guid == timberPanelType.Guid)) {
                    database.Timber_panel_types.Add(timberPanelType);
                }
            });
        }
    }
}
