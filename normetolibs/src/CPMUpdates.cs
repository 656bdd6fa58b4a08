using System;

namespace normeto.libs
{
	
	//used to store updates on partners' sharing settings
	
	public class CPMUpdates
	{
		/**
		* Returns a copy of this object.
		* @return   a copy of this object.
		*/
		public virtual System.Object MemberwiseClone()
		{
			// Shallow copy of all five fields. Since there are only value types and strings, the
			// copy behaves as independent.
			return base.MemberwiseClone();
		}
		
		
		/// <summary>
		/// Values are stored as given, with no check on the id or for null strings.
		/// </summary>
		public CPMUpdates(int _crystalpmid, bool _sharemr, bool _sharepl, System.String _cversion, System.String _share_notes)
		{
			crystalpmid = _crystalpmid;
			sharemr = _sharemr;
			sharepl = _sharepl;
			cversion = _cversion;
			share_notes = _share_notes;
		}
		
		public int crystalpmid;
		public bool sharemr;
		public bool sharepl;
		public System.String cversion;
		
		public System.String share_notes;
	}
}
