/*
 * Stores and reads program settings, letters, reports and the phone notification setup, each as
 * plain rows that callers fetch and write back whole. Single-row settings such as e-mail use a
 * fixed key. Reports, fragments and numbers use the zero-id rule: a zero id inserts and receives
 * the new id, and any other id updates. getPhoneTypes loads three tables separately and nests them
 * in memory, so messages and fragments arrive only through their phone type.
 */
using System;
using System.Collections;
using normeto.dial;

namespace normeto.libs
{
    /// <summary>
    /// Settings kept in the database: INI data pages (insight_inis), e-mail, VW data; post letters and
    /// reports; the phone notification setup (types, messages, sound fragments, numbers).
    /// </summary>
    public partial class DataBean
    {
        // savePostLetter/getPostLetter types: 0 controls, 1 xml, 2 fields, 4 name
        private static readonly String[] LETTERCOLS = { "controls", "xml", "fields", null, "name" };

        public String getINIdata(int fid)
        {
            return (String)scalar("SELECT data FROM insight_inis WHERE fid=@p0", fid);
        }

        public bool updateINIFile(int fid, int type, String data)
        {
            // When the insert collides with a key, type and data are overwritten instead, so one
            // call serves both create and update.
            return exec("INSERT INTO insight_inis (fid, type, data) VALUES (@p0, @p1, @p2) ON DUPLICATE KEY UPDATE type=@p1, data=@p2", fid, type, data) > 0;
        }

        public bool updateEmailSettings(Email em)
        {
            // id is fixed at 1, so this is the one row that getEmailSettings reads; REPLACE drops
            // that row and writes it again whole.
            return exec("REPLACE INTO email (id, server, auth, username, password) VALUES (1, @p0, @p1, @p2, @p3)", em.server, em.auth, em.username, em.password) > 0;
        }

        /// <summary>
        /// The e-mail settings; blank ones when none were saved.
        /// </summary>
        public Email getEmailSettings()
        {
            ArrayList al = query("SELECT * FROM email WHERE id=1", rs => new Email(getStr(rs, "server"), getBoolean(rs, "auth"), getStr(rs, "username"), getStr(rs, "password")));
            return al.Count == 0 ? new Email(null, false, null, null) : (Email)al[0];
        }

        public String getVWdata(int id)
        {
            return (String)scalar("SELECT data FROM vwdata WHERE id=@p0", id);
        }

        public bool writeVWData(int id, String data)
        {
            // REPLACE makes this call both a create and an overwrite for the id.
            return exec("REPLACE INTO vwdata (id, data) VALUES (@p0, @p1)", id, data) > 0;
        }

        public LetterMod[] getLetterMod()
        {
            return (LetterMod[])query("SELECT letter, name FROM letters ORDER BY letter", rs => new LetterMod(getInt(rs, "letter"), getStr(rs, "name"))).ToArray(typeof(LetterMod));
        }

        public LetterMod createLetterMod()
        {
            // Inserts a row with an empty name and returns a LetterMod holding the new id; the
            // content columns are filled later through savePostLetter.
            return new LetterMod(insert("INSERT INTO letters (name) VALUES ('')"), "");
        }

        public String getPostLetter(int letter, int type)
        {
            // type picks a column name from LETTERCOLS, and that name is pasted into the SQL text.
            // A type past the end of the array throws IndexOutOfRangeException before any query
            // runs.
            return (String)scalar("SELECT " + LETTERCOLS[type] + " FROM letters WHERE letter=@p0", letter);
        }

        public bool savePostLetter(int letter, int type, String text)
        {
            // Writes only the one column chosen by type, as in getPostLetter; the letter row must
            // already exist, since UPDATE creates none.
            return exec("UPDATE letters SET " + LETTERCOLS[type] + "=@p0 WHERE letter=@p1", text, letter) > 0;
        }

        public bool deletePostLetter(int letter)
        {
            return exec("DELETE FROM letters WHERE letter=@p0", letter) > 0;
        }

        public Report[] getAllReports()
        {
            return (Report[])query("SELECT * FROM report ORDER BY name", rs => new Report(getInt(rs, "repid"), getStr(rs, "name"), getStr(rs, "xml"))).ToArray(typeof(Report));
        }

        /// <summary>
        /// Creates (repid 0, which then gets the new id) or updates a report; returns it.
        /// </summary>
        public Report updateReport(Report r)
        {
            // The update's result is not checked: r comes back either way, and a zero repid gets
            // the new id from insert.
            if (r.repid != 0)
                exec("UPDATE report SET name=@p0, xml=@p1 WHERE repid=@p2", r.name, r.xml, r.repid);
            else
                r.repid = insert("INSERT INTO report (name, xml) VALUES (@p0, @p1)", r.name, r.xml);
            return r;
        }

