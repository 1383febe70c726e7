namespace Domain.DataTransferObject.Enums
{
    /// <summary>
    /// PREFAB_2024.05.29. - Strengths class for concrete.
    /// </summary>
    public enum StrengthClassesForConcreteEnum
    {
        /// <summary>
        /// C12/15.
        /// </summary>
        C12C15 = 1,
        
        /// <summary>
        /// C16/20.
        /// </summary>
        C16C20 = 2,
        
        /// <summary>
        /// C20/25.
        /// </summary>
        C20C25 = 3,
        
        /// <summary>
        /// C25/30.
        /// </summary>
        C25C30 = 4,
        
        /// <summary>
        /// C30/37.
        /// </summary>
        C30C37 = 5,
        
        /// <summary>
        /// C35/45.
        /// </summary>
        C35C45 = 6,
        
        /// <summary>
        /// C40/50.
        /// </summary>
        C40C50 = 7,
        
        /// <summary>
        /// C45/55.
        /// </summary>
        C45C55 = 8,
        
        /// <summary>
        /// C50/60.
        /// </summary>
        C50C60 = 9,
        
        /// <summary>
        /// C55/67.
        /// </summary>
        C55C67 = 10,
        
        /// <summary>
        /// C60/75.
        /// </summary>
        C60C75 = 11,
        
        /// <summary>
        /// C70/85.
        /// </summary>
        C70C85 = 12,
        
        /// <summary>
        /// C80/95.
        /// </summary>
        C80C95 = 13,
        
        /// <summary>
        /// C90/105.
        /// </summary>
        C90C105 = 14
    }
}
