/*
 * Model that links a load case to a load combination with a coefficient; it keeps its data in its
 * DTO base and copies four fields from a given DTO.
 */
using Domain.DataTransferObject.LoadCombination.LoadCase;

namespace Domain.Models.Dimension.LoadCombination.LoadCase {
    public class LoadCombinationLoadCase : LoadCombinationLoadCaseDto, ILoadCombinationLoadCase, IModel, IDto<LoadCombinationLoadCaseDto> {
        public LoadCombinationLoadCase() {
        }

        public LoadCombinationLoadCase(LoadCombinationLoadCaseDto dto) {
            Guid = dto.Guid;
            Coefficient = dto.Coefficient;
            LoadCase = dto.LoadCase;
            LoadCombination = dto.LoadCombination;
        }

        public LoadCombinationLoadCaseDto ConvertToDto() {
            // No copy is made: the returned DTO is this object itself.
            return this;
        }
    }
}
