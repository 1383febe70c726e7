/*
 * Builds one time estimate through a fixed call order. AddNewTimeEstimates creates the builder,
 * and a SetObjectSize overload records the size. SetIterations then creates and registers the
 * estimate, and ReadingMessage or AddNoDefaultMessage hands back the shared ProgressEstimation.
 * The builder writes straight into that ProgressEstimation's list, so no final build step is
 * needed.
 */
using System.Linq;
using System.Threading;
using Common.FileManagement;
using Common.InversionOfControl.Base;
using Common.Services;
using Common.Implementations.Document;
using Common.Language.Dialogs;

namespace Common.ViewModels.Dialogs.ProgressBox.Builders
{
    public class ProgressEstimationBuilder : IProgressObjectSizeBuilder , IProgressIterationsBuilder, IProgressReadingMessage
    {
        private readonly ProgressEstimation progressEstimation;
        private readonly string identifier;
        private long objectSize;
        private TimeEstimate estimate;
        /// <summary>
        /// Guards objectSize and estimate, which both the size thread and SetIterations touch.
        /// </summary>
        private readonly object sizeLock = new object();

        public ProgressEstimationBuilder(ProgressEstimation progressEstimation, string identifier)
        {
            this.progressEstimation = progressEstimation;
            this.identifier = identifier;
        }
        
        public IProgressIterationsBuilder SetObjectSize(long inputObjectSize)
        {
            objectSize = inputObjectSize;
            return this;
        }
        
        public IProgressIterationsBuilder SetObjectSize(object objectToFindSizeOf)
        {
            // Size is computed on a separate thread; it writes to the estimate, which is only
            // created in SetIterations, or is picked up there if computed before.
            var thread = new Thread(() => { Test(objectToFindSizeOf); });
            thread.Start();
            return this;
        }

        public IProgressReadingMessage SetIterations(int iterations)
        {
            lock (sizeLock)
            {
                // The estimate is created even for a negative or zero count, so ReadingMessage has
                // one to write to after any count.
                estimate = IoC.Get<TimeEstimate>();
                estimate.DefineEstimation(identifier, objectSize, iterations);
            }
            estimate.DialogMessageBuilder = progressEstimation.DialogMessageBuilder;
            if (iterations < 0)
            {
                IoC.Logger.Error($"Iteration is equal to {iterations} with name {identifier}");
                return this;
            }
            // An earlier estimate with the same identifier is dropped; with a count of 0, nothing
            // replaces it.
            if (progressEstimation.AllEstimations.Any(x => x.Identifier == identifier))
            {
                IoC.Logger.Error($"Duplicate identifier with name {identifier}");
                progressEstimation.AllEstimations.RemoveAll(x => x.Identifier == identifier);
            }
            // Only a positive count adds the estimate and marks the set as defined. The dialog
            // needs the set to be defined before it stops on finished estimates.
            if (iterations > 0)
            {
                progressEstimation.AllEstimations.Add(estimate);
                progressEstimation.IsDefined = true;
            }
            return this;
        }

        public IProgressEstimation ReadingMessage(string messageOnIterationStart)
        {
            estimate.StartIterationReadingMessage = messageOnIterationStart;
            return progressEstimation;
        }

        public IProgressEstimation AddNoDefaultMessage()
        {
            return progressEstimation;
        }

        private void Test(object objectToFindSizeOf)
        {
            var json = IoC.Get<IFileManager>().SerializeJson(objectToFindSizeOf);

            // The size is the UTF-16 byte count of the JSON, which is two bytes per character for
            // most text: a 50-character JSON string gives 100.
            var size = System.Text.Encoding.Unicode.GetByteCount(json); 
            lock (sizeLock)
            {
                objectSize = size;
                if (estimate != null)
                {
                    estimate.Size = objectSize;
                }
            }
        }
    }
}
