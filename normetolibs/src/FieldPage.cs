/*
 * Places a field on a page, with a label position, a text box position and a size.
 */
using System;

namespace normeto.libs{
	public class FieldPage{
		public int page;
		public int fid;
		public int loc_x;
		public int loc_y;
		public int tb_loc_x;
		public int tb_loc_y;
		public int size;
		public int index;

		public FieldPage(int page, int fid, int loc_x, int loc_y, int tb_loc_x, int tb_loc_y, int size)
		{
			this.page = page;
			this.fid = fid;
			this.loc_x = loc_x;
			this.loc_y = loc_y;
			this.tb_loc_x = tb_loc_x;
			this.tb_loc_y = tb_loc_y;
			this.size = size;
		}

		/// <summary>
		/// Writes page, fid, both positions and size in that order; index is not written.
		/// </summary>
		public virtual String writeINI(){
			return page+","+fid+','+loc_x+','+loc_y+','+tb_loc_x+','+tb_loc_y+','+size;
		}
	}
}
