/*
 * Delegate for property-change notifications that takes only the event arguments, with no sender.
 */
namespace DRAVEVIO.PCM.Tools.IEDUM.BusinessObjects
{
    public delegate void PropertyValueChangedEventHandler(PropertyValueChangedEventArgs args);
}
