/*
 * Spreadsheet export choices: shell geometry or shell edge-connection results.
 */
namespace Domain.DataTransferObject.Enums
{
    /// <summary>
    /// Created: 2023.06.22 <br/>
    /// </summary>
    public enum ExportExcelEnum
    {
        ShellGeometry = 1,
        ShellsEdgeConnectionsResult = 2
    }
}
