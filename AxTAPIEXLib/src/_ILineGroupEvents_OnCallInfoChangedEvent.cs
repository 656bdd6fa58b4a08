/*
 * Pairs a call with its changed call-info state as a data holder; the constructor stores both
 * arguments in public fields without checks, so a null call is accepted and either field can be
 * reassigned later.
 */
namespace AxTAPIEXLib
{
    /// <summary>
    /// An event of the _ILineGroupEvents dispatch interface.
    /// </summary>
    public class _ILineGroupEvents_OnCallInfoChangedEvent
    {
        public TAPIEXLib.TAPICall m_Call;

        public TAPIEXLib.LINECALLINFOSTATE callInfoState;

        public _ILineGroupEvents_OnCallInfoChangedEvent(TAPIEXLib.TAPICall m_Call, TAPIEXLib.LINECALLINFOSTATE callInfoState)
        {
            this.m_Call = m_Call;
            this.callInfoState = callInfoState;
        }

    }
}
