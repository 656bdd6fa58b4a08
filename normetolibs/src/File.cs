/*
 * Holds a stored file's metadata and raw bytes, and converts that metadata to and from tagged XML
 * text. readXML and writeXML use the same six tags, a through f, for fid, acctid, filename,
 * description, date and table, so text written by one reads back into the same fields.
 * getBytesFromFile loads a whole file from disk into unsigned bytes, and getUbytes and getBytes
 * convert between signed and unsigned byte arrays.
 */
namespace normeto.libs
{
	using System;
	public class File : CNIcomponent
	{
		public int fid;
		public int acctid;
		public string filename;
		public string description;
		public java.sql.Date date;
		public byte[] data;
		public int table;

		/// <summary>
		/// Lets readXML create an empty instance and then fill each field from the XML.
		/// </summary>
		private File()
		{
		}

		public File(int fid, int table, int acctid, string filename, string description, java.sql.Date date)
		{
			this.fid = fid;
			this.table = table;
			this.acctid = acctid;
			this.filename = filename;
			this.description = description;
			this.date = date;
		}

		public static CNIcomponent readXML(string xml)
		{
			File f = new File();

			f.fid = CNIcomponent.getIntFromXML(xml, "a");
			f.acctid = CNIcomponent.getIntFromXML(xml, "b");
			f.filename = CNIcomponent.getStrFromXML(xml, "c");
			f.description = CNIcomponent.getStrFromXML(xml, "d");
			f.date = CNIcomponent.getDateFromXML(xml, "e");
			f.table = CNIcomponent.getIntFromXML(xml, "f");

			return f;
		}

		public virtual string writeXML()
		{
			return new System.Text.StringBuilder().Append(CNIcomponent.makexml(fid, "a")).Append(CNIcomponent.makexml(acctid, "b")).Append(CNIcomponent.makexml(filename, "c")).Append(CNIcomponent.makexml(description, "d")).Append(CNIcomponent.makexml(date, "e")).Append(CNIcomponent.makexml(table, "f")).ToString();
		}

		public static byte[] getBytesFromFile(java.io.File file)
		{
			java.io.InputStream input = new java.io.FileInputStream(file);
			sbyte[] bytes;
			try
			{
				// A length above int.MaxValue cannot size an array, so the method prints a message
				// and returns null instead of throwing.
				long length = file.length();
				if (length > int.MaxValue)
				{
					global::System.Console.Out.WriteLine("File is too large to process");
					return null;
				}
				bytes = new sbyte[(int) length];
				int offset = 0;
				int numRead = 0;
				// A single read may return fewer bytes than requested, so the loop keeps reading
				// until the array is full or read returns a negative count at end of stream.
				while (offset < bytes.Length && (numRead = input.read(bytes, offset, bytes.Length - offset)) >= 0)
				{
					offset += numRead;
				}
				// Reaching end of stream before the array is full is reported as an IOException,
				// and the finally block still closes the stream.
				if (offset < bytes.Length)
				{
					throw new java.io.IOException(new System.Text.StringBuilder().Append("Could not completely read file ").Append(file.getName()).ToString());
				}
			}
			finally
			{
				input.close();
			}
			return getUbytes(bytes);
		}

		public static byte[] getUbytes(sbyte[] temp)
		{
			byte[] bytes = new byte[temp.Length];

			// Each value keeps its bit pattern under the default unchecked cast, so a signed -1
			// becomes 255 while 127 stays 127.
			for (int x = 0; x < temp.Length; x++)
				bytes[x] = (byte) temp[x];
			
			return bytes;
		}

		public static sbyte[] getBytes(byte[] temp)
		{
			sbyte[] bytes = new sbyte[temp.Length];

			// This is the reverse cast: 255 becomes -1 and 200 becomes -56.
			for (int x = 0; x < temp.Length; x++)
				bytes[x] = (sbyte) temp[x];
			
			return bytes;
		}

		public override string ToString()
		{
			// A file without a date shows as an empty string even when it has a filename.
			if (date != null)
				return filename;
			else
				return "";
		}
	}
}
