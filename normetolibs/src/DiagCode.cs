using System;

namespace normeto.libs
{
	/*
	 This class contains the info about diagnosis code
	 search results (Search Codes in patient exam)

	*/
	
	
	public class DiagCode
	{
		public System.String code;
		public System.String diag;
		
		//tells if this code was a search result
		public bool search;
		
		//tells if reference slip satisfied criteria for
		//this diag code to appear in the search results.
		public bool rslip;
		
		/// <summary>
		/// The two flags are stored as given and say nothing about each other; a code may come from
		/// a reference slip without being a search result.
		/// </summary>
		public DiagCode(System.String code, System.String diag, bool search, bool rslip)
		{
			this.code = code;
			this.diag = diag;
			
			this.search = search;
			this.rslip = rslip;
		}
	}
}
