/*
 * Handler signature taking the raising object and an _ILineGroupEvents_OnDevSpecificFeatureEvent
 * payload.
 */
namespace AxTAPIEXLib
{
    public delegate void _ILineGroupEvents_OnDevSpecificFeatureEventHandler(object sender, _ILineGroupEvents_OnDevSpecificFeatureEvent e);
}
