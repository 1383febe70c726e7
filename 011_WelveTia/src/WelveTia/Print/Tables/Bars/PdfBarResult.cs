/*
 * Immutable record of one bar result: a name, a location, a force, a moment, an element and a
 * placement value are set once in the constructor, and each has its own getter.
 */
using Domain.Models.Dimension.ElementDefinition;

namespace WelveTia.Print.Tables.Bars {
    internal class PdfBarResult {
        private readonly string barName;
        private readonly Common.Geometry.Point2D locationPoint2D;
        /// <summary>
        /// The force is stored as a Point2D, so its two components use the same type as the
        /// location.
        /// </summary>
        private readonly Common.Geometry.Point2D force;
        private readonly double moment;
        private readonly IElement element;
        private readonly double placement;

        /// <summary>
        /// Arguments are stored without validation, so a null name or element or any double value
        /// comes back unchanged from the getters.
        /// </summary>
        internal PdfBarResult(string barName, Common.Geometry.Point2D locationPoint2D, Common.Geometry.Point2D force,
            double moment, IElement element, double placement) {
            this.barName = barName;
            this.locationPoint2D = locationPoint2D;
            this.force = force;
            this.moment = moment;
            this.element = element;
            this.placement = placement;
        }

        internal string GetBarName() {
            return barName;
        }

        internal Common.Geometry.Point2D GetLocation() {
            return locationPoint2D;
        }

        internal Common.Geometry.Point2D GetForce() {
            return force;
        }

        internal double GetMoment() {
            return moment;
        }

        internal IElement GetElement() {
            return element;
        }

        internal double GetPlacement() {
            return placement;
        }
    }
}
