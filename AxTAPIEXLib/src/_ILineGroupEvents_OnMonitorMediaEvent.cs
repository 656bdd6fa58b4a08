namespace AxTAPIEXLib
{
    /// <summary>
    /// An event of the _ILineGroupEvents dispatch interface.
    /// </summary>
    public class _ILineGroupEvents_OnMonitorMediaEvent
    {
        public TAPIEXLib.TAPICall m_Call;

        /// <summary>
        /// Unchecked enum value, stored exactly as the event source supplied it.
        /// </summary>
        public TAPIEXLib.LINEMEDIAMODE mediaMode;

        public _ILineGroupEvents_OnMonitorMediaEvent(TAPIEXLib.TAPICall m_Call, TAPIEXLib.LINEMEDIAMODE mediaMode)
        {
            this.m_Call = m_Call;
            this.mediaMode = mediaMode;
        }

    }
}
