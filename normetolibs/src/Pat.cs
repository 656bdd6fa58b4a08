/*
 * Holds the few patient fields a list row needs: account id, active flag, name parts, nickname,
 * phone and birthday. All fields are public and set only by the one constructor, which copies its
 * nine arguments in order with no checks, so nulls stay as given.
 */
namespace normeto.libs
{
	/// <summary>
	/// The light patient of the lists: what a patient list shows and Patient.getName(Pat) reads.
	/// </summary>
	public class Pat
	{
		public int acctid;
		public bool active;
		public System.String patient_last_name;
		public System.String patient_first_name;
		public System.String patient_middle_name;
		public System.String patient_suffix;
		public System.String patient_nickname;
		public System.String phone;
		public java.sql.Date birthday;

		public Pat(int _acctid, bool _active, System.String last, System.String first, System.String middle, System.String suffix, System.String nickname, System.String _phone, java.sql.Date _birthday)
		{
			acctid = _acctid;
			active = _active;
			patient_last_name = last;
			patient_first_name = first;
			patient_middle_name = middle;
			patient_suffix = suffix;
			patient_nickname = nickname;
			phone = _phone;
			birthday = _birthday;
		}
	}
}
