using System;

namespace normeto.libs
{
	/* The invoice view settings, kept as tagged text. */
	public class Invoice_View
	{
		public System.String xml;
		
		public Invoice_View(System.String xml)
		{
			this.xml = xml;
		}
	}
}
