/*
 * Handler signature taking the raising object and an _ILineGroupEvents_OnFrequencyDetectedEvent
 * payload.
 */
namespace AxTAPIEXLib
{
    public delegate void _ILineGroupEvents_OnFrequencyDetectedEventHandler(object sender, _ILineGroupEvents_OnFrequencyDetectedEvent e);
}
