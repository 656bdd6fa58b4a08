/*
 * Exercises NORMETOAdmin's billing calls against the test database: bill codes with per-insurer
 * fees, diagnosis codes, reference slips, recall-for-procedure sets, invoices, payments and
 * balances. Each test makes a fresh patient through Patient and unique ids through U, so runs and
 * earlier data don't collide. Inv builds an invoice whose totals are the sums of its Trans lines,
 * and the balance tests then check figures worked out by hand from those lines and payments.
 */
using System;
using System.Collections;
using System.Linq;
using normeto.libs;
using Xunit;
using SqlDate = java.sql.Date;

namespace normeto.tests
{
    /// <summary>
    /// L9 billing and diagnosis codes, reference slips, recall for procedure; L10 invoices and money; through NORMETOAdmin.
    /// </summary>
    public class LibBillingTests
    {
        /// <summary>
        /// The first ten hex digits of a new Guid: a short unique suffix for names and codes.
        /// </summary>
        static string U() { return Guid.NewGuid().ToString("N").Substring(0, 10); }
        static SqlDate D(string s) { return SqlDate.valueOf(s); }

        /// <summary>
        /// The last name is made unique. insxml names the patient's insurers:
        /// "&lt;aa&gt;7&lt;/aa&gt;" later reads back through getInsFromPat as {7, 0, 0}. Returns
        /// the new account id.
        /// </summary>
        static int Patient(NORMETOAdmin a, string insxml = "")
        {
            return a.createPatient(new Patient(0, 0, "Bill" + U(), "Ann", "", "1 Main St", "", "Town", "ST", "12345", 'F', "", "", "555-555-1234", "",
                "", "", D("1980-01-01"), insxml, 0, 0, 0));
        }

        /// <summary>
        /// The "&lt;0&gt;" entry is the default fee: getFee for an insurer with no fee of its own
        /// gives {5000}.
        /// </summary>
        static Billing Bill(string id) { return new Billing(id, null, "Exam " + id, 0, false, false, 0, "<0>5000</0>", 1, false, false, false, false, "", "", "", false, ""); }

        /// <summary>
        /// pat and ins are the patient and insurer shares of the line, and insid the insurer
        /// charged; type is 0 unless a test needs another kind of line.
        /// </summary>
        static Trans T(int invoiceid, long pat, long ins, int insid, string bc, int type = 0)
        {
            return new Trans(0, invoiceid, pat, ins, insid, bc, 0, "<a>line " + bc + "</a>", type);
        }

        static Invoice Inv(NORMETOAdmin a, int acctid, string day, params Trans[] trans)
        {
            // The header totals are the sums of the lines, for example 2000 + 1500 = 3500 for the
            // patient and 8000 for the insurer in L10. createInvs must give a positive result, and
            // it stamps the new invoice id on the invoice and on each line.
            Invoice inv = new Invoice(0, acctid, 1, D(day), trans.Sum(t => t.pat_bal), trans.Sum(t => t.ins_bal), null);
            inv.trans.AddRange(trans);
            Assert.True(a.createInvs(inv) > 0);
            return inv;
        }

        [Fact]
        public void L9_CodesSlipsAndRecallForProcedure()
        {
            NORMETOAdmin a = Common.Admin();
            // Random numeric bill id; the "D" code gets a unique suffix.
            string id = "9" + new Random().Next(10000000), code = "D" + U();
            Assert.True(a.updateBill(Bill(id), id));
            Assert.Contains(a.getBills(), b => b.billid == id);
            Assert.Equal("Exam " + id, a.getBill(id).description);
            Assert.True(a.deleteBill(id));
            Assert.Null(a.getBill(id));

            Assert.True(a.createDiagCode(new DiagCode(code, "Myopia", true, false)));
            Assert.True(a.updateDiagCode(new DiagCode(code, "High myopia", false, false)));
            Assert.Equal("High myopia", a.getDiagCode(code).diag);
            // After the update cleared its third flag, the code is listed by getAllDiagCodes(true)
            // but not by getAllDiagCodes(false).
            Assert.Contains(a.getAllDiagCodes(true), d => d.code == code);
            Assert.DoesNotContain(a.getAllDiagCodes(false), d => d.code == code);
            Assert.True(a.deleteDiagCode(a.getDiagCode(code)));
            Assert.True(a.createDiagCode(new DiagCode(code, "Myopia", true, true)));
            // deleteDiagCodes takes away the code just made with its fourth flag set, so
            // getDiagCode then gives null.
            Assert.True(a.deleteDiagCodes());
            Assert.Null(a.getDiagCode(code));

            int acct = Patient(a);
            Rslip rs = new Rslip(acct, 0, D("2031-02-03"), true, "", "", "dilate", 0, 1, 2);
            rs.addBillCode(new[] { "92004", "Exam" });
            Assert.True(a.createRslip(rs));
            // The pair added with addBillCode comes back as the first entry of getBills.
            Assert.Equal("92004", a.getRslip(acct).getBills()[0][0]);
            Assert.Contains(a.getOpenRslip(), r => r.acctid == acct);
            Assert.True(a.deleteRslip(a.getRslip(acct)));
            Assert.Null(a.getRslip(acct));

            RecForProc rfp = new RecForProc(0, "Proc " + code, "92004", "367.1", "");
            rfp.cats = new[] { new RFCat("Dilation", new[] { new Pair(3, 12) }, 1) };
            Assert.True(a.saveRecForProc(rfp));
            rfp.bill_codes = "92014";
            Assert.True(a.saveRecForProc(rfp));
            // Single fails if the second save added a row, so saving again must update the same
            // set.
            RecForProc got = a.getRecForProcs().Single(r => r.name == "Proc " + code);
            Assert.Equal("92014", got.bill_codes);
            Assert.Equal(12, got.cats[0].pairs[0].fid);
        }

