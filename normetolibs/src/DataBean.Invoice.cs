using System;
using System.Collections;
using MySql.Data.MySqlClient;

namespace normeto.libs
{
    /// <summary>
    /// Invoices with their transactions (trans) and payments (payment, the TransP rows); patient balances.
    /// A transaction of type 1 or 3, a payment of type above 999 and the lines of a voided invoice count for no balance.
    /// </summary>
    public partial class DataBean
    {
        private const String TRANS = "SELECT t.*, i.day AS invoicedt FROM trans t LEFT JOIN invoice i ON i.invoiceid=t.invoiceid";
        private const String PAYS = "SELECT p.*, i.acctid, i.day AS invoicedt FROM payment p LEFT JOIN invoice i ON i.invoiceid=p.invoiceid";

        private static Object transRow(MySqlDataReader rs)
        {
            Trans t = new Trans(getInt(rs, "transid"), getInt(rs, "invoiceid"), (long)getDouble(rs, "pat_bal"), (long)getDouble(rs, "ins_bal"),
                getInt(rs, "insid"), getStr(rs, "bc"), getInt(rs, "optiid"), getStr(rs, "xml"), getInt(rs, "type"));
            t.in_empid = getInt(rs, "in_empid");
            t.acctid = getInt(rs, "acctid");
            t.invoicedt = getDate(rs, "invoicedt");
            return t;
        }

        private static Object transPRow(MySqlDataReader rs)
        {
            TransP p = new TransP(getInt(rs, "transid"), getDate(rs, "day"), getInt(rs, "invoiceid"), (long)getDouble(rs, "pat_bal"),
                (long)getDouble(rs, "ins_bal"), getInt(rs, "insid"), getInt(rs, "type"), getStr(rs, "xml"));
            p.empid = getInt(rs, "empid");
            p.acctid = getInt(rs, "acctid");
            p.invoicedt = getDate(rs, "invoicedt");
            return p;
        }

        /// <summary>
        /// The invoices (table alias v) meeting where, with their transactions and payments when withTrans.
        /// </summary>
        private Invoice[] invoices(bool withTrans, String where, params Object[] vals)
        {
            Invoice[] invs = (Invoice[])query("SELECT v.* FROM invoice v WHERE " + where, rs => new Invoice(getInt(rs, "invoiceid"), getInt(rs, "acctid"),
                getInt(rs, "invoice"), getDate(rs, "day"), (long)getDouble(rs, "pat_bal"), (long)getDouble(rs, "ins_bal"), getDate(rs, "void_date")), vals)
                .ToArray(typeof(Invoice));
            if (withTrans)
                foreach (Invoice inv in invs)
                {
                    inv.trans = query(TRANS + " WHERE t.invoiceid=@p0 ORDER BY t.transid", transRow, inv.invoiceid);
                    inv.pays = query(PAYS + " WHERE p.invoiceid=@p0 ORDER BY p.transid", transPRow, inv.invoiceid);
                }
            return invs;
        }

        /// <summary>
        /// The patient's invoices (from day d on when d is given), oldest first.
        /// </summary>
        public Invoice[] getInvoices(int acctid, java.sql.Date d, bool withTrans)
        {
            return invoices(withTrans, "acctid=@p0 AND (@p1 IS NULL OR day>=@p1) ORDER BY day, invoiceid", acctid, d);
        }

        public Invoice getInvoice(int invoiceid)
        {
            return first(invoices(false, "invoiceid=@p0", invoiceid));
        }

        public Invoice getInvoiceWithTrans(int invoiceid)
        {
            return first(invoices(true, "invoiceid=@p0", invoiceid));
        }

        /// <summary>
        /// The invoices dated d1 to d2 that are not voided.
        /// </summary>
        public Invoice[] getInvs(java.sql.Date d1, java.sql.Date d2)
        {
            return invoices(true, "day BETWEEN @p0 AND @p1 AND void_date IS NULL ORDER BY day, invoiceid", d1, d2);
        }

        /// <summary>
        /// The invoices dated d1 to d2, voided ones too.
        /// </summary>
        public Invoice[] getAllInvoice(java.sql.Date d1, java.sql.Date d2)
        {
            return invoices(true, "day BETWEEN @p0 AND @p1 ORDER BY day, invoiceid", d1, d2);
        }

        public Invoice getLastInvoice(int acctid)
        {
            return first(invoices(true, "acctid=@p0 ORDER BY day DESC, invoiceid DESC LIMIT 1", acctid));
        }

        public Invoice[] getLastInvoiceNum(int acctid, java.sql.Date d, int invnum)
        {
            return invoices(false, "acctid=@p0 AND day=@p1 AND invoice=@p2 ORDER BY invoiceid", acctid, d, invnum);
        }

        /// <summary>
        /// Invoices voided on day d; with d2, those voided from d to d2 on another day than their own.
        /// </summary>
        public Invoice[] getVoidedInvoice(java.sql.Date d, java.sql.Date d2)
        {
            if (d2 == null)
                return invoices(true, "void_date=@p0 ORDER BY invoiceid", d);
            return invoices(true, "void_date BETWEEN @p0 AND @p1 AND void_date<>day ORDER BY void_date, invoiceid", d, d2);
        }

