/*
 * Mutable holder for the options an image chain collects before rendering; the fields are
 * internal, so only this assembly sets them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace PribeDex.Eyeshot.ImageBuilder
{
  public class ImageSettings
  {
    internal double ImageWidth;
    internal double ImageHeight;
    internal string FileName = string.Empty;

    internal List<Guid> FadedElements { get; set; } = new List<Guid>();

    internal Color HighlightedElementsColor = Color.Empty;
    internal bool ColorHighlightedElements;

    internal double OpacitySecondaryElements;
    
    internal bool ColorBasedOnUtilization;
    
    /// <summary>
    /// Returns every field to its initial value; ImageBuilder.Width calls it to start each image
    /// afresh.
    /// </summary>
    public void Clear()
    {
      ImageWidth = 0;
      ImageHeight = 0;
      FileName = string.Empty;
      FadedElements.Clear();
      ColorHighlightedElements = false;
      HighlightedElementsColor = Color.Empty;
      OpacitySecondaryElements = 0;
      ColorBasedOnUtilization = false;
    }
  }
}