        [Fact]
        public void L10_InvoicesAndMoney()
        {
            NORMETOAdmin a = Common.Admin();
            int acct = Patient(a, "<aa>7</aa>");
            Invoice inv = Inv(a, acct, "2031-03-04", T(0, 2000, 8000, 7, "92004"), T(0, 1500, 0, 0, "V2020"));
            Invoice got = a.getInvoiceWithTrans(inv.invoiceid);
            Assert.Equal(new[] { "92004", "V2020" }, got.trans.Cast<Trans>().Select(t => t.bc));
            // Lines read back carry the invoice's account even though T gave none.
            Assert.Equal(acct, ((Trans)got.trans[0]).acctid);
            // getInvoice gives only the header, with no lines, unlike getInvoiceWithTrans.
            Assert.Equal(0, a.getInvoice(inv.invoiceid).trans.Count);
            Assert.Contains(a.getInvs(acct), i => i.invoiceid == inv.invoiceid);
            // The range is passed with the later day first and must still include the invoice.
            Assert.Contains(a.getInvs(D("2031-03-05"), D("2031-03-04")), i => i.invoiceid == inv.invoiceid);
            Assert.Equal(inv.invoiceid, a.getLastInvoice(acct).invoiceid);
            Assert.Contains(a.getTrans(D("2031-03-04")), t => t.invoiceid == inv.invoiceid && t.bc == "V2020");

            TransP pay = new TransP(0, D("2031-03-06"), inv.invoiceid, 1000, 0, 0, 0, "<a>Cash</a>");
            Assert.True(a.createTransP(pay) > 0);
            Assert.Contains(a.getTransP(D("2031-03-06")), p => p.transid == pay.transid && p.acctid == acct);
            Assert.True(a.updateBalances(acct, true));
            // Patient balance 3500 - 1000 paid = 2500; the insurer's 8000 is untouched by a
            // patient payment.
            Assert.Equal(2500, a.getPatBalance(acct));
            Assert.Equal(8000, a.getInsBalance(acct));
            Assert.Equal(new[] { 7, 0, 0 }, a.getInsFromPat(acct));

            Assert.True(a.voidInvoice(inv.invoiceid, acct));
            Assert.NotNull(a.getInvoice(inv.invoiceid).void_date);
            // Voided invoices leave the day listing; getVoidedInvoice finds this one under the
            // current date, the day it was voided.
            Assert.DoesNotContain(a.getInvs(D("2031-03-04"), D("2031-03-04")), i => i.invoiceid == inv.invoiceid);
            Assert.Contains(a.getVoidedInvoice(a.getCurrentDate()), i => i.invoiceid == inv.invoiceid);
        }

