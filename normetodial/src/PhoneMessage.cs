using System;

namespace normeto.dial
{
	/// <summary>
	/// One message of a phone type: the key that picks it and the sound fragments played in turn.
	/// </summary>
	public class PhoneMessage
	{
		public int pmid;
		public int ptid;
		public String name;
		public int key;
		public PhoneMessageFrag[] frags;

		public PhoneMessage(int _pmid, int _ptid, String _name, int _key, PhoneMessageFrag[] _frags)
		{
			pmid = _pmid;
			ptid = _ptid;
			name = _name;
			key = _key;
			frags = _frags;
		}

		public override String ToString()
		{
			return name;
		}
	}
}
