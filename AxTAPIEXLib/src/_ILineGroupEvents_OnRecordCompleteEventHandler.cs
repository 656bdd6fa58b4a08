/*
 * Handler signature taking the raising object and an _ILineGroupEvents_OnRecordCompleteEvent
 * payload.
 */
namespace AxTAPIEXLib
{
    public delegate void _ILineGroupEvents_OnRecordCompleteEventHandler(object sender, _ILineGroupEvents_OnRecordCompleteEvent e);
}
