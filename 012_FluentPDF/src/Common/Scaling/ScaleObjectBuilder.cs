/*
 * Provides the fluent scaling options for one canvas object and stores each choice in a shared
 * Scaling record. Each option returns the facade, or an ObjectSize for size targets, so the chain
 * can continue. ScaleObject later asks Scaling for the resolved factor and applies it through the
 * canvas object's ScaleEverything.
 */
using System;
using FluentPDF.Canvas;
using FluentPDF.Common.Size;

namespace FluentPDF.Common.Scaling
{
    internal class ScaleObjectBuilder<TFacade> : IScaleObjectBuilder<TFacade>, IFluentInterface
    {
        private readonly TFacade facade;
        private readonly ICanvasObject canvasObject;

        internal Scaling<TFacade> Scaling;

        internal ScaleObjectBuilder(TFacade facade, ICanvasObject canvasObject)
        {
            this.facade = facade;
            this.canvasObject = canvasObject;
            Scaling = new Scaling<TFacade>(canvasObject);
        }

        public TFacade ExcludeFromGlobalScaling()
        {
            Scaling.ExcludeFromGlobalScaling = true;
            return facade;
        }

        public TFacade ScaleBy(double scalingFactor)
        {
            Scaling.ScalingFactor = scalingFactor;
            return facade;
        }

        public IHeightBuilder<IWidthBuilder<TFacade>> ScaleToSize()
        {
            // The assignment expression both stores the new ObjectSize and returns it, so the
            // caller's Height and Width calls fill the instance that Scaling reads later.
            return Scaling.ScaleToSize = new ObjectSize<TFacade>(facade);
        }

        public IHeightBuilder<IWidthBuilder<TFacade>> MaxSize()
        {
            return Scaling.MaxSize = new ObjectSize<TFacade>(facade);
        }

        public bool IsExcludedFromGlobalScaling()
        {
            return Scaling.ExcludeFromGlobalScaling;
        }

        /// <summary>
        /// Called from FluentDocument after validation to scale all objects. This is needed when all scalings must be performed before the first build.
        /// </summary>
        public void ScaleObject()
        {
            // A factor within 1e-6 of 1 is treated as no scaling, and the object is left
            // untouched.
            if (Math.Abs(Scaling.GetScaleFactor() - 1) < Math.Pow(10, -6))
            {
                return;
            }
            
            // The exclusion flag is held at false only for the ScaleEverything call and restored
            // afterwards, so the caller's setting is unchanged once scaling returns.
            var wasExcluded = Scaling.ExcludeFromGlobalScaling;
            Scaling.ExcludeFromGlobalScaling = false;
            canvasObject.ScaleEverything(Scaling.GetScaleFactor());
            Scaling.ExcludeFromGlobalScaling = wasExcluded;
        }
    }
}
