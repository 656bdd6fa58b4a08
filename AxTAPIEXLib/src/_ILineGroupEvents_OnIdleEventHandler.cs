/*
 * Handler signature taking the raising object and an _ILineGroupEvents_OnIdleEvent payload.
 */
namespace AxTAPIEXLib
{
    public delegate void _ILineGroupEvents_OnIdleEventHandler(object sender, _ILineGroupEvents_OnIdleEvent e);
}
