using Common.Builders.SlideShow.Interfaces;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Common.ViewModels.Base;

namespace Common.ViewModels.Pages
{
    /// <summary>
    /// View model used for slide show page
    /// </summary>
    public class SlideShowViewModel : BaseViewModel
    {
        /// <summary>
        /// All slides containing slide item builders
        /// </summary>
        public SlideShowViewModel(IEnumerable<IEnumerable<ISlideShowItemBuilder>> slides)
        {
            // Builders that return null are dropped, so a slide may end up with no items.
            foreach (var slideShowItemBuilders in slides)
            {
                Slides.Add(new SlideItems()
                {
                    Items = new ObservableCollection<ISlideShowItem>(
                        slideShowItemBuilders.Select(x=> x.Create()).Where(x => x != null))
                });
            }

            // No slides: no navigation keys need changing.
            if (!Slides.Any())
            {
                return;
            }

            // A single slide gets neither back nor forward key.
            if (Slides.Count < 2)
            {
                Slides.First().IsGoForwardKeyVisible = false;
                Slides.First().IsGoBackKeyVisible = false;
                return;
            }
            // With two or more slides only the first loses back and the last loses forward; middle
            // slides keep both from the SlideItems defaults.
            Slides.First().IsGoBackKeyVisible = false;
            Slides.Last().IsGoForwardKeyVisible = false;
        }
        /// <summary>
        /// All the slides containing slide items
        /// </summary>
        public SlideShowViewModel(IEnumerable<SlideItems> slides)
        {
            Slides = slides.ToList();

            if (!Slides.Any())
            {
                return;
            }

            // Items passed in may carry flags from an earlier show, so all keys are reset before
            // the ends are switched off again.
            Slides.ForEach(x => x.IsGoForwardKeyVisible = true);
            Slides.ForEach(x => x.IsGoBackKeyVisible = true);
            
            
            if (Slides.Count < 2)
            {
                Slides.First().IsGoForwardKeyVisible = false;
                Slides.First().IsGoBackKeyVisible = false;
                return;
            }
            Slides.First().IsGoBackKeyVisible = false;
            Slides.Last().IsGoForwardKeyVisible = false;
        }

        /// <summary>
        /// Never null by default, but the SlideItems constructor replaces it with a new list.
        /// </summary>
        private List<SlideItems> slides = new List<SlideItems>();
        /// <summary>
        /// What slides that exists
        /// </summary>
        public List<SlideItems> Slides
        {
            get => slides;
            set
            {
                // A reference comparison; changing items inside the same list raises no
                // notification.
                if (Equals(slides, value))
                {
                    return;
                }
                slides = value;
                OnPropertyChanged();
            }
        }
    }
    /// <summary>
    /// Alle items that are visible on a slide
    /// </summary> 
    public class SlideItems
    {
        /// <summary>
        /// All slide items that exists on a slide
        /// </summary>
        public ObservableCollection<ISlideShowItem> Items { get; set; }
        /// <summary>
        /// Internal id used to identify a slide item
        /// </summary>
        public System.Guid Guid = System.Guid.NewGuid();
        /// <summary>
        /// Can you go backwards on a slide
        /// </summary>
        public bool IsGoBackKeyVisible { get; set; } = true;
        /// <summary>
        /// Can you go forwards on a slide
        /// </summary>
        public bool IsGoForwardKeyVisible { get; set; } = true;
    }
}
