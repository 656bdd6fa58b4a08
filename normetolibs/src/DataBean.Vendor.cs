/*
 * Reads and writes two single-row settings tables, company and cpmu, and manages the named program
 * files kept in insight_files together with the version counter in insightpm. The getters read one
 * row with LIMIT 1, and the updates carry no WHERE clause, so they act on the whole table. Files
 * are added, replaced and removed by name, and bumping the version is a separate call.
 */
using System;
using System.Collections;
using MySql.Data.MySqlClient;

namespace normeto.libs
{
    public partial class DataBean
    {
        // The practice's details (company), its vendor-server settings (cpmu) and the program files the launcher downloads (insight_files).
        public Company getComp()
        {
            // LIMIT 1 reads the first row that company returns; the logo is read as bytes.
            return queryOne<Company>("SELECT * FROM company LIMIT 1", rs => new Company(getStr(rs, "name"), getStr(rs, "address"), getStr(rs, "phone"),
                getStr(rs, "password"), getStr(rs, "taxid"), getBytes(rs, "logo"), getStr(rs, "medgroup"), getStr(rs, "mpassword"),
                getInt(rs, "over_disc"), getInt(rs, "stax"), getStr(rs, "regEmp"), getStr(rs, "limitedEmp"), getStr(rs, "mastEmp"),
                getInt(rs, "user_logging"), getInt(rs, "security_access"), getBoolean(rs, "hcfa_form_zero")));
        }

        public bool updateComp(Company c)
        {
            // With no WHERE clause, every row of company takes these values; the method returns
            // false when no row was affected.
            return exec("UPDATE company SET name=@p0, address=@p1, phone=@p2, password=@p3, taxid=@p4, logo=@p5, medgroup=@p6, mpassword=@p7, over_disc=@p8, stax=@p9, regEmp=@p10, limitedEmp=@p11, mastEmp=@p12, user_logging=@p13, security_access=@p14, hcfa_form_zero=@p15",
                c.name, c.address, c.phone, c.password, c.taxid, c.logo, c.medgroup, c.mpassword, c.over_disc, c.stax, c.regEmp, c.limitedEmp, c.mastEmp, c.user_logging, c.security_access, c.hcfa_form_zero) > 0;
        }

        public CPMUpdates getCPMU()
        {
            return queryOne<CPMUpdates>("SELECT * FROM cpmu LIMIT 1", rs => new CPMUpdates(getInt(rs, "crystalpmid"), getBoolean(rs, "sharemr"), getBoolean(rs, "sharepl"), getStr(rs, "cversion"), getStr(rs, "share_notes")));
        }

        public bool updateCPMUpdates(CPMUpdates cpm)
        {
            return exec("UPDATE cpmu SET crystalpmid=@p0, sharemr=@p1, sharepl=@p2, cversion=@p3, share_notes=@p4", cpm.crystalpmid, cpm.sharemr, cpm.sharepl, cpm.cversion, cpm.share_notes) > 0;
        }

        public void updateCPMID(int crystalpmid)
        {
            // Changes only crystalpmid and leaves the other cpmu columns as they are; the
            // affected-row count is discarded.
            exec("UPDATE cpmu SET crystalpmid=@p0", crystalpmid);
        }

        public void removeInsightFile(String name)
        {
            exec("DELETE FROM insight_files WHERE name=@p0", name);
        }

        public void uploadInsightFile(String name, byte[] bytes)
        {
            // Adds a row. Changing a stored file's bytes goes through replaceInsightFile instead,
            // which updates by name and changes nothing when the name is missing.
            exec("INSERT INTO insight_files (name, data) VALUES (@p0, @p1)", name, bytes);
        }

        public void replaceInsightFile(String name, byte[] bytes)
        {
            exec("UPDATE insight_files SET data=@p1 WHERE name=@p0", name, bytes);
        }

        /// <summary>
        /// A new version number makes every launcher download the files again.
        /// </summary>
        public void updateInsightVersion()
        {
            // The increment runs in the database, so no value is read back or returned.
            exec("UPDATE insightpm SET version=version+1");
        }

        public String[] getInsightFiles()
        {
            return (String[])query("SELECT name FROM insight_files ORDER BY name", rs => getStr(rs, "name")).ToArray(typeof(String));
        }
    }
}
