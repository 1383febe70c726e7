/*
 * Enumerates three compression or tension behaviours, numbered from 1 upwards.
 */
namespace Fluent.StruXML.Bars
{
    public enum CompressionTensionEnum
    {
        Elastic = 1,
        Plastic = 2,
        Brittle = 3
      
    }
}
