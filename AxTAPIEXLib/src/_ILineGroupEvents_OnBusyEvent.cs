namespace AxTAPIEXLib
{
    /// <summary>
    /// An event of the _ILineGroupEvents dispatch interface.
    /// </summary>
    public class _ILineGroupEvents_OnBusyEvent
    {
        public TAPIEXLib.TAPICall m_Call;

        /// <summary>
        /// Unchecked enum value, stored exactly as the event source supplied it.
        /// </summary>
        public TAPIEXLib.LINEBUSYMODE busyMode;

        public _ILineGroupEvents_OnBusyEvent(TAPIEXLib.TAPICall m_Call, TAPIEXLib.LINEBUSYMODE busyMode)
        {
            this.m_Call = m_Call;
            this.busyMode = busyMode;
        }

    }
}
