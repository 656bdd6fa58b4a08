/*
 * Holds an integer manid paired with an XML string, both public.
 */
using System;

namespace normeto.libs{
public class Dvi{
	public int manid;
	public String xml;

	public Dvi(int manid, String xml){
		this.manid = manid;
		this.xml = xml;
	}
}
}
