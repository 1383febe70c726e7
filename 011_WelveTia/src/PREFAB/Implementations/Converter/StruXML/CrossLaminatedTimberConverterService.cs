/*
 * Turns the StruXML cross-laminated timber library, together with the timber data on each panel,
 * into PREFAB materials. Convert first rebuilds three lookup lists (layers, reduction factors and
 * service factors) from the library entries, tagging every record with its entry's material Guid.
 * It then walks the panels, builds a timber object from each panel's application data and matches
 * it to reduction factors by that Guid. Panels with the same material Guid share one Material, and
 * each matched panel gets that Material's Guid and its summed layer thickness written back. The
 * Get methods return the lists from the last Convert call and return null before the first one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.Converter.StruXML;
using Domain.DataTransferObject.Enums;
using Domain.File.IO;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Material.Types.CrossLaminatedTimber;
using PribeDex.Interop.StruXml.Data;

namespace PREFAB.Implementations.Converter.StruXML {
    public class CrossLaminatedTimberConverterService : ICrossLaminatedTimberConverterService, IEnumerableConverter<IMaterial>
    {
        /// <summary>
        /// Supplies both the library entries and the panels; Convert writes Complex_material and
        /// Thickness onto the panel objects that GetPanels returns.
        /// </summary>
        private readonly IDatabaseStruXML databaseStruXML;
        /// <summary>
        /// Holds one timber object per material Guid that found reduction factors; Convert
        /// recreates it on each call and also uses it as the set of materials already handled.
        /// </summary>
        private List<ICrossLaminatedTimber> crossLaminatedMaterials;

        /// <summary>
        /// Holds the layers of every library entry in one flat list, each linked to its entry by
        /// GuidCrossLaminatedMaterial, which is the key Convert uses to sum thickness per material.
        /// </summary>
        private List<ICrossLaminatedTimberLayer> layers;
        /// <summary>
        /// Holds one record per library entry; a panel gets a material only if a record here
        /// matches its Guid, and the record's Manufacture and Type form the material name.
        /// </summary>
        private List<ICrossLaminatedTimberReductionFactors>
            reductionFactors; /*Define the reduction factors for a cross-laminated timber material*/
        /// <summary>
        /// Holds one record per library entry, built from that entry's default kdef values.
        /// </summary>
        private List<ICrossLaminatedTimberServiceFactors>
            serviceFactors; /*Define the service factors for a cross-laminated timber material. These factors are used to modify the layer properties over time.*/

        public CrossLaminatedTimberConverterService(IDatabaseStruXML databaseStruXML) => this.databaseStruXML = databaseStruXML;

        /* Method that converts StruXML cross laminated timber objects (Panel_type and Cltpanel_lib_type) to the PREFAB IMaterial objects.
         * This is done by assigning the guid of the created material to the Complex_material attribute of the corresponding panel.
        */
        public IEnumerable<IMaterial> Convert() {
            // Every Material gets a fresh Guid, so two Convert calls give different Material Guids
            // for the same timber.
            List<IMaterial> materials = new List<IMaterial>();
            crossLaminatedMaterials = new List<ICrossLaminatedTimber>();

            // This must run before the panel loop, because it fills reductionFactors and layers,
            // which the lookups and the thickness sum below read.
            ConvertGetCrossLaminatedTimberMaterials(); // Convert/retrieve cross-laminated timber materials.

            // Panels are handled one at a time; a panel without timber data or without a matching
            // library entry is skipped, and the loop goes on.
            foreach(var panel in databaseStruXML.GetPanels()) {
                var
                    newCrossLaminatedMaterial = GetCrossLaminatedTimber(panel); /*Convert to PREFAB cross-laminated timber object*/
                // A null result means the panel has no timber application data, so it is left as
                // it was.
                if(newCrossLaminatedMaterial == null) {
                    continue;
                }

                /*If this material does not exist yet, add it to the materials list.*/
                if(crossLaminatedMaterials.FirstOrDefault(x => x.Guid == newCrossLaminatedMaterial.Guid) == null) {
                    // Matches on the Guid taken from the library entry's guid attribute or its
                    // Guid property.
                    var
                        temporaryFactors = reductionFactors.FirstOrDefault(crossLaminatedTimberReductionFactors => crossLaminatedTimberReductionFactors.GuidCrossLaminatedMaterial == newCrossLaminatedMaterial.Guid); // Find the corresponding reduction factors.
                    if(temporaryFactors == null) {
                        // A second lookup, with a Guid parsed again from the panel's Panel_type
                        // string.
                        Guid
                            guid = new Guid(panel.Timber_application_data.Panel_type); // Cast from string to Guid
                        temporaryFactors = reductionFactors.FirstOrDefault(crossLaminatedTimberReductionFactors => crossLaminatedTimberReductionFactors.GuidCrossLaminatedMaterial == guid);
                    }

                    // When no library entry matches, the panel gets no Complex_material or
                    // Thickness and the timber object is not recorded, so a later panel with the
                    // same Guid searches again.
                    if(temporaryFactors == null) {
                        continue;
                    }

                    // The name joins manufacturer and library entry name, e.g. Manufacture "M" and
                    // Type "CLT 100" give "M - CLT 100"; MaterialPropertyGuid links the Material
                    // back to the timber object.
                    materials.Add(new Material() {
                                                     Guid = Guid.NewGuid(),
                                                     MaterialPropertyGuid = newCrossLaminatedMaterial.Guid,
                                                     Name = temporaryFactors.Manufacture + " - " + temporaryFactors.Type,
                                                     MaterialType = MaterialType.CrossLaminatedTimber
                                                 });

                    // The timber object is recorded only after its Material exists, so the two
                    // lists stay in step and the First call below always finds a match.
                    crossLaminatedMaterials.Add(newCrossLaminatedMaterial);
                }

                // Whether the material is new or already known, the panel finds its Material
                // through MaterialPropertyGuid.
                var material = materials.First(x => x.MaterialPropertyGuid == newCrossLaminatedMaterial.Guid);

                panel.Complex_material = material.Guid.ToString();
                // The sum runs over this material's layers, e.g. layers of 40, 20 and 40 give 100;
                // a material with no layers gives 0.
                panel.Thickness = layers.Where(x => x.GuidCrossLaminatedMaterial == newCrossLaminatedMaterial.Guid).Sum(x => x.Thickness);
            }

            // Holds one new Material per distinct material Guid that found reduction factors.
            return materials;
        }

        // This method returns the cross-laminated timber materials.
        public IEnumerable<ICrossLaminatedTimber> GetCrossLaminatedTimber() => crossLaminatedMaterials;

        /* This methods returns the crosslayers of the corresponding cross-laminated material. */
        public IEnumerable<ICrossLaminatedTimberLayer>
            GetCrossLaminatedTimberLayer() => layers;

        /* This methods returns the reduction factors of the corresponding cross-laminated material. */
        public IEnumerable<ICrossLaminatedTimberReductionFactors>
            GetCrossLaminatedTimberReductionFactors() => reductionFactors;

        /* This methods returns the service factors of the corresponding cross-laminated material. */
        public IEnumerable<ICrossLaminatedTimberServiceFactors>
            GetCrossLaminatedTimberServiceFactors() => serviceFactors;

        /*Method that converts a StruXML Panel_type object to a PREFAB cross-laminated timber object.*/
        private static ICrossLaminatedTimber GetCrossLaminatedTimber(Panel_type panelType) {
            // Null-conditional access covers both a null panel and a panel without timber
            // application data.
            var timberApplicationData = panelType?.Timber_application_data;
            if(timberApplicationData == null) {
                return null;
            }

            var
                timberFactors = timberApplicationData.Factors; /*Factors for this cross-laminated timber material*/

            /*Create a cross-laminated timber material*/
            CrossLaminatedTimber newCrossLaminatedMaterial = new CrossLaminatedTimber() {
                                                                                            Guid = new Guid(timberApplicationData.Panel_type),/*Cast from string to Guid*/ gammaMUltimate = timberFactors.Gamma_m_u, gammaMAccident = timberFactors.Gamma_m_as,
                                                                                            kDefCharacteristic = timberFactors.Kdef_Sc, kDefFrequent = timberFactors.Kdef_Sf, kDefQuasi = timberFactors.Kdef_Sq, kDefUltimate = timberFactors.Kdef_U,
                                                                                            ServiceClass = System.Convert.ToInt32(value:timberFactors.Service_class),/*Cast from string to integer*/
                                                                                            SystemFactor = timberFactors.System_factor
                                                                                        };

            // Each call builds a new object whose Guid comes from the Panel_type string, so panels
            // naming the same library entry give equal Guids, the key Convert matches on.
            return newCrossLaminatedMaterial;
        }
        /*Convert and retrieve cross-laminated timber materials*/
        private void ConvertGetCrossLaminatedTimberMaterials() {
            // The lists are replaced, not added to, so each call starts from the library alone.
            layers = new List<ICrossLaminatedTimberLayer>();
            reductionFactors = new List<ICrossLaminatedTimberReductionFactors>();
            serviceFactors = new List<ICrossLaminatedTimberServiceFactors>();

            IEnumerable<Cltpanel_lib_type>
                materials = databaseStruXML.GetCrossLaminatedTimberMaterials(); /*Get cross-laminated timber materials*/

            /*Convert values Cltpanel_lib_type object*/
            foreach(Cltpanel_lib_type mat in materials) {
                // The Guid is found in two steps: first an extra attribute named "guid", then, as
                // a fallback, the entry's Guid property.
                var
                    materialGuid = Guid.Empty; /*New, empty Guid object*/
                /*Get Guid from the attributes*/
                foreach(var attribute in mat.AnyAttribute) {
                    // The name comparison is exact and case-sensitive, so an attribute named
                    // "GUID" is ignored.
                    if(attribute.Name != "guid") {
                        continue;
                    }

                    // The first matching attribute wins; new Guid throws if its value is not a
                    // valid Guid string.
                    materialGuid = new Guid(attribute.Value);
                    break;
                }

                // This branch covers the case where the loop found no attribute named guid.
                if(materialGuid == Guid.Empty) {
                    materialGuid = new Guid(mat.Guid);
                }

                Clt_datatype
                    cltData = mat.Clt_panel_data; /*Retrieve cross-laminated timber data for this material*/

                // Each entry gets exactly one reduction-factor record, and the entry's Name
                // becomes the Type used in material names.
                reductionFactors.Add((ICrossLaminatedTimberReductionFactors)CrossLaminatedTimberReductionFactorsConverter(cltData, materialGuid,
                                                                                                                           mat.Name));
                // Service classes 0, 1 and 2 of Default_kdef are stored as kdef1, kdef2 and kdef3.
                serviceFactors.Add((ICrossLaminatedTimberServiceFactors)
                                   CrossLaminatedTimberServiceFactorsConverter(cltData.Default_kdef, materialGuid));

                // Each layer is tagged with the entry's Guid so Convert can sum thicknesses per
                // material, and the layers keep the order in which they are listed.
                foreach(Clt_layer layer in cltData.Layer) {
                    layers.Add((ICrossLaminatedTimberLayer)CrossLaminatedTimberLayerConverter(layer, materialGuid));
                }
            }
        }
        /*Convert a StruXML cross-laminated timber - Service_class_kdefs object to a PREFAB cross-laminated timber object*/
        private static CrossLaminatedTimberServiceFactors CrossLaminatedTimberServiceFactorsConverter(Service_class_kdefs serviceFactors, Guid guid) => new CrossLaminatedTimberServiceFactors() {
                                                                                                                                                                                                  Guid = Guid.NewGuid(),
                                                                                                                                                                                                  GuidCrossLaminatedMaterial = guid,
                                                                                                                                                                                                  kdef1 = serviceFactors.Service_class_0,
                                                                                                                                                                                                  kdef2 = serviceFactors.Service_class_1,
                                                                                                                                                                                                  kdef3 = serviceFactors.Service_class_2
                                                                                                                                                                                              };
        /*Convert a StruXML cross-laminated timber - Clt_datatype object to a PREFAB cross-laminated timber object*/
        private static CrossLaminatedTimberReductionFactors CrossLaminatedTimberReductionFactorsConverter(Clt_datatype clt, Guid guid, string type) => new CrossLaminatedTimberReductionFactors() {
                                                                                                                                                           Guid = Guid.NewGuid(), GuidCrossLaminatedMaterial = guid,
                                                                                                                                                           Manufacture = clt.Manufacturer,
                                                                                                                                                           Type = type,
                                                                                                                                                           r33 = clt.R33, r66 = clt.R66, r77 = clt.R77, r88 = clt.R88
                                                                                                                                                       };

        /*Convert a StruXML Clt_layer object to a PREFAB cross-laminated timber layer object*/
        private static CrossLaminatedTimberLayer CrossLaminatedTimberLayerConverter(Clt_layer dataLayer, Guid guid) {
            // The layer's stiffness, Rho as Density and its characteristic strengths are copied
            // one to one; each layer gets its own new Guid, and GuidCrossLaminatedMaterial links
            // it to its library entry.
            return new CrossLaminatedTimberLayer() {
                                                     Guid = Guid.NewGuid(), GuidCrossLaminatedMaterial = guid,
                                                     MaterialName = dataLayer.Material,
                                                     Thickness = dataLayer.Thickness,
                                                     Theta = dataLayer.Theta,
                                                     Ex = dataLayer.Ex,
                                                     Ey = dataLayer.Ey,
                                                     nuxy = dataLayer.Nuxy,
                                                     Gxy = dataLayer.Gxy,
                                                     Gxz = dataLayer.Gxz,
                                                     Gyz = dataLayer.Gyz,
                                                     Density = dataLayer.Rho,
                                                     BendingParallelToGrainCharacteristic = dataLayer.Fm0k,
                                                     BendingPerpendicularToGrainCharacteristic = dataLayer.Fm90k,
                                                     TensionParallelToGrainCharacteristic = dataLayer.Ft0k,
                                                     TensionPerpendicularToGrainCharacteristic = dataLayer.Ft90k,
                                                     CompressionParallelToGrainCharacteristic = dataLayer.Fc0k,
                                                     CompressionPerpendicularToGrainCharacteristic = dataLayer.Fc90k,
                                                     fxyk = dataLayer.Fxyk,
                                                     fvk = dataLayer.Fvk,
                                                     fRk = dataLayer.FRk,
                                                     fTork = dataLayer.FTork
                                                 };
        }
    }
}
