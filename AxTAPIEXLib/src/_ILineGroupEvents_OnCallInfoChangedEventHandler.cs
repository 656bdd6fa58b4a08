/*
 * Handler signature taking the raising object and an _ILineGroupEvents_OnCallInfoChangedEvent
 * payload.
 */
namespace AxTAPIEXLib
{
    public delegate void _ILineGroupEvents_OnCallInfoChangedEventHandler(object sender, _ILineGroupEvents_OnCallInfoChangedEvent e);
}