        /// <summary>
        /// Creates the invoice when its id is 0 (and sets the id), else updates it; returns the id, -1 on error.
        /// </summary>
        public int updateInv(Invoice inv)
        {
            try
            {
                if (inv.invoiceid == 0)
                    return inv.invoiceid = insert("INSERT INTO invoice (acctid, invoice, day, pat_bal, ins_bal, void_date) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)",
                        inv.acctid, inv.invoice, inv.day, inv.pat_bal, inv.ins_bal, inv.void_date);
                return exec("UPDATE invoice SET acctid=@p0, invoice=@p1, day=@p2, pat_bal=@p3, ins_bal=@p4, void_date=@p5 WHERE invoiceid=@p6",
                    inv.acctid, inv.invoice, inv.day, inv.pat_bal, inv.ins_bal, inv.void_date, inv.invoiceid) > 0 ? inv.invoiceid : -1;
            }
            catch (MySqlException)
            {
                return -1;
            }
        }

        /// <summary>
        /// Stores the transaction under its invoice's patient and sets its new id.
        /// </summary>
        public bool createTrans(Trans t)
        {
            t.transid = insert("INSERT INTO trans (invoiceid, pat_bal, ins_bal, insid, bc, xml, optiid, in_empid, type, acctid)"
                + " VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, (SELECT acctid FROM invoice WHERE invoiceid=@p0))",
                t.invoiceid, t.pat_bal, t.ins_bal, t.insid, t.bc, t.xml, t.optiid, t.in_empid, t.type);
            return true;
        }

        public bool updateTrans(Trans t)
        {
            return exec("UPDATE trans SET invoiceid=@p0, pat_bal=@p1, ins_bal=@p2, insid=@p3, bc=@p4, xml=@p5, optiid=@p6, in_empid=@p7, type=@p8 WHERE transid=@p9",
                t.invoiceid, t.pat_bal, t.ins_bal, t.insid, t.bc, t.xml, t.optiid, t.in_empid, t.type, t.transid) > 0;
        }

        public int createTransP(TransP p)
        {
            return p.transid = insert("INSERT INTO payment (day, invoiceid, pat_bal, ins_bal, insid, type, xml, empid) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)",
                p.day, p.invoiceid, p.pat_bal, p.ins_bal, p.insid, p.type, p.xml, p.empid);
        }

        public bool updateTransP(TransP p)
        {
            return exec("UPDATE payment SET day=@p0, invoiceid=@p1, pat_bal=@p2, ins_bal=@p3, insid=@p4, type=@p5, xml=@p6, empid=@p7 WHERE transid=@p8",
                p.day, p.invoiceid, p.pat_bal, p.ins_bal, p.insid, p.type, p.xml, p.empid, p.transid) > 0;
        }

        /// <summary>
        /// Transactions on invoices dated d to d2 (d alone without d2), of the billing codes in bcs when given.
        /// </summary>
        public Trans[] getTrans(java.sql.Date d, java.sql.Date d2, String[] bcs)
        {
            ArrayList v = new ArrayList { d, d2 ?? d };
            String sql = TRANS + " WHERE i.day BETWEEN @p0 AND @p1";
            if (bcs != null)
            {
                v.AddRange(bcs);
                sql += " AND t.bc IN (" + paramList(2, bcs.Length) + ")";
            }
            return (Trans[])query(sql + " ORDER BY i.day, t.transid", transRow, v.ToArray()).ToArray(typeof(Trans));
        }

        /// <summary>
        /// Payments made d to d2 (d alone without d2), of one type unless type is -1.
        /// </summary>
        public TransP[] getTransP(java.sql.Date d, java.sql.Date d2, int type)
        {
            return (TransP[])query(PAYS + " WHERE p.day BETWEEN @p0 AND @p1 AND (@p2=-1 OR p.type=@p2) ORDER BY p.day, p.transid", transPRow, d, d2 ?? d, type)
                .ToArray(typeof(TransP));
        }

        /// <summary>
        /// Transactions on invoices dated d1 to d2 of billing codes with the given condition (alias b).
        /// </summary>
        private Trans[] billedTrans(String cond, java.sql.Date d1, java.sql.Date d2)
        {
            return (Trans[])query(TRANS + " JOIN billing b ON b.billid=t.bc WHERE " + cond + " AND i.day BETWEEN @p0 AND @p1 ORDER BY i.day, t.transid",
                transRow, d1, d2).ToArray(typeof(Trans));
        }

        public Trans[] getFrameTrans(java.sql.Date d1, java.sql.Date d2)
        {
            return billedTrans("b.frame=1", d1, d2);
        }

        /// <summary>
        /// Contact lens codes are billing type 2.
        /// </summary>
        public Trans[] getContactTrans(java.sql.Date d1, java.sql.Date d2)
        {
            return billedTrans("b.t_type=2", d1, d2);
        }

