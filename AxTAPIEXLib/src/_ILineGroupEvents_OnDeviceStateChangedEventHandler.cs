/*
 * Handler signature taking the raising object and an _ILineGroupEvents_OnDeviceStateChangedEvent
 * payload.
 */
namespace AxTAPIEXLib
{
    public delegate void _ILineGroupEvents_OnDeviceStateChangedEventHandler(object sender, _ILineGroupEvents_OnDeviceStateChangedEvent e);
}
