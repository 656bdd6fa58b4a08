/*
 * Handler signature taking the raising object and an _ILineGroupEvents_OnBusyEvent payload.
 */
namespace AxTAPIEXLib
{
    public delegate void _ILineGroupEvents_OnBusyEventHandler(object sender, _ILineGroupEvents_OnBusyEvent e);
}
