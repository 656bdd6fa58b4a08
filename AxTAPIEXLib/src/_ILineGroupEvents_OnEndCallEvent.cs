namespace AxTAPIEXLib
{
    /// <summary>
    /// An event of the _ILineGroupEvents dispatch interface.
    /// </summary>
    public class _ILineGroupEvents_OnEndCallEvent
    {
        /// <summary>
        /// This event carries a line, not a call.
        /// </summary>
        public TAPIEXLib.TAPILine m_Line;
        public _ILineGroupEvents_OnEndCallEvent(TAPIEXLib.TAPILine m_Line)
        {
            this.m_Line = m_Line;
        }
    }
}
