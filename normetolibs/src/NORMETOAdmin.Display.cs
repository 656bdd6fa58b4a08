using System;
using System.Globalization;

namespace normeto.libs {
  public partial class NORMETOAdmin {
    /// <summary>
    /// Formats the Date with the given DateTime format, MM/dd/yyyy when null; "" for no date
    /// </summary>
    public static string displayDate(java.sql.Date dt, string format) {
      if (dt == null) {
        return "";
      }
      return convertSQLtoDT(dt).ToString(format ?? "MM/dd/yyyy", CultureInfo.InvariantCulture);
    }
    /// <summary>
    /// Formats the Time as h:mm AM/PM; "" for no time
    /// </summary>
    public static string displayTime(java.sql.Time time) {
      if (time == null) {
        return "";
      }
      return convertSQLtoDT(time).ToString("h:mm tt", CultureInfo.InvariantCulture);
    }
    /// <summary>
    /// The reverse of displayMoney: "12.34" gives 1234 (cents)
    /// </summary>
    public static long getMoneyValue(string money) {
      return (long) Math.Round(decimal.Parse(money, NumberStyles.Number, CultureInfo.InvariantCulture) * 100);
    }
  }
}
