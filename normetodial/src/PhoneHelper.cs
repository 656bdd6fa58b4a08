namespace normeto.dial
{
	/// <summary>
	/// One of the dialer's messages: the sound file played and the key (as TAPI reports it, the
	/// digit's character code) that picks it.
	/// </summary>
	public class PhoneHelper
	{
		public string filename;
		public int key;
	}
}
