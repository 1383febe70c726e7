using System;

namespace Domain.DataTransferObject.Storey
{
    /// <summary>
    /// A building level as stored in the project file.
    /// </summary>
    public class StoreyDto
    {
        public Guid Guid { get; set; }
        public string Name { get; set; }
        public double Height { get; set; }
    }
}
