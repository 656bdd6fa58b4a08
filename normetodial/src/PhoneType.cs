using System;

namespace normeto.dial
{
	/// <summary>
	/// A kind of notification call (confirm, reminder, order ready...) with the messages it plays,
	/// in the order of the dialer's helpers: intro, confirm, cancel, record prompt, thank-you, invalid key.
	/// </summary>
	public class PhoneType
	{
		public int ptid;
		public String name;
		public PhoneMessage[] messages;

		public PhoneType(int _ptid, String _name, PhoneMessage[] _messages)
		{
			ptid = _ptid;
			name = _name;
			messages = _messages;
		}

		public override String ToString()
		{
			return name;
		}
	}
}
