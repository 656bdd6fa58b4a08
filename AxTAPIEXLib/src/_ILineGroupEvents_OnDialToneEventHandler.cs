/*
 * Handler signature taking the raising object and an _ILineGroupEvents_OnDialToneEvent payload.
 */
namespace AxTAPIEXLib
{
    public delegate void _ILineGroupEvents_OnDialToneEventHandler(object sender, _ILineGroupEvents_OnDialToneEvent e);
}
