/*
 * Turns the current element selection into display text for a material panel. SelectionChanged
 * clears every value, collects material guids from plane elements (their slab mark) and bar
 * elements (all materials in the start section), and loads the materials. It then builds a name
 * list and, only when all materials share one MaterialType, hands the material property guids to
 * one type-specific setter. Each setter fills a value only when every selected material agrees on
 * it, so disagreement leaves that value null. Every string property raises PropertyChanged only on
 * an ordinal change, and the expanded flag is persisted through the unit of work's settings
 * repository.
 */
using Common.Builders.Math;
using Common.InversionOfControl.Base;
using Common.Language.MaterialProperties;
using Common.Math.Comparer;
using Common.ViewModels.Base;
using Domain.DataTransferObject;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Material.Types;
using Domain.Services.Bar.Anchorage;
using Domain.Services.Element;
using Domain.UnitOfWork;
using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace PribeDex.Eyeshot.ViewModels.Properties
{
    /// <summary>
    /// Holds one string property per displayed quantity, all filled by SelectionChanged and its
    /// private helpers. A null value marks a quantity not shown for the current selection, either
    /// because it belongs to another material type or because the selected materials differ.
    /// </summary>
    public class MaterialPropertiesViewModel : BaseViewModel
    {
        /// <summary>
        /// Serves every repository read in this class (settings, sections, materials and per-type
        /// properties) and the write of the expanded flag; assigned once in the constructor.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;

        /// <summary>
        /// Order matters: the persisted expanded flag is loaded first, then the symbol labels are
        /// built once from the language resource that IoC returns at construction time, and they
        /// are not rebuilt later.
        /// </summary>
        public MaterialPropertiesViewModel([NotNull] IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
            // Goes through the property, not the field, so a stored true raises PropertyChanged
            // and writes true straight back to the settings repository; a stored false equals the
            // field's default and does nothing.
            this.MaterialIsExpanded = unitOfWork.PrefabSettingsRepository.GetIsMaterialExpandedEyeshot();

            var materialLanguage = IoC.Get<MaterialPropertiesLanguage>();
            // Each label is a letter with subscripts appended by MathTextBuilder: ρ or G with the
            // mean text, and E with '0,' or '90,' followed by the mean text in a second
            // AppendSubScript call.
            this.DensityTimberMeanVariableName = new MathTextBuilder().Append("ρ").AppendSubScript(materialLanguage.Mean).Build();
            this.ElasticityModulusMeanParallelToGrainMeanVariableName = new MathTextBuilder().Append("E").AppendSubScript("0,").AppendSubScript(materialLanguage.Mean).Build();
            this.ElasticityModulusMeanPerpendicularToGrainMeanVariableName = new MathTextBuilder().Append("E").AppendSubScript("90,").AppendSubScript(materialLanguage.Mean).Build();
            this.RigidityModulusMeanVariableName = new MathTextBuilder().Append("G").AppendSubScript(materialLanguage.Mean).Build();
            this.DensityTimberMeanVariableName = new MathTextBuilder().Append("ρ").AppendSubScript(materialLanguage.Mean).Build();
        }

        /// <summary>
        /// Every real change is first announced through OnPropertyChanged and then saved to the
        /// settings repository; assigning the current value again neither notifies nor writes.
        /// </summary>
        public bool MaterialIsExpanded
        {
            get { return this.materialIsExpanded; }
            set
            {
                if (this.materialIsExpanded == value) return;
                this.materialIsExpanded = value;

                this.OnPropertyChanged(nameof(this.MaterialIsExpanded));
                this.unitOfWork.PrefabSettingsRepository.SetIsMaterialExpandedEyeshot(this.materialIsExpanded);
            }
        }

        #region Material

        /// <summary>
        /// Recomputed from whether MaterialNames is non-empty at each exit of SelectionChanged
        /// except the early return for a null selection; it is not persisted.
        /// </summary>
        public bool MaterialIsVisible
        {
            get { return this.materialIsVisible; }
            set
            {
                if (this.materialIsVisible == value) return;
                this.materialIsVisible = value;

                this.OnPropertyChanged(nameof(this.MaterialIsVisible));
            }
        }

        /// <summary>
        /// Backing fields for the properties in this region; all start null, which is also the
        /// value SelectionChanged resets the value fields to.
        /// </summary>
        private bool materialIsExpanded;
        private bool materialIsVisible;
        private string density;
        private string characteristicCompressiveCylinderStrength;
        private string partialCoefficientCompressionConcrete;
        private string partialCoefficientReinforcement;
        private string characteristicReinforcementStrength;
        private string partialCoefficientRebarUltimate;
        private string partialCoefficientRebarAccident;
        private string materialNames;
        private string materialNamesToolTip;

        /// <summary>
        /// Steel and rebar text, filled by SetSteel and SetRegularSteel; the tooltip fields hold
        /// either the same text as the value or a list of values by t range.
        /// </summary>
        private string modulusOfElasticity;
        private string poissonsRatio;
        private string characteristicSteelYieldStrength;
        private string characteristicSteelYieldStrengthToolTip;
        private string characteristicSteelUltimateStrength;
        private string characteristicSteelUltimateStrengthToolTip;

        /// <summary>
        /// Timber text, filled by SetTimber; the VariableName fields hold the symbol labels from
        /// the constructor, not material values, and SelectionChanged never clears them.
        /// </summary>
        private string bendingParallelToGrainCharacteristic;
        private string bendingPerpendicularToGrainCharacteristic;
        private string tensionParallelToGrainCharacteristic;
        private string tensionPerpendicularToGrainCharacteristic;
        private string compressionParallelToGrainCharacteristic;
        private string compressionPerpendicularToGrainCharacteristic;
        private string shearCharacteristic;
        private string elasticityModulusMeanParallelToGrainMean;
        private string elasticityModulusMeanParallelToGrainMeanVariableName;
        private string elasticityModulusMeanPerpendicularToGrainMean;
        private string elasticityModulusMeanPerpendicularToGrainMeanVariableName;
        private string elasticityModulusCharacteristic;
        private string rigidityModulusMean;
        private string rigidityModulusMeanVariableName;
        private string rigidityModulusCharacteristic;
        private string densityTimberCharacteristic;
        private string densityTimberMean;
        private string densityTimberMeanVariableName;

        /// <summary>
        /// Shared by concrete and steel through SetDensity; timber shows its density in
        /// DensityTimberMean and DensityTimberCharacteristic instead, so this stays null for timber
        /// selections.
        /// </summary>
        public string Density
        {
            get { return this.density; }
            set
            {
                if (string.Equals(this.density, value, StringComparison.Ordinal)) return;
                this.density = value;

                this.OnPropertyChanged(nameof(this.Density));
            }
        }

        /// <summary>
        /// Set only by SetConcrete, as the common value followed by an MPa unit, and only when all
        /// concrete records agree.
        /// </summary>
        public string CharacteristicCompressiveCylinderStrength
        {
            get { return this.characteristicCompressiveCylinderStrength; }
            set
            {
                if (string.Equals(this.characteristicCompressiveCylinderStrength, value, StringComparison.Ordinal)) return;
                this.characteristicCompressiveCylinderStrength = value;

                this.OnPropertyChanged(nameof(this.CharacteristicCompressiveCylinderStrength));
            }
        }

        /// <summary>
        /// Holds two numbers with two decimals separated by ' | ', e.g. coefficients 1.5 and 1.2
        /// give '1.50 | 1.20'; the interpolated string uses the current culture's decimal
        /// separator.
        /// </summary>
        public string PartialCoefficientCompressionConcrete
        {
            get { return this.partialCoefficientCompressionConcrete; }
            set
            {
                if (string.Equals(this.partialCoefficientCompressionConcrete, value, StringComparison.Ordinal)) return;
                this.partialCoefficientCompressionConcrete = value;
                this.OnPropertyChanged(nameof(this.PartialCoefficientCompressionConcrete));
            }
        }

        /// <summary>
        /// Same 'a | b' format as the concrete coefficient, built in SetConcrete from the
        /// reinforcement coefficient and its service/accident counterpart.
        /// </summary>
        public string PartialCoefficientReinforcement
        {
            get { return this.partialCoefficientReinforcement; }
            set
            {
                if (string.Equals(this.partialCoefficientReinforcement, value, StringComparison.Ordinal)) return;
                this.partialCoefficientReinforcement = value;
                this.OnPropertyChanged(nameof(this.PartialCoefficientReinforcement));
            }
        }

        /// <summary>
        /// Set only in SetSteel, when the number of matching anchorages equals the number of
        /// selected elements and their yield strengths are all equal; rounded to two decimals and
        /// printed with the current culture.
        /// </summary>
        public string CharacteristicReinforcementStrength
        {
            get { return this.characteristicReinforcementStrength; }
            set
            {
                if (string.Equals(this.characteristicReinforcementStrength, value, StringComparison.Ordinal)) return;
                this.characteristicReinforcementStrength = value;

                this.OnPropertyChanged(nameof(this.CharacteristicReinforcementStrength));
            }
        }

        /// <summary>
        /// Written by SetPartialCoefficientRebar as one value such as '1.15' or as a range 'min -
        /// max', both with two decimals.
        /// </summary>
        public string PartialCoefficientRebarUltimate
        {
            get { return this.partialCoefficientRebarUltimate; }
            set
            {
                if (string.Equals(this.partialCoefficientRebarUltimate, value, StringComparison.Ordinal)) return;
                this.partialCoefficientRebarUltimate = value;

                this.OnPropertyChanged(nameof(this.PartialCoefficientRebarUltimate));
            }
        }

        /// <summary>
        /// Same single-value or 'min - max' format as PartialCoefficientRebarUltimate, built from
        /// the accident coefficients of the rebars' steel.
        /// </summary>
        public string PartialCoefficientRebarAccident
        {
            get { return this.partialCoefficientRebarAccident; }
            set
            {
                if (string.Equals(this.partialCoefficientRebarAccident, value, StringComparison.Ordinal)) return;
                this.partialCoefficientRebarAccident = value;

                this.OnPropertyChanged(nameof(this.PartialCoefficientRebarAccident));
            }
        }

        /// <summary>
        /// Shortened name list: up to 18 characters it is shown whole, longer lists are cut to 19
        /// characters plus '...'; whether it is empty decides MaterialIsVisible.
        /// </summary>
        public string MaterialNames
        {
            get { return this.materialNames; }
            set
            {
                if (string.Equals(this.materialNames, value, StringComparison.Ordinal)) return;
                this.materialNames = value;

                this.OnPropertyChanged(nameof(this.MaterialNames));
            }
        }

        /// <summary>
        /// The full ', '-joined list of every resolved material name, kept unshortened so the whole
        /// list remains available when MaterialNames is cut.
        /// </summary>
        public string MaterialNamesToolTip
        {
            get { return this.materialNamesToolTip; }
            set
            {
                if (string.Equals(this.materialNamesToolTip, value, StringComparison.Ordinal)) return;
                this.materialNamesToolTip = value;

                this.OnPropertyChanged(nameof(this.MaterialNamesToolTip));
            }
        }            

        /// <summary>
        /// Set by SetSteel for any steel selection, rounded to whole MPa, when all steel records
        /// share one modulus.
        /// </summary>
        public string ModulusOfElasticity
        {
            get { return this.modulusOfElasticity; }
            set
            {
                if (string.Equals(this.modulusOfElasticity, value, StringComparison.Ordinal)) return;
                this.modulusOfElasticity = value;

                this.OnPropertyChanged(nameof(this.ModulusOfElasticity));
            }
        }

        /// <summary>
        /// Set by SetRegularSteel only for selections without matching anchorages and only when all
        /// steels share one ratio.
        /// </summary>
        public string PoissonsRatio
        {
            get { return this.poissonsRatio; }
            set
            {
                if (string.Equals(this.poissonsRatio, value, StringComparison.Ordinal)) return;
                this.poissonsRatio = value;

                this.OnPropertyChanged(nameof(this.PoissonsRatio));
            }
        }

        /// <summary>
        /// Either one value with MPa or a 'min MPa - max MPa' range taken from the first steel; the
        /// paired tooltip carries the matching detail.
        /// </summary>
        public string CharacteristicSteelYieldStrength
        {
            get { return this.characteristicSteelYieldStrength; }
            set
            {
                if (string.Equals(this.characteristicSteelYieldStrength, value, StringComparison.Ordinal)) return;
                this.characteristicSteelYieldStrength = value;

                this.OnPropertyChanged(nameof(this.CharacteristicSteelYieldStrength));
            }
        }

        /// <summary>
        /// Equals CharacteristicSteelYieldStrength when the spread is under 0.1, otherwise a
        /// multi-line list of the first steel's yield values per t band.
        /// </summary>
        public string CharacteristicSteelYieldStrengthToolTip
        {
            get { return this.characteristicSteelYieldStrengthToolTip; }
            set
            {
                if (string.Equals(this.characteristicSteelYieldStrengthToolTip, value, StringComparison.Ordinal)) return;
                this.characteristicSteelYieldStrengthToolTip = value;

                this.OnPropertyChanged(nameof(this.CharacteristicSteelYieldStrengthToolTip));
            }
        }

        /// <summary>
        /// Built like the yield strength, from the first steel's minimum and maximum ultimate
        /// strength, and only when IsUltimateStrengthEqual accepts the whole list.
        /// </summary>
        public string CharacteristicSteelUltimateStrength
        {
            get { return this.characteristicSteelUltimateStrength; }
            set
            {
                if (string.Equals(this.characteristicSteelUltimateStrength, value, StringComparison.Ordinal)) return;
                this.characteristicSteelUltimateStrength = value;

                this.OnPropertyChanged(nameof(this.CharacteristicSteelUltimateStrength));
            }
        }

        /// <summary>
        /// Equals CharacteristicSteelUltimateStrength for a single value, otherwise a multi-line
        /// list of the first steel's ultimate values per t band.
        /// </summary>
        public string CharacteristicSteelUltimateStrengthToolTip
        {
            get { return this.characteristicSteelUltimateStrengthToolTip; }
            set
            {
                if (string.Equals(this.characteristicSteelUltimateStrengthToolTip, value, StringComparison.Ordinal)) return;
                this.characteristicSteelUltimateStrengthToolTip = value;

                this.OnPropertyChanged(nameof(this.CharacteristicSteelUltimateStrengthToolTip));
            }
        }

        /// <summary>
        /// Like the other timber strengths, shown rounded to two decimals with MPa and only when
        /// every timber record holds the same value.
        /// </summary>
        public string BendingParallelToGrainCharacteristic
        {
            get { return this.bendingParallelToGrainCharacteristic; }
            set
            {
                if (string.Equals(this.bendingParallelToGrainCharacteristic, value, StringComparison.Ordinal)) return;
                this.bendingParallelToGrainCharacteristic = value;

                this.OnPropertyChanged(nameof(this.BendingParallelToGrainCharacteristic));
            }
        }

        public string BendingPerpendicularToGrainCharacteristic
        {
            get { return this.bendingPerpendicularToGrainCharacteristic; }
            set
            {
                if (string.Equals(this.bendingPerpendicularToGrainCharacteristic, value, StringComparison.Ordinal)) return;
                this.bendingPerpendicularToGrainCharacteristic = value;

                this.OnPropertyChanged(nameof(this.BendingPerpendicularToGrainCharacteristic));
            }
        }

        public string TensionParallelToGrainCharacteristic
        {
            get { return this.tensionParallelToGrainCharacteristic; }
            set
            {
                if (string.Equals(this.tensionParallelToGrainCharacteristic, value, StringComparison.Ordinal)) return;
                this.tensionParallelToGrainCharacteristic = value;

                this.OnPropertyChanged(nameof(this.TensionParallelToGrainCharacteristic));
            }
        }

        public string TensionPerpendicularToGrainCharacteristic
        {
            get { return this.tensionPerpendicularToGrainCharacteristic; }
            set
            {
                if (string.Equals(this.tensionPerpendicularToGrainCharacteristic, value, StringComparison.Ordinal)) return;
                this.tensionPerpendicularToGrainCharacteristic = value;

                this.OnPropertyChanged(nameof(this.TensionPerpendicularToGrainCharacteristic));
            }
        }

        public string CompressionParallelToGrainCharacteristic
        {
            get { return this.compressionParallelToGrainCharacteristic; }
            set
            {
                if (string.Equals(this.compressionParallelToGrainCharacteristic, value, StringComparison.Ordinal)) return;
                this.compressionParallelToGrainCharacteristic = value;

                this.OnPropertyChanged(nameof(this.CompressionParallelToGrainCharacteristic));
            }
        }

        public string CompressionPerpendicularToGrainCharacteristic
        {
            get { return this.compressionPerpendicularToGrainCharacteristic; }
            set
            {
                if (string.Equals(this.compressionPerpendicularToGrainCharacteristic, value, StringComparison.Ordinal)) return;
                this.compressionPerpendicularToGrainCharacteristic = value;
                
                this.OnPropertyChanged(nameof(this.CompressionPerpendicularToGrainCharacteristic));
            }
        }

        public string ShearCharacteristic
        {
            get { return this.shearCharacteristic; }
            set
            {
                if (string.Equals(this.shearCharacteristic, value, StringComparison.Ordinal)) return;
                this.shearCharacteristic = value;

                this.OnPropertyChanged(nameof(this.ShearCharacteristic));
            }
        }

        /// <summary>
        /// Timber moduli, unlike the strengths, are rounded to whole MPa before display.
        /// </summary>
        public string ElasticityModulusMeanParallelToGrainMean
        {
            get { return this.elasticityModulusMeanParallelToGrainMean; }
            set
            {
                if (string.Equals(this.elasticityModulusMeanParallelToGrainMean, value, StringComparison.Ordinal)) return;
                this.elasticityModulusMeanParallelToGrainMean = value;

                this.OnPropertyChanged(nameof(this.ElasticityModulusMeanParallelToGrainMean));
            }
        }

        /// <summary>
        /// Label text built once in the constructor; the value shown next to it is
        /// ElasticityModulusMeanParallelToGrainMean.
        /// </summary>
        public string ElasticityModulusMeanParallelToGrainMeanVariableName
        {
            get { return this.elasticityModulusMeanParallelToGrainMeanVariableName; }
            set
            {
                if (string.Equals(this.elasticityModulusMeanParallelToGrainMeanVariableName, value, StringComparison.Ordinal)) return;
                this.elasticityModulusMeanParallelToGrainMeanVariableName = value;

                this.OnPropertyChanged(nameof(this.ElasticityModulusMeanParallelToGrainMeanVariableName));
            }
        }

        public string ElasticityModulusMeanPerpendicularToGrainMean
        {
            get { return this.elasticityModulusMeanPerpendicularToGrainMean; }
            set
            {
                if (string.Equals(this.elasticityModulusMeanPerpendicularToGrainMean, value, StringComparison.Ordinal)) return;
                this.elasticityModulusMeanPerpendicularToGrainMean = value;

                this.OnPropertyChanged(nameof(this.ElasticityModulusMeanPerpendicularToGrainMean));
            }
        }

        public string ElasticityModulusMeanPerpendicularToGrainMeanVariableName
        {
            get { return this.elasticityModulusMeanPerpendicularToGrainMeanVariableName; }
            set
            {
                if (string.Equals(this.elasticityModulusMeanPerpendicularToGrainMeanVariableName, value, StringComparison.Ordinal)) return;
                this.elasticityModulusMeanPerpendicularToGrainMeanVariableName = value;

                this.OnPropertyChanged(nameof(this.ElasticityModulusMeanPerpendicularToGrainMeanVariableName));
            }
        }

        public string ElasticityModulusCharacteristic
        {
            get { return this.elasticityModulusCharacteristic; }
            set
            {
                if (string.Equals(this.elasticityModulusCharacteristic, value, StringComparison.Ordinal)) return;
                this.elasticityModulusCharacteristic = value;

                this.OnPropertyChanged(nameof(this.ElasticityModulusCharacteristic));
            }
        }

        public string RigidityModulusMean
        {
            get { return this.rigidityModulusMean; }
            set
            {
                if (string.Equals(this.rigidityModulusMean, value, StringComparison.Ordinal)) return;
                this.rigidityModulusMean = value;

                this.OnPropertyChanged(nameof(this.RigidityModulusMean));
            }
        }

        /// <summary>
        /// Constructor-built symbol label for RigidityModulusMean; SetTimber never assigns
        /// RigidityModulusMean or RigidityModulusCharacteristic, so both stay null after a
        /// selection change.
        /// </summary>
        public string RigidityModulusMeanVariableName
        {
            get { return this.rigidityModulusMeanVariableName; }
            set
            {
                if (string.Equals(this.rigidityModulusMeanVariableName, value, StringComparison.Ordinal)) return;
                this.rigidityModulusMeanVariableName = value;

                this.OnPropertyChanged(nameof(this.RigidityModulusMeanVariableName));
            }
        }

        public string RigidityModulusCharacteristic
        {
            get { return this.rigidityModulusCharacteristic; }
            set
            {
                if (string.Equals(this.rigidityModulusCharacteristic, value, StringComparison.Ordinal)) return;
                this.rigidityModulusCharacteristic = value;

                this.OnPropertyChanged(nameof(this.RigidityModulusCharacteristic));
            }
        }

        /// <summary>
        /// Timber densities are multiplied by 1000 and rounded to whole kg/m³ with a superscript 3
        /// in the unit.
        /// </summary>
        public string DensityTimberCharacteristic
        {
            get { return this.densityTimberCharacteristic; }
            set
            {
                if (string.Equals(this.densityTimberCharacteristic, value, StringComparison.Ordinal)) return;
                this.densityTimberCharacteristic = value;

                this.OnPropertyChanged(nameof(this.DensityTimberCharacteristic));
            }
        }

        public string DensityTimberMean
        {
            get { return this.densityTimberMean; }
            set
            {
                if (string.Equals(this.densityTimberMean, value, StringComparison.Ordinal)) return;
                this.densityTimberMean = value;

                this.OnPropertyChanged(nameof(this.DensityTimberMean));
            }
        }

        public string DensityTimberMeanVariableName
        {
            get { return this.densityTimberMeanVariableName; }
            set
            {
                if (string.Equals(this.densityTimberMeanVariableName, value, StringComparison.Ordinal)) return;
                this.densityTimberMeanVariableName = value;

                this.OnPropertyChanged(nameof(this.DensityTimberMeanVariableName));
            }
        }

        /// <summary>
        /// Resets all value properties to null first so nothing from the previous selection
        /// survives, then resolves material guids from the selection, loads the materials and sets
        /// names and visibility. Only when exactly one MaterialType is present does it call a
        /// type-specific setter. rebars is used only by the steel branch, to match anchorages to
        /// the selected elements.
        /// </summary>
        public void SelectionChanged(List<IElementDefinition<Domain.Models.Dimension.Mark.IElementMark>> elementSelection, IEnumerable<IAnchorage> rebars)
        {
            this.MaterialNames = null;
            this.Density = null;
            this.CharacteristicCompressiveCylinderStrength = null;
            this.PartialCoefficientCompressionConcrete = null;
            this.PartialCoefficientReinforcement = null;
            this.PartialCoefficientRebarUltimate = null;
            this.CharacteristicReinforcementStrength = null;

            this.ModulusOfElasticity = null;
            this.PoissonsRatio = null;
            this.CharacteristicSteelYieldStrength = null;
            this.CharacteristicSteelYieldStrengthToolTip = null;
            this.CharacteristicSteelUltimateStrength = null;
            this.CharacteristicSteelUltimateStrengthToolTip = null;

            this.BendingParallelToGrainCharacteristic = null;
            this.BendingPerpendicularToGrainCharacteristic = null;
            this.TensionParallelToGrainCharacteristic = null;
            this.TensionPerpendicularToGrainCharacteristic = null;
            this.CompressionParallelToGrainCharacteristic = null;
            this.CompressionPerpendicularToGrainCharacteristic = null;
            this.ShearCharacteristic = null;
            this.ElasticityModulusMeanParallelToGrainMean = null;
            this.ElasticityModulusMeanPerpendicularToGrainMean = null;
            this.ElasticityModulusCharacteristic = null;
            this.RigidityModulusMean = null;
            this.RigidityModulusCharacteristic = null;
            this.DensityTimberCharacteristic = null;
            this.DensityTimberMean = null;

            // A null selection returns right after the reset, before MaterialIsVisible is
            // recomputed, so that flag keeps its previous value.
            if (elementSelection == null) return;

            // Lazy query: each plane element contributes the single material guid of its slab
            // mark; it runs only when AddRange enumerates it.
            var slabMaterial = elementSelection
                .Where(x => x.Mark.IsPhysicalPlane())
                .Select(x => x.CastMark<ISlabMark>().Material);
            // Each bar element contributes every material the section repository lists for its
            // start section, so one bar can add several guids; elements that are neither plane nor
            // bar add none.
            var barMaterial = elementSelection
                .Where(x => x.Mark.IsPhysicalBar())
                .Select(x => x.CastMark<IBarMark>())
                .SelectMany(x => this.unitOfWork.SectionMaterialRepository.GetAllMaterialsInSection(x.StartSection));

            // Guids are not de-duplicated, so two elements with the same material add the same
            // guid twice; the material repository's Get decides whether that yields repeated
            // names.
            var materialGuid = new List<Guid>();
            materialGuid.AddRange(slabMaterial);
            materialGuid.AddRange(barMaterial);

            var materials = this.unitOfWork.MaterialRepository.Get(materialGuid).ToList();
            // Counts distinct MaterialType values among the loaded materials: 0 when none were
            // found, 1 for a uniform selection, more for a mixed one.
            var countDistinctMaterialTypes = materials.Select(x => x.MaterialType).Distinct().Count();

            // Each name is followed by ', ', so the builder is empty only when no material was
            // loaded; the trailing separator is stripped below.
            var firstMaterialPropertyTypeNames = new StringBuilder();
            foreach (var material in materials)
            {
                firstMaterialPropertyTypeNames.Append(material.Name).Append(", ");
            }

            // No materials resolved: MaterialNames is still null from the reset, so the panel
            // becomes hidden and no setter runs.
            if (firstMaterialPropertyTypeNames.Length < 1)
            {
                this.MaterialIsVisible = !string.IsNullOrEmpty(this.MaterialNames);
                return;
            }

            // Removing the last two characters drops the final ', '; e.g. names A and B give 'A,
            // B, ' and then 'A, B'.
            this.MaterialNamesToolTip = firstMaterialPropertyTypeNames.Remove(firstMaterialPropertyTypeNames.Length - 2, 2).ToString();
            // Example: a 25-character list becomes its first 19 characters plus '...', 22
            // characters in total, while an 18-character list is shown unchanged.
            this.MaterialNames = this.MaterialNamesToolTip.Length <= 18
                ? this.MaterialNamesToolTip ?? string.Empty
                : this.MaterialNamesToolTip.Substring(0, Math.Min(this.MaterialNamesToolTip.Length, 19)) + "...";

            // Values are shown only when every resolved material shares one MaterialType. In a
            // mixed selection only the names are shown, and MaterialIsVisible is updated before
            // this return.
            if (countDistinctMaterialTypes != 1)
            {
                this.MaterialIsVisible = !string.IsNullOrEmpty(this.MaterialNames);
                return;
            }

            // Every loaded material has this type here, so the first one stands for all of them.
            var materialType = materials.First().MaterialType;
            

            // Lazy sequence with one property guid per material, handed to the chosen setter,
            // which passes it to its repository.
            var materialsPropertyGuids = materials.Select(x => x.MaterialPropertyGuid);
            // The four steel variants share SetSteel, the only setter that also needs the
            // selection and rebars; any other type throws ArgumentOutOfRangeException, leaving the
            // names set and MaterialIsVisible unchanged.
            switch (materialType)
            {
                case MaterialType.Steel:
                case MaterialType.SteelRolled:
                case MaterialType.SteelWelded:
                case MaterialType.SteelColdWorked:
                    this.SetSteel(materialsPropertyGuids, elementSelection, rebars);
                    break;
                case MaterialType.Concrete:
                    this.SetConcrete(materialsPropertyGuids);
                    break;
                case MaterialType.Timber:
                    this.SetTimber(materialsPropertyGuids);
                    break;
                case MaterialType.CrossLaminatedTimber:
                    this.SetCrossLaminatedTimber(materialsPropertyGuids);
                    break;
                case MaterialType.OrthotropicShell:
                    this.SetOrthotropicShellMaterial(materialsPropertyGuids);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // Reached after a setter returns; visibility depends only on the names, not on whether
            // any value was filled.
            this.MaterialIsVisible = !string.IsNullOrEmpty(this.MaterialNames);
        }

        /// <summary>
        /// Loads the concrete property records and fills each value only when all records agree;
        /// when any pair of records differs, that value stays null from the reset.
        /// </summary>
        private void SetConcrete(IEnumerable<Guid> materialsPropertyGuids)
        {
            var materialProperties = this.unitOfWork.ConcreteMaterialRepository.Get(materialsPropertyGuids).ToList();

            // Specific weight of concrete
            this.SetDensity(materialProperties.Select(x => x.Density).Distinct());

            // Cylinder compression strength of concrete
            var cylinderCompressionStrengths = materialProperties.Select(x => x.CharacteristicCompressiveCylinderStrength).Distinct().ToList();
            // Count 1 means every record holds this value; Distinct compares doubles exactly, so
            // values that differ only slightly count as different and nothing is shown.
            if (cylinderCompressionStrengths.Count == 1)
                this.CharacteristicCompressiveCylinderStrength = new MathTextBuilder().Append(cylinderCompressionStrengths.First()).AppendUnit(" MPa").Build();

            // Concrete partial coefficient
            var partialCoefficientCompressionsConcrete = materialProperties.Select(x => x.PartialCoefficientCompressionConcrete).Distinct().ToList();
            var partialCoefficientServiceAccidentCoefficientCompressionConcretes = materialProperties.Select(x => x.PartialServiceAccidentCoefficientCompressionConcrete).Distinct().ToList();
            // Both the ordinary and the service/accident coefficient must be uniform; if either
            // one differs, the combined text is not set at all.
            if (partialCoefficientCompressionsConcrete.Count == 1 && partialCoefficientServiceAccidentCoefficientCompressionConcretes.Count == 1)
                this.PartialCoefficientCompressionConcrete = $"{partialCoefficientCompressionsConcrete.First():0.00} | {partialCoefficientServiceAccidentCoefficientCompressionConcretes.First():0.00}";

            // Rebar partial coefficient
            var partialCoefficientReinforcement = materialProperties.Select(x => x.PartialCoefficientReinforcement).Distinct().ToList();
            var partialCoefficientServiceAccidentCoefficientReinforcements = materialProperties.Select(x => x.PartialServiceAccidentCoefficientReinforcement).Distinct().ToList();
            // Same rule for the reinforcement pair: both lists must hold one value before '1.15 |
            // 1.00'-style text is written.
            if (partialCoefficientReinforcement.Count == 1 && partialCoefficientServiceAccidentCoefficientReinforcements.Count == 1)
                this.PartialCoefficientReinforcement = $"{partialCoefficientReinforcement.First():0.00} | {partialCoefficientServiceAccidentCoefficientReinforcements.First():0.00}";
        }

        /// <summary>
        /// Always fills density and modulus of elasticity from the steel records, then branches on
        /// the anchorages that belong to selected elements. Rebar values are shown when their count
        /// equals the number of selected elements; plain steel values only when none match. A
        /// partial match shows nothing more.
        /// </summary>
        private void SetSteel(IEnumerable<Guid> materialsPropertyGuids, IReadOnlyCollection<IElementDefinition<Domain.Models.Dimension.Mark.IElementMark>> elements, IEnumerable<IAnchorage> rebars)
        {
            var steel = this.unitOfWork.SteelMaterialRepositoryRepository.Get(materialsPropertyGuids).ToList();

            // Specific weight of material
            this.SetDensity(steel.Select(x => x.Density).Distinct());

            // Modulus of elasticity (E)
            var elasticityModulis = steel.Select(x => x.CharacteristicElasticityModulus).Distinct().ToList();
            // Rounded to whole MPa, e.g. 210000.4 is shown as 210000 MPa.
            if (elasticityModulis.Count == 1)
                this.ModulusOfElasticity = new MathTextBuilder().Append(Math.Round(elasticityModulis.First(), 0)).AppendUnit(" MPa").Build();

            // Rebar stuff          
            var foundAnchorage = rebars.Where(x => elements.Select(element => element.Element.Guid).Contains(x.Truss.Element.Guid)).ToList();

            // Both rebar coefficients start empty so they stay null unless
            // SetPartialCoefficientRebar fills them below.
            this.PartialCoefficientRebarUltimate = null;
            this.PartialCoefficientRebarAccident = null;

            // Example: three selected elements with three matching anchorages take this branch;
            // two matches out of three skip it and then also return at the next check, leaving
            // only density and modulus.
            if (foundAnchorage.Any() && foundAnchorage.Count == elements.Count)
            {
                this.SetPartialCoefficientRebar(foundAnchorage);

                // The characteristic yield strength is shown only when every matched anchorage
                // reports the same exact value.
                var rebarFyk = foundAnchorage.Select(x => x.GetCharacteristicYieldStrength()).Distinct().ToList();
                if (rebarFyk.Count == 1)
                    this.CharacteristicReinforcementStrength = Math.Round(rebarFyk.First(), 2).ToString(CultureInfo.CurrentCulture);
            }

            // Any matched anchorage ends here, so plain steel yield, ultimate and Poisson values
            // appear only for selections without rebars.
            if (foundAnchorage.Any()) return;

            // Regular steel
            this.SetRegularSteel(steel);
        }

        /// <summary>
        /// Gathers the ultimate and accident coefficients from each rebar's own steel record into
        /// sets built with DoubleComparer, so values the comparer treats as equal collapse into one
        /// entry. SetSteel calls it only with a non-empty collection, so the sets are never empty
        /// here.
        /// </summary>
        private void SetPartialCoefficientRebar(IReadOnlyCollection<IAnchorage> rebarSelection)
        {
            var gammaM0Ultimate = new HashSet<double>(new DoubleComparer(2));
            var gammaM0Accident = new HashSet<double>(new DoubleComparer(2));

            foreach (var rebar in rebarSelection)
            {
                var material = rebar.Truss.GetMaterial();
                // Every rebar's truss material must be of type Steel; any other type throws, and
                // because the properties are assigned after the loop, neither coefficient is set
                // in that case.
                if (material.MaterialType != MaterialType.Steel)
                    throw new Exception("qrqr");

                // Each rebar triggers its own lookup of the steel record by the material's
                // property guid.
                var rebarProperty = this.unitOfWork.SteelMaterialRepositoryRepository.Get(material.MaterialPropertyGuid);
                gammaM0Ultimate.Add(rebarProperty.gammaM0Ultimate);
                gammaM0Accident.Add(rebarProperty.gammaM0Accident);
            }

            // Example: coefficients 1.15 and 1.15 give '1.15', while 1.0 and 1.15 give '1.00 -
            // 1.15'.
            this.PartialCoefficientRebarUltimate = gammaM0Ultimate.Count == 1
                 ? $"{gammaM0Ultimate.First():0.00}"
                 : $"{gammaM0Ultimate.Min():0.00} - {gammaM0Ultimate.Max():0.00}";

            this.PartialCoefficientRebarAccident = gammaM0Accident.Count == 1
                ? $"{gammaM0Accident.First():0.00}"
                : $"{gammaM0Accident.Min():0.00} - {gammaM0Accident.Max():0.00}";
        }

        /// <summary>
        /// Uses the first steel record as the reference for every comparison and for all displayed
        /// numbers; First throws on an empty collection.
        /// </summary>
        private void SetRegularSteel(IReadOnlyCollection<ISteel> steel)
        {
            var firstSteel = steel.First();
            // Poisson's ratio
            var poissonsRatios = steel.Select(x => x.PoissonRatio).Distinct().ToList();
            // When all ratios agree, the first steel's ratio is the common one, printed with the
            // current culture.
            if (poissonsRatios.Count == 1)
                this.PoissonsRatio = firstSteel.PoissonRatio.ToString(CultureInfo.CurrentCulture);

            // Yield strength
            if (firstSteel.IsYieldStrengthEqual(steel))
            {
                // Reached only when IsYieldStrengthEqual accepts the whole list, so the first
                // steel's yield values by t range stand for every selected steel.
                var minimumYieldStrength = firstSteel.GetMinimumYieldStrength();
                var maximumYieldStrength = firstSteel.GetMaximumYieldStrength();

                // A spread under 0.1 counts as one value: minimum and maximum 355 show '355 MPa'
                // with the same tooltip, while 235 and 355 show '235 MPa - 355 MPa'.
                if (Math.Abs(minimumYieldStrength - maximumYieldStrength) < 0.1)
                {
                    this.CharacteristicSteelYieldStrength = new MathTextBuilder()
                        .Append(minimumYieldStrength)
                        .AppendUnit(" MPa")
                        .Build();
                    this.CharacteristicSteelYieldStrengthToolTip = this.CharacteristicSteelYieldStrength;
                }
                else
                {
                    this.CharacteristicSteelYieldStrength = new MathTextBuilder()
                        .Append(minimumYieldStrength)
                        .AppendUnit(" MPa - ")
                        .Append(maximumYieldStrength)
                        .AppendUnit(" MPa")
                        .Build();

                    // One line per t band in mm, from below 16 up to the 250 to 400 band, each
                    // line appending the band, an equals sign from AppendEqual and the first
                    // steel's value for that band.
                    this.CharacteristicSteelYieldStrengthToolTip = new MathTextBuilder()
                        .Append("t < 16")
                        .AppendUnit(" mm")
                        .AppendEqual()
                        .Append(firstSteel.Fyk16)
                        .AppendUnit(" MPa")
                        .AppendLine()
                        .Append("16")
                        .AppendUnit(" mm ¸ ")
                        .Append("t ¸ ")
                        .Append("40")
                        .AppendUnit(" mm")
                        .AppendEqual()
                        .Append(firstSteel.Fyk40)
                        .AppendUnit(" MPa")
                        .AppendLine()
                        .Append("40")
                        .AppendUnit(" mm ¸ ")
                        .Append("t ¸ ")
                        .Append("63")
                        .AppendUnit(" mm")
                        .AppendEqual()
                        .Append(firstSteel.Fyk63)
                        .AppendUnit(" MPa")
                        .AppendLine()
                        .Append("63")
                        .AppendUnit(" mm ¸ ")
                        .Append("t ¸ ")
                        .Append("80")
                        .AppendUnit(" mm")
                        .AppendEqual()
                        .Append(firstSteel.Fyk80)
                        .AppendUnit(" MPa")
                        .AppendLine()
                        .Append("80")
                        .AppendUnit(" mm ¸ ")
                        .Append("t ¸ ")
                        .Append("100")
                        .AppendUnit(" mm")
                        .AppendEqual()
                        .Append(firstSteel.Fyk100)
                        .AppendUnit(" MPa")
                        .AppendLine()
                        .Append("100")
                        .AppendUnit(" mm ¸ ")
                        .Append("t ¸ ")
                        .Append("150")
                        .AppendUnit(" mm")
                        .AppendEqual()
                        .Append(firstSteel.Fyk150)
                        .AppendUnit(" MPa")
                        .AppendLine()
                        .Append("150")
                        .AppendUnit(" mm ¸ ")
                        .Append("t ¸ ")
                        .Append("200")
                        .AppendUnit(" mm")
                        .AppendEqual()
                        .Append(firstSteel.Fyk200)
                        .AppendUnit(" MPa")
                        .AppendLine()
                        .Append("200")
                        .AppendUnit(" mm ¸ ")
                        .Append("t ¸ ")
                        .Append("250")
                        .AppendUnit(" mm")
                        .AppendEqual()
                        .Append(firstSteel.Fyk250)
                        .AppendUnit(" MPa")
                        .AppendLine()
                        .Append("250")
                        .AppendUnit(" mm ¸ ")
                        .Append("t ¸ ")
                        .Append("400")
                        .AppendUnit(" mm")
                        .AppendEqual()
                        .Append(firstSteel.Fyk400)
                        .AppendUnit(" MPa")
                        .Build();
                }
            }

            // Ultimate strength
            if (firstSteel.IsUltimateStrengthEqual(steel))
            {
                // Same pattern as the yield strength: reached only when IsUltimateStrengthEqual
                // holds, and a spread under 0.1 shows a single value.
                var minimumUltimateStrength = firstSteel.GetMinimumUltimateStrength();
                var maximumUltimateStrength = firstSteel.GetMaximumUltimateStrength();

                if (Math.Abs(minimumUltimateStrength - maximumUltimateStrength) < 0.1)
                {
                    this.CharacteristicSteelUltimateStrength = new MathTextBuilder()
                        .Append(minimumUltimateStrength)
                        .AppendUnit(" MPa")
                        .Build();

                    this.CharacteristicSteelUltimateStrengthToolTip = this.CharacteristicSteelUltimateStrength;
                }
                else
                {

                    this.CharacteristicSteelUltimateStrength = new MathTextBuilder()
                        .Append(minimumUltimateStrength)
                        .AppendUnit(" MPa - ")
                        .Append(maximumUltimateStrength)
                        .AppendUnit(" MPa")
                        .Build();

                    // The ultimate tooltip uses its own t bands, from below 3 up to 250 to 400 mm,
                    // filled with the first steel's Fuk values.
                    this.CharacteristicSteelUltimateStrengthToolTip = new MathTextBuilder()
                        .Append("t < 3")
                        .AppendUnit(" mm")
                        .AppendEqual()
                        .Append(firstSteel.Fuk3)
                        .AppendUnit(" MPa")
                        .AppendLine()
                        .Append("3")
                        .AppendUnit(" mm ¸ ")
                        .Append("t ¸ ")
                        .Append("40")
                        .AppendUnit(" mm")
                        .AppendEqual()
                        .Append(firstSteel.Fuk40)
                        .AppendUnit(" MPa")
                        .AppendLine()
                        .Append("40")
                        .AppendUnit(" mm ¸ ")
                        .Append("t ¸ ")
                        .Append("100")
                        .AppendUnit(" mm")
                        .AppendEqual()
                        .Append(firstSteel.Fuk100)
                        .AppendUnit(" MPa")
                        .AppendLine()
                        .Append("100")
                        .AppendUnit(" mm ¸ ")
                        .Append("t ¸ ")
                        .Append("150")
                        .AppendUnit(" mm")
                        .AppendEqual()
                        .Append(firstSteel.Fuk150)
                        .AppendUnit(" MPa")
                        .AppendLine()
                        .Append("150")
                        .AppendUnit(" mm ¸ ")
                        .Append("t ¸ ")
                        .Append("250")
                        .AppendUnit(" mm")
                        .AppendEqual()
                        .Append(firstSteel.Fuk250)
                        .AppendUnit(" MPa")
                        .AppendLine()
                        .Append("250")
                        .AppendUnit(" mm ¸ ")
                        .Append("t ¸ ")
                        .Append("400")
                        .AppendUnit(" mm")
                        .AppendEqual()
                        .Append(firstSteel.Fuk400)
                        .AppendUnit(" MPa")
                        .Build();
                }
            }
        }

        private void SetCrossLaminatedTimber(IEnumerable<Guid> materialsPropertyGuids)
        {
        }

        private void SetOrthotropicShellMaterial(IEnumerable<Guid> materialsPropertyGuids)
        {
        }

        /// <summary>
        /// Loads the timber property records and shows each quantity only when all records share it
        /// exactly: strengths with two decimals, moduli in whole MPa, densities multiplied by 1000
        /// in whole kg/m³.
        /// </summary>
        private void SetTimber(IEnumerable<Guid> materialsPropertyGuids)
        {
            var timbers = this.unitOfWork.TimberMaterialRepository.Get(materialsPropertyGuids).ToList();

            // Bending strength
            var bendingParallelToGrainCharacteristics = timbers.Select(x => x.BendingParallelToGrainCharacteristic).Distinct().ToList();
            // Distinct compares the raw doubles before rounding, so 24.001 and 24.004 count as two
            // values and nothing is shown, even though both would display as 24.00.
            if (bendingParallelToGrainCharacteristics.Count == 1)
                this.BendingParallelToGrainCharacteristic = new MathTextBuilder().Append(Math.Round(bendingParallelToGrainCharacteristics.First(), 2)).AppendUnit(" MPa").Build();

            var bendingPerpendicularToGrainCharacteristics = timbers.Select(x => x.BendingPerpendicularToGrainCharacteristic).Distinct().ToList();
            if (bendingPerpendicularToGrainCharacteristics.Count == 1)
                this.BendingPerpendicularToGrainCharacteristic = new MathTextBuilder().Append(Math.Round(bendingPerpendicularToGrainCharacteristics.First(), 2)).AppendUnit(" MPa").Build();

            // Tension strength
            var tensionParallelToGrainCharacteristics = timbers.Select(x => x.TensionParallelToGrainCharacteristic).Distinct().ToList();
            if (tensionParallelToGrainCharacteristics.Count == 1)
                this.TensionParallelToGrainCharacteristic = new MathTextBuilder().Append(Math.Round(tensionParallelToGrainCharacteristics.First(), 2)).AppendUnit(" MPa").Build();

            var tensionPerpendicularToGrainCharacteristics = timbers.Select(x => x.TensionPerpendicularToGrainCharacteristic).Distinct().ToList();
            if (tensionPerpendicularToGrainCharacteristics.Count == 1)
                this.TensionPerpendicularToGrainCharacteristic = new MathTextBuilder().Append(Math.Round(tensionPerpendicularToGrainCharacteristics.First(), 2)).AppendUnit(" MPa").Build();

            // Compressive strength
            var compressionParallelToGrainCharacteristics = timbers.Select(x => x.CompressionParallelToGrainCharacteristic).Distinct().ToList();
            if (compressionParallelToGrainCharacteristics.Count == 1)
                this.CompressionParallelToGrainCharacteristic = new MathTextBuilder().Append(Math.Round(compressionParallelToGrainCharacteristics.First(), 2)).AppendUnit(" MPa").Build();

            var compressionPerpendicularToGrainCharacteristics = timbers.Select(x => x.CompressionPerpendicularToGrainCharacteristic).Distinct().ToList();
            if (compressionPerpendicularToGrainCharacteristics.Count == 1)
                this.CompressionPerpendicularToGrainCharacteristic = new MathTextBuilder().Append(Math.Round(compressionPerpendicularToGrainCharacteristics.First(), 2)).AppendUnit(" MPa").Build();

            // Shear
            var shears = timbers.Select(x => x.ShearCharacteristic).Distinct().ToList();
            if (shears.Count == 1)
                this.ShearCharacteristic = new MathTextBuilder().Append(Math.Round(shears.First(), 2)).AppendUnit(" MPa").Build();

            // Modulus of elasticity
            var elasticityModulusMeanParallelToGrainMeans = timbers.Select(x => x.ElasticityModulusMeanParallelToGrainMean).Distinct().ToList();
            // Rounded to zero decimals, e.g. a mean modulus of 11000.4 is shown as 11000 MPa.
            if (elasticityModulusMeanParallelToGrainMeans.Count == 1)
                this.ElasticityModulusMeanParallelToGrainMean = new MathTextBuilder().Append(Math.Round(elasticityModulusMeanParallelToGrainMeans.First(), 0)).AppendUnit(" MPa").Build();

            var elasticityModulusMeanPerpendicularToGrainMeans = timbers.Select(x => x.ElasticityModulusMeanPerpendicularToGrainMean).Distinct().ToList();
            if (elasticityModulusMeanPerpendicularToGrainMeans.Count == 1)
                this.ElasticityModulusMeanPerpendicularToGrainMean = new MathTextBuilder().Append(Math.Round(elasticityModulusMeanPerpendicularToGrainMeans.First(), 0)).AppendUnit(" MPa").Build();

            var elasticityModulusCharacteristics = timbers.Select(x => x.ElasticityModulusCharacteristic).Distinct().ToList();
            if (elasticityModulusCharacteristics.Count == 1)
                this.ElasticityModulusCharacteristic = new MathTextBuilder().Append(Math.Round(elasticityModulusCharacteristics.First(), 0)).AppendUnit(" MPa").Build();

            // Density
            var densityCharacteristics = timbers.Select(x => x.DensityCharacteristic).Distinct().ToList();
            // Example: a stored characteristic density of 0.35 becomes 350, shown as 350 kg/m with
            // a superscript 3.
            if (densityCharacteristics.Count == 1)
                this.DensityTimberCharacteristic = new MathTextBuilder().Append(Math.Round((densityCharacteristics.First() * 1000), 0)).AppendUnit($@" kg/m").AppendUnitSuperscript("3").Build();

            // The mean density comes from the record's Density field and goes to
            // DensityTimberMean, not to the shared Density property.
            var densityMeans = timbers.Select(x => x.Density).Distinct().ToList();
            if (densityMeans.Count == 1)
                this.DensityTimberMean = new MathTextBuilder().Append(Math.Round((densityMeans.First() * 1000), 0)).AppendUnit($@" kg/m").AppendUnitSuperscript("3").Build();
        }

        /// <summary>
        /// Callers pass a sequence that is already Distinct, so a length of one means every
        /// material has the same density; e.g. 7.85 is shown as 7850 kg/m³, while two or more
        /// values leave Density null.
        /// </summary>
        private void SetDensity(IEnumerable<double> density)
        {
            // Materialising once lets Count and First run on an array instead of evaluating the
            // lazy Distinct query twice; both callers pass a LINQ query, so ToArray is the branch
            // taken.
            var uniqueDensityArray = density as double[] ?? density.ToArray();
            if (uniqueDensityArray.Count() == 1)
                this.Density = new MathTextBuilder().Append(Math.Round((uniqueDensityArray.First() * 1000), 0)).AppendUnit($@" kg/m").AppendUnitSuperscript("3").Build();
        }

        #endregion
    }
}
