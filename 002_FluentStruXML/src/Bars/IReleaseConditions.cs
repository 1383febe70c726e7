/*
 * Sets release values for three translations and three rotations at one bar end. Each setter takes
 * a nullable double and stays on this step, and Return goes back to the caller.
 */
using System;

namespace Fluent.StruXML.Bars
{
    public interface IReleaseConditions<out TBuilder>
    {
        IReleaseConditions<TBuilder> MotionX(Double? released);

        IReleaseConditions<TBuilder> MotionY(Double? released);

        IReleaseConditions<TBuilder> MotionZ(Double? released);

        IReleaseConditions<TBuilder> RotationX(Double? released);

        IReleaseConditions<TBuilder> RotationY(Double? released);

        IReleaseConditions<TBuilder> RotationZ(Double? released);


        TBuilder Return();
    }
}
