/*
 * Handler signature taking the raising object and an
 * _ILineGroupEvents_OnGatherDigitsTerminatedEvent payload.
 */
namespace AxTAPIEXLib
{
    public delegate void _ILineGroupEvents_OnGatherDigitsTerminatedEventHandler(object sender, _ILineGroupEvents_OnGatherDigitsTerminatedEvent e);
}
