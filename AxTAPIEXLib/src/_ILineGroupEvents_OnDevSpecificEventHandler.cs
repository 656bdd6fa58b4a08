/*
 * Handler signature taking the raising object and an _ILineGroupEvents_OnDevSpecificEvent payload.
 */
namespace AxTAPIEXLib
{
    public delegate void _ILineGroupEvents_OnDevSpecificEventHandler(object sender, _ILineGroupEvents_OnDevSpecificEvent e);
}
