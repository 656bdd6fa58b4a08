-- The practice database's schema (plainest working form).
CREATE TABLE insightpm (version INT);
INSERT INTO insightpm VALUES (1);
CREATE TABLE insight_files (name VARCHAR(255) PRIMARY KEY, data LONGBLOB);

-- Patients, family links, photos and insurance cards, comments, alerts, reminders, employees, audit.
-- patient.xml holds the other details by tag (email AA, chart number AB, newsletter AC, statements AD,
-- speciality AE, referral AF, insurers aa/ba/ca); phones are stored "area-prefix-line".
CREATE TABLE patient (acctid INT AUTO_INCREMENT PRIMARY KEY, family_id INT NOT NULL DEFAULT 0,
  patient_last_name VARCHAR(100), patient_first_name VARCHAR(100), patient_middle_name VARCHAR(100),
  patient_address1 VARCHAR(200), patient_address2 VARCHAR(200), patient_city VARCHAR(100), patient_state VARCHAR(50),
  patient_zip VARCHAR(20), patient_sex CHAR(1), patient_suffix VARCHAR(20), patient_title VARCHAR(50),
  patient_home_phone VARCHAR(30), patient_work_phone VARCHAR(30), patient_nickname VARCHAR(100), ssn VARCHAR(20),
  birthday DATE, xml TEXT, balance BIGINT NOT NULL DEFAULT 0, ins_balance BIGINT NOT NULL DEFAULT 0,
  recall_type INT NOT NULL DEFAULT 0, active TINYINT NOT NULL DEFAULT 1, photo LONGBLOB,
  created DATE, last_update TIMESTAMP NOT NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP,
  INDEX (patient_last_name, patient_first_name), INDEX (family_id), INDEX (last_update)) AUTO_INCREMENT=2; -- acctid 1 is the global alerts' id (Alert.acctid)
CREATE TABLE family (family_id INT AUTO_INCREMENT PRIMARY KEY);
CREATE TABLE inscard (acctid INT NOT NULL, idx INT NOT NULL, front LONGBLOB, back LONGBLOB, PRIMARY KEY (acctid, idx));
CREATE TABLE comment (comid INT AUTO_INCREMENT PRIMARY KEY, acctid INT NOT NULL, day DATE, text TEXT, type CHAR(1), INDEX (acctid));
CREATE TABLE alert (alertid INT AUTO_INCREMENT PRIMARY KEY, acctid INT NOT NULL, text TEXT, patPage TINYINT NOT NULL DEFAULT 0,
  billPage TINYINT NOT NULL DEFAULT 0, schedPage TINYINT NOT NULL DEFAULT 0, recPage TINYINT NOT NULL DEFAULT 0, INDEX (acctid));
-- recid 0: a one-time reminder; else a daily recurring one from day on, recid being its own remid
CREATE TABLE reminder (remid INT AUTO_INCREMENT PRIMARY KEY, day DATE, text TEXT, signoff TIME, soempid INT NOT NULL DEFAULT 0,
  recid INT NOT NULL DEFAULT 0, INDEX (day));
CREATE TABLE reminder_hidden (recid INT NOT NULL, day DATE NOT NULL, PRIMARY KEY (recid, day));
-- employee.xml is Employee.writeXML (last b, first c, doctor d, sched u, ...)
CREATE TABLE employee (empid INT AUTO_INCREMENT PRIMARY KEY, xml TEXT, active TINYINT NOT NULL DEFAULT 1);
CREATE TABLE userlog (logid BIGINT AUTO_INCREMENT PRIMARY KEY, day DATE, time TIME, station VARCHAR(100), empid INT NOT NULL DEFAULT 0,
  action INT, subaction INT, warn_level SMALLINT, acctid INT NOT NULL DEFAULT 0, notes TEXT, INDEX (day), INDEX (station));
CREATE TABLE help_log (action INT NOT NULL, subaction INT NOT NULL, text TEXT, PRIMARY KEY (action, subaction));

