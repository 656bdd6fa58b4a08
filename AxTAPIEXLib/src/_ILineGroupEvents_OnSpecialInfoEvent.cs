namespace AxTAPIEXLib
{
    /// <summary>
    /// An event of the _ILineGroupEvents dispatch interface.
    /// </summary>
    public class _ILineGroupEvents_OnSpecialInfoEvent
    {
        public TAPIEXLib.TAPICall m_Call;

        /// <summary>
        /// Unchecked enum value, stored exactly as the event source supplied it.
        /// </summary>
        public TAPIEXLib.LINESPECIALINFO infoMode;

        public _ILineGroupEvents_OnSpecialInfoEvent(TAPIEXLib.TAPICall m_Call, TAPIEXLib.LINESPECIALINFO infoMode)
        {
            this.m_Call = m_Call;
            this.infoMode = infoMode;
        }

    }
}
