/*
 * Talks to a central MySQL database for one company. The constructor registers the company there
 * when it has no id yet, and later calls use that id (crystalpmid) to log activity, fetch and
 * install versioned files and commands, read alerts, and keep web patient records and web pages.
 * Every statement goes through getConnection, which hands out one shared static connection,
 * reopening or replacing it as needed. runUpdate and runSaveFile close that connection when done,
 * while runQuery leaves it to the reader, so each reader must reach close. All SQL is built by
 * concatenation, with string values passed through DataBean.validateStr, and most failures turn
 * into -1, 0, null or empty results.
 */
using System;
using System.Collections;
using System.Data;
using System.Runtime.CompilerServices;
using MySql.Data.MySqlClient;
using normeto.libs;

namespace normeto.libs
{
    public partial class CrystalBean
    {
        /// <summary>
        /// Static, so it is shared by all instances. Each constructor replaces it and getConnection
        /// may replace it again, so callers always use the connection that getConnection returns
        /// rather than this field.
        /// </summary>
        private static MySqlConnection cons = null;
        /// <summary>
        /// getConnection may append ;Pooling=false here after a failed open, and that change stays
        /// for every later connection made by this instance.
        /// </summary>
        public String connectionString = "Data Source=db.server.example;Database=YOUR_DATABASE;User ID=YOUR_USER;Password=YOUR_PASSWORD";
        public DataBean data = null;
        /// <summary>
        /// Zero means the company has no central row yet; loginCrystalPM fills it from the row it
        /// inserts.
        /// </summary>
        public int crystalpmid = 0;

        /// <summary>
        /// Registration runs only when data is given and its stored id is zero; with null data,
        /// crystalpmid stays 0 and later queries use id 0.
        /// </summary>
        public CrystalBean(DataBean _data, String version)
        {
            data = _data;
            cons = new MySqlConnection(connectionString);

            if (data != null)
            {
                crystalpmid = data.getCPMU().crystalpmid;
                if (crystalpmid == 0)
                {
                    loginCrystalPM(data.getComp(), version);
                }
            }
        }

        /// <summary>
        /// The attribute serializes calls per instance, and the lock is taken on whichever
        /// connection object cons holds on entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private MySqlConnection getConnection()
        {
            lock (cons)
            {
                try
                {
                    try
                    {
                        // A closed connection is reopened; one in any other state, such as open or
                        // broken, is replaced by a fresh one rather than shared.
                        if (cons != null && cons.State.Equals(ConnectionState.Closed))
                        {
                            cons.Open();
                        }
                        else
                        {
                            cons = new MySqlConnection(connectionString);
                            cons.Open();
                        }
                    }
                    catch (Exception ex1)
                    {
                        // The first failure turns pooling off for this and every later connection;
                        // the IndexOf check keeps the option from being appended twice.
                        if (connectionString.IndexOf("Pooling=false") == -1)
                        {
                            connectionString += ";Pooling=false";
                        }
                        cons = new MySqlConnection(connectionString);
                        cons.Open();
                    }
                }
                catch (Exception ex2)
                {
                    // If the unpooled open also fails, two more fresh attempts follow. The last
                    // failure is ignored, so the returned connection may be unopened and the
                    // caller's command then fails.
                    try
                    {
                        cons = new MySqlConnection(connectionString);
                        cons.Open();
                    }
                    catch (Exception ex3)
                    {
                        try
                        {
                            cons = new MySqlConnection(connectionString);
                            cons.Open();
                        }
                        catch (Exception ex4)
                        {
                        }
                    }
                }

                return cons;
            }
        }

