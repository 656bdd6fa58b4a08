using System;
using System.Text;

namespace normeto.libs {
  public partial class NORMETOAdmin {
    /// <summary>
    /// Reads a defaults page (INI data fid) as its lines, each split into its tab-separated values;
    /// a line not stored reads as one empty value.
    /// </summary>
    public virtual string[][] readIniFile(int fid, int lines) {
      string[] temp = (data.getINIdata(fid) ?? "").Split(new string[] {"\r\n"}, StringSplitOptions.None);
      string[][] ret = new string[lines][];
      for (int i = 0; i < lines; i++) {
        ret[i] = (i < temp.Length ? temp[i] : "").Split('\t');
      }
      return ret;
    }
    /// <summary>
    /// Writes a defaults page: one line per array, its values tab-separated; nothing is written without text.
    /// </summary>
    public virtual void writeIniFile(string[][] vals, int fid) {
      StringBuilder sb = new StringBuilder();
      for (int i = 0; i < vals.Length; i++) {
        sb.Append(string.Join("\t", vals[i] ?? new string[0])).Append("\r\n");
      }
      if (sb.ToString().Trim().Length > 0) {
        data.updateINIFile(fid, 1, sb.ToString());
      }
    }
  }
}
