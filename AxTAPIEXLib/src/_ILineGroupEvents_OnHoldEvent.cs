namespace AxTAPIEXLib
{
    /// <summary>
    /// An event of the _ILineGroupEvents dispatch interface.
    /// </summary>
    public class _ILineGroupEvents_OnHoldEvent
    {
        /// <summary>
        /// The only data carried is the call reference, assigned without a null check.
        /// </summary>
        public TAPIEXLib.TAPICall m_Call;
        public _ILineGroupEvents_OnHoldEvent(TAPIEXLib.TAPICall m_Call)
        {
            this.m_Call = m_Call;
        }
    }
}
