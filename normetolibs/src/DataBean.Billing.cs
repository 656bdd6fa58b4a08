/*
 * Reads and writes billing codes, diagnosis codes, reference slips and recall entries in MySQL
 * through the shared query, queryOne, scalar, exec and insert helpers. Each table has a row
 * builder that turns one reader row into its object, and it is passed to query or queryOne. Every
 * value is bound as a positional @p parameter. As each call here assumes, the @pN in a statement
 * is the N-th value in its argument list.
 */
using System;
using System.Collections;
using MySql.Data.MySqlClient;

namespace normeto.libs
{
    /// <summary>
    /// Billing and diagnosis codes, reference slips (rslip) and recall for procedure (rec_for_proc).
    /// </summary>
    public partial class DataBean
    {
        private const String BILL_SET = "billid=@p0, procid=@p1, description=@p2, t_type=@p3, tax=@p4, rslip=@p5, time=@p6, feexml=@p7, `group`=@p8, optician=@p9, "
            + "full_exam=@p10, frame=@p11, misc=@p12, place=@p13, types=@p14, footer=@p15, modifiers=@p16, diags=@p17";

        private static Object billRow(MySqlDataReader rs)
        {
            // t_type and group are read as ints and narrowed to short by a plain cast.
            return new Billing(getStr(rs, "billid"), getStr(rs, "procid"), getStr(rs, "description"), (short)getInt(rs, "t_type"), getBoolean(rs, "tax"),
                getBoolean(rs, "rslip"), getInt(rs, "time"), getStr(rs, "feexml"), (short)getInt(rs, "group"), getBoolean(rs, "optician"),
                getBoolean(rs, "full_exam"), getBoolean(rs, "frame"), getBoolean(rs, "misc"), getStr(rs, "place"), getStr(rs, "types"),
                getStr(rs, "footer"), getBoolean(rs, "modifiers"), getStr(rs, "diags"));
        }

        public Billing[] getBills()
        {
            return (Billing[])query("SELECT * FROM billing ORDER BY billid", billRow).ToArray(typeof(Billing));
        }

        public Billing getBill(String billid)
        {
            return queryOne<Billing>("SELECT * FROM billing WHERE billid=@p0", billRow, billid);
        }

        public bool deleteBill(String billid)
        {
            return exec("DELETE FROM billing WHERE billid=@p0", billid) > 0;
        }

        /// <summary>
        /// Saves the code found under old_billid (renamed when bill.billid differs); creates it when there is none.
        /// </summary>
        public bool updateBill(Billing b, String old_billid)
        {
            Object[] v = { b.billid, b.procid, b.description, b.t_type, b.tax, b.rslip, b.time, b.feexml, b.group, b.optician,
                b.full_exam, b.frame, b.misc, b.place, b.types, b.footer, b.modifiers, b.diags, old_billid };
            try
            {
                // The UPDATE runs first and matches on old_billid (@p18), so a code can be
                // renamed: with old_billid "A1" and b.billid "A2", row A1 gets billid A2. The ||
                // runs the INSERT only when the UPDATE reports no rows. The INSERT reuses the same
                // array, but its SET names only @p0 to @p17, so old_billid goes unused there.
                return exec("UPDATE billing SET " + BILL_SET + " WHERE billid=@p18", v) > 0 || exec("INSERT INTO billing SET " + BILL_SET, v) > 0;
            }
            catch (MySqlException)
            {
                // Any MySqlException from either statement becomes false instead of propagating.
                return false;
            }
        }

        /// <summary>
        /// "@pfirst,...": count parameter names for an IN list (NULL, matching nothing, when count is 0).
        /// </summary>
        private static String paramList(int first, int count)
        {
            // Trace for first=2, count=3: at i=0 the "NULL" is dropped, giving "@p2"; then
            // "@p2,@p3"; then "@p2,@p3,@p4".
            String s = "NULL";
            for (int i = 0; i < count; i++)
                s = (i == 0 ? "" : s + ",") + "@p" + (first + i);
            return s;
        }

