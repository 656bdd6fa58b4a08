/*
 * Pairs a call with its connected mode; the constructor assigns both to public fields without
 * validation, so any enum value, including one outside the declared members, is kept.
 */
namespace AxTAPIEXLib
{
    /// <summary>
    /// An event of the _ILineGroupEvents dispatch interface.
    /// </summary>
    public class _ILineGroupEvents_OnConnectedEvent
    {
        public TAPIEXLib.TAPICall m_Call;

        public TAPIEXLib.LINECONNECTEDMODE connectedMode;

        public _ILineGroupEvents_OnConnectedEvent(TAPIEXLib.TAPICall m_Call, TAPIEXLib.LINECONNECTEDMODE connectedMode)
        {
            this.m_Call = m_Call;
            this.connectedMode = connectedMode;
        }

    }
}
