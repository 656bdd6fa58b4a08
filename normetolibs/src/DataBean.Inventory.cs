/*
 * Keeps the stock table upc, where frames are the rows of type 0 and other items use other types,
 * and reads the catalogue upccd, which a caller walks from manufacturer to collection, frame name,
 * color and finally a Frame. The manufacturer, vendor and lab tables share one shape (manid, name,
 * contactnum), so a single set of methods takes the table name. The file also stores DVI data per
 * manufacturer, a patient's frame page records, frame orders with their log, and contact orders.
 * Every method goes through the class's query helpers, with values bound as @p0, @p1 and so on, in
 * order.
 */
using System;
using System.Collections;
using MySql.Data.MySqlClient;

namespace normeto.libs
{
    public partial class DataBean
    {
        // Inventory (upc; frames are type 0), the frame catalogue (upccd), manufacturers/vendors/labs, DVI.
        private static UPC readUPC(MySqlDataReader rs)
        {
            // The upc column is read with Convert.ToInt64 because the codes do not fit in an int;
            // unlike readFrame, this reader keeps the type.
            return new UPC(getInt(rs, "cniframeid"), getInt(rs, "quantity"), Convert.ToInt64(rs["upc"]), getStr(rs, "xml"), getInt(rs, "type"));
        }

        private static Frame readFrame(MySqlDataReader rs)
        {
            return new Frame(getInt(rs, "cniframeid"), getInt(rs, "quantity"), Convert.ToInt64(rs["upc"]), getStr(rs, "xml"));
        }

        public bool deleteFrame(int cniframeid)
        {
            // The type=0 condition limits the delete to frames; deleteUPC removes the row whatever
            // its type.
            return exec("DELETE FROM upc WHERE cniframeid=@p0 AND type=0", cniframeid) > 0;
        }

        public bool deleteUPC(int cniframeid)
        {
            return exec("DELETE FROM upc WHERE cniframeid=@p0", cniframeid) > 0;
        }

        public Frame getFrame(long upc)
        {
            // An item of another type with this code is not returned here; getUPC accepts any
            // type.
            return queryOne<Frame>("SELECT * FROM upc WHERE upc=@p0 AND type=0", readFrame, upc);
        }

        public UPC getUPC(long upc)
        {
            return queryOne<UPC>("SELECT * FROM upc WHERE upc=@p0", readUPC, upc);
        }

        public bool updateFrameQuant(long upc, int quant)
        {
            // Sets the absolute count rather than adding a change, and matches the code for items
            // of any type, not only frames.
            return exec("UPDATE upc SET quantity=@p1 WHERE upc=@p0", upc, quant) > 0;
        }

        public bool createFrame(Frame f)
        {
            // A Frame is passed as a UPC, so frames and other items share one insert; the item's
            // type field is what gets stored.
            return createMisc(f);
        }

        /// <summary>
        /// False when the upc is already in the inventory.
        /// </summary>
        public bool createMisc(UPC f)
        {
            try
            {
                return exec("INSERT INTO upc (upc, quantity, xml, type) VALUES (@p0, @p1, @p2, @p3)", f.upc, f.quantity, f.getXML(), f.type) > 0;
            }
            catch (MySqlException)
            {
                // Every MySqlException ends here as false, not only a duplicate code, so callers
                // cannot tell the causes apart.
                return false;
            }
        }

        public Frame[] getAllFrames()
        {
            return (Frame[])query("SELECT * FROM upc WHERE type=0 ORDER BY upc", readFrame).ToArray(typeof(Frame));
        }

        public UPC[] getAllUPCs(int type)
        {
            return (UPC[])query("SELECT * FROM upc WHERE type=@p0 ORDER BY upc", readUPC, type).ToArray(typeof(UPC));
        }

        public String[] getCollectionFromUPCCD(String man)
        {
            // This is the first step of the catalogue lookup, giving the distinct collections of a
            // manufacturer. getFrameNameFromUPCCD and getFrameColorFromUPCCD then narrow the
            // choice using the values picked at each step.
            return (String[])query("SELECT DISTINCT collection FROM upccd WHERE manufacturer=@p0 ORDER BY collection", rs => getStr(rs, "collection"), man).ToArray(typeof(String));
        }

        public String[] getFrameNameFromUPCCD(String man, String collect)
        {
            return (String[])query("SELECT DISTINCT name FROM upccd WHERE manufacturer=@p0 AND collection=@p1 ORDER BY name", rs => getStr(rs, "name"), man, collect).ToArray(typeof(String));
        }

        public String[] getFrameColorFromUPCCD(String man, String collect, String name)
        {
            return (String[])query("SELECT DISTINCT color FROM upccd WHERE manufacturer=@p0 AND collection=@p1 AND name=@p2 ORDER BY color", rs => getStr(rs, "color"), man, collect, name).ToArray(typeof(String));
        }

