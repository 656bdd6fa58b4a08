/*
 * Calls static helpers and plain object methods of the library with fixed inputs and checks exact
 * strings, numbers and control states, without touching the database. The facts cover money and
 * date formatting, CSV splitting, the tagged-text format the objects store their fields in,
 * patient and employee fields, schedule strings, recall date rules, billing slips, invoice rows
 * and WinForms helpers. Each expected value serves as a worked example of the rule it checks.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using normeto.libs;
using Xunit;

namespace normeto.tests
{
    /// <summary>
    /// L21: the library's pure rules, without the database.
    /// </summary>
    public class LibRulesTests
    {
        static java.sql.Date D(string s) { return java.sql.Date.valueOf(s); }

        [Fact]
        public void MoneyNumbersDatesAndTimes()
        {
            // Amounts are whole cents: 5 gives "0.05", -5 gives "-0.05" and -100 gives "-1.00".
            Assert.Equal(new[] { "0.00", "0.05", "-0.05", "0.99", "123.45", "-1.00" },
                Array.ConvertAll(new long[] { 0, 5, -5, 99, 12345, -100 }, NORMETOAdmin.displayMoney));
            // Numbers are in thousandths, so 5 gives "0.005" and -1234 gives "-1.234".
            Assert.Equal("0.005", NORMETOAdmin.displayNumber(5));
            Assert.Equal("-1.234", NORMETOAdmin.displayNumber(-1234));
            Assert.Equal(1234, NORMETOAdmin.getMoneyValue("12.34"));
            Assert.Equal(-5, NORMETOAdmin.getMoneyValue("-0.05"));
            // The thousands comma is ignored and the result is in cents: "1,234.50" gives 123450.
            Assert.Equal(123450, NORMETOAdmin.getMoneyValue("1,234.50"));
            Assert.Equal("03/05/2024", NORMETOAdmin.displayDate(D("2024-03-05")));
            Assert.Equal("", NORMETOAdmin.displayDate(null));
            // A 12-hour clock with no leading zero: 13:05 gives "1:05 PM".
            Assert.Equal("1:05 PM", NORMETOAdmin.displayTime(new java.sql.Time(13, 5, 0)));
            Assert.Equal("2024-03-05", NORMETOAdmin.convertDTtoSQL(new DateTime(2024, 3, 5)).ToString());
            // DateTime.MinValue maps to null, and the next lines map null back to
            // default(DateTime), which is that same MinValue, so an absent date converts both
            // ways.
            Assert.Null(NORMETOAdmin.convertDTtoSQL(DateTime.MinValue));
            Assert.Equal(new DateTime(2024, 12, 31), NORMETOAdmin.convertSQLtoDT(D("2024-12-31")));
            Assert.Equal(new DateTime(), NORMETOAdmin.convertSQLtoDT((java.sql.Date)null));
        }

        [Fact]
        public void CsvFieldsQuotesAndDoubledQuotes()
        {
            // Quotes keep the separator inside a field, so "b,c" stays one value.
            Assert.Equal(new[] { "a", "b,c", "d" }, NORMETOAdmin.readCSV("a,\"b,c\",d", false, ','));
            // An empty quoted field gives "", and the unquoted " y " is trimmed to "y".
            Assert.Equal(new[] { "x", "", "y" }, NORMETOAdmin.readCSV("\"x\",\"\", y ", false, ','));
            // A doubled quote inside a quoted field becomes one quote, and ';' is used here as the
            // separator.
            Assert.Equal(new[] { "Someone\"s Name", "a\"b;c" }, NORMETOAdmin.readCSV("\"Someone\"\"s Name\";\"a\"\"b;c\"", false, ';'));
        }

        [Fact]
        public void TaggedTextWriteReadUpdate()
        {
            // The value is trimmed before it is wrapped in its tag.
            Assert.Equal("<a>x</a>", CNIcomponent.makexml("  x ", "a"));
            // A null string, false and 0 produce no tag at all, so absent values take up no space.
            Assert.Equal("", CNIcomponent.makexml((string)null, "a") + CNIcomponent.makexml(false, "b") + CNIcomponent.makexml(0L, "c"));
            // true is written as 1, and numbers keep their plain text form.
            Assert.Equal("<b>1</b><c>7</c><d>1.5</d>", CNIcomponent.makexml(true, "b") + CNIcomponent.makexml(7L, "c") + CNIcomponent.makexml(1.5, "d"));
            string xml = "<a1>z</a1><a>null</a><b>12</b><c>2024-03-05</c><d>09:30:00</d>";
            // A tag whose content is the literal text "null" reads back as a null string.
            Assert.Null(CNIcomponent.getStrFromXML(xml, "a"));
            // Looking up "a1" is not confused by the later "a" tag, and the "a" lookup above did
            // not match "a1".
            Assert.Equal("z", CNIcomponent.getStrFromXML(xml, "a1"));
            Assert.Equal(12, CNIcomponent.getIntFromXML(xml, "b"));
            Assert.Equal(0, CNIcomponent.getIntFromXML(xml, "x"));
            Assert.Equal("2024-03-05", CNIcomponent.getDateFromXML(xml, "c").ToString());
            // Content that does not parse as a date returns null instead of throwing.
            Assert.Null(CNIcomponent.getDateFromXML(xml, "b"));
            Assert.Equal("09:30:00", CNIcomponent.getTimeFromXML(xml, "d").ToString());
            Assert.False(CNIcomponent.getBoolFromXML("<b>0</b>", "b"));
            Assert.Equal("<a>1</a><b>9</b>", CNIcomponent.updateXML("<a>1</a><b>2</b>", "b", "9"));
            // An empty value removes the tag entirely.
            Assert.Equal("<b>2</b>", CNIcomponent.updateXML("<a>1</a><b>2</b>", "a", ""));
            // A tag that is not present is added at the end.
            Assert.Equal("<a>1</a><c>x</c>", CNIcomponent.updateXML("<a>1</a>", "c", "x"));
            Assert.Equal("<a>x</a><b>y</b>", CNIcomponent.newXML(new[] { "a", "b" }, new[] { "x", "y" }));
        }

        [Fact]
        public void BillingGroupsAndDiags()
        {
            // Each entry is "index,name" and is placed at that index: entries 2 and 0 give a
            // three-slot array with null at slot 1.
            Assert.Equal(new[] { "Exams", null, "Lenses" }, Billing.getBillGroups(new[] { "2,Lenses", "0,Exams" }));
            // An entry with no comma throws instead of being skipped.
            Assert.Throws<ArgumentOutOfRangeException>(() => Billing.getBillGroups(new[] { "Lenses" }));
            // The empty tag 2 is skipped, and the value under tag 5 is not returned.
            Assert.Equal(new[] { "367.1", "H52" }, Billing.getDiags("<1>367.1</1><2></2><3>H52</3><5>X</5>"));
            Assert.Empty(Billing.getDiags(""));
        }

        [Fact]
        public void PatientNamesAndAddresses()
        {
            // When the last flag is false the format is "Last, First Middle (Nickname) Suffix";
            // when it is true the format is title, first, last and suffix, and a blank middle is
            // left out.
            Assert.Equal("Lee, Ann M (Annie) Jr", Patient.getName(null, "Lee", "Ann", "M", "Jr", "Annie", false));
            Assert.Equal("Dr Ann Lee Jr", Patient.getName("Dr", "Lee", "Ann", " ", "Jr", "Annie", true));
            Assert.Equal("No Name Available", Patient.getName(null, null, null, null, null, null, true));
            Patient p = new Patient(1, 0, "Lee", "Ann", null, "1 Main", "Apt 2", "Springfield", "IL", "62701", 'F', null, null, null, null, null, null, null, "", 0, 0, 0);
            // Lines are joined with CRLF, and a null second address line would be left out.
            Assert.Equal("Lee, Ann\r\n1 Main\r\nApt 2\r\nSpringfield, IL 62701", p.getPatientInfo());
            Assert.Equal("Ann Lee\r\n1 Main\r\nApt 2\r\nSpringfield, IL 62701", p.getBillingInfo());
            p.xml = "<K>1</K><a>Lee</a><b>Bob</b><d>PO Box 9</d><h>0</h>";
            // Once xml holds a name and street of its own, getBillingInfo uses them, and because
            // it holds no city or state, placeholder text appears there.
            Assert.Equal("Bob Lee\r\nPO Box 9\r\n'No City Found', 'No State Found' ", p.getBillingInfo());
            Assert.True(new Patient().equals(new Patient()));
        }

        [Fact]
        public void EmployeeRights()
        {
            // The tagged rights text is read by tag, so a different tag here leaves this right
            // off.
            Assert.False(new Employee(2, "<b>X</b>", true).getTaskPage());
            Employee m = new Employee(3, "<B>1</B><z>2</z>", true);
            Assert.True(m.getVoidInvoices() && m.getChangeSecurity() && m.getEditMedRecs() && m.getChangeSchedColors());
            // getTabs returns 2 for this rights text, and no admin pages.
            Assert.Equal(new[] { 2 }, m.getTabs());
            Assert.Empty(m.getAdminPages());
        }

        [Fact]
        public void ScheduleStrings()
        {
            Assert.Equal("1:05PM", EmpSched.getStringFromTime(new java.sql.Time(13, 5, 0)));
            // Noon is shown as 12PM, with no space before the suffix.
            Assert.Equal("12:30PM", EmpSched.getStringFromTime(new java.sql.Time(12, 30, 0)));
            Assert.Equal("9:00AM", EmpSched.getStringFromTime(new java.sql.Time(9, 0, 0)));
            string day = EmpSched.makeDayXML(new java.sql.Time(8, 0, 0), new java.sql.Time(17, 0, 0), new java.sql.Time(12, 0, 0), 30);
            Assert.Equal("8:00AM - 5:00PM      lunch:12:00PM    (lunch time:30)", EmpSched.getDayString(day));
            // The start date 2024-03-03 is a Sunday. xml has one slot per weekday starting with
            // Sunday, so slot 1 is Monday.
            EmpSched es = new EmpSched(1, D("2024-03-03"));
            es.xml[1] = day;
            Assert.True(es.isWorkingDay(1));
            // Day 7 is past the last slot and gives false rather than an error.
            Assert.False(es.isWorkingDay(2) || es.isWorkingDay(7));
            // Only working days are listed, each as a letter, a colon, the day text and a comma.
            Assert.Equal("M : " + EmpSched.getDayString(day) + ",", es.getString());
            Schedule s = new Schedule(1, 2, D("2024-03-05"), new java.sql.Time(9, 30, 0), 45, 3, "note", true, "EXAM", false, false, "al", 0, false, false, true, false, 4);
            // Built from writeXML's output, this constructor has to bring back the fields that are
            // not passed directly, such as duration, notes, alerts, cancelled and typec.
            Schedule r = new Schedule(1, 2, s.date, s.time, 3, false, false, s.writeXML(), 0, false, false);
            Assert.True(r.duration == 45 && r.notes == "note" && r.confirmed && r.type == "EXAM" && r.alerts == "al" && r.cancelled && !r.yearOut && r.typec == 4);
        }

        [Fact]
        public void RecallDatesContactsAndTemplateText()
        {
            RecallType rt = new RecallType(1, "Annual", 1, 1, 1, 1, "<nc>2</nc><n0><a>2</a><b>1</b><c>7</c></n0><n1><a>3</a><b>2</b><c>8</c></n1>");
            // The expected date comes from the four numeric settings passed to the constructor,
            // worked out from 2024-01-31.
            Assert.Equal(new DateTime(2025, 3, 8), rt.getDateAfterFullExam(new DateTime(2024, 1, 31)));
            RecallContact[] cc = rt.getRecallContacts();
            // From 2024-01-01, contact 0 (a=2, b=1) lands 14 days later and contact 1 (a=3, b=2)
            // three months later. Below, a=10 with no b lands ten days later.
            Assert.Equal("2024-01-15", cc[0].getDate(D("2024-01-01")).ToString());
            Assert.Equal("2024-04-01", cc[1].getDate(D("2024-01-01")).ToString());
            Assert.Equal("2024-01-11", new RecallContact("<a>10</a>").getDate(D("2024-01-01")).ToString());
            // Returns the c value of the contact whose date falls in the range: 01-15 lies in
            // 01-10..01-20 and gives 7, and 04-01 on the range's end gives 8.
            Assert.Equal(7, RecallType.getRecallTemplate(cc, D("2024-01-01"), D("2024-01-10"), D("2024-01-20")));
            Assert.Equal(8, RecallType.getRecallTemplate(cc, D("2024-01-01"), D("2024-03-01"), D("2024-04-01")));
            // If no contact date falls in the range the result is -1.
            Assert.Equal(-1, RecallType.getRecallTemplate(cc, D("2024-01-01"), D("2024-05-01"), D("2024-06-01")));

            Patient p = new Patient(5, 0, "Lee", "Ann", null, "1 Main", null, "Springfield", "IL", "62701", 'F', null, "Ms", null, null, null, null, null, "<AA>ann@example.com</AA>", 0, 0, 0);
            RecallTemplate t = new RecallTemplate(1, 0, "<a>Yearly</a><b><CourtesyTitle> <LastName>, last <LastExamDate>; next <NextApptBlock>.</b><d>To <EmailAddress></d>");
            PatRecall pr = new PatRecall(5, 1, D("2024-03-01"), 1, 1, p);
            // With no last exam and no next appointment, fixed sentences take the place of both
            // placeholders.
            Assert.Equal("Ms Lee, last No Previous Exam; next no future appointments on the schedule.", t.getText(pr));
            pr.le = D("2023-05-04");
            pr.ne = new Schedule(9, 5, D("2024-03-05"), new java.sql.Time(9, 30, 0), 30, 1, null, false, null, false, false, null, 0, false, false, false, false, 0);
            // The next appointment is shown with its weekday, date and 12-hour time.
            Assert.Equal("Ms Lee, last 05/04/2023; next on Tuesday 03/05/2024 at 9:30 AM.", t.getText(pr));
            Assert.True(t.hasNextExam() && t.hasLastExam());
            // Type 1 makes getText use the d text, which has no next-exam placeholder, so
            // hasNextExam becomes false.
            t.type = 1;
            Assert.Equal("To ann@example.com", t.getText(pr));
            Assert.False(t.hasNextExam());
        }

        [Fact]
        public void SlipCodesAddRemoveRenumber()
        {
            Rslip r = new Rslip(1, 0, D("2024-03-05"), true, "", "", "", 0, 0, 0);
            Assert.True(r.isEmpty());
            r.addBillCode(new[] { "92004", "Exam" });
            r.addBillCode(new[] { "92015", "Refr" });
            r.addBillCode(new[] { "V2020", "Frame" });
            r.addDiagCode(new[] { "367.1", "Myopia" });
            r.removeBillCode("92015");
            // After the middle code is removed, the remaining codes are numbered again from 0 with
            // no gap.
            Assert.Equal("<0><a>92004</a><b>Exam</b></0><1><a>V2020</a><b>Frame</b></1>", r.bill_codes);
            Assert.Equal(new[] { new[] { "367.1", "Myopia" } }, r.getDiags());
            r.removeDiagCode("367.1");
            Assert.Empty(r.getDiags());
            // The slip still holds bill codes after the diagnosis is removed, so it is not empty.
            Assert.False(r.isEmpty());
        }

        [Fact]
        public void InvoiceRowsByLayout()
        {
            Trans t = new Trans(1, 10, 2000, 3000, 2, "92004", 0, "<a>Exam</a><b>92004</b><d>500</d><h>1000</h><k>1</k><m>3</m><q>2</q>", 0);
            // With layout 2, the item row is followed by three rows for the insurance discount,
            // the estimated payment and the co-pay. The test reads only their columns 2, 5 and 7.
            string[][] rows = t.getInvoiceRow(2, 1);
            Assert.Equal(new[] { "92004", "92004", "Qnt 2: Exam", "0", "2", "50.00", "13", "20", "0.00", "30.00", "20.00" }, rows[0]);
            Assert.Equal(new[] { "Insurance Discount|-5.00 |21", "Insurance Estimated Payment|-30.00 |22", "Patient Co-Pay Required|[10.00]|23" },
                rows.Skip(1).Select(r => r[2] + "|" + r[5] + "|" + r[7]));
            // Layout 0 puts different captions on the same three follow-on rows.
            Assert.Equal(new[] { "Discounts For Line Item", "Insurance Estimated Payment", "Patient's Responsibility" },
                t.getInvoiceRow(0, 2).Skip(1).Select(r => r[2]));
            t.insid = 0;
            t.type = 1;
            // With insid 0, no insurance rows are added after the item row.
            Assert.Single(t.getInvoiceRow(0, 1));
            Assert.Equal("VOID Qnt 2: Exam", t.getDesc());
            t.setQuant(0);
            // A quantity of 0 reads back as 1.
            Assert.Equal(1, t.getQuant());
        }

        [Fact]
        public void WinFormsHelpersAndWizControl()
        {
            Panel outer = new Panel(), inner = new Panel();
            TextBox tb = new TextBox { Text = "x" }, tb2 = new TextBox { Text = "y" };
            ComboBox cb = new ComboBox();
            cb.Items.AddRange(new object[] { "a", "b" });
            cb.SelectedIndex = 1;
            CheckBox ch = new CheckBox();
            Button bt = new Button();
            inner.Controls.Add(tb2);
            outer.Controls.AddRange(new Control[] { tb, cb, ch, bt, inner });
            // clear also reaches the TextBox inside the nested panel, and it resets the combo to
            // no selection.
            NORMETOAdmin.clear(outer);
            Assert.True(tb.Text == "" && tb2.Text == "" && cb.SelectedIndex == -1);
            NORMETOAdmin.set_enableAll(outer, false);
            // Disabling makes text boxes read-only instead of disabled, and buttons stay enabled
            // unless the third argument is true.
            Assert.True(tb.ReadOnly && tb2.ReadOnly && !cb.Enabled && !ch.Enabled && bt.Enabled);
            NORMETOAdmin.set_enableAll(outer, true, true);
            Assert.True(!tb2.ReadOnly && ch.Enabled && bt.Enabled);
            NORMETOAdmin.set_enableAll(outer, false, true);
            Assert.False(bt.Enabled);

            WizControl wc = new WizControl("3,4,10,1000,100,30,extra");
            // Only the first six comma fields are kept.
            Assert.Equal("3,4,10,1000,100,30", wc.ToString());
            Control c = wc.getControl(false);
            Assert.True(c is ListView && c.Location.Y == 90 && c.Width == 100);
            // Passed false, getControl places the ListView at Y 90; passed true, it keeps the
            // stored 1000.
            Assert.Equal(1000, wc.getControl(true).Location.Y);
            WizControl.setListViewText((ListView)c, "<a>*one</a><b>two</b><d>lost</d>");
            // A leading '*' checks the item and is removed from its text, and the d entry is not
            // added.
            Assert.True(((ListView)c).Items.Count == 2 && ((ListView)c).Items[0].Checked && ((ListView)c).Items[0].Text == "one");
            // Checked items are written back with the '*', and only the two items that were loaded
            // are written.
            Assert.Equal("<a>*one</a><b>two</b>", WizControl.getListViewXML((ListView)c));
            Assert.Throws<FormatException>(() => new WizControl("3,x,1,1,1,1"));
        }
    }
}
