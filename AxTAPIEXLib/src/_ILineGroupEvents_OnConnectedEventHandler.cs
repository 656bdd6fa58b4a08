namespace AxTAPIEXLib
{
    /// <summary>
    /// Handler signature taking the raising object and an _ILineGroupEvents_OnConnectedEvent
    /// payload.
    /// </summary>
    public delegate void _ILineGroupEvents_OnConnectedEventHandler(object sender, _ILineGroupEvents_OnConnectedEvent e);
}
