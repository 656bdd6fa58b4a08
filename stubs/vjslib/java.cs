// Stand-in for the Visual J# runtime (vjslib.dll): only the java.* and com.ms.vjsharp members the
// library calls, with Java's meaning (Date.getYear() = year - 1900, getMonth() 0-based, getDay() 0 = Sunday).
// Written from its callers; times are held as Java does, milliseconds since 1970 UTC, shown in local time.
using System;
using System.IO;
using System.Reflection;

namespace java.util
{
    public class Date
    {
        private long ms;

        public Date(long millis) { ms = millis; }

        internal Date(DateTime local) { ms = new DateTimeOffset(DateTime.SpecifyKind(local, DateTimeKind.Local)).ToUnixTimeMilliseconds(); }

        internal DateTime local() { return DateTimeOffset.FromUnixTimeMilliseconds(ms).LocalDateTime; }

        public long getTime() { return ms; }
        public int getYear() { return local().Year - 1900; }
        public int getMonth() { return local().Month - 1; }
        public int getDate() { return local().Day; }
        public int getDay() { return (int)local().DayOfWeek; }
        public int getHours() { return local().Hour; }
        public int getMinutes() { return local().Minute; }
        public int getSeconds() { return local().Second; }
        public bool before(Date d) { return ms < d.ms; }
        public bool after(Date d) { return ms > d.ms; }
        public override bool Equals(object o) { return o is Date && ((Date)o).ms == ms; }
        public override int GetHashCode() { return (int)ms ^ (int)(ms >> 32); }
    }

    public class Calendar
    {
        public const int DATE = 5, DAY_OF_WEEK = 7;
        private DateTime t = DateTime.Now;

        public static Calendar getInstance() { return new Calendar(); }
        public void setTime(Date d) { t = d.local(); }
        public Date getTime() { return new Date(t); }

        public void add(int field, int amount)
        {
            // Only DATE can be added here; any other field throws NotSupportedException, where
            // Java's Calendar.add handles every field.
            if (field != DATE)
                throw new NotSupportedException("Calendar field " + field);
            t = t.AddDays(amount);
        }

        public int get(int field)
        {
            // Only DAY_OF_WEEK (1 for Sunday, as in Java) and DATE are answered; other fields
            // throw NotSupportedException, where Java's get supports them all.
            if (field == DAY_OF_WEEK)
                return (int)t.DayOfWeek + 1;
            if (field == DATE)
                return t.Day;
            throw new NotSupportedException("Calendar field " + field);
        }
    }
}

namespace java.sql
{
    public class Date : java.util.Date
    {
        public Date(long millis) : base(millis) { }
        private Date(DateTime local) : base(local) { }

        /// <summary>"yyyy-m-d": month and day may have one or two digits.</summary>
        public static Date valueOf(string s)
        {
            string[] p = s.Split('-');
            // A wrong part count throws ArgumentException and a non-numeric part FormatException,
            // where Java's valueOf throws IllegalArgumentException for both.
            if (p.Length != 3)
                throw new ArgumentException(s);
            return new Date(new DateTime(int.Parse(p[0]), int.Parse(p[1]), int.Parse(p[2])));
        }

        public override string ToString() { return local().ToString("yyyy-MM-dd"); }
    }

    public class Time : java.util.Date
    {
        public Time(long millis) : base(millis) { }
        public Time(int hour, int minute, int second) : base(new DateTime(1970, 1, 1, hour, minute, second)) { }

        public static Time valueOf(string s)
        {
            string[] p = s.Split(':');
            if (p.Length != 3)
                throw new ArgumentException(s);
            return new Time(int.Parse(p[0]), int.Parse(p[1]), int.Parse(p[2]));
        }

        public override string ToString() { return local().ToString("HH:mm:ss"); }
    }

    public class Timestamp : java.util.Date
    {
        public Timestamp(long millis) : base(millis) { }
        private Timestamp(DateTime local) : base(local) { }

        /// <summary>
        /// Takes any text DateTime.Parse reads in the invariant culture, where Java accepts only
        /// yyyy-[m]m-[d]d hh:mm:ss[.f...] and throws IllegalArgumentException for anything else.
        /// </summary>
        public static Timestamp valueOf(string s) { return new Timestamp(DateTime.Parse(s, System.Globalization.CultureInfo.InvariantCulture)); }

        public override string ToString()
        {
            DateTime t = local();
            return t.ToString("yyyy-MM-dd HH:mm:ss.") + (t.Millisecond == 0 ? "0" : t.Millisecond.ToString("000").TrimEnd('0'));
        }
    }

    /// <summary>One row of a query; columns count from 1.</summary>
    public interface ResultSet
    {
        int getInt(int column);
        Date getDate(int column);
        string getString(int column);
    }
}

namespace java.lang
{
    public static class System
    {
        public static long currentTimeMillis() { return global::System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(); }
    }

    public static class Integer
    {
        /// <summary>
        /// Bad or too large input throws FormatException or OverflowException, not Java's
        /// NumberFormatException.
        /// </summary>
        public static int parseInt(string s) { return int.Parse(s, global::System.Globalization.NumberStyles.AllowLeadingSign, global::System.Globalization.CultureInfo.InvariantCulture); }
    }

    public class StringBuffer
    {
        private global::System.Text.StringBuilder sb = new global::System.Text.StringBuilder();

        public StringBuffer append(string s) { sb.Append(s); return this; }
        public override string ToString() { return sb.ToString(); }
    }
}

namespace java.io
{
    public class IOException : Exception
    {
        public IOException(string message) : base(message) { }
    }

    public class File
    {
        internal string path;

        public File(string pathname) { path = pathname; }

        /// <summary>The size in bytes; 0 when there is no such file.</summary>
        public long length() { FileInfo f = new FileInfo(path); return f.Exists ? f.Length : 0; }
        public string getName() { return Path.GetFileName(path); }
    }

    public abstract class InputStream
    {
        /// <summary>Reads up to len bytes into b at off; -1 at the end of the stream.</summary>
        public abstract int read(sbyte[] b, int off, int len);
        public abstract void close();
    }

    public class FileInputStream : InputStream
    {
        private FileStream s;

        public FileInputStream(File file) { s = new FileStream(file.path, FileMode.Open, FileAccess.Read); }

        public override int read(sbyte[] b, int off, int len)
        {
            int n = s.Read((byte[])(Array)b, off, len);
            return n == 0 && len > 0 ? -1 : n;
        }

        public override void close() { s.Close(); }
    }

    public class Reader
    {
        internal StreamReader r;
    }

    public class FileReader : Reader
    {
        public FileReader(string fileName) { r = new StreamReader(fileName); }
    }

    public class BufferedReader : Reader
    {
        public BufferedReader(Reader input) { r = input.r; }

        public bool ready() { return !r.EndOfStream; }
        public string readLine() { return r.ReadLine(); }
        public void close() { r.Close(); }
    }
}

namespace com.ms.vjsharp.lang
{
    public static class ObjectImpl
    {
        /// <summary>A shallow copy, as Java's Object.clone.</summary>
        public static object clone(object o)
        {
            return typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, null);
        }

        /// <summary>Java's Object.toString: ClassName@hex hash.</summary>
        public static string jloToString(object o)
        {
            return o.GetType().FullName + "@" + o.GetHashCode().ToString("x");
        }
    }
}
