/*
 * Handler signature taking the raising object and an _ILineGroupEvents_OnDTMFEvent payload.
 */
namespace AxTAPIEXLib
{
    public delegate void _ILineGroupEvents_OnDTMFEventHandler(object sender, _ILineGroupEvents_OnDTMFEvent e);
}
