/*
 * Writes x, y and z offsets into the start or end slot of a two-entry alignment list, then returns
 * to the calling builder T. Start or End chooses the slot by setting isStart, and Alignment writes
 * into that slot.
 */
using System.Collections.Generic;
using Fluent.StruXML.Bars.FictitiousBar;
using Fluent.StruXML.Common;
using PribeDex.Interop.StruXml.Data;

namespace Fluent.StruXML.Bars.Truss
{
    public  class PhysicalAlignment<T> : IPhysicalAlignment<T>, IEndPointAlignment<T>
    {
        readonly T builder;
        readonly List<Ecc_value_type> alignment;

        /// <summary>
        /// Defaults to false, so calling Alignment without Start or End writes the end slot, index
        /// 1.
        /// </summary>
        bool isStart;

        public PhysicalAlignment(T builder, List<Ecc_value_type> alignment)
        {
            this.builder = builder;
            this.alignment = alignment;
        }

        public IEndPointAlignment<T> Start()
        {
            isStart = true;
            return this;
        }

        public IEndPointAlignment<T> End()
        {
            isStart = false;
            return this;
        }

        public T Alignment(double x, double y, double z)
        {
            // Index 0 is the start and index 1 the end, so the list needs at least two entries;
            // TrussNotSpecificValues.PhysicalAlignment creates two.
            if (isStart)
            {
                alignment[0].X = x;
                alignment[0].Y = y;
                alignment[0].Z = z;
            }
            else
            {
                alignment[1].X = x;
                alignment[1].Y = y;
                alignment[1].Z = z;
            }

            return builder;
        }
    }
}
