/*
 * Handler signature taking the raising object and an _ILineGroupEvents_OnMonitorMediaEvent
 * payload.
 */
namespace AxTAPIEXLib
{
    public delegate void _ILineGroupEvents_OnMonitorMediaEventHandler(object sender, _ILineGroupEvents_OnMonitorMediaEvent e);
}
