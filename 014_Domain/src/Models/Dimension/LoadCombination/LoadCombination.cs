/*
 * Load combination model that, unlike the load case models, holds its own properties and copies
 * every one of them both ways when converting from and to LoadCombinationDto. Setting Active to
 * false also sets Print to false. Setting it to true leaves Print alone. Helper methods group the
 * combination type into accident, ultimate and service sets, map it to a short code and a rank,
 * and derive a second Guid from Guid through GuidTransformer.HashGuid.
 */
using System;
using Common.StaticFunctions;
using Domain.DataTransferObject.LoadCombination;
using DataStructureDimension.Enums;

namespace Domain.Models.Dimension.LoadCombination {
    public class LoadCombination : ILoadCombination, IModel, IDto<LoadCombinationDto> {
        #region Public Properties
        public Guid Guid { get; set; }
        public int Number { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Property initializer, so both constructors start from Ultimate before any DTO value is
        /// applied.
        /// </summary>
        public LoadCombinationType LoadCombinationType { get; set; } = LoadCombinationType.Ultimate;
        private bool active;
        public bool Active {
            get {
                return active;
            }
            set {
                // Only the false case touches Print. For example, Active false forces Print false,
                // while Active true keeps whatever Print was.
                active = value;
                if(!active) Print = false;
            }
        }
        public bool Print { get; set; }
        #region DesignSettings
        public bool IsPlasticSolutionFound { get; set; }
        public bool Uplift { get; set; }
        public bool Plastic { get; set; }
        public bool Crack { get; set; }
        public bool SecondOrder { get; set; }
        public int ImpShape { get; set; }
        public int ConstructionStage { get; set; }
        public bool NonLinearSoil { get; set; }
        public int GroundWater { get; set; }
        #endregion

        #endregion
        #region Contructors
        public LoadCombination() {
            // A new combination starts printable but inactive, because the setter is not involved
            // and active keeps its default of false.
            Print = true;
        }

        public LoadCombination(LoadCombinationDto dto) {
            Guid = dto.Guid;
            Number = dto.Number;
            Name = dto.Name;
            LoadCombinationType = dto.LoadCombinationType;
            // Order matters here: Active is assigned before Print, so the DTO's Print value is
            // kept as given. If Active were assigned last with false, it would clear Print.
            Active = dto.Active;
            Print = dto.Print;
            
            #region DesignSettings
            IsPlasticSolutionFound = dto.IsPlasticSolutionFound;
            Uplift = dto.Uplift;
            Plastic = dto.Plastic;
            Crack = dto.Crack;
            SecondOrder = dto.SecondOrder;
            ImpShape = dto.ImpShape;
            ConstructionStage = dto.ConstructionStage;
            NonLinearSoil = dto.NonLinearSoil;
            GroundWater = dto.GroundWater;
            #endregion
        }
        #endregion

        #region Public Methods

        public bool IsTypeAccident() {
            // Both plain and seismic accident types count. Unknown matches none of the three group
            // checks.
            return LoadCombinationType == LoadCombinationType.Accident || LoadCombinationType == LoadCombinationType.AccidentSeismic;
        }

        public bool IsUltimate() {
            return LoadCombinationType == LoadCombinationType.Ultimate;
        }

        public bool IsService() {
            // The three service types are Characteristic, Frequent and QuasiPermanent. Ultimate
            // and both accident types return false.
            return LoadCombinationType == LoadCombinationType.Characteristic || LoadCombinationType == LoadCombinationType.Frequent || LoadCombinationType == LoadCombinationType.QuasiPermanent;
        }

        public string NameId() {
            // For example, Number 3 and Name "Dead" give "3 - Dead". A null Name formats as empty,
            // giving "3 - ".
            return string.Format("{0} - {1}", Number, Name);
        }

        public string LoadCombinationTypeFEMDesign() {
            // Unknown has no case here, so it falls to default and throws
            // ArgumentOutOfRangeException, as does any other unlisted value.
            switch (LoadCombinationType) {
                case LoadCombinationType.Characteristic:
                    return "Sc";
                case LoadCombinationType.Frequent:
                    return "Sf";
                case LoadCombinationType.QuasiPermanent:
                    return "Sq";
                case LoadCombinationType.Ultimate:
                    return "U";
                case LoadCombinationType.Accident:
                    return "Ua";
                case LoadCombinationType.AccidentSeismic:
                    return "Us";
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        public int GetOrderLoadCombinationType() {
            // Sorted ascending, these values put Unknown (-1) first, then Ultimate 1, Accident 2
            // and AccidentSeismic 3, then Characteristic 4, Frequent 5 and QuasiPermanent 6. Any
            // value not listed throws.
            switch (LoadCombinationType) {
                case LoadCombinationType.Unknown:
                    return -1;
                case LoadCombinationType.Characteristic:
                    return 4;
                case LoadCombinationType.Frequent:
                    return 5;
                case LoadCombinationType.QuasiPermanent:
                    return 6;
                case LoadCombinationType.Ultimate:
                    return 1;
                case LoadCombinationType.Accident:
                    return 2;
                case LoadCombinationType.AccidentSeismic:
                    return 3;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        public Guid ConvertToUniqueGuidReactionLoadCase() {
            // Returns a Guid computed from this combination's Guid by GuidTransformer.HashGuid
            // rather than the Guid itself.
            return GuidTransformer.HashGuid(Guid);
        }

        public LoadCombinationDto ConvertToDto() {
            // Unlike the load case models, this builds a new DTO, so later changes to this model's
            // properties do not reach it.
            return new LoadCombinationDto {
                Guid = Guid,
                Number = Number,
                Name = Name,
                LoadCombinationType = LoadCombinationType,
                Active = Active,
                Print = Print,
                IsPlasticSolutionFound = IsPlasticSolutionFound,
                Uplift = Uplift,
                Plastic = Plastic,
                Crack = Crack,
                SecondOrder = SecondOrder,
                ImpShape = ImpShape,
                ConstructionStage = ConstructionStage,
                NonLinearSoil = NonLinearSoil,
                GroundWater =GroundWater
            };
        }
        #endregion
    }
}
