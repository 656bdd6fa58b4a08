/*
 * Pairs a call with its disconnect mode; the constructor assigns both to public fields unchecked,
 * so a null call or an enum value outside the declared members is kept as given.
 */
namespace AxTAPIEXLib
{
    /// <summary>
    /// An event of the _ILineGroupEvents dispatch interface.
    /// </summary>
    public class _ILineGroupEvents_OnDisConnectedEvent
    {
        public TAPIEXLib.TAPICall m_Call;

        public TAPIEXLib.LINEDISCONNECTMODE disconnectedMode;

        public _ILineGroupEvents_OnDisConnectedEvent(TAPIEXLib.TAPICall m_Call, TAPIEXLib.LINEDISCONNECTMODE disconnectedMode)
        {
            this.m_Call = m_Call;
            this.disconnectedMode = disconnectedMode;
        }

    }
}