-- Appointments, employee work schedules (week patterns and day exceptions), open pages per host.
CREATE TABLE schedule (schedid INT AUTO_INCREMENT PRIMARY KEY, acctid INT, date DATE, time TIME, empid INT, showed TINYINT, signedin TINYINT, xml TEXT, reschedid INT, signedout TINYINT, leftMessage TINYINT);
CREATE TABLE empsched (empid INT, day DATE, xml0 TEXT, xml1 TEXT, xml2 TEXT, xml3 TEXT, xml4 TEXT, xml5 TEXT, xml6 TEXT, PRIMARY KEY (empid, day));
CREATE TABLE empschedday (empid INT, day DATE, dayxml TEXT, PRIMARY KEY (empid, day));
CREATE TABLE connections (hostname VARCHAR(100) PRIMARY KEY, page INT, acctid INT);

-- Billing and diagnosis codes, reference slips, recall for procedure, invoices and money.
CREATE TABLE billing (billid VARCHAR(20) PRIMARY KEY, procid VARCHAR(20), feexml TEXT, description VARCHAR(255), t_type SMALLINT DEFAULT 0,
  tax TINYINT DEFAULT 0, time INT DEFAULT 0, rslip TINYINT DEFAULT 0, `group` SMALLINT DEFAULT 0, optician TINYINT DEFAULT 0,
  full_exam TINYINT DEFAULT 0, frame TINYINT DEFAULT 0, misc TINYINT DEFAULT 0, place VARCHAR(50), types VARCHAR(255), footer TEXT,
  modifiers TINYINT DEFAULT 0, diags TEXT);
CREATE TABLE diagcode (code VARCHAR(20) PRIMARY KEY, diag VARCHAR(255), search TINYINT DEFAULT 0, rslip TINYINT DEFAULT 0);
CREATE TABLE rslip (rslip INT AUTO_INCREMENT PRIMARY KEY, acctid INT, day DATE, active TINYINT DEFAULT 1, bill_codes TEXT, diag_codes TEXT,
  notes TEXT, invoiceid INT DEFAULT 0, empid INT DEFAULT 0, optiid INT DEFAULT 0, KEY (acctid));
CREATE TABLE rec_for_proc (rfid INT AUTO_INCREMENT PRIMARY KEY, name VARCHAR(255), bill_codes TEXT, diag_codes TEXT, xml TEXT);
CREATE TABLE invoice (invoiceid INT AUTO_INCREMENT PRIMARY KEY, acctid INT, invoice INT DEFAULT 0, day DATE, pat_bal BIGINT DEFAULT 0,
  ins_bal BIGINT DEFAULT 0, void_date DATE, KEY (acctid), KEY (day));
CREATE TABLE trans (transid INT AUTO_INCREMENT PRIMARY KEY, invoiceid INT, acctid INT, pat_bal BIGINT DEFAULT 0, ins_bal BIGINT DEFAULT 0,
  insid INT DEFAULT 0, bc VARCHAR(20), xml TEXT, optiid INT DEFAULT 0, in_empid INT DEFAULT 0, type INT DEFAULT 0, KEY (invoiceid));
-- TransP rows (payments on an invoice); a payment's acctid and the invoicedt of both are read from the invoice
CREATE TABLE payment (transid INT AUTO_INCREMENT PRIMARY KEY, day DATE, invoiceid INT, pat_bal BIGINT DEFAULT 0,
  ins_bal BIGINT DEFAULT 0, insid INT DEFAULT 0, type INT DEFAULT 0, xml TEXT, empid INT DEFAULT 0, KEY (invoiceid), KEY (day));
CREATE TABLE invoice_view (xml TEXT);