        /// <summary>
        /// The patients billed one of billids on an invoice dated d1 to d2.
        /// </summary>
        public String[] getAcctidFromBillids(java.sql.Date d1, java.sql.Date d2, String[] billids)
        {
            // d1 and d2 take @p0 and @p1, which is why the bill-code names start at 2. BETWEEN
            // includes both end dates, and invoices with a void_date are left out. A null billids
            // throws at AddRange.
            ArrayList v = new ArrayList { d1, d2 };
            v.AddRange(billids);
            return (String[])query("SELECT DISTINCT i.acctid FROM trans t JOIN invoice i ON i.invoiceid=t.invoiceid WHERE i.day BETWEEN @p0 AND @p1 AND i.void_date IS NULL"
                + " AND t.bc IN (" + paramList(2, billids.Length) + ")", rs => getStr(rs, "acctid"), v.ToArray()).ToArray(typeof(String));
        }

        /// <summary>
        /// Who entered the patient's last transaction on the day; 0 when none.
        /// </summary>
        public int getBillLastEmpid(int acctid, java.sql.Date day)
        {
            // ORDER BY t.transid DESC LIMIT 1 treats the transaction with the highest id as the
            // last one.
            return Convert.ToInt32(scalar("SELECT t.in_empid FROM trans t JOIN invoice i ON i.invoiceid=t.invoiceid WHERE i.acctid=@p0 AND i.day=@p1 ORDER BY t.transid DESC LIMIT 1",
                acctid, day));
        }

        private static Object diagRow(MySqlDataReader rs)
        {
            return new DiagCode(getStr(rs, "code"), getStr(rs, "diag"), getBoolean(rs, "search"), getBoolean(rs, "rslip"));
        }

        /// <summary>
        /// Every code, or (all false) only those flagged for search or reference slips.
        /// </summary>
        public DiagCode[] getAllDiagCodes(bool all)
        {
            // The bool binds as 1 or 0; when it is true, @p0=1 holds for every row, and the search
            // and rslip tests no longer matter.
            return (DiagCode[])query("SELECT * FROM diagcode WHERE @p0=1 OR search=1 OR rslip=1 ORDER BY code", diagRow, all).ToArray(typeof(DiagCode));
        }

        public DiagCode getDiagCode(String code)
        {
            return queryOne<DiagCode>("SELECT * FROM diagcode WHERE code=@p0", diagRow, code);
        }

