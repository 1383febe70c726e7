// Stand-in for iText.Commons (not served by any registry here): the event handler 008 implements.
namespace iText.Commons.Actions {
    /// <summary>Receives every event passed to the event manager while it is registered.</summary>
    public interface IEventHandler {
        void OnEvent(IEvent @event);
    }
}
