/*
 * Reports a completed transfer setup tied to a line, held in a field named line rather than
 * m_Line, plus an int result code and request ID that the constructor stores without interpreting
 * them.
 */
using System;

namespace AxTAPIEXLib
{
    /// <summary>
    /// An event of the _ILineGroupEvents dispatch interface.
    /// </summary>
    public class _ILineGroupEvents_OnSetupTransferExCompleteEvent
    {
        public TAPIEXLib.TAPILine line;

        public int resultCode;

        public int requestID;

        public _ILineGroupEvents_OnSetupTransferExCompleteEvent(TAPIEXLib.TAPILine line, System.Int32 resultCode, System.Int32 requestID)
        {
            this.line = line;
            this.resultCode = resultCode;
            this.requestID = requestID;
        }

    }
}
