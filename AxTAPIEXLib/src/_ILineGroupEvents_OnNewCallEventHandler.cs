/*
 * Handler signature taking the raising object and an _ILineGroupEvents_OnNewCallEvent payload.
 */
namespace AxTAPIEXLib
{
    public delegate void _ILineGroupEvents_OnNewCallEventHandler(object sender, _ILineGroupEvents_OnNewCallEvent e);
}
