/*
 * Storey identifier with its elevation, kept in the model builder data.
 */
namespace PribeDex.Eyeshot.ModelBuilderData
{
  public class Floor
  {
    #region Properties

    public string FloorId { get; set; }

    public double FloorElevation { get; set; }

    #endregion
  }
}
