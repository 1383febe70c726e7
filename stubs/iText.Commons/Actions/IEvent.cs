// Stand-in for iText.Commons (not served by any registry here): the event marker 008 calls.
namespace iText.Commons.Actions {
    /// <summary>Marks an object that can be passed to the event manager.</summary>
    public interface IEvent {
    }
}
