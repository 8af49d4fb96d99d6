/*
 * Event data for a view event, holding only its event type.
 */
namespace Evrator.Lpr
{
    public struct LprViewEventArgs
    {
        public LprViewEventType EventType { get; set; }
    }
}