        public virtual int runUpdate(String update)
        {
            // Returns the affected row count, or -1 on any error. The connection is closed either
            // way, so every call opens it again through getConnection.
            MySqlConnection conn = getConnection();
            try
            {
                MySqlCommand comm = null;
                try
                {
                    comm = new MySqlCommand(update, conn);
                    return comm.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    System.Console.Out.WriteLine("Error: in update:" + ex);
                    return -1;
                }
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Unlike runUpdate, an error yields 0 here, so a caller cannot tell it apart from a
        /// statement that touched no rows.
        /// </summary>
        public virtual int runSaveFile(String update, byte[] data)
        {
            MySqlConnection conn = getConnection();
            try
            {
                MySqlCommand comm = null;
                try
                {
                    comm = new MySqlCommand(update, conn);
                    // The byte array is bound as the statement's only parameter, added under the
                    // name ? and then set by index 0.
                    comm.Parameters.Add("?", MySqlDbType.Blob);
                    comm.Parameters[0].Value = data;
                    return comm.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    System.Console.Out.WriteLine("Error: in save bytes:" + ex);
                    return 0;
                }
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// The reader closes the connection when it is closed (see close); null when the query fails.
        /// </summary>
        public virtual MySqlDataReader runQuery(String query)
        {
            MySqlConnection conn = getConnection();
            try
            {
                return new MySqlCommand(query, conn).ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch (Exception ex)
            {
                // The connection is closed here only when execution fails; the caller gets null
                // and must check for it before reading.
                conn.Close();
                return null;
            }
        }

        /// <summary>
        /// Accepts null, so callers can pass a failed runQuery result straight in; closing the
        /// reader also closes its connection.
        /// </summary>
        public virtual void close(MySqlDataReader dr)
        {
            if (dr != null)
            {
                dr.Close();
            }
        }

        /// <summary>
        /// Writes an update's file into the program's folder (the current directory); a name that
        /// would land outside it is refused.
        /// </summary>
        public virtual void saveFile(String name, byte[] bytes)
        {
            try
            {
                // GetFullPath resolves parts such as .. against the current directory before the
                // prefix check. Example: in C:\app, lib\x.dll becomes C:\app\lib\x.dll and is
                // written, while ..\x.dll becomes C:\x.dll and is refused.
                String path = System.IO.Path.GetFullPath(name);
                // The added separator keeps a sibling folder such as C:\app2 from matching C:\app,
                // and it also refuses the folder path itself.
                if (!path.StartsWith(System.IO.Path.GetFullPath(".") + System.IO.Path.DirectorySeparatorChar))
                {
                    throw new System.IO.IOException("outside the program's folder: " + name);
                }
                System.IO.File.WriteAllBytes(path, bytes);
            }
            catch (Exception ex)
            {
                // A refusal and any write error are only printed; the caller is not told that the
                // file was skipped.
                System.Console.Out.WriteLine("Error: in save file:" + ex);
            }
        }

        /// <summary>
        /// Inserts a row with crystalpmid 0, then reads back the largest crystalpmid among rows
        /// whose ip equals this session's user(). It stores that value through data.updateCPMID.
        /// </summary>
        private void loginCrystalPM(Company comp, String version)
        {
            if (crystalpmid == 0)
            {
                int sucess = runUpdate("insert into companies (crystalpmid,comp_name,address,phone,password,logo,taxid,medgroup,mpassword,over_disc,stax,regemp,limemp,mastemp,log,security,createdt,cversion,nversion,ip) values (0," + DataBean.validateStr(comp.name) + "," + DataBean.validateStr(comp.address) + "," + DataBean.validateStr(comp.phone) + "," + DataBean.validateStr(comp.password) + ",null," + DataBean.validateStr(comp.taxid) + "," + DataBean.validateStr(comp.medgroup) + "," + DataBean.validateStr(comp.mpassword) + "," + comp.over_disc + "," + comp.stax + "," + DataBean.validateStr(comp.regEmp) + "," + DataBean.validateStr(comp.limitedEmp) + "," + DataBean.validateStr(comp.mastEmp) + "," + comp.user_logging + "," + comp.security_access + ",now()," + DataBean.validateStr(version) + "," + DataBean.validateStr(version) + ",user())");
                // A failed insert (-1) or zero inserted rows leaves crystalpmid at 0, so the next
                // construction tries to register again.
                if (sucess <= 0)
                {
                    return;
                }
                String query = "select max(crystalpmid) from companies where ip=user()";
                MySqlDataReader dr = runQuery(query);
                if (dr.Read())
                {
                    crystalpmid = dr.GetInt32(0);
                    dr.Close();
                }
                close(dr);
                data.updateCPMID(crystalpmid);
            }
            else // just update
            {
                // Refreshes every company field and cversion but leaves nversion alone, so a
                // version offered centrally stays offered.
                runUpdate("update companies set comp_name=" + DataBean.validateStr(comp.name) + ",address=" + DataBean.validateStr(comp.address) + ",phone=" + DataBean.validateStr(comp.phone) + ",password=" + DataBean.validateStr(comp.password) + ",taxid=" + DataBean.validateStr(comp.taxid) + ",medgroup=" + DataBean.validateStr(comp.medgroup) + ",mpassword=" + DataBean.validateStr(comp.mpassword) + ",over_disc=" + comp.over_disc + ",stax=" + comp.stax + ",regemp=" + DataBean.validateStr(comp.regEmp) + ",limemp=" + DataBean.validateStr(comp.limitedEmp) + ",mastemp=" + DataBean.validateStr(comp.mastEmp) + ",log=" + comp.user_logging + ",security=" + comp.security_access + ",cversion=" + DataBean.validateStr(version) + ",ip=user()" + " where crystalpmid=" + crystalpmid);
            }
        }

        public virtual String checkForUpdates()
        {
            // Status 1 marks an update check; installUpdate with a worker logs status 2.
            runUpdate("insert into log (logid, crystalpmid, day,status) values(0," + crystalpmid + ",now(),1)");// track user syncs count the user's active days
            // A row comes back only when the offered version nversion differs from the installed
            // cversion.
            String update = "select nversion from companies where crystalpmid=" + crystalpmid + " and nversion!=cversion";
            MySqlDataReader dr = runQuery(update);
            if (dr != null && dr.Read())
            {
                String ret = dr.GetString(0);
                dr.Close();
                // Only versions beginning with 2. are offered; for example, 3.0 or 10.1 returns
                // null, the same result as no update.
                if (!ret.StartsWith("2."))
                {
                    return null;
                }
                return ret;
            }
            close(dr);
            return null;
        }

        /// <summary>
        /// Downloads every file row for the version, then runs every command row, reporting
        /// progress through bw, which is used unconditionally. Finally it records version as
        /// cversion, so checkForUpdates stops offering it. It returns true even when rows were
        /// skipped.
        /// </summary>
        public virtual bool installUpdate(String version, System.ComponentModel.BackgroundWorker bw)
        {
            runUpdate("insert into log (logid, crystalpmid, day,status) values(0," + crystalpmid + ",now(),2)");// track user syncs count the user's active days
            String update = "select name,data,loc from version where versionid=" + DataBean.validateStr(version);
            MySqlDataReader dr = runQuery(update);
            if (dr != null && dr.Read())
            {
                do
                {
                    String name = dr.GetString(0);
                    bw.ReportProgress(20, "Downloading...  " + name);
                    byte[] bytes = getBlob(dr, 1);
                    int loc = dr.GetInt32(2);
                    // A file whose blob cannot be read is skipped; continue in a do-while still
                    // evaluates dr.Read, so the loop moves on to the next row.
                    if (bytes == null)
                    {
                        continue;
                    }
                    // loc 0 replaces the file held by data (remove, then upload), and loc 1 writes
                    // it into the program folder through saveFile; other values are ignored.
                    if (loc == 0)
                    {
                        data.removeInsightFile(name);
                        data.uploadInsightFile(name, bytes);
                    }
                    else if (loc == 1)
                    {
                        saveFile(name, bytes);
                    }
                }while (dr.Read());
            }
            close(dr); // now run any other commands
            update = "select command, args, loc from version_commands where versionid=" + DataBean.validateStr(version);
            dr = runQuery(update);
            if (dr != null && dr.Read())
            {
                do
                {
                    String comm = dr.GetString(0);
                    bw.ReportProgress(20, "Running Commands...  " + comm);
                    String args = dr.GetString(1);
                    int loc = dr.GetInt32(2);
                    // loc 0 runs the command as SQL through data.runUpdate, and loc 1 starts it as
                    // a process with args without waiting for it, unlike the other installUpdate
                    // overload.
                    if (loc == 0)
                    {
                        data.runUpdate(comm);
                    }
                    else if (loc == 1)
                    {
                        System.Diagnostics.Process.Start(comm, args);
                    }
                }while (dr.Read());
            }
            close(dr);
            runUpdate("update companies set cversion=" + DataBean.validateStr(version) + " where crystalpmid=" + crystalpmid);
            bw.ReportProgress(20, "Update Complete!  Please Restart to finish installation.");
            return true;
        }

        public virtual String[] checkForAlerts()
        {
            // Status 2 marks an alert as shown. The update below moves only status 1 alerts to 2,
            // so alerts with any other status are returned again on every call.
            String update = "select info from alerts where crystalpmid =" + crystalpmid + " and status!=2";
            MySqlDataReader dr = runQuery(update);
            ArrayList al = new ArrayList();
            if (dr != null && dr.Read())
            {
                do
                {
                    String note = dr.GetString(0);
                    al.Add(note);
                }while (dr.Read());
            }
            close(dr);
            runUpdate("update alerts set status=2 where crystalpmid=" + crystalpmid + " and status=1");
            // Returns an empty array rather than null when the query fails or finds nothing.
            return (String[])al.ToArray(typeof(String));
        }

        /// <summary>
        /// Text columns are turned into bytes with code page 1252, and any other type is cast
        /// straight to byte[]. A NULL value or a non-binary type makes the cast throw, and null is
        /// returned.
        /// </summary>
        public virtual byte[] getBlob(MySqlDataReader dr, int colnum)
        {
            try
            {
                if (dr.GetDataTypeName(colnum).Equals("text"))
                {
                    String val = dr.GetString(colnum);
                    return System.Text.Encoding.GetEncoding(1252).GetBytes(val);
                }
                else
                {
                    return (byte[])dr.GetValue(colnum);
                }
            }
            catch (Exception ex)
            {
            }
            return null;
        }

        /// <summary>
        /// Returns the status of the first row for code, or the fixed text No Updates Found when
        /// there is no row or the query fails.
        /// </summary>
        public virtual String checkForFrameUpdates(int code)
        {
            String update = "select status from updatestatus where code=" + code;
            MySqlDataReader dr = runQuery(update);
            if (dr != null && dr.Read())
            {
                String status = dr.GetString(0);
                dr.Close();
                return status;
            }
            close(dr);
            return "No Updates Found";
        }

        /// <summary>
        /// Follows the same flow as the overload taking bw, but it reads updateFiles and
        /// updateCommands. It reports no progress, logs nothing and leaves cversion unchanged, and
        /// it waits for each started process to exit before reading the next command.
        /// </summary>
        public virtual bool installUpdate(String version)
        {
            String update = "select name,data,loc from updateFiles where version=" + DataBean.validateStr(version);
            MySqlDataReader dr = runQuery(update);
            if (dr != null && dr.Read())
            {
                do
                {
                    String name = dr.GetString(0);
                    byte[] bytes = getBlob(dr, 1);
                    int loc = dr.GetInt32(2);
                    if (bytes == null)
                    {
                        continue;
                    }
                    if (loc == 0)
                    {
                        data.removeInsightFile(name);
                        data.uploadInsightFile(name, bytes);
                    }
                    else if (loc == 1)
                    {
                        saveFile(name, bytes);
                    }
                }while (dr.Read());
            }
            close(dr); // now run any other commands
            update = "select commands,args,loc from updateCommands where version=" + DataBean.validateStr(version);
            dr = runQuery(update);
            if (dr != null && dr.Read())
            {
                do
                {
                    String comm = dr.GetString(0);
                    String args = dr.GetString(1);
                    int loc = dr.GetInt32(2);
                    if (loc == 0)
                    {
                        data.runUpdate(comm);
                    }
                    else if (loc == 1)
                    {
                        System.Diagnostics.Process p = System.Diagnostics.Process.Start(comm, args);
                        p.WaitForExit();
                    }
                }while (dr.Read());
            }
            close(dr);
            return true;
        }


        public virtual WebPat[] checkForPatients()
        {
            // Only rows not yet imported (dateimported null) are returned; marking a row through
            // changePatientStatus removes it from later results.
            String update = "select id,pageid,passcode,xml,dateadd,datestop,datefilled,dateimported,notes,acctid from pat_data where crystalpmid=" + crystalpmid + " and dateimported is null";
            MySqlDataReader dr = runQuery(update);
            if (dr != null && dr.Read())
            {
                ArrayList al = new ArrayList();
                do
                {
                    int id = dr.GetInt32(0);
                    int pageid = dr.GetInt32(1);
                    String passcode = dr.GetString(2);
                    String xml = dr.GetString(3);
                    String dateadd = dr.GetString(4);
                    // datestop, dateimported and notes may be NULL and map to null; the other
                    // columns are read directly and would throw on NULL.
                    String datestop = dr.IsDBNull(5) ? null : dr.GetString(5);
                    String datefilled = dr.GetString(6);
                    String dateimported = dr.IsDBNull(7) ? null : dr.GetString(7);
                    String notes = dr.IsDBNull(8) ? null : dr.GetString(8);
                    int acctid = dr.GetInt32(9);

                    al.Add(new WebPat(crystalpmid, id, pageid, passcode, notes, xml, dateadd, datestop, datefilled, dateimported, acctid));
                }while (dr.Read());
                close(dr);
                return (WebPat[])al.ToArray(typeof(WebPat));
            }
            close(dr);
            return new WebPat[0];
        }


        /// <summary>
        /// True only when exactly one row changed. remove also sets notes to Removed, and either
        /// way the row stops appearing in checkForPatients.
        /// </summary>
        public virtual bool changePatientStatus(int id, bool remove)
        {
            if (remove == false)
            {
                return runUpdate("update pat_data set dateimported=now() where crystalpmid=" + crystalpmid + " and id=" + id) == 1;
            }
            return runUpdate("update pat_data set dateimported=now(), notes='Removed' where crystalpmid=" + crystalpmid + " and id=" + id) == 1;
        }

        public virtual bool removePatient(int id)
        {
            String sql = "delete from pat_data where crystalpmid=" + crystalpmid + " and id=" + id;
            return runUpdate(sql) == 1;
        }

        // check if patient id is in our main database, return -1 if not in there, -2 if error, 0 if no in database and we can insert new item
        public virtual int checkPasscodeExists(String passcode, int acctid)
        {
            // Looks at pending rows that match the passcode or the account. Example with acctid 7:
            // no rows gives 0, a failed query gives -2, and rows (5, acct 7) and (9, acct 7) give
            // 9, the last id read. Any matching row with acct 8 gives -1 at once.
            String select = "select id,acctid from pat_data where crystalpmid=" + crystalpmid + " and dateimported is null and (passcode=" + DataBean.validateStr(passcode) + " or acctid = " + acctid + ")";
            MySqlDataReader dr = runQuery(select);
            if (dr == null)
            {
                close(dr);
                return -2;
            }
            if (dr.Read() == false)
            {
                close(dr);
                return 0;
            }

            int id2 = 0;
            do
            {
                int id = dr.GetInt32(0);
                int rowAcctid = dr.GetInt32(1);
                if (rowAcctid != acctid) // someone is changing to a different account - can't allow
                {
                    close(dr);
                    return -1;
                }
                id2 = id;
            }while (dr.Read());
            close(dr);

            return id2;
        }

        public virtual bool updateWebPatient(WebPat wp)
        {
            // datestop wins over hours, and hours wins over days; with none set the column becomes
            // SQL null. Example: hours 0 and days 3 yield adddate(now(),interval 3 day).
            String date = "null";
            if (wp.datestop != null)
            {
                date = DataBean.validateStr(wp.datestop);
            }
            else if (wp.hours != 0)
            {
                date = "adddate(now(),interval " + wp.hours + " hour)";
            }
            else if (wp.days != 0)
            {
                date = "adddate(now(),interval " + wp.days + " day)";
            }
            String update;
            // An id of 0 inserts a row with id 0 and now() for dateadd and datefilled. An existing
            // id is updated and its dateimported cleared, so checkForPatients offers it for import
            // again.
            if (wp.id == 0) // new one !
            {
                update = "insert into pat_data (crystalpmid,id, pageid, passcode, xml, dateadd, datestop, datefilled, dateimported,acctid) values (" + crystalpmid + ",0," + wp.pageid + "," + DataBean.validateStr(wp.passcode) + "," + DataBean.validateStr(wp.xml) + ",now()," + date + ",now(),null," + wp.acctid + ")";
                return runUpdate(update) == 1;
            }

            update = "update pat_data set passcode=" + DataBean.validateStr(wp.passcode) + ", xml=" + DataBean.validateStr(wp.xml) + ", datefilled=" + DataBean.validateStr(wp.datefilled) + ", notes=" + DataBean.validateStr(wp.notes) + ", dateimported=null, datestop=" + date + " where " + "crystalpmid=" + crystalpmid + " and id=" + wp.id;
            return runUpdate(update) == 1;
        }

        /// <summary>
        /// Tries an update first and inserts only when it matched no rows. An update error gives
        /// -1, which returns false without inserting.
        /// </summary>
        public virtual bool updateWebPage(String text, int page)
        {
            String update = "update webpages set data=" + DataBean.validateStr(text) + ", changedt=now() where " + "crystalpmid=" + crystalpmid + " and pageid=" + page;
            int rows = runUpdate(update);
            if (rows != 0)
            {
                return rows == 1;
            }
            update = "insert into webpages (crystalpmid, pageid, data, createdt, changedt) values (" + crystalpmid + "," + page + "," + DataBean.validateStr(text) + ",now(),now())";
            return runUpdate(update) == 1;
        }
    }
}
