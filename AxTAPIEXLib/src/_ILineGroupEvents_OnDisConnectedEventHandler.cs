/*
 * Handler signature taking the raising object and an _ILineGroupEvents_OnDisConnectedEvent
 * payload.
 */
namespace AxTAPIEXLib
{
    public delegate void _ILineGroupEvents_OnDisConnectedEventHandler(object sender, _ILineGroupEvents_OnDisConnectedEvent e);
}