        public bool deleteReport(Report r)
        {
            return exec("DELETE FROM report WHERE repid=@p0", r.repid) > 0;
        }

        /// <summary>
        /// The phone types, each with its messages and their sound fragments in order.
        /// </summary>
        public PhoneType[] getPhoneTypes()
        {
            // Fragments are loaded first because each message is built with its own. Their ORDER
            // BY orderid, fragid is kept by FindAll, which preserves array order, so each message
            // lists its fragments in orderid order.
            PhoneMessageFrag[] frags = (PhoneMessageFrag[])query("SELECT * FROM phonemessagefrag ORDER BY orderid, fragid", rs => new PhoneMessageFrag(getInt(rs, "fragid"),
                getInt(rs, "pmid"), getInt(rs, "orderid"), null, getBytes(rs, "bs"))).ToArray(typeof(PhoneMessageFrag));
            // Each message takes the fragments whose pmid matches; fragments whose pmid matches no
            // message are dropped. FindAll scans all fragments once per message.
            PhoneMessage[] msgs = (PhoneMessage[])query("SELECT * FROM phonemessage ORDER BY pmid", rs => {
                int pmid = getInt(rs, "pmid");
                return new PhoneMessage(pmid, getInt(rs, "ptid"), getStr(rs, "name"), getInt(rs, "key"), Array.FindAll(frags, f => f.pmid == pmid));
            }).ToArray(typeof(PhoneMessage));
            // Types are built last, each taking the messages with its ptid, in pmid order.
            return (PhoneType[])query("SELECT * FROM phonetype ORDER BY ptid", rs => {
                int ptid = getInt(rs, "ptid");
                return new PhoneType(ptid, getStr(rs, "name"), Array.FindAll(msgs, m => m.ptid == ptid));
            }).ToArray(typeof(PhoneType));
        }

        /// <summary>
        /// Creates (fragid 0, which then gets the new id) or updates a fragment: its place, and its sound when given.
        /// </summary>
        public bool createPhoneMessageFrag(PhoneMessageFrag pmf)
        {
            if (pmf.fragid != 0)
                return exec("UPDATE phonemessagefrag SET orderid=@p0, bs=COALESCE(@p1, bs) WHERE fragid=@p2", pmf.orderid, pmf.bs, pmf.fragid) > 0;
            pmf.fragid = insert("INSERT INTO phonemessagefrag (pmid, orderid, bs) VALUES (@p0, @p1, @p2)", pmf.pmid, pmf.orderid, pmf.bs);
            return true;
        }

        public bool deletePhoneMessageFrag(PhoneMessageFrag pmf)
        {
            return exec("DELETE FROM phonemessagefrag WHERE fragid=@p0", pmf.fragid) > 0;
        }

        public bool updatePhoneMessage(PhoneMessage pm)
        {
            // key is quoted with backticks because KEY is a reserved word in MySQL.
            return exec("UPDATE phonemessage SET name=@p0, `key`=@p1 WHERE pmid=@p2", pm.name, pm.key, pm.pmid) > 0;
        }

        public bool updatePhoneType(PhoneType pt)
        {
            return exec("UPDATE phonetype SET name=@p0 WHERE ptid=@p1", pt.name, pt.ptid) > 0;
        }

        public PhoneNum[] getPhoneNums()
        {
            return (PhoneNum[])query("SELECT * FROM phonenum ORDER BY acctid, pnid", rs => new PhoneNum(getInt(rs, "pnid"), getInt(rs, "acctid"), getStr(rs, "num"))).ToArray(typeof(PhoneNum));
        }

        /// <summary>
        /// Creates (pnid 0, which then gets the new id) or updates a phone number.
        /// </summary>
        public bool updatePhoneNum(PhoneNum pn)
        {
            // A nonzero pnid only updates and returns false if no row matched; getPhoneNums lists
            // numbers by acctid.
            if (pn.pnid != 0)
                return exec("UPDATE phonenum SET acctid=@p0, num=@p1 WHERE pnid=@p2", pn.acctid, pn.num, pn.pnid) > 0;
            pn.pnid = insert("INSERT INTO phonenum (acctid, num) VALUES (@p0, @p1)", pn.acctid, pn.num);
            return true;
        }
    }
}