        public Frame getFrameFromUPCCD(String man, String collect, String name, String color)
        {
            // The Frame gets cniframeid 0 and quantity 0 because a catalogue row is not a stock
            // record. If several rows match all four values, LIMIT 1 takes just one of them.
            return queryOne<Frame>("SELECT upc, xml FROM upccd WHERE manufacturer=@p0 AND collection=@p1 AND name=@p2 AND color=@p3 LIMIT 1",
                rs => new Frame(0, 0, Convert.ToInt64(rs["upc"]), getStr(rs, "xml")), man, collect, name, color);
        }

        // table is one of cnimanufacturers, cnivendors, cnilabs, as the callers name it.
        public bool createManVenLab(String table, Manufacturer man)
        {
            // The three tables share the columns name, contactnum and manid, which is what lets
            // getLabVen and getManLabVen also work on any of them.
            return exec("INSERT INTO " + table + " (name, contactnum) VALUES (@p0, @p1)", man.name, man.contactnum) > 0;
        }

        public String[] getLabVen(String table)
        {
            return (String[])query("SELECT name FROM " + table + " ORDER BY name", rs => getStr(rs, "name")).ToArray(typeof(String));
        }

        public Manufacturer getManLabVen(String table, int manid)
        {
            // The key column is named manid in all three tables, labs and vendors included.
            return queryOne<Manufacturer>("SELECT * FROM " + table + " WHERE manid=@p0",
                rs => new Manufacturer(getInt(rs, "manid"), getStr(rs, "name"), getStr(rs, "contactnum")), manid);
        }

        public Manufacturer getMan(int manid)
        {
            return getManLabVen("cnimanufacturers", manid);
        }

        public String[] getMans()
        {
            return getLabVen("cnimanufacturers");
        }

        public bool deleteMan(int manid)
        {
            return exec("DELETE FROM cnimanufacturers WHERE manid=@p0", manid) > 0;
        }

        public bool deleteLab(int manid)
        {
            return exec("DELETE FROM cnilabs WHERE manid=@p0", manid) > 0;
        }

        public bool deleteVen(int manid)
        {
            return exec("DELETE FROM cnivendors WHERE manid=@p0", manid) > 0;
        }

        public String getVenContactNum(String name)
        {
            // The vendor is looked up by name rather than by id; getLabContactNum does the same
            // for labs.
            return (String)scalar("SELECT contactnum FROM cnivendors WHERE name=@p0", name);
        }

        public String getLabContactNum(String name)
        {
            return (String)scalar("SELECT contactnum FROM cnilabs WHERE name=@p0", name);
        }

        public Dvi[] getDVI()
        {
            return (Dvi[])query("SELECT * FROM dvi ORDER BY manid", rs => new Dvi(getInt(rs, "manid"), getStr(rs, "xml"))).ToArray(typeof(Dvi));
        }

        public Dvi getDVI(int manid)
        {
            return queryOne<Dvi>("SELECT * FROM dvi WHERE manid=@p0", rs => new Dvi(getInt(rs, "manid"), getStr(rs, "xml")), manid);
        }

        public bool updateDvi(Dvi dvi)
        {
            // REPLACE keyed by manid leaves one DVI record per manufacturer, so a later write
            // overwrites the earlier one.
            return exec("REPLACE INTO dvi (manid, xml) VALUES (@p0, @p1)", dvi.manid, dvi.xml) > 0;
        }

        // Frame page data, frame orders, the frame log and contact orders.
        private static FramePageData readFPD(MySqlDataReader rs)
        {
            return new FramePageData(getInt(rs, "acctid"), getInt(rs, "fpid"), getDate(rs, "day"), getStr(rs, "xml"), getDate(rs, "dispday"), getStr(rs, "status"));
        }

        private static ContactOrder readCO(MySqlDataReader rs)
        {
            return new ContactOrder(getInt(rs, "acctid"), getInt(rs, "fpid"), getDate(rs, "orderDt"), getDate(rs, "dueDt"), getStr(rs, "xml"), getDate(rs, "createDT"), getStr(rs, "status"));
        }

        /// <summary>
        /// By patient (acctid &gt; 0), by day (sdate to edate), with the given status (null: any)
        /// and, with waiting, only those with a status note not yet dispensed.
        /// </summary>
        public FramePageData[] getFramesPage(int acctid, java.sql.Date sdate, java.sql.Date edate, String status, bool waiting)
        {
            // Each filter is switched off by its own parameter: acctid 0 or below, a null sdate
            // (edate is then unused), or a null status. BETWEEN includes both end days. For
            // example, acctid 0, null dates, null status and waiting true return every record with
            // a non-empty status and no dispense day, across all patients.
            String sql = "SELECT * FROM framepagedata WHERE (@p0<=0 OR acctid=@p0) AND (@p1 IS NULL OR day BETWEEN @p1 AND @p2) AND (@p3 IS NULL OR status=@p3)"
                + (waiting ? " AND status<>'' AND dispday IS NULL" : "") + " ORDER BY day, fpid";
            return (FramePageData[])query(sql, readFPD, acctid, sdate, edate, status).ToArray(typeof(FramePageData));
        }

