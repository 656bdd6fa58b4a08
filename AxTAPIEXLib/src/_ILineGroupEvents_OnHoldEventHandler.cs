/*
 * Handler signature taking the raising object and an _ILineGroupEvents_OnHoldEvent payload.
 */
namespace AxTAPIEXLib
{
    public delegate void _ILineGroupEvents_OnHoldEventHandler(object sender, _ILineGroupEvents_OnHoldEvent e);
}
