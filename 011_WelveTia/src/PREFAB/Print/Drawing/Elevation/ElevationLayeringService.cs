/*
 * Gives each layer of an elevation drawing its own z-index from one shared counter. Calculate
 * resets the counter to 0 and calls the layer methods in a fixed sequence; each method stores the
 * current counter and then increments it. The call order in Calculate, not the order of the
 * property declarations, sets the stacking: shells get 0 and dimension lines get 15, the last of
 * sixteen. Until Calculate runs, every property reads 0.
 */
namespace PREFAB.Print.Drawing.Elevation
{
    public class ElevationLayeringService
    {
        /// <summary>
        /// Shared by all the layer methods, and only meaningful during Calculate.
        /// </summary>
        private int counter;
        public int ShellsZIndex { get; private set; }
        public int CoversZIndex { get; private set; }
        public int BarsZIndex { get; private set; }
        public int RebarAnchorageZIndex { get; private set; }
        public int GridLinesZIndex { get; private set; }
        public int GridLinesCircleZIndex { get; private set; }
        public int StoreysZIndex { get; private set; }
        public int PointLoadsZIndex { get; private set; }
        public int LineLoadsZIndex { get; private set; }
        public int DimensionResultsZIndex { get; private set; }
        public int RebarAnchorageForcesZIndex { get; private set; }
        public int EdgeConnectionsZIndex { get; private set; }
        public int CoordinateSystemZIndex { get; private set; }
        public int DimensionLinesZIndex { get; private set; }
        public int ShellElementNamesZIndex { get; private set; }
        public int ValuesZIndex { get; private set; }

        public ElevationLayeringService()
        {
        }

        public void Calculate()
        {
            // The reset makes repeated calls produce the same indices instead of continuing upward
            // from 16.
            this.counter = 0;
            // Changing the order of these calls changes the relative stacking: Shells 0, Covers 1,
            // GridLines 2, GridLinesCircle 3, Storeys 4, EdgeConnections 5.
            this.Shells();
            this.Covers();
            this.GridLines();
            this.GridLinesCircle();
            this.Storeys();
            this.EdgeConnections();
            this.DimensionResults();
            this.RebarAnchorageForces();
            // Bars gets 8 here, after DimensionResults 6 and RebarAnchorageForces 7; LineLoads 9,
            // PointLoads 10 and Values 11 follow.
            this.Bars();
            this.LineLoads();
            this.PointLoads();
            this.Values();
            this.CoordinateSystem();
            this.ShellElementNames();
            // RebarAnchorage gets 14, well above Bars, even though its property is declared right
            // after BarsZIndex.
            this.RebarAnchorage();
            this.DimensionLines();
        }

        private void Shells()
        {
            // Every layer method repeats this pattern, storing the counter and then incrementing
            // it, so no two layers share an index.
            this.ShellsZIndex = this.counter;
            ++this.counter;
        }

        private void Covers()
        {
            this.CoversZIndex = this.counter;
            ++this.counter;
        }

        private void Bars()
        {
            this.BarsZIndex = this.counter;
            ++this.counter;
        }

        private void RebarAnchorage()
        {
            this.RebarAnchorageZIndex = this.counter;
            ++this.counter;
        }

        private void GridLines()
        {
            this.GridLinesZIndex = this.counter;
            ++this.counter;
        }

        private void GridLinesCircle()
        {
            this.GridLinesCircleZIndex = this.counter;
            ++this.counter;
        }

        private void Storeys()
        {
            this.StoreysZIndex = this.counter;
            ++this.counter;
        }

        private void PointLoads()
        {
            this.PointLoadsZIndex = this.counter;
            ++this.counter;
        }

        private void LineLoads()
        {
            this.LineLoadsZIndex = this.counter;
            ++this.counter;
        }

        private void DimensionResults()
        {
            this.DimensionResultsZIndex = this.counter;
            ++this.counter;
        }

        private void RebarAnchorageForces()
        {
            this.RebarAnchorageForcesZIndex = this.counter;
            ++this.counter;
        }

        private void EdgeConnections()
        {
            this.EdgeConnectionsZIndex = this.counter;
            ++this.counter;
        }

        private void CoordinateSystem()
        {
            this.CoordinateSystemZIndex = this.counter;
            ++this.counter;
        }

        private void DimensionLines()
        {
            this.DimensionLinesZIndex = this.counter;
            ++this.counter;
        }

        private void ShellElementNames()
        {
            this.ShellElementNamesZIndex = this.counter;
            ++this.counter;
        }

        private void Values()
        {
            this.ValuesZIndex = this.counter;
            ++this.counter;
        }
    }
}
