/*
 * Handler signature taking the raising object and an _ILineGroupEvents_OnEndCallEvent payload.
 */
namespace AxTAPIEXLib
{
    public delegate void _ILineGroupEvents_OnEndCallEventHandler(object sender, _ILineGroupEvents_OnEndCallEvent e);
}
