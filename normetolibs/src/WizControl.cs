/*
 * Describes a positioned form control that can be read from or written to a comma-separated line,
 * and builds a WinForms control whose kind and font depend on the numeric type. The line
 * constructor sets six fields and leaves text and letter_num unset, and ToString writes those same
 * six back. Two static helpers move list view items to and from markup, tagging each item with the
 * next letter from 'a' and marking checked items with a leading asterisk.
 */
using System;
using System.Windows.Forms;
using normeto.libs;
using java.lang;

namespace normeto.libs
{
    public class WizControl
    {
        public int fid;
        public int letter_num;

        public int type;
        public int x, y, width, height;
        public String text;


        /// <summary>
        /// Expects at least six comma-separated integers in the order fid, type, x, y, width,
        /// height. Fields past the sixth are ignored, and missing or non-numeric fields throw.
        /// </summary>
        public WizControl(String line)
        {
            String[] list = line.Split(",".ToCharArray());

            fid = int.Parse(list[0]);
            type = int.Parse(list[1]);
            x = int.Parse(list[2]);
            y = int.Parse(list[3]);
            width = int.Parse(list[4]);
            height = int.Parse(list[5]);
        }

        public override String ToString()
        {
            // Writes fields in the order the line constructor reads them, so a parsed line
            // round-trips its six values.
            return fid + "," + type + ',' + x + ',' + y + ',' + width + ',' + height;
        }

        public WizControl(int _letter_num, int _fid, int _type, int _x, int _y, int _width, int _height, String _text)
        {
            letter_num = _letter_num;
            fid = _fid;
            type = _type;
            x = _x;
            y = _y;
            width = _width;
            height = _height;
            text = _text;
        }

        /// <summary>
        /// Any type other than 2 to 5, including 1, produces the centered bold text box.
        /// </summary>
        public virtual Control getControl(bool all)
        {
            Control c = null;
            switch (type)
            {
                case 1:
                default:
                    c = new TextBox();
                    c.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 14, System.Drawing.FontStyle.Bold);
                    ((TextBox)c).TextAlign = HorizontalAlignment.Center;
                    break;

                case 2:
                    c = new TextBox();
                    c.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 12, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
                    break;

                case 3:
                    c = new TextBox();
                    ((TextBox)c).Multiline = true;
                    ((TextBox)c).ScrollBars = ScrollBars.Vertical;
                    c.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 10);
                    break;

                case 4:
                    ListView lv = new ListView();
                    lv.GridLines = true;
                    lv.View = View.Details;
                    lv.View = View.Details;
                    lv.CheckBoxes = true;
                    lv.HeaderStyle = ColumnHeaderStyle.None;
                    // The single column is 23 pixels narrower than the control, so a width of 200
                    // gives a column of 177.
                    lv.Columns.Add("", width - 23, HorizontalAlignment.Left);
                    c = lv;
                    break;

                case 5:
                    c = new TextBox();
                    c.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 10, System.Drawing.FontStyle.Underline);
                    break;
            }
            c.Text = text;

            c.Height = height;
            c.Width = width;

            // When all is false, y is reduced modulo 910, so y = 1000 places the control at 90,
            // while a negative y stays negative.
            if (all)
                c.Location = new System.Drawing.Point(x, y);
            else
                c.Location = new System.Drawing.Point(x, y % 910);

            return c;
        }

        public static void setListViewText(ListView lv, String xml)
        {
            // Tag letters start at 'a' and advance by one per item. Reading stops at the first
            // letter with no closing tag, so any gap in the sequence ends the list.
            int s = 'a';
            if (xml == null)
                return;
            while (xml.IndexOf("</" + (char)s + ">", StringComparison.Ordinal) != -1)
            {
                String item = CNIcomponent.getStrFromXML(xml, "" + (char)s);
                ListViewItem lvi = null;
                // A leading asterisk marks a checked item and is stripped from the displayed text.
                if (item.StartsWith("*", StringComparison.Ordinal))
                {
                    lvi = new ListViewItem(item.Substring(1));
                    lvi.Checked = true;
                }

                else
                    lvi = new ListViewItem(item);
                lv.Items.Add(lvi);
                s++;
            }
        }

        public static String getListViewXML(ListView lv)
        {
            // Items are tagged a, b, c in list order, and checked items get an asterisk prefix,
            // which is the form setListViewText reads back.
            int s = 'a';
            StringBuffer str = new StringBuffer();
            for (int i = 0; i < lv.Items.Count; i++)
            {
                String value = lv.Items[i].Text;
                if (lv.Items[i].Checked)
                    value = "*" + value;
                str.append(CNIcomponent.makexml(value, "" + (char)s++));
            }
            return str.ToString();
        }

    }
}
