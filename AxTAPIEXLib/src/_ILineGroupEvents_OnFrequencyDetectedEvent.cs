/*
 * Holds the data of a detected-frequency notification on a call: two double frequencies plus an
 * int start time and duration. The constructor stores all five arguments as given, without range
 * checks, so zero, negative or NaN values reach handlers unchanged through the public fields.
 */
using System;

namespace AxTAPIEXLib
{
    /// <summary>
    /// An event of the _ILineGroupEvents dispatch interface.
    /// </summary>
    public class _ILineGroupEvents_OnFrequencyDetectedEvent
    {
        public TAPIEXLib.TAPICall m_Call;

        public double frequency;

        public double secondFreq;

        public int starttime;

        public int duration;

        public _ILineGroupEvents_OnFrequencyDetectedEvent(TAPIEXLib.TAPICall m_Call, System.Double frequency, System.Double secondFreq, System.Int32 starttime, System.Int32 duration)
        {
            this.m_Call = m_Call;
            this.frequency = frequency;
            this.secondFreq = secondFreq;
            this.starttime = starttime;
            this.duration = duration;
        }

    }
}
