namespace Domain.DataTransferObject.Enums
{
    /// <summary>
    /// None is 0 for an unset solution; values 4 and 5 go with the redistribution method.
    /// </summary>
    public enum SolutionEnum
    {
        None = 0,

        ElasticCompressionZones = 1,

        PlasticCompressionZones = 2,

        FullStructure = 3,

        /// <summary>
        /// Method: Based on FEM Design + PREFAB - Plastic (Redistribution)<br/>
        /// Type: Plastic Final/Storeywise
        /// </summary>
        PerStorey = 4,

        /// <summary>
        /// Method: Based on FEM Design + PREFAB - Plastic (Redistribution)<br/>
        /// Type: Optimized Hinge Node
        /// </summary>
        DirectConstantByElement = 5
    }
}
