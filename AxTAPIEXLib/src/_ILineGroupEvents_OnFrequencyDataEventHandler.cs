/*
 * Handler signature taking the raising object and an _ILineGroupEvents_OnFrequencyDataEvent
 * payload.
 */
namespace AxTAPIEXLib
{
    public delegate void _ILineGroupEvents_OnFrequencyDataEventHandler(object sender, _ILineGroupEvents_OnFrequencyDataEvent e);
}
