/*
 * Pairs a call with its offering mode; the constructor stores both arguments in public fields
 * without validation and keeps any enum value as given.
 */
namespace AxTAPIEXLib
{
    /// <summary>
    /// An event of the _ILineGroupEvents dispatch interface.
    /// </summary>
    public class _ILineGroupEvents_OnOfferingEvent
    {
        public TAPIEXLib.TAPICall m_Call;

        public TAPIEXLib.LINEOFFERINGMODE offeringMode;

        public _ILineGroupEvents_OnOfferingEvent(TAPIEXLib.TAPICall m_Call, TAPIEXLib.LINEOFFERINGMODE offeringMode)
        {
            this.m_Call = m_Call;
            this.offeringMode = offeringMode;
        }

    }
}
