namespace PREFAB.Print.Tables.EdgeConnections {
    using Domain.Models.Dimension.EdgeConnection;


    public class EdgeConnectionTableInformation {
        public IEdgeConnection EdgeConnection { get; set; }

        public string Color { get; set; }

        /// <summary>
        /// Horizontal, vertical and other use counts shown in the last three columns.
        /// </summary>
        public Count Counts { get; set; }
    }


}
