/*
 * Structure-file export choices: reactions, and edge-connection results for vertical shells or
 * other shells, each with a separate elevation or plane variant.
 */
namespace Domain.DataTransferObject.Enums
{
    /// <summary>
    /// Created: 2023.08.11 <br/>
    /// </summary>
    public enum ExportStruXMLEnum
    {
        Reactions = 1,
        VerticalShellsEdgeConnectionsResult = 2,
        VerticalShellsEdgeConnectionsResultElevation = 3,
        OtherShellsEdgeConnectionsResult = 4,
        OtherShellsEdgeConnectionsResultPlane = 5
    }
}
