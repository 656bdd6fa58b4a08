using System;

namespace normeto.dial
{
	/// <summary>
	/// A sound fragment of a message: filename is the file to read in on saving, bs its bytes as stored.
	/// </summary>
	public class PhoneMessageFrag
	{
		public int fragid;
		public int pmid;
		public int orderid;
		public String filename;
		public byte[] bs;

		public PhoneMessageFrag(int _fragid, int _pmid, int _orderid, String _filename, byte[] _bs)
		{
			fragid = _fragid;
			pmid = _pmid;
			orderid = _orderid;
			filename = _filename;
			bs = _bs;
		}
	}
}
