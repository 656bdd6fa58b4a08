/*
 * Handler signature taking the raising object and an _ILineGroupEvents_OnGenerateCompleteEvent
 * payload.
 */
namespace AxTAPIEXLib
{
    public delegate void _ILineGroupEvents_OnGenerateCompleteEventHandler(object sender, _ILineGroupEvents_OnGenerateCompleteEvent e);
}