        [Fact]
        public void Billing_FeesPerInsurerRenameAndNumericSort()
        {
            string id = "8" + new Random().Next(10000000), other = id + "1";
            Billing b = Bill(id);
            // setFee's third argument comes back last from getFee: (9000, 500, 1000, 300, 100) for
            // insurer 3 reads as {9000, 500, 300, 100, 1000}.
            b.setFee(9000, 500, 1000, 300, 100, 3);
            b.setFee(7000, 200, 0, 0, 0, 8);
            Assert.Equal(new long[] { 9000, 500, 300, 100, 1000 }, b.getFee(3));
            Assert.Equal(new long[] { 7000, 200, 0, 0, 0 }, b.getFee(8));
            Assert.Equal(new long[] { 5000 }, b.getFee(4));
            // All zeros removes insurer 3's fees, so it falls back to the default. Insurer 8's
            // entry with some zeros stays.
            b.setFee(0, 0, 0, 0, 0, 3);
            Assert.Equal(new long[] { 5000 }, b.getFee(3));

            NORMETOAdmin a = Common.Admin();
            Assert.True(a.updateBill(b, id));
            Assert.Equal(new long[] { 7000, 200, 0, 0, 0 }, a.getBill(id).getFee(8));
            Assert.True(a.updateBill(Bill(other), other));
            b.billid = id + "R";
            // Saving under the old id with a new billid renames the bill: the old id is gone and
            // the bill is found under the new one.
            Assert.True(a.updateBill(b, id));
            Assert.Null(a.getBill(id));
            Assert.Equal("Exam " + id, a.getBill(id + "R").description);
            b.billid = other;
            // Renaming onto an id that already exists fails and leaves the other bill as it was.
            Assert.False(a.updateBill(b, id + "R"));
            Assert.Equal("Exam " + other, a.getBill(other).description);
            a.deleteBill(id + "R");
            a.deleteBill(other);

            string[] ids = { "100", "20", "V1", "3.5", "3" };
            // Non-numeric ids come first, then numeric ones by value: 3, 3.5, 20, 100, where plain
            // string order would put "100" before "20".
            Assert.Equal(new[] { "V1", "3", "3.5", "20", "100" }, a.sortBilling(ids.Select(Bill).ToArray()).Select(x => x.billid));
        }

        [Fact]
        public void Invoices_CreateUpdateAndVoidOnce()
        {
            NORMETOAdmin a = Common.Admin();
            int acct = Patient(a);
            Invoice inv = Inv(a, acct, "2031-04-01", T(0, 100, 0, 0, "A"));
            Trans first = (Trans)inv.trans[0];
            Assert.Equal(inv.invoiceid, first.invoiceid);
            inv.pat_bal = 900;
            Assert.Equal(inv.invoiceid, a.updateInvTot(inv));
            Assert.Equal(900, a.getInvoice(inv.invoiceid).pat_bal);
            // updateInvTot returns the invoice id on success and -1 when no invoice has that id.
            Assert.Equal(-1, a.updateInvTot(new Invoice(int.MaxValue, acct, 1, D("2031-04-01"), 0, 0, null)));

            TransP pay = new TransP(0, D("2031-04-02"), inv.invoiceid, 50, 0, 0, 0, "<a>Check</a>");
            a.createTransP(pay);
            inv.pays.Add(pay);
            first.pat_bal = 150;
            inv.trans.Add(T(inv.invoiceid, 200, 0, 0, "B"));
            // Type 1000 marks a payment voided: after updateInvoice it reads back with isVoided
            // true.
            pay.type = 1000;
            Assert.True(a.updateInvoice(inv));
            Trans added = (Trans)inv.trans[1];
            added.pat_bal = 250;
            // The first updateInvoice inserted the added line, so this second save changes it
            // instead of adding another; exactly two lines, 150 and 250, come back.
            Assert.True(a.updateInvoice(inv));
            Invoice got = a.getInvoiceWithTrans(inv.invoiceid);
            Assert.Equal(new long[] { 150, 250 }, got.trans.Cast<Trans>().Select(t => t.pat_bal));
            Assert.True(((TransP)got.pays[0]).isVoided());

            Assert.True(a.voidInvoice(inv.invoiceid, acct));
            Invoice v = a.getInvoice(inv.invoiceid);
            v.void_date = D("2031-04-03");
            a.updateInvTot(v);
            // Voiding an invoice that is already voided still returns true and keeps the earlier
            // void date set through updateInvTot.
            Assert.True(a.voidInvoice(inv.invoiceid, acct));
            Assert.Equal("2031-04-03", a.getInvoice(inv.invoiceid).void_date.ToString());
            Assert.Contains(a.getVoidedInvoice(D("2031-04-03"), D("2031-04-03")), i => i.invoiceid == inv.invoiceid);
            // getAllInvoice finds voided invoices too, by invoice date.
            Assert.Contains(a.getAllInvoice(D("2031-04-01"), D("2031-04-01")), i => i.invoiceid == inv.invoiceid);
        }

