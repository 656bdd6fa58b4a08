/*
 * Describes one form field by id, visibility, type, link target and text, and turns it into a
 * comma-separated INI line.
 */
using System;

namespace normeto.libs{
public class Field
	{
		public int fid;
		public bool visible;
		public int type;
		public String text;
		public int link;
		public int link_row;
		public int default_page = -1;
		public String desc;

		public Field(int fid, bool visible, int type, int link, int link_row, String text) : this(fid, visible, type, link, link_row, text,"") {
		}

		public Field(int fid, bool visible, int type, int link, int link_row, String text, String desc)
		{
			this.fid = fid;
			this.visible = visible;
			this.type = type;
			this.text = text;
			this.link = link;
			this.link_row = link_row;
			this.desc = desc;
		}

		public virtual String writeINI(){
			// Visible is written as 1 or 0 and the description follows a pipe; fid 3, visible,
			// type 2, link 0, row 0 and text Age give 3,1,2,0,0,Age|.
			return fid+","+convert(visible)+','+type+','+link+','+link_row+','+text+'|'+desc;
		}

		char convert(bool val){
			if ( val )
				return '1';
			return '0';
		}

		public override String ToString(){
			if ( fid < 1 )
				return text;
			return fid+". "+text;
		}
	}
}