        /// <summary>
        /// Creates the record (fpid 0) or replaces the one with its fpid; returns the fpid.
        /// </summary>
        public int createFPD(FramePageData fpd)
        {
            // NULLIF turns fpid 0 into NULL so the table assigns a new fpid. A non-zero fpid makes
            // REPLACE delete the row with that fpid and insert this one in its place.
            return insert("REPLACE INTO framepagedata (fpid, acctid, day, xml, dispday, status) VALUES (NULLIF(@p0,0), @p1, @p2, @p3, @p4, @p5)",
                fpd.fpid, fpd.acctid, fpd.day, fpd.xml, fpd.dispday, fpd.status);
        }

        public bool deleteFramePageData(FramePageData fpd)
        {
            return exec("DELETE FROM framepagedata WHERE fpid=@p0", fpd.fpid) > 0;
        }

        public FrameOrder getFrameOrder(int fpid, int acctid)
        {
            return queryOne<FrameOrder>("SELECT * FROM frameorder WHERE fpid=@p0 AND acctid=@p1",
                rs => new FrameOrder(getInt(rs, "acctid"), getInt(rs, "fpid"), getDate(rs, "orderDt"), getDate(rs, "dueDt"), getStr(rs, "xml"), getDate(rs, "createDT")), fpid, acctid);
        }

        public bool addFrameLog(int fpid, int acctid, int type, String xml, int empid)
        {
            // The day and time come from the database server's clock, not the caller's; the xml is
            // stored in the notes column.
            return exec("INSERT INTO frame_log (fpid, acctid, day, dtime, type, notes, empid) VALUES (@p0, @p1, CURDATE(), CURTIME(), @p2, @p3, @p4)",
                fpid, acctid, type, xml, empid) > 0;
        }

        public Frame_Log[] getFrameLog(int fpid, int acctid)
        {
            // Rows come back in logid order; type is narrowed to short for Frame_Log.
            return (Frame_Log[])query("SELECT * FROM frame_log WHERE fpid=@p0 AND acctid=@p1 ORDER BY logid",
                rs => new Frame_Log(getInt(rs, "fpid"), getInt(rs, "acctid"), getDate(rs, "day"), getTime(rs, "dtime"), (short)getInt(rs, "type"), getStr(rs, "notes"), getInt(rs, "empid"), getInt(rs, "logid")),
                fpid, acctid).ToArray(typeof(Frame_Log));
        }

        /// <summary>
        /// By patient (acctid &gt; 0), by creation day (sdate to edate), with the given status (null: any).
        /// </summary>
        public ContactOrder[] getContOrders(int acctid, java.sql.Date sdate, java.sql.Date edate, String status)
        {
            // The day filter applies to createDT, not to orderDt or dueDt; each filter switches
            // off the same way as in getFramesPage.
            return (ContactOrder[])query("SELECT * FROM contactorder WHERE (@p0<=0 OR acctid=@p0) AND (@p1 IS NULL OR createDT BETWEEN @p1 AND @p2) AND (@p3 IS NULL OR status=@p3) ORDER BY createDT, fpid",
                readCO, acctid, sdate, edate, status).ToArray(typeof(ContactOrder));
        }

        /// <summary>
        /// Returns the new fpid; the creation day is today when not given.
        /// </summary>
        public int createContOrder(ContactOrder co)
        {
            return insert("INSERT INTO contactorder (acctid, orderDt, dueDt, xml, createDT, status) VALUES (@p0, @p1, @p2, @p3, IFNULL(@p4, CURDATE()), @p5)",
                co.acctid, co.orderDt, co.dueDt, co.xml, co.createDT, co.status);
        }

        public bool updateContOrder(ContactOrder co)
        {
            // The row is found by fpid alone, and acctid and createDT keep their stored values.
            return exec("UPDATE contactorder SET orderDt=@p1, dueDt=@p2, xml=@p3, status=@p4 WHERE fpid=@p0",
                co.fpid, co.orderDt, co.dueDt, co.xml, co.status) > 0;
        }

        public bool deleteContactOrder(ContactOrder co)
        {
            // Only fpid identifies the order here, whereas getFrameOrder also matches acctid.
            return exec("DELETE FROM contactorder WHERE fpid=@p0", co.fpid) > 0;
        }
    }
}