-- Inventory, frame and contact-lens orders, insurance and claims.
-- Inventory items (UPC); frames are type 0, their fields in xml (Frame.getXML).
CREATE TABLE upc (cniframeid INT AUTO_INCREMENT PRIMARY KEY, upc BIGINT NOT NULL UNIQUE, quantity INT NOT NULL DEFAULT 0, xml TEXT, type INT NOT NULL DEFAULT 0);
-- The frame catalogue: narrowed by its columns, the frame itself in xml as above.
CREATE TABLE upccd (upc BIGINT, manufacturer VARCHAR(100), collection VARCHAR(100), name VARCHAR(100), color VARCHAR(100), xml TEXT, KEY (manufacturer, collection, name, color));
CREATE TABLE cnimanufacturers (manid INT AUTO_INCREMENT PRIMARY KEY, name VARCHAR(100), contactnum VARCHAR(100));
CREATE TABLE cnivendors LIKE cnimanufacturers;
CREATE TABLE cnilabs LIKE cnimanufacturers;
CREATE TABLE dvi (manid INT PRIMARY KEY, xml TEXT);
-- A frame page record is waiting while it has a status note and is not yet dispensed.
CREATE TABLE framepagedata (fpid INT AUTO_INCREMENT PRIMARY KEY, acctid INT NOT NULL, day DATE, xml TEXT, dispday DATE, status VARCHAR(100), KEY (acctid), KEY (day));
CREATE TABLE frameorder (fpid INT NOT NULL, acctid INT NOT NULL, orderDt DATE, dueDt DATE, xml TEXT, createDT DATE, PRIMARY KEY (fpid, acctid));
CREATE TABLE contactorder (fpid INT AUTO_INCREMENT PRIMARY KEY, acctid INT NOT NULL, orderDt DATE, dueDt DATE, xml TEXT, createDT DATE, status VARCHAR(100), KEY (acctid), KEY (createDT));
CREATE TABLE frame_log (logid INT AUTO_INCREMENT PRIMARY KEY, fpid INT, acctid INT, day DATE, dtime TIME, type SMALLINT, notes TEXT, empid INT, KEY (fpid, acctid));
-- Insurers; name is the xml's tag b, kept for look-ups by name.
CREATE TABLE insurance (insid INT AUTO_INCREMENT PRIMARY KEY, name VARCHAR(255), xml TEXT, KEY (name));
-- Claim data, one per invoice and insurer.
CREATE TABLE hcfa_data (invoiceid INT NOT NULL, insid INT NOT NULL, xml TEXT, batch TINYINT NOT NULL DEFAULT 0, printed TINYINT NOT NULL DEFAULT 0, day DATE, empid INT, ts TIMESTAMP DEFAULT CURRENT_TIMESTAMP, PRIMARY KEY (invoiceid, insid));
CREATE TABLE hcfa_print (invoiceid INT NOT NULL, insid INT NOT NULL, acctid INT, batchid INT NOT NULL DEFAULT 0, ts DATETIME DEFAULT CURRENT_TIMESTAMP, KEY (invoiceid, insid), KEY (ts));

