/*
 * Exercises the NORMETOAdmin data layer for insurance and claim forms, frames and other UPC items,
 * manufacturers, vendors and labs, the frame catalogue, and frame and contact-lens orders. Each
 * test asserts round trips against the database given by Common.Admin(). Random ids and
 * GUID-suffixed names keep a run's rows from matching rows left by earlier runs, since not every
 * test deletes what it creates. Where the library has no writer for a table, rows are seeded with
 * runUpdate or read with runQuery, and the library's readers are then checked against them.
 */
using System;
using System.Linq;
using normeto.libs;
using Xunit;
using SqlDate = java.sql.Date;

namespace normeto.tests
{
    /// <summary>
    /// L11 insurance and claims, L12 inventory, L13 frame and contact-lens orders, through NORMETOAdmin.
    /// </summary>
    public class LibInventoryTests
    {
        static readonly Random rnd = new Random();
        /// <summary>
        /// Returns 100000000 to 999999999: always nine digits and never zero.
        /// </summary>
        static int Id() { return 100000000 + rnd.Next(900000000); }
        /// <summary>
        /// Builds an 11-digit code from 10000000000 to 19999999999. Multiplying by 10L widens to
        /// long before the int from Next could overflow.
        /// </summary>
        static long Upc() { return 10000000000L + rnd.Next(1000000000) * 10L + rnd.Next(10); }
        /// <summary>
        /// Appends 32 hex digits so names are unique across runs.
        /// </summary>
        static string Name(string s) { return s + " " + Guid.NewGuid().ToString("N"); }
        static SqlDate D(string s) { return SqlDate.valueOf(s); }
        /// <summary>
        /// Converts today plus add days, for example -1 for yesterday, into the java.sql.Date the
        /// library takes.
        /// </summary>
        static SqlDate Today(int add = 0) { return NORMETOAdmin.convertDTtoSQL(DateTime.Today.AddDays(add)); }

        [Fact]
        public void L11_InsuranceAndClaims()
        {
            NORMETOAdmin a = Common.Admin();
            string name = Name("Ins");
            // getInsurance(name) is expected to find the record through the text of its b element.
            int insid = a.createIns(new Insurance(0, "<b>" + name + "</b><c>1 Main St</c>"));
            Assert.Equal(insid, a.getInsurance(name).insid);
            Assert.True(a.updateIns(new Insurance(insid, "<b>" + name + "2</b>")));
            // After the update, the b element holds the new name.
            Assert.Equal(name + "2", a.getInsurance(insid).getValue("b"));
            Assert.Contains(a.getInsurances(), i => i.insid == insid);
            Patient p = new Patient(0, 0, "L", "F", null, null, null, null, null, null, 'M', null, null, null, null, null, null, null, "<aa>" + insid + "</aa><ca>2000000000</ca>", 0, 0, 0);
            // Only the id in the aa element of the patient's XML is expected back.
            Assert.Equal(new[] { insid }, a.getPatientIns(p).Select(i => i.insid));
            int inv = Id();
            // Claim rows are keyed by invoice and insurance. The invoice id is random, so no
            // invoice row exists for it.
            Assert.True(a.createHCFA_data(new HCFA_data(inv, insid, Today(), "<a>1</a>", true, 1)));
            Assert.Equal("<a>1</a>", a.getHCFA_data(inv, insid).xml);
            Assert.Contains(a.getBatchHCFA(), h => h.invoiceid == inv);
            // After removal the row is still readable but no longer listed in the batch.
            Assert.True(a.removeFromBatch(a.getHCFA_data(inv, insid)));
            Assert.DoesNotContain(a.getBatchHCFA(), h => h.invoiceid == inv);
            Assert.True(a.createHCFA_print(new HCFA_print(inv, insid, 7, 1, null)));
            // The acctid of 7 passed in is kept. Compare the last test, where 0 is replaced from
            // the invoice.
            Assert.Equal(7, a.getHCFA_print(inv, insid).Single().acctid);
            Assert.True(a.deleteIns(insid));
            Assert.Null(a.getInsurance(insid));
        }

