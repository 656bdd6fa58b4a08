using System;

namespace normeto.dial
{
	/// <summary>
	/// A number to call for a patient; a patient may have several.
	/// </summary>
	public class PhoneNum
	{
		public int pnid;
		public int acctid;
		public String num;

		public PhoneNum(int _pnid, int _acctid, String _num)
		{
			pnid = _pnid;
			acctid = _acctid;
			num = _num;
		}

		public override String ToString()
		{
			return num;
		}
	}
}