-- Records and files, recall, settings, letters and reports, phone notification setup.
-- medcomp: exam records (rx 0) and prescriptions (rx 1), one of each per patient and day.
CREATE TABLE medcomp (acctid INT NOT NULL, date DATE NOT NULL, rx TINYINT NOT NULL DEFAULT 0, xml LONGTEXT, PRIMARY KEY (acctid, date, rx));
-- files: tbl 1 other patient files, 2 recall files, 3 medical record images.
CREATE TABLE files (fid INT AUTO_INCREMENT PRIMARY KEY, tbl INT NOT NULL, acctid INT, filename VARCHAR(255), description TEXT, date DATE, data LONGBLOB, KEY (acctid));
CREATE TABLE sysfiles (fid INT PRIMARY KEY, data LONGBLOB);
CREATE TABLE recalltype (rtid INT AUTO_INCREMENT PRIMARY KEY, name VARCHAR(100), days INT DEFAULT 0, weeks INT DEFAULT 0, months INT DEFAULT 0, years INT DEFAULT 0, xml TEXT);
CREATE TABLE recall (recid INT AUTO_INCREMENT PRIMARY KEY, acctid INT, date DATE, rtid INT, tempid INT DEFAULT 0, KEY (acctid));
CREATE TABLE recalltemplate (tempid INT AUTO_INCREMENT PRIMARY KEY, type SMALLINT, xml TEXT);
CREATE TABLE insight_inis (fid INT PRIMARY KEY, type INT, data LONGTEXT);
CREATE TABLE email (id INT PRIMARY KEY, server VARCHAR(255), auth TINYINT, username VARCHAR(255), password VARCHAR(255));
CREATE TABLE vwdata (id INT PRIMARY KEY, data TEXT);
-- letters: a post letter's name, its controls (WizControl lines), xml and fields (WizField lines).
CREATE TABLE letters (letter INT AUTO_INCREMENT PRIMARY KEY, name VARCHAR(255), controls LONGTEXT, xml LONGTEXT, fields LONGTEXT);
CREATE TABLE report (repid INT AUTO_INCREMENT PRIMARY KEY, name VARCHAR(255), xml LONGTEXT);
-- phone types follow PhoneCallReport's types; each has the dialer's six messages in order.
CREATE TABLE phonetype (ptid INT AUTO_INCREMENT PRIMARY KEY, name VARCHAR(100));
CREATE TABLE phonemessage (pmid INT AUTO_INCREMENT PRIMARY KEY, ptid INT, name VARCHAR(100), `key` INT DEFAULT 0);
CREATE TABLE phonemessagefrag (fragid INT AUTO_INCREMENT PRIMARY KEY, pmid INT, orderid INT, bs LONGBLOB);
CREATE TABLE phonenum (pnid INT AUTO_INCREMENT PRIMARY KEY, acctid INT, num VARCHAR(50));
INSERT INTO phonetype (name) VALUES ('Confirm Appt'), ('Reminder Appt'), ('Frame Order'), ('Frame Fitting'), ('Contact Order'), ('Contact Fitting');
INSERT INTO phonemessage (ptid, name, `key`) SELECT t.ptid, m.name, m.k FROM phonetype t JOIN
  (SELECT 1 n, 'Intro' name, 0 k UNION SELECT 2, 'Confirm', 49 UNION SELECT 3, 'Cancel', 50 UNION SELECT 4, 'Record Prompt', 51 UNION SELECT 5, 'Thank You', 0 UNION SELECT 6, 'Invalid Key', 0) m ORDER BY t.ptid, m.n;

-- The practice's details (company) and its vendor-server settings (cpmu), one row each.
CREATE TABLE company (name VARCHAR(200) NOT NULL DEFAULT '', address VARCHAR(255) NOT NULL DEFAULT '',
  phone VARCHAR(30) NOT NULL DEFAULT '', password VARCHAR(100) NOT NULL DEFAULT '', mpassword VARCHAR(100) NOT NULL DEFAULT '',
  taxid VARCHAR(30) NOT NULL DEFAULT '', medgroup VARCHAR(30) NOT NULL DEFAULT '', regEmp TEXT, limitedEmp TEXT, mastEmp TEXT,
  over_disc INT NOT NULL DEFAULT 0, logo LONGBLOB, stax INT NOT NULL DEFAULT 0, user_logging INT NOT NULL DEFAULT 0,
  security_access INT NOT NULL DEFAULT 0, hcfa_form_zero TINYINT NOT NULL DEFAULT 0);
INSERT INTO company (regEmp, limitedEmp, mastEmp) VALUES ('', '', '');
-- crystalpmid: the practice's id on the vendor's server, 0 until it has signed in
CREATE TABLE cpmu (crystalpmid INT NOT NULL DEFAULT 0, sharemr TINYINT NOT NULL DEFAULT 0, sharepl TINYINT NOT NULL DEFAULT 0,
  cversion VARCHAR(20), share_notes TEXT);
INSERT INTO cpmu () VALUES ();
