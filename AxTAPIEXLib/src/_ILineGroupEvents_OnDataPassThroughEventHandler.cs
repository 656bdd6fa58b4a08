/*
 * Handler signature taking the raising object and an _ILineGroupEvents_OnDataPassThroughEvent
 * payload.
 */
namespace AxTAPIEXLib
{
    public delegate void _ILineGroupEvents_OnDataPassThroughEventHandler(object sender, _ILineGroupEvents_OnDataPassThroughEvent e);
}
