/*
 * Pairs a call with a dial-tone mode; the constructor assigns both to public, writable fields and
 * accepts any value, a null call included.
 */
namespace AxTAPIEXLib
{
    /// <summary>
    /// An event of the _ILineGroupEvents dispatch interface.
    /// </summary>
    public class _ILineGroupEvents_OnDialToneEvent
    {
        public TAPIEXLib.TAPICall m_Call;

        public TAPIEXLib.LINEDIALTONEMODE dialtoneMode;

        public _ILineGroupEvents_OnDialToneEvent(TAPIEXLib.TAPICall m_Call, TAPIEXLib.LINEDIALTONEMODE dialtoneMode)
        {
            this.m_Call = m_Call;
            this.dialtoneMode = dialtoneMode;
        }

    }
}