        /// <summary>
        /// SQL for what is owed in col (pat_bal or ins_bal) on the invoices (alias i) meeting where: charges less payments.
        /// </summary>
        private static String owed(String col, String where)
        {
            return "((SELECT COALESCE(SUM(t." + col + "),0) FROM trans t JOIN invoice i ON i.invoiceid=t.invoiceid WHERE " + where
                + " AND i.void_date IS NULL AND t.type NOT IN (1,3)) - (SELECT COALESCE(SUM(p." + col
                + "),0) FROM payment p JOIN invoice i ON i.invoiceid=p.invoiceid WHERE " + where + " AND i.void_date IS NULL AND p.type<1000))";
        }

        /// <summary>
        /// Adds a charge to the patient's balances, or takes off a payment.
        /// </summary>
        public bool updatePatBalance(int acctid, long pat_bal, long ins_bal, bool payment)
        {
            int sign = payment ? -1 : 1;
            return exec("UPDATE patient SET balance=balance+@p1, ins_balance=ins_balance+@p2 WHERE acctid=@p0", acctid, sign * pat_bal, sign * ins_bal) > 0;
        }

        /// <summary>
        /// Recomputes the patient's balances from the transactions and payments.
        /// </summary>
        public bool updateBalances(int acctid, bool payment)
        {
            return exec("UPDATE patient SET balance=" + owed("pat_bal", "i.acctid=@p0") + ", ins_balance=" + owed("ins_bal", "i.acctid=@p0")
                + " WHERE acctid=@p0", acctid) > 0;
        }

        public long getPatBalance(int acctid)
        {
            return Convert.ToInt64(scalar("SELECT balance FROM patient WHERE acctid=@p0", acctid));
        }

        public long getInsBalance(int acctid)
        {
            return Convert.ToInt64(scalar("SELECT ins_balance FROM patient WHERE acctid=@p0", acctid));
        }

        /// <summary>
        /// What the insurer still owes on the patient's invoices.
        /// </summary>
        public long getInsBalPatient(int insid, int acctid)
        {
            return Convert.ToInt64(scalar("SELECT " + owed("ins_bal", "i.acctid=@p1 AND insid=@p0"), insid, acctid));
        }

        public Pat[] getAllPatsWithInsBalance()
        {
            return (Pat[])query("SELECT * FROM patient WHERE ins_balance>0 ORDER BY patient_last_name, patient_first_name", readPat).ToArray(typeof(Pat));
        }

        /// <summary>
        /// The patient's invoices on which insurance still owes.
        /// </summary>
        public Invoice[] getAllInsBalance(int acctid)
        {
            return invoices(false, "acctid=@p0 AND " + owed("ins_bal", "i.invoiceid=v.invoiceid") + ">0 ORDER BY day, invoiceid", acctid);
        }

        /// <summary>
        /// The patient's three insurers (tags aa, ba, ca of patient.xml), 0 where none.
        /// </summary>
        public int[] getInsFromPat(int acctid)
        {
            String xml = (String)scalar("SELECT xml FROM patient WHERE acctid=@p0", acctid);
            return new int[] { CNIcomponent.getIntFromXML(xml, "aa"), CNIcomponent.getIntFromXML(xml, "ba"), CNIcomponent.getIntFromXML(xml, "ca") };
        }

        /// <summary>
        /// What col of the patient's counted transactions on invoices from startdate on (and of insurer insid when not 0) adds up to.
        /// </summary>
        private long billed(String col, int acctid, int insid, java.sql.Date startdate)
        {
            return Convert.ToInt64(scalar("SELECT COALESCE(SUM(t." + col + "),0) FROM trans t JOIN invoice i ON i.invoiceid=t.invoiceid WHERE i.acctid=@p0"
                + " AND (@p1=0 OR t.insid=@p1) AND i.day>=@p2 AND i.void_date IS NULL AND t.type NOT IN (1,3)", acctid, insid, startdate));
        }

        public long getYearlyInsuranceTotals(int acctid, int insid, java.sql.Date startdate)
        {
            return billed("ins_bal", acctid, insid, startdate);
        }

        public long getPatTotals(int acctid, java.sql.Date startdate)
        {
            return billed("pat_bal", acctid, 0, startdate);
        }

        /// <summary>
        /// The days from startdate on the patient has an invoice that is not voided.
        /// </summary>
        public int getNumVisits(int acctid, java.sql.Date startdate)
        {
            return Convert.ToInt32(scalar("SELECT COUNT(DISTINCT day) FROM invoice WHERE acctid=@p0 AND day>=@p1 AND void_date IS NULL", acctid, startdate));
        }

        /// <summary>
        /// The value of an SQL expression (e.g. "12*0.8"), null when it is not one.
        /// </summary>
        public String getExpr(String text)
        {
            try
            {
                return Convert.ToString(scalar("SELECT " + text), System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (MySqlException)
            {
                return null;
            }
        }

        public Invoice_View getInvoiceView()
        {
            return new Invoice_View((String)scalar("SELECT xml FROM invoice_view"));
        }

        public bool updateInvoiceView(Invoice_View iv)
        {
            exec("DELETE FROM invoice_view");
            return exec("INSERT INTO invoice_view (xml) VALUES (@p0)", iv.xml) > 0;
        }
    }
}
