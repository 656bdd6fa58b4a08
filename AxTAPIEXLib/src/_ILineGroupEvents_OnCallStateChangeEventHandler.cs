/*
 * Handler signature taking the raising object and an _ILineGroupEvents_OnCallStateChangeEvent
 * payload.
 */
namespace AxTAPIEXLib
{
    public delegate void _ILineGroupEvents_OnCallStateChangeEventHandler(object sender, _ILineGroupEvents_OnCallStateChangeEvent e);
}
