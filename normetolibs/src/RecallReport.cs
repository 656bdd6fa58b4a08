namespace normeto.libs
{
	/// <summary> this class handles components that are part of the recall report, other
	/// components use the text data already present in other components for printing and
	/// displaying to the user (ie not in a component form).
	/// 
	/// </summary>
	public class RecallReport
	{
        /// <summary>
        /// Pairs a patient with the appointment shown for that patient in the recall report.
        /// </summary>
        public Patient p;
        public Schedule s;

        /// <summary>this is the default constructor for the Recall report, it keeps the given
        /// patient and appointment
        /// </summary>
        public RecallReport(Patient p, Schedule s)
        {
            this.p = p;
            this.s = s;
        }
    }
}