        [Fact]
        public void L12_Inventory()
        {
            NORMETOAdmin a = Common.Admin();
            long upc = Upc();
            // The arguments are positional. The asserts below rely on color "Red" and sprice 2500.
            Assert.True(a.createFrame(new Frame(0, 2, 1000, 900, 2500, upc, "Man", "Coll", "Nm", "Red", "metal", "full", "52", "18", "140", "50", "40", "55", "note")));
            Frame f = a.getFrame(upc);
            Assert.Equal("Red", f.color);
            Assert.Equal(2500, f.sprice);
            // Sets the quantity to 5 outright, as read back through getAllFrames.
            Assert.True(a.updateFrameQuant(upc, 5));
            Assert.Equal(5, a.getAllFrames().Single(x => x.upc == upc).quantity);
            // upc + 1 keeps this item from sharing the frame's code. Its name comes from the c
            // element, and it is listed under getAllUPCs(3), matching the last constructor
            // argument.
            Assert.True(a.createUPC(new UPC(0, 4, upc + 1, "<c>Cleaner</c><o>350</o>", 3)));
            UPC u = a.getAllUPCs(3).Single(x => x.upc == upc + 1);
            Assert.Equal("Cleaner", u.name);
            // Both deletes use cniframeid, not the UPC code.
            Assert.True(a.deleteFrame(f.cniframeid));
            Assert.True(a.deleteUPC(u.cniframeid));
            Assert.Null(a.getFrame(upc));
            string man = Name("Man");
            Assert.True(a.createMan(new Manufacturer(0, man, null)));
            Assert.Contains(man, a.getManufacturers());
            // No manufacturer row exists for this random manid. The second updateDvi replaces the
            // XML rather than adding a row, which the Single check confirms.
            int manid = Id();
            Assert.True(a.updateDvi(new Dvi(manid, "<a>1</a>")));
            Assert.True(a.updateDvi(new Dvi(manid, "<a>2</a>")));
            Assert.Equal("<a>2</a>", a.getDVI(manid).xml);
            Assert.Single(a.getDVI(), d => d.manid == manid);
        }

        [Fact]
        public void L13_FrameAndContactOrders()
        {
            NORMETOAdmin a = Common.Admin();
            int acct = Id();
            // The account is random, so getFramePageData(acct) can hold only this row.
            int fpid = a.createFPD(new FramePageData(acct, 0, Today(), "<a>frame</a>", null, "ordered"));
            FramePageData fpd = a.getFramePageData(acct).Single();
            Assert.Equal("frame", fpd.getValue("a"));
            Assert.True(a.addFrameLog(fpid, acct, 1, "<a>ordered</a>"));
            Assert.Equal("<a>ordered</a>", a.getFrameLog(fpid, acct).Single().notes);
            // Seeds frameorder directly. The fourth column is read back as dueDt, and
            // java.sql.Date prints it as yyyy-mm-dd.
            a.runUpdate("INSERT INTO frameorder VALUES (" + fpid + ", " + acct + ", '2030-01-02', '2030-01-09', '<a>lab</a>', CURDATE())");
            Assert.Equal("2030-01-09", a.getFrameOrder(fpid, acct).dueDt.ToString());
            // The id createContOrder returns surfaces as the order's fpid.
            int co = a.createContOrder(new ContactOrder(acct, 0, Today(), null, "<a>lens</a>", null, "ordered"));
            ContactOrder c = a.getContOrders(acct).Single();
            Assert.Equal(co, c.fpid);
            c.status = "in";
            Assert.True(a.updateContOrder(c));
            Assert.Equal("in", a.getContOrders(acct).Single().status);
            Assert.True(a.deleteContactOrder(c));
            Assert.True(a.deleteFramePageData(fpd));
            // Both deletes must leave nothing for the account.
            Assert.Empty(a.getContOrders(acct));
            Assert.Empty(a.getFramePageData(acct));
        }

        [Fact]
        public void GetUPC_FallsBackToUpcOverTen()
        {
            NORMETOAdmin a = Common.Admin();
            long upc = Upc();
            // A second item with the same code is refused.
            Assert.True(a.createUPC(new UPC(0, 1, upc, "<c>Case</c>", 2)));
            Assert.False(a.createUPC(new UPC(0, 1, upc, "<c>Other</c>", 2)));
            Assert.Equal("Case", a.getUPC(upc).name);
            // A code with one extra trailing digit is expected to find the item. For upc
            // 10000000005, the code 100000000057 matches, but 1000000000501 does not.
            Assert.Equal("Case", a.getUPC(upc * 10 + 7).name);
            Assert.Null(a.getUPC(upc * 100 + 1));
            // Items in the UPC table are not frames.
            Assert.Null(a.getFrame(upc));
        }

        [Fact]
        public void ManufacturersVendorsLabs_EachInItsOwnTable()
        {
            NORMETOAdmin a = Common.Admin();
            string ven = Name("Ven"), lab = Name("Lab");
            // Vendors and labs reuse Manufacturer, with the contact number as the third argument.
            Assert.True(a.createVen(new Manufacturer(0, ven, "555-0101")));
            Assert.True(a.createLab(new Manufacturer(0, lab, "555-0202")));
            Assert.Contains(ven, a.getVens());
            Assert.DoesNotContain(ven, a.getLabs());
            Assert.DoesNotContain(lab, a.getManufacturers());
            Assert.Equal("555-0101", a.getVenContactNum(ven));
            Assert.Equal("555-0202", a.getLabContactNum(lab));
            // Lab lookups do not see vendors, because each kind is stored separately.
            Assert.Null(a.getLabContactNum(ven));
            // runQuery puts column names in row 0, so [1][0] is the first data cell.
            int manid = int.Parse(a.runQuery("SELECT manid FROM cnilabs WHERE name='" + lab + "'")[1][0]);
            Assert.Equal(lab, a.getLab(manid).name);
            Assert.True(a.deleteLab(manid));
            Assert.Null(a.getLab(manid));
            Assert.DoesNotContain(lab, a.getLabs());
        }

