/*
 * Load case model whose DTO base class holds its data; the DTO constructor copies five fields from
 * the given DTO.
 */
using Domain.DataTransferObject.LoadCase;

namespace Domain.Models.Dimension.LoadCase {
    public class LoadCase : LoadCaseDto, ILoadCase, IModel, IDto<LoadCaseDto> {
        public LoadCase() {
        }

        public LoadCase(LoadCaseDto dto) {
            Guid = dto.Guid;
            Name = dto.Name;
            DurationClass = dto.DurationClass;
            SelfWeight = dto.SelfWeight;
            LoadCaseType = dto.LoadCaseType;
        }

        public LoadCaseDto ConvertToDto() {
            // Returns this same instance, not a copy, so changes to the DTO change the model.
            return this;
        }
    }
}