        [Fact]
        public void Balances_ChargesPaymentsVoidsAndInsurers()
        {
            NORMETOAdmin a = Common.Admin();
            int acct = Patient(a, "<aa>11</aa><ba>12</ba>");
            Assert.True(a.updatePatBalance(acct, 1000, 400, false));
            // With the last flag true the amounts are taken off: 1000 - 300 = 700 and 400 - 100 =
            // 300.
            Assert.True(a.updatePatBalance(acct, 300, 100, true));
            Assert.Equal(700, a.getPatBalance(acct));
            Assert.Equal(300, a.getInsBalance(acct));

            // Line C has type 1, and i3 is voided just after; neither adds to any balance or total
            // below.
            Invoice i1 = Inv(a, acct, "2031-05-01", T(0, 500, 6000, 11, "A"), T(0, 100, 2000, 12, "B"), T(0, 999, 999, 11, "C", 1));
            Invoice i2 = Inv(a, acct, "2031-05-20", T(0, 300, 1000, 11, "A"));
            Invoice i3 = Inv(a, acct, "2031-05-21", T(0, 700, 700, 11, "A"));
            a.voidInvoice(i3.invoiceid, acct);
            a.createTransP(new TransP(0, D("2031-05-25"), i1.invoiceid, 200, 6000, 11, 0, "<a>Ins</a>"));
            a.createTransP(new TransP(0, D("2031-05-25"), i2.invoiceid, 300, 0, 0, 1000, "<a>Void</a>"));
            // Balances are rebuilt from invoices and payments, so the insurer figure changes from
            // the 300 set above. Patient: 500 + 100 + 300 charged - 200 paid = 700, and the voided
            // 300 payment is ignored. Insurer: 6000 + 2000 + 1000 - 6000 = 3000, or 1000 for
            // insurer 11 and 2000 for insurer 12.
            Assert.True(a.updateBalances(acct, false));
            Assert.Equal(700, a.getPatBalance(acct));
            Assert.Equal(3000, a.getInsBalance(acct));
            Assert.Equal(1000, a.getInsBalPatient(11, acct));
            Assert.Equal(2000, a.getInsBalPatient(12, acct));
            Assert.Contains(a.getAllPatsWithInsBalance(), p => p.acctid == acct);
            Assert.Equal(new[] { i1.invoiceid, i2.invoiceid }, a.getAllInsBalance(acct).Select(i => i.invoiceid));

            // Insurer 11 is charged 6000 on i1 and 1000 on i2, so the total from the start of the
            // year is 7000 and from a day between the two invoices only 1000. Patient charges 500
            // + 100 + 300 = 900, over two visits, since the voided i3 doesn't count.
            Assert.Equal(7000, a.getYearlyInsuranceTotals(acct, 11, D("2031-01-01")));
            Assert.Equal(1000, a.getYearlyInsuranceTotals(acct, 11, D("2031-05-10")));
            Assert.Equal(900, a.getPatTotals(acct, D("2031-01-01")));
            Assert.Equal(2, a.getNumVisits(acct, D("2031-01-01")));
            // Evaluates with the usual precedence, 2 + 12, and returns the result as a string.
            Assert.Equal("14", a.getExpr("2+3*4"));
        }

        [Fact]
        public void Rslip_OneOpenSlipPerPatient()
        {
            NORMETOAdmin a = Common.Admin();
            int acct = Patient(a);
            Assert.True(a.createRslip(new Rslip(acct, 0, D("2031-06-01"), true, "", "", "first", 0, 0, 0)));
            Rslip rs = new Rslip(acct, 0, D("2031-06-01"), true, "", "", "second", 0, 0, 0);
            rs.addDiagCode(new[] { "250.0", "Diabetes" });
            rs.addDiagCode(new[] { "367.1", "Myopia" });
            rs.addDiagCode(new[] { "H52", "Astigmatism" });
            rs.removeDiagCode("367.1");
            // A second slip for a patient who already has an open one leaves only one open slip,
            // the newer: getRslip returns "second".
            Assert.True(a.createRslip(rs));
            Rslip open = a.getRslip(acct);
            Assert.Equal("second", open.notes);
            Assert.Equal(new[] { "250.0", "H52" }, open.getDiags().Select(d => d[0]));
            // The removal left no gap in the stored entries, so getVals still reaches H52 at index
            // 1.
            Assert.Equal("Astigmatism", Rslip.getVals(open.diag_codes)[1][1]);
            Assert.Single(a.getOpenRslip(), r => r.acctid == acct);

            open.invoiceid = 77;
            // Giving the slip an invoice and closing it ends the open slip, so a new one can be
            // made for the next visit.
            Assert.True(a.closeRslip(open));
            Assert.Null(a.getRslip(acct));
            Assert.DoesNotContain(a.getOpenRslip(), r => r.acctid == acct);
            Assert.True(a.createRslip(new Rslip(acct, 0, D("2031-06-02"), true, "", "", "next visit", 0, 0, 0)));
            Assert.Equal("next visit", a.getRslip(acct).notes);
            Assert.Empty(Rslip.getVals(""));
        }
    }
}
