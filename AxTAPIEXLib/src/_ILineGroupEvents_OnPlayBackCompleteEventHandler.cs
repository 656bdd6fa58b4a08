/*
 * Handler signature taking the raising object and an _ILineGroupEvents_OnPlayBackCompleteEvent
 * payload.
 */
namespace AxTAPIEXLib
{
    public delegate void _ILineGroupEvents_OnPlayBackCompleteEventHandler(object sender, _ILineGroupEvents_OnPlayBackCompleteEvent e);
}
