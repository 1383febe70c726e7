/*
 * Converts the orthotropic timber panel materials of the StruXML database into domain objects and
 * links each panel to a generated material record. Convert first rebuilds the library tables of
 * stiffness, strength and service factors, plus a name map, with one entry per library material.
 * It then reads each panel's timber data into a shell object keyed by the library guid that the
 * panel references. For each guid that has a library entry, it creates one Material and writes
 * that Material's guid back onto the panel row. The getters expose the lists built by the latest
 * Convert call.
 */
using Domain.Converter.StruXML;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.Material;
using Domain.DataTransferObject.Material.Types.OrthotropicShell;
using Domain.File.IO;
using Domain.Models.Dimension;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Material.Types.OrthotropicShell;
using PribeDex.Interop.StruXml.Data;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PREFAB.Implementations.Converter.StruXML
{
    public class OrthotropicShellConverterService : IOrthotropicShellConverterService
    {
        private readonly IDatabaseStruXML databaseStruXML;
        /// <summary>
        /// Holds one shell per distinct library guid referenced by a panel, in the order the panels
        /// are first met; it is rebuilt on every Convert.
        /// </summary>
        private List<IOrthotropicShell> orthotropicShellMaterials;
        /// <summary>
        /// Together with the strength and service factor lists, holds one entry per library
        /// material in library order; these lists stay null until the first Convert.
        /// </summary>
        private List<IOrthotropicShellStiffness> stiffnesses;
        private List<IOrthotropicShellStrength> strengths;
        private List<IOrthotropicShellServiceFactors> serviceFactors;
        /// <summary>
        /// Created once and cleared at the start of each library conversion, so a second Convert on
        /// the same instance starts from an empty map.
        /// </summary>
        private readonly Dictionary<Guid, string> materialNames = new Dictionary<Guid, string>();

        public OrthotropicShellConverterService(IDatabaseStruXML databaseStruXML)
        {
            this.databaseStruXML = databaseStruXML;
        }

        /// <summary>
        /// Returns one Material per referenced library guid, each with a fresh guid of its own and
        /// its MaterialPropertyGuid set to the library guid. As a side effect, it changes the panel
        /// rows it reads.
        /// </summary>
        public IEnumerable<IMaterial> Convert()
        {
            List<IMaterial> materials = new List<IMaterial>();
            orthotropicShellMaterials = new List<IOrthotropicShell>();
            // Must run before the panel loop, because the loop looks up stiffnesses and
            // materialNames.
            ConvertOrthotropicShellMaterials();
            foreach (Panel_type orthotropicShellRow in databaseStruXML.GetPanels())
            {
                // Gives null for a panel without timber application data, and such panels are
                // skipped.
                IOrthotropicShell newOrthotropicShell = GetOrthotropicShell(orthotropicShellRow);

                if (newOrthotropicShell != null)
                {
                    // Skips panels whose guid is not in the library, so the materialNames lookup
                    // below always finds its key.
                    if (stiffnesses.Select(x => x.GuidOrthotropicShellMaterial).Contains(newOrthotropicShell.Guid))
                    {
                        // Only the first panel with a given guid creates the Material and stores
                        // its shell, so the factors read from that panel are the ones kept. Later
                        // panels with the same guid reuse the existing Material.
                        if (orthotropicShellMaterials.FirstOrDefault(x => x.Guid == newOrthotropicShell.Guid) == null)
                        {
                            materials.Add(new Material()
                            {
                                Guid = Guid.NewGuid(),
                                MaterialPropertyGuid = newOrthotropicShell.Guid,
                                Name = materialNames[newOrthotropicShell.Guid],
                                MaterialType = MaterialType.OrthotropicShell
                            });
                            orthotropicShellMaterials.Add(newOrthotropicShell);
                        }

                        // Finds the Material made for this guid, whether it was made for this
                        // panel or an earlier one.
                        var material = materials.First(x => x.MaterialPropertyGuid == newOrthotropicShell.Guid);
                        // Writes the generated Material guid into the panel's Complex_material, so
                        // the panel row now refers to the new record.
                        orthotropicShellRow.Complex_material = material.Guid.ToString();
                    }
                }
            }

            return materials;
        }

        /// <summary>
        /// Reads the panel's factor set into a shell whose Guid is parsed from the Panel_type
        /// string. A string that is not a valid guid throws FormatException.
        /// </summary>
        private static IOrthotropicShell GetOrthotropicShell(Panel_type orthotropicShellRow)
        {
            var timberApplicationData = orthotropicShellRow.Timber_application_data;
            if (timberApplicationData == null)
            return null;

            var panelFactors = timberApplicationData.Factors;

            // System.Convert is written in full because, inside this class, the bare name Convert
            // means the class's own Convert method.
            IOrthotropicShell orthotropicShell = new OrthotropicShell()
            {
                Guid = new Guid(timberApplicationData.Panel_type),
                gammaMUltimate = panelFactors.Gamma_m_u,
                gammaMAccident = panelFactors.Gamma_m_as,
                kDefCharacteristic = panelFactors.Kdef_Sc,
                kDefFrequent = panelFactors.Kdef_Sf,
                kDefQuasi = panelFactors.Kdef_Sq,
                kDefUltimate = panelFactors.Kdef_U,
                ServiceClass = System.Convert.ToInt32(panelFactors.Service_class),
                SystemFactor = panelFactors.System_factor
            };

            return orthotropicShell;
        }

        /// <summary>
        /// Rebuilds all library tables from scratch. For every library material, it adds one name,
        /// one stiffness, one strength and one service factor entry, each tied to the material's
        /// guid.
        /// </summary>
        private void ConvertOrthotropicShellMaterials()
        {
            materialNames.Clear();
            stiffnesses = new List<IOrthotropicShellStiffness>();
            strengths = new List<IOrthotropicShellStrength>();
            serviceFactors = new List<IOrthotropicShellServiceFactors>();

            var materials = databaseStruXML.GetOrthotropicShellMaterials();

            foreach (Timberpanel_lib_type material in materials)
            {
                var guid = new Guid(material.Guid);              
                var p = material.Timber_panel_data;

                // Dictionary.Add throws if two library materials share a guid, which stops the
                // conversion.
                materialNames.Add(guid, material.Name);
                stiffnesses.Add(OrthotropicShellStiffnessConverter(p.Stiffness, guid));
                strengths.Add(OrthotropicStrengthConverter(p.Strength, guid));                                               
                serviceFactors.Add(OrthotropicServiceFactorsConverter(p.Service_class_0_factors, p.Service_class_1_factors, p.Service_class_2_factors, guid));
            }
        }

        /// <summary>
        /// The getters hand out the service's own lists, not copies, so a later Convert replaces
        /// what they return.
        /// </summary>
        public IEnumerable<IOrthotropicShell> GetOrthotropicShell()
        {
            return orthotropicShellMaterials;
        }

        public IEnumerable<IOrthotropicShellStiffness> GetOrthotropicShellStiffness()
        {
            return stiffnesses;
        }

        public IEnumerable<IOrthotropicShellStrength> GetOrthotropicShellStrength()
        {
            return strengths;
        }

        public IEnumerable<IOrthotropicShellServiceFactors> GetOrthotropicShellServiceFactors()
        {
            return serviceFactors;
        }

        /// <summary>
        /// Each converted record gets a new Guid of its own. It stays tied to its library material
        /// through GuidOrthotropicShellMaterial.
        /// </summary>
        private static OrthotropicShellStiffness OrthotropicShellStiffnessConverter(Tp_datatypeStiffness clt, Guid guid)
        {
            OrthotropicShellStiffness shellStiffness = new OrthotropicShellStiffness
            {
                Guid = Guid.NewGuid(),
                GuidOrthotropicShellMaterial = guid,
                Em_k0 = clt.Em_k0,
                Em_k90 = clt.Em_k90,

                Et_k0 = clt.Et_k0,
				Et_k90 = clt.Et_k90,

                Ec_k0 = clt.Ec_k0,
				Ec_k90 = clt.Ec_k90,

				Gr_k0 = clt.Gr_k0,
				Gr_k90 = clt.Gr_k90,

                Gv_k = clt.Gv_k,

                rho = clt.Rho,

            };
            return shellStiffness;
        }

        private static OrthotropicShellStrength OrthotropicStrengthConverter(Tp_datatypeStrength dataStrength, Guid guid)
        {
            OrthotropicShellStrength shellStrength = new OrthotropicShellStrength
            {
                Guid = Guid.NewGuid(),
                GuidOrthotropicShellMaterial = guid,
                fm_k0 = dataStrength.Fm_k0,
                fm_k90 = dataStrength.Fm_k90,

                ft_k0 = dataStrength.Ft_k0,
				ft_k90 = dataStrength.Ft_k90,

                fc_k0 = dataStrength.Fc_k0,
				fc_k90 = dataStrength.Fc_k90,
				
				fr_k0 = dataStrength.Fr_k0,
				fr_k90 = dataStrength.Fr_k90,

                fv_k = dataStrength.Fv_k
            };
            return shellStrength;
        }

        /// <summary>
        /// The three factor sets map to suffixes 1, 2 and 3 in argument order. The caller passes
        /// service classes 0, 1 and 2, so class 0 ends up in kdef1 and kmodPermanent1.
        /// </summary>
        private static OrthotropicShellServiceFactors OrthotropicServiceFactorsConverter(Service_class_factors serviceFactors1,
            Service_class_factors serviceFactors2, Service_class_factors serviceFactors3,
            Guid guid)
        {
            OrthotropicShellServiceFactors shellServiceFactors = new OrthotropicShellServiceFactors
            {
                Guid = Guid.NewGuid(),
                GuidOrthotropicShellMaterial = guid,
                kdef1 = serviceFactors1.Kdef,
                kdef2 = serviceFactors2.Kdef,
                kdef3 = serviceFactors3.Kdef,

                kmodPermanent1 = serviceFactors1.Kmod_permanent,
                kmodPermanent2 = serviceFactors2.Kmod_permanent,
                kmodPermanent3 = serviceFactors3.Kmod_permanent,

                kmodLongterm1 = serviceFactors1.Kmod_long_term,
                kmodLongterm2 = serviceFactors2.Kmod_long_term,
                kmodLongterm3 = serviceFactors3.Kmod_long_term,

                kmodMediumterm1 = serviceFactors1.Kmod_medium_term,
                kmodMediumterm2 = serviceFactors2.Kmod_medium_term,
                kmodMediumterm3 = serviceFactors3.Kmod_medium_term,

                kmodShortterm1 = serviceFactors1.Kmod_short_term,
                kmodShortterm2 = serviceFactors2.Kmod_short_term,
                kmodShortterm3 = serviceFactors3.Kmod_short_term,

                kmodInstantaneous1 = serviceFactors1.Kmod_instantaneous,
                kmodInstantaneous2 = serviceFactors2.Kmod_instantaneous,
                kmodInstantaneous3 = serviceFactors3.Kmod_instantaneous
            };
            return shellServiceFactors;
        }
    }
}