        public bool createDiagCode(DiagCode dc)
        {
            try
            {
                // Any MySqlException here returns false instead of throwing.
                return exec("INSERT INTO diagcode (code, diag, search, rslip) VALUES (@p0, @p1, @p2, @p3)", dc.code, dc.diag, dc.search, dc.rslip) > 0;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        public bool updateDiagCode(DiagCode dc)
        {
            return exec("UPDATE diagcode SET diag=@p1, search=@p2, rslip=@p3 WHERE code=@p0", dc.code, dc.diag, dc.search, dc.rslip) > 0;
        }

        public bool deleteDiagCode(DiagCode dc)
        {
            return exec("DELETE FROM diagcode WHERE code=@p0", dc.code) > 0;
        }

        public bool deleteDiagCodes()
        {
            // Empties the whole table and always returns true, whatever number of rows was
            // removed.
            exec("DELETE FROM diagcode");
            return true;
        }

        private static Object rslipRow(MySqlDataReader rs)
        {
            return new Rslip(getInt(rs, "acctid"), getInt(rs, "rslip"), getDate(rs, "day"), getBoolean(rs, "active"), getStr(rs, "bill_codes"),
                getStr(rs, "diag_codes"), getStr(rs, "notes"), getInt(rs, "invoiceid"), getInt(rs, "empid"), getInt(rs, "optiid"));
        }

        /// <summary>
        /// The patient's open (active) slip, null when there is none.
        /// </summary>
        public Rslip getRslip(int acctid)
        {
            // If the patient has more than one active slip, ORDER BY rslip DESC puts the
            // highest-numbered one first.
            return queryOne<Rslip>("SELECT * FROM rslip WHERE acctid=@p0 AND active=1 ORDER BY rslip DESC", rslipRow, acctid);
        }

        public Rslip[] getOpenRslip()
        {
            return (Rslip[])query("SELECT * FROM rslip WHERE active=1 ORDER BY day, rslip", rslipRow).ToArray(typeof(Rslip));
        }

        public bool createRslip(Rslip rs)
        {
            // The rslip number is left out of the INSERT and then set from the value insert
            // returns, so the caller's object carries the new key afterwards.
            rs.rslip = insert("INSERT INTO rslip (acctid, day, active, bill_codes, diag_codes, notes, invoiceid, empid, optiid) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8)",
                rs.acctid, rs.day, rs.active, rs.bill_codes, rs.diag_codes, rs.notes, rs.invoiceid, rs.empid, rs.optiid);
            return true;
        }

        /// <summary>
        /// Saves rs over the patient's open slip.
        /// </summary>
        public bool updateRslip(Rslip rs)
        {
            // The row is found by acctid and active=1, not by rs.rslip, so every open slip of the
            // patient receives these values. Passing active as false closes the slip through this
            // call.
            return exec("UPDATE rslip SET day=@p1, active=@p2, bill_codes=@p3, diag_codes=@p4, notes=@p5, invoiceid=@p6, empid=@p7, optiid=@p8 WHERE acctid=@p0 AND active=1",
                rs.acctid, rs.day, rs.active, rs.bill_codes, rs.diag_codes, rs.notes, rs.invoiceid, rs.empid, rs.optiid) > 0;
        }

        /// <summary>
        /// Closes the patient's open slip for the invoice it was billed on, and unlocks it.
        /// </summary>
        public bool closeRslip(Rslip rs)
        {
            // Only acctid and invoiceid are read from rs; the row's bill codes, diagnosis codes,
            // notes and day keep their stored values.
            return exec("UPDATE rslip SET active=0, invoiceid=@p1, empid=0, optiid=0 WHERE acctid=@p0 AND active=1", rs.acctid, rs.invoiceid) > 0;
        }

        public bool deleteRslip(Rslip rs)
        {
            // Unlike the update and close calls, this one is keyed by the slip number itself, so
            // it removes the slip whether or not it is open.
            return exec("DELETE FROM rslip WHERE rslip=@p0", rs.rslip) > 0;
        }

        public RecForProc[] getRecForProcs()
        {
            return (RecForProc[])query("SELECT * FROM rec_for_proc ORDER BY name", rs => new RecForProc(getInt(rs, "rfid"), getStr(rs, "name"),
                getStr(rs, "bill_codes"), getStr(rs, "diag_codes"), getStr(rs, "xml"))).ToArray(typeof(RecForProc));
        }

        /// <summary>
        /// Creates the entry when its rfid is 0 (and sets it), else updates it.
        /// </summary>
        public bool saveRecForProc(RecForProc r)
        {
            if (r.rfid == 0)
            {
                // writeXML serialises the entry into the xml column on both paths. Once rfid has
                // been set here, saving the same object again takes the UPDATE branch.
                r.rfid = insert("INSERT INTO rec_for_proc (name, bill_codes, diag_codes, xml) VALUES (@p0, @p1, @p2, @p3)", r.name, r.bill_codes, r.diag_codes, r.writeXML());
                return true;
            }
            return exec("UPDATE rec_for_proc SET name=@p0, bill_codes=@p1, diag_codes=@p2, xml=@p3 WHERE rfid=@p4", r.name, r.bill_codes, r.diag_codes, r.writeXML(), r.rfid) > 0;
        }
    }
}
