-- Stand-in for the vendor's update and web-patient server that CrystalBean reaches (db.server.example,
-- database YOUR_DATABASE): the tables its given SQL and NORMETOAdmin.shareFiles use. scripts/db.sh loads it.
CREATE TABLE companies (crystalpmid INT AUTO_INCREMENT PRIMARY KEY, comp_name VARCHAR(200), address VARCHAR(255),
  phone VARCHAR(30), password VARCHAR(100), logo LONGBLOB, taxid VARCHAR(30), medgroup VARCHAR(30), mpassword VARCHAR(100),
  over_disc INT, stax INT, regemp TEXT, limemp TEXT, mastemp TEXT, log INT, security INT, createdt DATETIME,
  cversion VARCHAR(20), nversion VARCHAR(20), ip VARCHAR(200));
CREATE TABLE log (logid INT AUTO_INCREMENT PRIMARY KEY, crystalpmid INT, day DATETIME, status INT);
-- a version's files (loc 0: into the practice's insight_files, 1: into the program's folder) and commands (loc 0: SQL, 1: program)
CREATE TABLE version (versionid VARCHAR(20), name VARCHAR(255), data LONGBLOB, loc INT);
CREATE TABLE version_commands (versionid VARCHAR(20), command TEXT, args TEXT, loc INT);
CREATE TABLE updateFiles (version VARCHAR(20), name VARCHAR(255), data LONGBLOB, loc INT);
CREATE TABLE updateCommands (version VARCHAR(20), commands TEXT, args TEXT, loc INT);
CREATE TABLE updatestatus (code INT PRIMARY KEY, status TEXT);
-- status 2: read
CREATE TABLE alerts (alertid INT AUTO_INCREMENT PRIMARY KEY, crystalpmid INT, info TEXT, status INT NOT NULL DEFAULT 1);
CREATE TABLE pat_data (id INT AUTO_INCREMENT PRIMARY KEY, crystalpmid INT, pageid INT, passcode VARCHAR(100), xml TEXT,
  dateadd DATETIME, datestop DATETIME, datefilled DATETIME, dateimported DATETIME, notes TEXT, acctid INT);
CREATE TABLE webpages (crystalpmid INT, pageid INT, data TEXT, createdt DATETIME, changedt DATETIME, PRIMARY KEY (crystalpmid, pageid));
CREATE TABLE shared_files (crystalpmid INT, type INT, fileid INT, data LONGTEXT);
CREATE TABLE shared_letters (crystalpmid INT, letternum INT, type INT, data LONGTEXT);
