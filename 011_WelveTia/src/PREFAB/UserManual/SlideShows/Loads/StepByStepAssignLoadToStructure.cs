/*
 * Describes, as a slide show, how to give a line load to structure elements. The language object
 * provides the localized text for each step. CreateViewModel builds four slides, each with one or
 * more third-level titles and then a screenshot, and the screenshots are numbered 1 to 4 in slide
 * order. In each nested chain, the image's Build returns to its slide, the slide's Build returns
 * to the slide-show builder, and the last Build closes the chain.
 */
using Common.Builders.SlideShow;
using Common.ViewModels.Pages;
using Domain.Language.StepByStepAssignLoadToStructure;

namespace PREFAB.UserManual.SlideShows.Loads
{
    public class StepByStepAssignLoadToStructure
    {
        /// <summary>
        /// Created in the constructor, so every view model from this instance uses the same text
        /// object.
        /// </summary>
        private readonly StepByStepAssignLoadToStructureLanguage stepAssignLoadToStructureLanguage;

        public StepByStepAssignLoadToStructure()
        {
            stepAssignLoadToStructureLanguage = new StepByStepAssignLoadToStructureLanguage();
        }

        /// <summary>
        /// The slides come out in this order: slide 1 has one title, slide 2 has two, slide 3 has
        /// three and slide 4 has one, and each slide then shows its image.
        /// </summary>
        internal SlideShowViewModel CreateViewModel()
        {
            var slideShowBuilder = new SlideShowBuilder();

            slideShowBuilder
                  .AddSlide()
                      .AddTitle3(stepAssignLoadToStructureLanguage.ClickOnLineload)
                      .AddImage()
                          .Width(-1)
                          .Height(-1)
                          .SetPath("/Resources/Images/UserManual/AssignLoadsToStructure/AssignLineloadsToElements1.PNG")
                      .Build()
                  .Build()


                  .AddSlide()
                      .AddTitle3(stepAssignLoadToStructureLanguage.ClickLineBySelection)
                      .AddTitle3(stepAssignLoadToStructureLanguage.RightClickLines)
                      .AddImage()
                          .Width(-1)
                          .Height(-1)
                          .SetPath("/Resources/Images/UserManual/AssignLoadsToStructure/AssignLineloadsToElements2.PNG")
                      .Build()
                  .Build()


                  .AddSlide()
                  .AddTitle3(stepAssignLoadToStructureLanguage.ClickAssignLoadToStructure)
                  .AddTitle3(stepAssignLoadToStructureLanguage.ClickAssignLoadsToStructure)
                  .AddTitle3(stepAssignLoadToStructureLanguage.ClickLoadAndElement)
                      .AddImage()
                          .Width(-1)
                          .Height(-1)
                          .SetPath("/Resources/Images/UserManual/AssignLoadsToStructure/AssignLineloadsToElements3.PNG")
                      .Build()
                  .Build()

                  .AddSlide()
                  .AddTitle3(stepAssignLoadToStructureLanguage.LoadChangesColor)
                      .AddImage()
                          .Width(-1)
                          .Height(-1)
                          .SetPath("/Resources/Images/UserManual/AssignLoadsToStructure/AssignLineloadsToElements4.PNG")
                      .Build()
                  .Build()

                  .Build();

            // The view model returned comes from this separate Build call on the same builder, not
            // from the value of the chain above.
            return slideShowBuilder.Build();
        }
    }
}