        [Fact]
        public void Catalogue_NarrowsByManufacturerCollectionNameColour()
        {
            NORMETOAdmin a = Common.Admin();
            string m = Name("Cat");
            // Seeds four catalogue rows under one manufacturer. The columns run code,
            // manufacturer, collection, name, colour, XML.
            a.runUpdate("INSERT INTO upccd VALUES (11, '" + m + "', 'C1', 'N1', 'Red', '<a>" + m + "</a><d>Red</d>'), (12, '" + m + "', 'C1', 'N1', 'Blue', ''), "
                + "(13, '" + m + "', 'C1', 'N2', 'Gold', ''), (14, '" + m + "', 'C2', 'N1', 'Red', '')");
            // Values come back distinct and sorted, so the two C1 rows yield one "C1".
            Assert.Equal(new[] { "C1", "C2" }, a.getCollectionFromUPCCD(m));
            Assert.Equal(new[] { "N1", "N2" }, a.getFrameNameFromUPCCD(m, "C1"));
            // Blue sorts ahead of Red, although Red was inserted first.
            Assert.Equal(new[] { "Blue", "Red" }, a.getFrameColorFromUPCCD(m, "C1", "N1"));
            Frame f = a.getFrameFromUPCCD(m, "C1", "N1", "Red");
            Assert.Equal(11, f.upc);
            Assert.Equal(m, f.manufacturer);
            // No row has C2, N1 and Blue, so the result is null.
            Assert.Null(a.getFrameFromUPCCD(m, "C2", "N1", "Blue"));
        }

        [Fact]
        public void Orders_ByPatientDatesAndWaiting()
        {
            NORMETOAdmin a = Common.Admin();
            int acct = Id();
            // waiting has status "In store" and no fifth date; given has that date; later has no
            // status.
            int waiting = a.createFPD(new FramePageData(acct, 0, D("2031-03-01"), "", null, "In store"));
            int given = a.createFPD(new FramePageData(acct, 0, D("2031-03-05"), "", D("2031-03-06"), "In store"));
            int later = a.createFPD(new FramePageData(acct, 0, D("2031-04-01"), "", null, null));
            Assert.Equal(new[] { waiting, given, later }, a.getFramePageData(acct).Select(f => f.fpid));
            // The range 03-01 to 03-05 includes both of its end days.
            Assert.Equal(new[] { waiting, given }, a.getFramePageData(D("2031-03-01"), D("2031-03-05")).Where(f => f.acctid == acct).Select(f => f.fpid));
            // The waiting list holds only the "In store" row without the fifth date.
            Assert.Equal(new[] { waiting }, a.getFramePageDataVW().Where(f => f.acctid == acct).Select(f => f.fpid));
            // Passing an existing fpid updates that row and returns the same id. Setting the date
            // drops it from the waiting list.
            Assert.Equal(waiting, a.createFPD(new FramePageData(acct, waiting, D("2031-03-01"), "", D("2031-03-07"), "In store")));
            Assert.Empty(a.getFramePageDataVW().Where(f => f.acctid == acct));
            int may = a.createContOrder(new ContactOrder(acct, 0, null, null, "", D("2031-05-31"), "ordered"));
            a.createContOrder(new ContactOrder(acct, 0, null, null, "", D("2031-06-01"), "ordered"));
            // The range matches on the sixth argument's date: 05-31 is included as the end day,
            // and 06-01 is excluded.
            Assert.Equal(new[] { may }, a.getContOrders(D("2031-05-01"), D("2031-05-31")).Where(c => c.acctid == acct).Select(c => c.fpid));
            Assert.Equal(2, a.getContOrders(acct).Length);
        }

        [Fact]
        public void HCFAPrint_AcctFromInvoice_EndDateInclusive_MaxBatchId()
        {
            NORMETOAdmin a = Common.Admin();
            // The invoice is created first so that its id can carry the account. Taking the
            // current maximum plus one gives a batch id that must become the new maximum.
            int acct = Id(), inv = a.createInvs(new Invoice(0, acct, 0, Today(), 0, 0, null)), batch = a.getHCFAmaxbatchid() + 1;
            Assert.True(a.createHCFA_print(new HCFA_print(inv, 1, 0, batch, null)));
            // acctid 0 is replaced by the invoice's account.
            Assert.Equal(acct, a.getHCFA_print(inv, 1).Single().acctid);
            Assert.Equal(batch, a.getHCFAmaxbatchid());
            // A range from today to today includes today's print, so the end date is inclusive. A
            // range ending yesterday excludes it.
            Assert.Contains(a.getHCFA_print(Today(), Today()), p => p.invoiceid == inv);
            Assert.DoesNotContain(a.getHCFA_print(Today(-2), Today(-1)), p => p.invoiceid == inv);
        }
    }
}
