/*
 * Generates the 3D model on a background worker and then loads the result into a PrefabViewport.
 * DoWork loads the model data, runs ModelBuilder.GenerateModelParallel with progress reporting,
 * and stores ModelBuilderResult. On an exception it logs the error and shows a message box through
 * the UI dispatcher, leaving the result null. WorkCompleted groups block references by element
 * name, sorts them into faded or highlighted sets according to ImageSettings, and fills the
 * viewport on the dispatcher. When not refreshing it also sets the first view and may save a PNG
 * preview after SetSave; on that preview path WorkFinished is not raised.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows;
using Common.Builders.Image;
using Common.ExtensionMethods;
using Common.InversionOfControl.Base;
using Common.Language.Default;
using Common.ViewModels.Dialogs.MessageBox;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Graphics;
using Domain.Language.EyeshotPage;
using Domain.Models.Dimension;
using Domain.Models.Dimension.Mark;
using Domain.Print;
using Domain.Services.Element;
using PribeDex.Eyeshot.ModelBuilderData;
using PribeDex.Eyeshot.ViewModels;
using Image = System.Drawing.Image;
using Size = System.Drawing.Size;

namespace PribeDex.Eyeshot.ViewPort
{
    public class ModelBuilderWorker : WorkUnit
    {
        private readonly EyeshotPageLanguage language = new EyeshotPageLanguage();
        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();
        private readonly Helpers.ModelBuilderLoadModel modelBuilderLoadModel;
        private readonly EyeshotViewModel eyeshotViewModel;

        public string ProjectManagerAppDataPath { get; }
        /// <summary>
        /// When true, WorkCompleted leaves the current view, zoom and background as they are and
        /// only reloads the model.
        /// </summary>
        public bool IsRefresh { get; }
        public bool IsBackgroundGradientVisible { get; set; }
        /// <summary>
        /// Optional; null or empty means nothing is hidden after loading.
        /// </summary>
        public List<Guid> HiddenIds { get; }

        /// <summary>
        /// Stays null if DoWork threw; UpdateModel then leaves the viewport cleared and empty.
        /// </summary>
        public ModelBuilderResult ModelBuilderResult { get; private set; }

        /// <summary>
        /// Per element, all block references that belong to it; these get highlight or utilisation
        /// colours. The faded map below has the same shape, and an element lands in only one of the
        /// two.
        /// </summary>
        private readonly Dictionary<IElementDefinition<IElementMark>, IEnumerable<BlockReference>> highlightedBlockReferences
            = new Dictionary<IElementDefinition<IElementMark>, IEnumerable<BlockReference>>();

        private readonly Dictionary<IElementDefinition<IElementMark>, IEnumerable<BlockReference>> fadedBlockReferences
            = new Dictionary<IElementDefinition<IElementMark>, IEnumerable<BlockReference>>();

        public ModelBuilderWorker(string projectManagerAppDataPath, Helpers.ModelBuilderLoadModel modelBuilderLoadModel, EyeshotViewModel eyeshotViewModel, bool isRefresh, List<Guid> hiddenIds = null)
        {
            ProjectManagerAppDataPath = projectManagerAppDataPath;
            this.modelBuilderLoadModel = modelBuilderLoadModel;
            this.eyeshotViewModel = eyeshotViewModel;
            IsRefresh = isRefresh;
            IsBackgroundGradientVisible = true;
            HiddenIds = hiddenIds;
        }

        protected override void DoWork(BackgroundWorker worker, DoWorkEventArgs doWorkEventArgs)
        {
            try
            {
                // Progress starts at 0 and 30 here; ModelBuilder then reports its own steps on the
                // same 0–100 scale through the callback.
                UpdateProgress(0, 100, language.LoadingData, worker);

                var modelBuilderData = modelBuilderLoadModel.LoadModel();

                UpdateProgress(30, 100, language.ProcessingData, worker);

                var modelBuilder = new ModelBuilder(modelBuilderLoadModel.UnitOfWork, modelBuilderData, (() => false),
                    (step, text, forceUpdate) => { UpdateProgress(step, 100, text, worker, forceUpdate); });
                ModelBuilderResult = modelBuilder?.GenerateModelParallel();
            }
            catch (Exception e)
            {
                // Logging and the message box run through the application dispatcher on the UI
                // thread, because DoWork runs on the background worker.
                System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    IoC.Logger.Error(language.ErrorGenerating3DConstruction, e);

                    var messageBoxDialogViewModel = new MessageBoxDialogViewModel
                        {Title = language.ErrorGenerating3DConstruction, CancelText = defaultLanguage.Ok.UppercaseFirst()};

                    messageBoxDialogViewModel.MessageStringBuilder.Append(e.Message);
                    IoC.UI.ShowMessageThreadSafe(messageBoxDialogViewModel);
                }));
            }
        }

        protected override void WorkCompleted(ViewportLayout viewportLayout)
        {
            // Any other layout type is ignored completely, including the WorkFinished event.
            if (viewportLayout is not PrefabViewport prefabViewport)
            {
                return;
            }

            // Cleared on every completion so entries from an earlier run cannot be coloured again.
            fadedBlockReferences.Clear();
            highlightedBlockReferences.Clear();

            if (ModelBuilderResult != null &&
                (eyeshotViewModel.ImageSettings.ColorHighlightedElements || eyeshotViewModel.ImageSettings.ColorBasedOnUtilization))
            {
                // Each reference is stored under its element name and, when different, also under
                // its full block name. Example: "B1_2" goes under "B1" and "B1_2", so a lookup of
                // "B1" returns every part of that element. A mark that itself contains "_" is also
                // split here: "C_3" is stored under "C" and "C_3".
                var blockReferencesDictionary = new Dictionary<string, List<PrefabBlockReference>>();
                foreach (var blockReference in ModelBuilderResult.BlockReferences)
                {
                    var elementName = GetElementName(blockReference);
                    if (!blockReferencesDictionary.TryGetValue(elementName, out var elementReferences))
                    {
                        elementReferences = new List<PrefabBlockReference>();
                        blockReferencesDictionary[elementName] = elementReferences;
                    }

                    elementReferences.Add(blockReference);

                    if (elementName != blockReference.BlockName)
                    {
                        if (!blockReferencesDictionary.TryGetValue(blockReference.BlockName, out var blockNameReferences))
                        {
                            blockNameReferences = new List<PrefabBlockReference>();
                            blockReferencesDictionary[blockReference.BlockName] = blockNameReferences;
                        }

                        blockNameReferences.Add(blockReference);
                    }
                }

                // Elements with no matching block name are skipped. Membership in FadedElements,
                // checked by Guid, decides the bucket.
                foreach (var elementJoinedMark in eyeshotViewModel.ElementJoinedMarkService.GetAllElements())
                {
                    if (blockReferencesDictionary.TryGetValue(elementJoinedMark.Element.Name, out var blockReference))
                    {
                        if (eyeshotViewModel.ImageSettings.FadedElements.Contains(elementJoinedMark.Element.Guid))
                        {
                            fadedBlockReferences.Add(elementJoinedMark, blockReference);
                        }
                        else
                        {
                            highlightedBlockReferences.Add(elementJoinedMark, blockReference);
                        }
                    }
                }
            }

            // A viewport disposed while the work ran gets nothing and raises no WorkFinished.
            if (prefabViewport.IsDisposed)
            {
                return;
            }

            // The control handle is created first so the viewport can be filled and rendered even
            // when it has not been shown yet.
            if (!prefabViewport.IsHandleCreated)
            {
                prefabViewport.CreateControl();
            }

            UpdateModel(prefabViewport);

            if (!IsRefresh)
            {
                // The first load sets a trimetric fitted view, hides the coordinate icon and
                // switches to an all-white background. A preview saved just below captures that
                // state.
                prefabViewport.SetView(viewType.Trimetric);
                prefabViewport.ZoomFit();

                prefabViewport.CoordinateSystemIcon.Visible = false;
                prefabViewport.SwapBackgroundSettings(prefabViewport.AllWhiteBackgroundSettings);
                prefabViewport.Invalidate();

                // When SetSave was called and printing is active, the preview is saved and the
                // method returns early. The icon and white background are then left in place, and
                // WorkFinished is not raised; IsImageBuild reports completion instead.
                if (saveImage && IoC.Get<IPrinter>().IsPrinting())
                {
                    SavePreviewPicture(prefabViewport);
                    return;
                }
                else
                {
                    // Normal path: restore the icon, restore the original background only if the
                    // gradient is wanted, and reset clipping planes.
                    prefabViewport.CoordinateSystemIcon.Visible = true;
                    if (IsBackgroundGradientVisible)
                    {
                        prefabViewport.SwapBackgroundSettings(prefabViewport.OriginalBackgroundSettings);
                    }

                    prefabViewport.ResetClippingPlanes();
                    prefabViewport.Invalidate();
                }
            }

            WorkFinished?.Invoke(this);
        }

        /// <summary>
        /// Switches to a solid background with no shadows and renders at 1080 × 800; a multiplier
        /// of 1 keeps that size. A file is written only when ImageSettings.FileName is set, yet the
        /// completion flags are updated either way.
        /// </summary>
        public void SavePreviewPicture(PrefabViewport prefabViewport)
        {
            IoC.Logger.Info("Save image");

            prefabViewport.Background.StyleMode = backgroundStyleType.Solid;

            const double imageResolutionMultiplier = 1;

            prefabViewport.Shaded.ShadowMode = shadowType.None;
            prefabViewport.Rendered.ShadowMode = shadowType.None;

            if (!eyeshotViewModel.ImageSettings.FileName.IsNullOrEmpty())
            {
                // The using declaration disposes the bitmap at the end of the if block, after
                // SaveImage has used it.
                using var bitmap = new Bitmap(prefabViewport.RenderToBitmap(new Size((int) (1080 * imageResolutionMultiplier), (int) (800 * imageResolutionMultiplier))), 1080, 800);
                var filePath = System.IO.Path.Combine(ProjectManagerAppDataPath, eyeshotViewModel.ImageSettings.FileName);

                Common.Builders.Image.ImageBuilder.SaveImage()
                    .SetImage(bitmap)
                    .Png()
                    .SetPath(filePath);
            }

            IoC.Logger.Info("Image build");
            isImageBuild = true;
            saveImage = false;
        }

        public bool IsImageBuild()
        {
            return isImageBuild;
        }

        /// <summary>
        /// Runs on the UI dispatcher. Layout and updates are suspended so the many additions render
        /// once, and finally resumes them even after an early return or an exception.
        /// </summary>
        private void UpdateModel(PrefabViewport prefabViewport)
        {
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                prefabViewport.SuspendLayout();
                prefabViewport.SuspendUpdate();

                try
                {
                    // Cleared before the null check, so a failed generation leaves an empty
                    // viewport rather than the previous model.
                    prefabViewport.Clear();

                    if (ModelBuilderResult == null)
                    {
                        return;
                    }

                    foreach (var material in ModelBuilderResult.Materials)
                    {
                        prefabViewport.Materials.Add(material);
                    }

                    // Colours are changed on the block references before they are added to the
                    // viewport. Fading runs first; the two sets come from separate if/else
                    // branches per element.
                    FadeElements();
                    ColorElements();

                    foreach (var block in ModelBuilderResult.Blocks)
                    {
                        prefabViewport.Blocks.Add(block);
                    }

                    prefabViewport.AddImpactEntity(ModelBuilderResult.BlockReferences);
                    prefabViewport.AddFloorEntity(ModelBuilderResult.FloorsBlockReferences);
                    prefabViewport.AddGridLinesEntities(ModelBuilderResult.GridLinesBlockReferences);
                    prefabViewport.AddTextTags(ModelBuilderResult.Tags);

                    if (!HiddenIds.IsNullOrEmpty())
                    {
                        prefabViewport.HideById(HiddenIds, true);
                    }
                }
                catch (Exception e)
                {
                    IoC.Logger.Error(language.ErrorGenerating3DConstruction, e);
                }
                finally
                {
                    prefabViewport.SuspendUpdate(false);
                    prefabViewport.ResumeLayout();
                }
            }));
        }

        /// <summary>
        /// Only the alpha channel changes and RGB is kept. Alpha is Math.Round(opacity × 255); for
        /// example, 0.4 gives 102.
        /// </summary>
        private void FadeElements()
        {
            var blockReferences = fadedBlockReferences.SelectMany(fadedBlockReference => fadedBlockReference.Value);
            foreach (var blockReference in blockReferences)
            {
                blockReference.Color = Color.FromArgb((int) Math.Round(eyeshotViewModel.ImageSettings.OpacitySecondaryElements * 255), blockReference.Color.R,
                    blockReference.Color.G, blockReference.Color.B);
            }
        }

        private void ColorElements()
        {
            if (!eyeshotViewModel.ImageSettings.ColorHighlightedElements && !eyeshotViewModel.ImageSettings.ColorBasedOnUtilization)
            {
                return;
            }

            // A 1 × 1 render context created only to pass to SetLineWeight below.
            var renderContext = new D3DRenderContextWF(new Size(1, 1), new ControlData());

            foreach (var highlightedBlockReference in highlightedBlockReferences)
            {
                // A highlight colour takes precedence over utilisation. Utilisation colouring
                // applies only to vertical bracings and columns: above 1 (over capacity) they turn
                // dark red, otherwise green. Other types keep their colour. (Vertical bracings are trusses.)
                var blockReferences = highlightedBlockReference.Value.ToList();
                if (eyeshotViewModel.ImageSettings.ColorHighlightedElements)
                {
                    blockReferences.ForEach(x => x.Color = eyeshotViewModel.ImageSettings.HighlightedElementsColor);
                }
                else if (eyeshotViewModel.ImageSettings.ColorBasedOnUtilization)
                {
                    if (highlightedBlockReference.Key.Mark.Type == Domain.DataTransferObject.Enums.ElementType.Truss ||
                        highlightedBlockReference.Key.Mark.Type == Domain.DataTransferObject.Enums.ElementType.Column)
                    {
                        // Example: a maximum utilisation of 1.05 gives DarkRed, while exactly 1
                        // gives Green.
                        var elementGuid = highlightedBlockReference.Key.Element.Guid;
                        var maximumUtilizationValue =
                            eyeshotViewModel.DesignEdgeConnectionCapacityUtilizationManager.GetMaximumElementUtilization(elementGuid);

                        blockReferences.ForEach(x => x.Color = maximumUtilizationValue > 1 ? Color.DarkRed : Color.Green);
                    }
                }

                // Applies to every highlighted reference, including types whose colour was left
                // unchanged. byEntity makes the entity's own Color, set above, the one that is
                // displayed.
                foreach (var blockReference in blockReferences)
                {
                    Entity entity = blockReference;
                    entity.SetLineWeight(renderContext, 0.1f);
                    entity.LineWeight = 0.1f;
                    entity.ColorMethod = colorMethodType.byEntity;
                }
            }
        }

        /// <summary>
        /// Strips the last "_" suffix: "B1_2" becomes "B1", while "B1" has no underscore and comes
        /// back unchanged.
        /// </summary>
        private static string GetElementName(BlockReference blockReference)
        {
            var lastIndex = blockReference.BlockName.LastIndexOf('_');
            if (lastIndex == -1)
            {
                return blockReference.BlockName;
            }

            return blockReference.BlockName.Substring(0, lastIndex);
        }

        private bool isImageBuild;
        private bool saveImage;

        /// <summary>
        /// Arms one preview save for the next WorkCompleted and clears the finished flag until
        /// SavePreviewPicture runs.
        /// </summary>
        public void SetSave()
        {
            isImageBuild = false;
            saveImage = true;
        }

        public delegate void WorkFinishedEventHandler(object sender);

        /// <summary>
        /// Raised at the end of WorkCompleted, except on the early returns for a wrong layout type,
        /// a disposed viewport and a preview save.
        /// </summary>
        public event WorkFinishedEventHandler WorkFinished;
    }
}
