/*
 * Collects end release settings for a fictitious bar as Connectivity_type entries appended to a
 * shared list. For each StartRelease or EndRelease call, EndConditionBuilder hands out a
 * ReleaseConditionBuilder. That builder fills one fresh Connectivity_type through its Motion and
 * Rotation methods and appends it to the list only when its Return is called, then gives control
 * back. Return on EndConditionBuilder goes back to the fictitious bar builder it was made with.
 */
using System.Collections.Generic;
using Fluent.StruXML.Bars.FictitiousBar;
using PribeDex.Interop.StruXml.Data;

namespace Fluent.StruXML.Bars
{
    public class EndConditionBuilder : IEndConditions<IFictitiousBarBuilder>
    {
        readonly  IFictitiousBarBuilder bar;
        readonly List<Connectivity_type> connectivity;

        public EndConditionBuilder(IFictitiousBarBuilder bar, List<Connectivity_type> connectivity)
        {
            this.bar = bar;
            this.connectivity = connectivity;
        }

        public IReleaseConditions<IEndConditions<IFictitiousBarBuilder>> StartRelease()
        {
            return new ReleaseConditionBuilder(this, connectivity);
        }

        /// <summary>
        /// Creates the same kind of builder over the same list as StartRelease, so start and end
        /// entries differ only in the order in which their Return calls append them.
        /// </summary>
        public IReleaseConditions<IEndConditions<IFictitiousBarBuilder>> EndRelease()
        {
            return new ReleaseConditionBuilder(this, connectivity);
        }

        public IFictitiousBarBuilder Return()
        {
            return bar;
        }
    }

    public class ReleaseConditionBuilder : IReleaseConditions<IEndConditions<IFictitiousBarBuilder>>
    {
        readonly EndConditionBuilder endConditionBuilder;
        readonly List<Connectivity_type> connectivity;
        readonly Connectivity_type connectivityType;

        public ReleaseConditionBuilder(EndConditionBuilder endConditionBuilder, List<Connectivity_type> connectivity)
        {
            this.endConditionBuilder = endConditionBuilder;
            this.connectivity = connectivity;
            // Each release builder owns one new entry. Setting the same axis twice overwrites the
            // earlier value, and nothing reaches the list until Return is called.
            connectivityType = new Connectivity_type();
        }

        public IReleaseConditions<IEndConditions<IFictitiousBarBuilder>> MotionX(double? released)
        {
            // A null argument sets the flag to true and the release value to 0.0. A value such as
            // 2.5 sets the flag to false and stores 2.5. The other five axis methods follow the
            // same rule.
            connectivityType.M_x = released == null;
            connectivityType.M_x_release = released ?? 0.0;

            return this;
        }

        public IReleaseConditions<IEndConditions<IFictitiousBarBuilder>> MotionY(double? released)
        {
            connectivityType.M_y = released == null;
            connectivityType.M_y_release = released ?? 0.0;

            return this;
        }

        public IReleaseConditions<IEndConditions<IFictitiousBarBuilder>> MotionZ(double? released)
        {
            connectivityType.M_z = released == null;
            connectivityType.M_z_release = released ?? 0.0;

            return this;
        }

        public IReleaseConditions<IEndConditions<IFictitiousBarBuilder>> RotationX(double? released)
        {
            connectivityType.R_x = released == null;
            connectivityType.R_x_release = released ?? 0.0;

            return this;
        }

        public IReleaseConditions<IEndConditions<IFictitiousBarBuilder>> RotationY(double? released)
        {
            connectivityType.R_y = released == null;
            connectivityType.R_y_release = released ?? 0.0;

            return this;
        }

        public IReleaseConditions<IEndConditions<IFictitiousBarBuilder>> RotationZ(double? released)
        {
            connectivityType.R_z = released == null;
            connectivityType.R_z_release = released ?? 0.0;

            return this;
        }
        
        public IEndConditions<IFictitiousBarBuilder> Return()
        {
            // Calling Return twice adds the same object twice; never calling it leaves the list
            // unchanged.
            connectivity.Add(connectivityType);
            return endConditionBuilder;
        }
    }

    
}
