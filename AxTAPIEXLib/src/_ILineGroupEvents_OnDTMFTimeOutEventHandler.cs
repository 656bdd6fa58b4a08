/*
 * Handler signature taking the raising object and an _ILineGroupEvents_OnDTMFTimeOutEvent payload.
 */
namespace AxTAPIEXLib
{
    public delegate void _ILineGroupEvents_OnDTMFTimeOutEventHandler(object sender, _ILineGroupEvents_OnDTMFTimeOutEvent e);
}
