/*
 * Handler signature taking the raising object and an _ILineGroupEvents_OnRecordTimeOutEvent
 * payload.
 */
namespace AxTAPIEXLib
{
    public delegate void _ILineGroupEvents_OnRecordTimeOutEventHandler(object sender, _ILineGroupEvents_OnRecordTimeOutEvent e);
}
