/*
 * Handler signature taking the raising object and an _ILineGroupEvents_OnCallerIDEvent payload.
 */
namespace AxTAPIEXLib
{
    public delegate void _ILineGroupEvents_OnCallerIDEventHandler(object sender, _ILineGroupEvents_OnCallerIDEvent e);
}
