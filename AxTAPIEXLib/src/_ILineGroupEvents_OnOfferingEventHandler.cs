/*
 * Handler signature taking the raising object and an _ILineGroupEvents_OnOfferingEvent payload.
 */
namespace AxTAPIEXLib
{
    public delegate void _ILineGroupEvents_OnOfferingEventHandler(object sender, _ILineGroupEvents_OnOfferingEvent e);
}
