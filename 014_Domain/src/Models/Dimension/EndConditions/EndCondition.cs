/*
 * Holds the six motion and rotation conditions of one element end, and builds them from a DTO or
 * copies them. A null DTO leaves all six properties null because of the null-conditional reads.
 * DeepCopy builds a new object from the six values, and ShallowCopy uses MemberwiseClone.
 */
namespace Domain.Models.Dimension.EndConditions
{
    public class EndCondition : Domain.DataTransferObject.EndConditions.EndConditionDto,IEndCondition
    {
       
        public EndCondition()
        {
        }
        public EndCondition(Domain.DataTransferObject.EndConditions.EndConditionDto dtoStartEndCondition)
        {
            MotionX = dtoStartEndCondition?.MotionX;
            MotionY = dtoStartEndCondition?.MotionY;
            MotionZ = dtoStartEndCondition?.MotionZ;
            RotationX = dtoStartEndCondition?.RotationX;
            RotationY = dtoStartEndCondition?.RotationY;
            RotationZ = dtoStartEndCondition?.RotationZ;
        }

        public IEndCondition DeepCopy()
        {
            return new EndCondition
            {
                MotionX = MotionX,
                MotionY = MotionY,
                MotionZ = MotionZ,
                RotationX = RotationX,
                RotationY = RotationY,
                RotationZ = RotationZ,
            };
        }

        public IEndCondition ShallowCopy()
        {
            return (IEndCondition)MemberwiseClone();
        }
    }
}
