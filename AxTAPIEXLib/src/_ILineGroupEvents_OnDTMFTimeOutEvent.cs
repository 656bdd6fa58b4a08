namespace AxTAPIEXLib
{
    /// <summary>
    /// An event of the _ILineGroupEvents dispatch interface.
    /// </summary>
    public class _ILineGroupEvents_OnDTMFTimeOutEvent
    {
        /// <summary>
        /// The only payload is the call reference, which may be null since nothing checks it.
        /// </summary>
        public TAPIEXLib.TAPICall m_Call;
        public _ILineGroupEvents_OnDTMFTimeOutEvent(TAPIEXLib.TAPICall m_Call) 
        {
            this.m_Call = m_Call;
        }
    }
}
