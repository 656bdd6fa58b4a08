/*
 * Reads and writes insurers, the claim data kept per invoice and insurer, and the log of printed
 * claims, all through the class's shared query, queryOne, exec, insert and scalar helpers. Each
 * call binds its values as @p0, @p1 and so on, in argument order. Row readers turn a
 * MySqlDataReader row into an Insurance or an HCFA_data, and getTs converts timestamps to
 * java.sql.Timestamp. Claim data carries a batch flag that getBatchHCFA reads and removeFromBatch
 * clears; each printed claim adds an hcfa_print row with a batchid.
 */
using System;
using System.Collections;
using MySql.Data.MySqlClient;

namespace normeto.libs
{
    public partial class DataBean
    {
        // Insurers (insurance; name is the xml's tag b), claim data (hcfa_data) and printed claims (hcfa_print).
        private static Insurance readIns(MySqlDataReader rs)
        {
            return new Insurance(getInt(rs, "insid"), getStr(rs, "xml"));
        }

        private static java.sql.Timestamp getTs(MySqlDataReader rs, String col)
        {
            // DBNull becomes null; otherwise the DateTime is formatted to whole seconds and parsed
            // back, so any fraction of a second is dropped.
            return rs[col] == DBNull.Value ? null : java.sql.Timestamp.valueOf(((DateTime)rs[col]).ToString("yyyy-MM-dd HH:mm:ss"));
        }

        private static HCFA_data readHCFA(MySqlDataReader rs)
        {
            HCFA_data h = new HCFA_data(getInt(rs, "invoiceid"), getInt(rs, "insid"), getDate(rs, "day"), getStr(rs, "xml"), getBoolean(rs, "batch"), getInt(rs, "empid"));
            // printed and ts are not constructor arguments, so they are set after construction.
            h.printed = getBoolean(rs, "printed");
            h.ts = getTs(rs, "ts");
            return h;
        }

        public Insurance[] getInsurances()
        {
            return (Insurance[])query("SELECT * FROM insurance ORDER BY name", readIns).ToArray(typeof(Insurance));
        }

        public Insurance getIns(int insid)
        {
            return queryOne<Insurance>("SELECT * FROM insurance WHERE insid=@p0", readIns, insid);
        }

        public Insurance getIns(String name)
        {
            // Names are not forced unique here, so ORDER BY insid with LIMIT 1 picks the lowest
            // insid among insurers sharing the name.
            return queryOne<Insurance>("SELECT * FROM insurance WHERE name=@p0 ORDER BY insid LIMIT 1", readIns, name);
        }

        public int createIns(Insurance ins)
        {
            // The name column is filled from the xml so that ORDER BY name and getIns(name) agree
            // with the xml; updateIns keeps the two in step the same way.
            return insert("INSERT INTO insurance (name, xml) VALUES (@p0, @p1)", ins.getValue("b"), ins.xml);
        }

        public bool updateIns(Insurance ins)
        {
            return exec("UPDATE insurance SET name=@p1, xml=@p2 WHERE insid=@p0", ins.insid, ins.getValue("b"), ins.xml) > 0;
        }

        public bool deleteIns(int insid)
        {
            return exec("DELETE FROM insurance WHERE insid=@p0", insid) > 0;
        }

        /// <summary>
        /// Creates or replaces the claim data of the invoice and insurer.
        /// </summary>
        public bool createHCFA_data(HCFA_data hcfa)
        {
            // MySQL's REPLACE counts both the deleted and the inserted row, so the result is true
            // for a new record and for a replaced one alike.
            return exec("REPLACE INTO hcfa_data (invoiceid, insid, xml, batch, printed, day, empid) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6)",
                hcfa.invoiceid, hcfa.insid, hcfa.xml, hcfa.batch, hcfa.printed, hcfa.day, hcfa.empid) > 0;
        }

        public HCFA_data getHCFA_data(int invoiceid, int insid)
        {
            return queryOne<HCFA_data>("SELECT * FROM hcfa_data WHERE invoiceid=@p0 AND insid=@p1", readHCFA, invoiceid, insid);
        }

        public HCFA_data[] getBatchHCFA()
        {
            return (HCFA_data[])query("SELECT * FROM hcfa_data WHERE batch=1 ORDER BY day, invoiceid", readHCFA).ToArray(typeof(HCFA_data));
        }

        public bool removeFromBatch(HCFA_data hcfa)
        {
            // The record stays in the table; only its flag is cleared, so getBatchHCFA no longer
            // returns it.
            return exec("UPDATE hcfa_data SET batch=0 WHERE invoiceid=@p0 AND insid=@p1", hcfa.invoiceid, hcfa.insid) > 0;
        }

        /// <summary>
        /// By invoice and insurer, or, with d1, those printed from d1 up to (not including) d2.
        /// </summary>
        public HCFA_print[] getHCFA_print(int invoiceid, int insid, java.sql.Date d1, java.sql.Date d2)
        {
            // All four values are always bound, but the chosen condition uses only @p0/@p1 or only
            // @p2/@p3, so the other pair has no effect.
            String where = d1 == null ? "invoiceid=@p0 AND insid=@p1" : "ts>=@p2 AND ts<@p3";
            return (HCFA_print[])query("SELECT * FROM hcfa_print WHERE " + where + " ORDER BY ts",
                rs => new HCFA_print(getInt(rs, "invoiceid"), getInt(rs, "insid"), getInt(rs, "acctid"), getInt(rs, "batchid"), getTs(rs, "ts")),
                invoiceid, insid, d1, d2).ToArray(typeof(HCFA_print));
        }

        public bool createHCFA_print(HCFA_print hcfap)
        {
            // A null ts lets the database stamp the row with its own current time.
            return exec("INSERT INTO hcfa_print (invoiceid, insid, acctid, batchid, ts) VALUES (@p0, @p1, @p2, @p3, IFNULL(@p4, NOW()))",
                hcfap.invoiceid, hcfap.insid, hcfap.acctid, hcfap.batchid, hcfap.ts) > 0;
        }

        public int getHCFAmaxbatchid()
        {
            // IFNULL gives 0 rather than NULL when the table has no rows yet.
            return Convert.ToInt32(scalar("SELECT IFNULL(MAX(batchid), 0) FROM hcfa_print"));
        }
    }
}
