/*
 * Applies one numbered database upgrade step per call and reports the outcome as a string in which
 * only "1" means success. A step either sends fixed statements in two dialects, picked by whether
 * the name of the shared _db's provider factory contains "OracleClient", or reads a text file from
 * the DBScriptFiles folder of the current request and passes its lines to AlterTable, UpdateQuery
 * or RenameTable. Inside a step, statements run in order and the first result other than "1" ends
 * the step, except in step 19. Nothing is rolled back, so a failed step leaves its earlier
 * statements applied.
 */
using System;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace alroRex
{
    public static partial class DBConfig
    {
        /// <summary>
        /// Runs upgrade step _scriptNo and returns "1" on success, the first result other than "1"
        /// from AlterTable, UpdateQuery or RenameTable on failure, and null for any number without
        /// a case. For example, 17, 31 and negative numbers return null. The caller has to treat
        /// null, "" and any other text as "not applied".
        /// </summary>
        public static string ExecuteCurrentScript(int _scriptNo, string DbType)
        {
            // This is recorded before the switch, so it is set even when the step number has no
            // case or the step fails.
            m_lastquery = UXUtilities.runedScriptNumberFromDatabase;
            // Each case ends in its own return, so one call runs exactly one step and no step
            // leads into the next. For example, _scriptNo 4 on a connection whose provider name
            // lacks "OracleClient" runs only the four PKG_MEASUNIT statements of case 4's else
            // branch and returns their chained result.
            switch (_scriptNo)
            {
                // Step 0 changes nothing and always reports success.
                case 0:
                    return "1";
                case 1:
                    // C# scopes a variable declared in a case section to the whole switch block,
                    // so each file-driven step declares a result variable with its own name rather
                    // than reusing this one.
                    string ReturnIfCeckDbChange = "";

                    // MapPath needs a live HttpContext.Current, so this step can only run inside a
                    // request. The relative path resolves against the directory of the current
                    // request.
                    var path = System.Web.HttpContext.Current.Server.MapPath("DBScriptFiles\\SQL(Caps).txt");

                    // File.Exists returns false rather than throwing for a missing file, a
                    // directory path or a file the process may not read, so all three reach the
                    // final return. An exception from MapPath or from opening the reader is not
                    // caught here and goes to the caller.
                    if (System.IO.File.Exists(path))
                    {
                        // The using block disposes the reader on every early return inside the
                        // loop as well.
                        using (System.IO.StreamReader sr = new System.IO.StreamReader(path))
                        {
                            string _line;
                            // The loop sees each physical line on its own, so a statement must fit
                            // on one line. If a statement is split over two lines, its first line
                            // is sent alone, and the continuation fails the prefix tests and is
                            // skipped.
                            while ((_line = sr.ReadLine()) != null)
                            {
                                // A line of only spaces or tabs is not empty, so it passes this
                                // test, then fails both prefix tests below and is skipped. Trim is
                                // applied only to text that is actually sent.
                                if (!string.IsNullOrEmpty(_line) && _line != "")
                                {
                                    // The ALTER test comes first and the two tests exclude each
                                    // other. A line such as "ALTER TABLE T ADD C INT" goes only to
                                    // AlterTable, and "UPDATE T SET C = 0" goes only to
                                    // UpdateQuery.
                                    if (_line.StartsWith("ALTER"))
                                    {
                                        // Trim strips leading and trailing white space, including
                                        // a trailing carriage return or tab, but leaves the rest
                                        // of the statement as written, so a trailing semicolon in
                                        // the file is still sent.
                                        ReturnIfCeckDbChange = AlterTable(_line.Trim());
                                        // The test is plain string equality with "1". Null, "0", "
                                        // 1" or any error text all count as failure and are
                                        // returned unchanged, so a null from AlterTable makes this
                                        // step return null.
                                        if (ReturnIfCeckDbChange != "1")
                                        {
                                            // The run stops at the first failing line, but earlier
                                            // lines stay applied. A rerun of this step replays
                                            // them from the top, so every line in the file has to
                                            // be safe to run twice.
                                            return ReturnIfCeckDbChange; ;
                                        }
                                    }
                                    else if (_line.StartsWith("UPDATE"))
                                    {
                                        // UPDATE lines go through UpdateQuery instead of
                                        // AlterTable, and its result is judged by the same
                                        // equality with "1".
                                        ReturnIfCeckDbChange = UpdateQuery(_line.Trim());
                                        if (ReturnIfCeckDbChange != "1")
                                        {
                                            // For example, a file with an ALTER line that returns
                                            // "1" followed by an UPDATE line that returns some
                                            // error text E returns E here. The ALTER is already
                                            // applied and later lines are never read.
                                            return ReturnIfCeckDbChange; ;
                                        }
                                    }
                                }
                            }
                            // Close releases the file before the step returns. The using block
                            // then disposes the same reader, which a StreamReader accepts after
                            // Close.
                            sr.Close();
                        }
                    }
                    // This returns "" when the file is missing or holds no ALTER or UPDATE line,
                    // so a missing file never reports "1". Otherwise it is the last statement's
                    // result, which is always "1" here because any failure has already returned.
                    return ReturnIfCeckDbChange;
                case 2:
                    string ReturnIfCeckDbChange2 = "";

                    // This file feeds RenameTable, not the ALTER/UPDATE filter, and its lines are
                    // sent in file order. A rename that depends on the result of an earlier line
                    // must therefore appear after that line.
                    var path2 = System.Web.HttpContext.Current.Server.MapPath("DBScriptFiles\\AlterAllColumnNameToUpperCase_syveVia.txt");

                    if (System.IO.File.Exists(path2))
                    {
                        using (System.IO.StreamReader sr2 = new System.IO.StreamReader(path2))
                        {
                            Int32 index2 = 0;
                            string _line2;
                            while ((_line2 = sr2.ReadLine()) != null)
                            {
                                if (!string.IsNullOrEmpty(_line2) && _line2 != "")
                                {
                                    index2++;
                                    // Every non-blank line goes to RenameTable whatever it starts
                                    // with, unlike the ALTER/UPDATE filter in the script-file
                                    // steps.
                                    ReturnIfCeckDbChange2 = RenameTable(_line2.Trim());
                                    // For example, take three non-blank lines where the second
                                    // returns error text E. The first line stays applied, E is
                                    // returned and the third line is never sent. A rerun sends the
                                    // first line again, and it has to return "1" a second time for
                                    // the rerun to get past it.
                                    if (ReturnIfCeckDbChange2 != "1")
                                    {
                                        return ReturnIfCeckDbChange2;
                                    }
                                }
                            }
                            sr2.Close();
                        }
                    }
                    // This is "" when the file is missing or has only blank lines.
                    return ReturnIfCeckDbChange2;
                case 3:
                    string ReturnIfCeckDbChange3 = "";

                    var path3 = System.Web.HttpContext.Current.Server.MapPath("DBScriptFiles\\AlterAllTableNameToUpperCase_syveVia.txt");

                    if (System.IO.File.Exists(path3))
                    {
                        using (System.IO.StreamReader sr3 = new System.IO.StreamReader(path3))
                        {
                            string _line3;
                            while ((_line3 = sr3.ReadLine()) != null)
                            {
                                if (!string.IsNullOrEmpty(_line3) && _line3 != "")
                                {
                                    // Each non-blank line is passed to RenameTable as it stands,
                                    // trimmed.
                                    ReturnIfCeckDbChange3 = RenameTable(_line3.Trim());
                                    // As in step 2, the first result other than "1" ends the step
                                    // with that result. Tables renamed by earlier lines stay
                                    // renamed, and the remaining lines are not read.
                                    if (ReturnIfCeckDbChange3 != "1")
                                    {
                                        return ReturnIfCeckDbChange3;
                                    }
                                }
                            }
                            sr3.Close();
                        }
                    }
                    // This is "" when the file is missing or empty.
                    return ReturnIfCeckDbChange3;
                case 4:
                    // It is declared without a value. C# still accepts every later read because
                    // both branches assign it in their first statement.
                    string ReturnIfCeckDbChange4;
                    // The provider is detected by the substring "OracleClient" in the factory's
                    // type name. Any other provider takes the VARCHAR branch.
                    if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
                    {
                        // The column is added as nullable first, because a NOT NULL column cannot
                        // be added to a table that already has rows without a default.
                        ReturnIfCeckDbChange4 = AlterTable("ALTER TABLE PKG_MEASUNIT ADD (MU_CO_CODE VARCHAR2(4), MU_SITE_CODE  VARCHAR2(4))");
                        // The fill below sets both new columns in one statement, so it needs both
                        // to exist. That is why it runs only after the ADD has returned "1".
                        if (ReturnIfCeckDbChange4 == "1")
                        {
                            // This fills every existing row with '0001' so the NOT NULL change
                            // below finds no nulls. Skipping it, or reordering it after the ALTER,
                            // fails on any non-empty table.
                            ReturnIfCeckDbChange4 = UpdateQuery("UPDATE PKG_MEASUNIT SET 	MU_SITE_CODE = '0001', MU_CO_CODE = '0001'");
                        }
                        // Each step runs only if the previous one returned "1", so the first
                        // failure is the value returned and later statements are not attempted.
                        if (ReturnIfCeckDbChange4 == "1")
                        {
                            // Company and site are made mandatory in separate statements. If the
                            // second one fails, the first stays in place.
                            ReturnIfCeckDbChange4 = AlterTable("ALTER TABLE PKG_MEASUNIT MODIFY MU_CO_CODE VARCHAR2(4) NOT NULL");
                        }
                        // For example, suppose the ADD returns "1" and the UPDATE returns some
                        // error text E. This test and the previous one both see E, so neither
                        // MODIFY runs, E is returned, and the columns stay added but nullable.
                        if (ReturnIfCeckDbChange4 == "1")
                        {
                            ReturnIfCeckDbChange4 = AlterTable("ALTER TABLE PKG_MEASUNIT MODIFY MU_SITE_CODE  VARCHAR2(4) NOT NULL");
                        }
                        // This is "1" only when all four statements returned "1". Otherwise it is
                        // the first other result, and the table may be left with the columns
                        // added, or added and filled, but not yet mandatory.
                        return ReturnIfCeckDbChange4;
                    }
                    else
                    {
                        // This has the same add, fill, then NOT NULL order as the Oracle branch,
                        // with VARCHAR in place of VARCHAR2.
                        ReturnIfCeckDbChange4 = AlterTable("ALTER TABLE PKG_MEASUNIT ADD MU_CO_CODE VARCHAR(4), MU_SITE_CODE  VARCHAR(4)");
                        // T-SQL adds two columns with a single ADD and a comma list, without
                        // parentheses or a COLUMN keyword. That is why this text differs from the
                        // Oracle one in more than the type name.
                        if (ReturnIfCeckDbChange4 == "1")
                        {
                            ReturnIfCeckDbChange4 = UpdateQuery("UPDATE PKG_MEASUNIT SET 	MU_SITE_CODE = '0001', MU_CO_CODE = '0001'");
                        }
                        if (ReturnIfCeckDbChange4 == "1")
                        {
                            // Where Oracle uses MODIFY, T-SQL changes nullability with ALTER
                            // COLUMN, which has to restate the full type. Writing a different type
                            // here would change the column's type as well as its nullability.
                            ReturnIfCeckDbChange4 = AlterTable("ALTER TABLE PKG_MEASUNIT ALTER COLUMN MU_CO_CODE VARCHAR(4) NOT NULL");
                        }
                        if (ReturnIfCeckDbChange4 == "1")
                        {
                            ReturnIfCeckDbChange4 = AlterTable("ALTER TABLE PKG_MEASUNIT ALTER COLUMN MU_SITE_CODE  VARCHAR(4) NOT NULL");
                        }
                        // If the ADD reports anything other than "1" because the columns already
                        // exist, a rerun of this step stops at the ADD and never reaches the fill
                        // or the NOT NULL changes.
                        return ReturnIfCeckDbChange4;
                    }
                case 5:
                    string ReturnIfCeckDbChange5;
                    // Each dialect branch of this step holds its own copy of the statement text,
                    // so a change to the table, columns or fill value has to be made in both
                    // branches.
                    if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
                    {
                        // These are the same four steps as step 4, on AP_BANK. The columns must
                        // exist and be filled before they become NOT NULL.
                        ReturnIfCeckDbChange5 = AlterTable("ALTER TABLE AP_BANK ADD (BNK_CO_CODE VARCHAR2(4), BNK_SITE_CODE  VARCHAR2(4))");
                        if (ReturnIfCeckDbChange5 == "1")
                        {
                            // With no WHERE clause, every row gets '0001' in both columns. This
                            // overwrites nothing only because the columns were added by the
                            // statement just before and hold null in every row.
                            ReturnIfCeckDbChange5 = UpdateQuery("UPDATE AP_BANK SET BNK_CO_CODE = '0001',BNK_SITE_CODE = '0001'");
                        }
                        if (ReturnIfCeckDbChange5 == "1")
                        {
                            ReturnIfCeckDbChange5 = AlterTable("ALTER TABLE AP_BANK MODIFY BNK_CO_CODE VARCHAR2(4) NOT NULL");
                        }
                        if (ReturnIfCeckDbChange5 == "1")
                        {
                            ReturnIfCeckDbChange5 = AlterTable("ALTER TABLE AP_BANK MODIFY BNK_SITE_CODE  VARCHAR2(4) NOT NULL");
                        }
                        // The result is "1" only after the ADD, the fill and both MODIFY
                        // statements have each returned "1".
                        return ReturnIfCeckDbChange5;
                    }
                    else
                    {
                        // This is the T-SQL form of the same ADD: two columns in one comma list,
                        // with VARCHAR(4) in place of VARCHAR2(4).
                        ReturnIfCeckDbChange5 = AlterTable("ALTER TABLE AP_BANK ADD BNK_CO_CODE VARCHAR(4), BNK_SITE_CODE  VARCHAR(4)");
                        if (ReturnIfCeckDbChange5 == "1")
                        {
                            ReturnIfCeckDbChange5 = UpdateQuery("UPDATE AP_BANK SET BNK_CO_CODE = '0001',BNK_SITE_CODE = '0001'");
                        }
                        if (ReturnIfCeckDbChange5 == "1")
                        {
                            ReturnIfCeckDbChange5 = AlterTable("ALTER TABLE AP_BANK ALTER COLUMN BNK_CO_CODE VARCHAR(4) NOT NULL");
                        }
                        if (ReturnIfCeckDbChange5 == "1")
                        {
                            // For example, if the company column's ALTER COLUMN returns "1" but
                            // this one returns error text E, the step returns E. The company
                            // column is then mandatory and the site column is still nullable.
                            ReturnIfCeckDbChange5 = AlterTable("ALTER TABLE AP_BANK ALTER COLUMN BNK_SITE_CODE  VARCHAR(4) NOT NULL");
                        }
                        return ReturnIfCeckDbChange5;
                    }
                case 6:
                    string ReturnIfCeckDbChange6;
                    if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
                    {
                        // Only the site column is added here; the table is assumed to already have
                        // its company column.
                        ReturnIfCeckDbChange6 = AlterTable("ALTER TABLE AP_DRCRNOTE_TYPE ADD DCN_SITE_CODE  VARCHAR2(4)");
                        // This step has three statements rather than four, so it returns "1" only
                        // when the ADD, the fill and the single NOT NULL change all return "1".
                        if (ReturnIfCeckDbChange6 == "1")
                        {
                            // The fill must come before the NOT NULL change, or existing rows
                            // block it.
                            ReturnIfCeckDbChange6 = UpdateQuery("UPDATE AP_DRCRNOTE_TYPE SET DCN_SITE_CODE = '0001'");
                        }
                        if (ReturnIfCeckDbChange6 == "1")
                        {
                            ReturnIfCeckDbChange6 = AlterTable("ALTER TABLE AP_DRCRNOTE_TYPE MODIFY DCN_SITE_CODE  VARCHAR2(4) NOT NULL");
                        }
                        return ReturnIfCeckDbChange6;
                    }
                    else
                    {
                        // The T-SQL branch adds the single column without parentheses, fills it,
                        // and then uses ALTER COLUMN with the type restated.
                        ReturnIfCeckDbChange6 = AlterTable("ALTER TABLE AP_DRCRNOTE_TYPE ADD DCN_SITE_CODE  VARCHAR(4)");
                        if (ReturnIfCeckDbChange6 == "1")
                        {
                            ReturnIfCeckDbChange6 = UpdateQuery("UPDATE AP_DRCRNOTE_TYPE SET DCN_SITE_CODE = '0001'");
                        }
                        if (ReturnIfCeckDbChange6 == "1")
                        {
                            ReturnIfCeckDbChange6 = AlterTable("ALTER TABLE AP_DRCRNOTE_TYPE ALTER COLUMN DCN_SITE_CODE  VARCHAR(4) NOT NULL");
                        }
                        return ReturnIfCeckDbChange6;
                    }
                case 7:
                    string ReturnIfCeckDbChange7;
                    if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
                    {
                        // This uses the same add, fill, NOT NULL chain, and each step is gated on
                        // the previous "1".
                        ReturnIfCeckDbChange7 = AlterTable("ALTER TABLE AP_SUPPLIER_TYPE ADD (SUP_CO_CODE VARCHAR2(4), SUP_SITE_CODE  VARCHAR2(4))");
                        if (ReturnIfCeckDbChange7 == "1")
                        {
                            // The SET list names the site column before the company column. Within
                            // one UPDATE the order does not matter, because both assignments take
                            // effect in the same statement.
                            ReturnIfCeckDbChange7 = UpdateQuery("UPDATE AP_SUPPLIER_TYPE SET SUP_SITE_CODE = '0001',SUP_CO_CODE = '0001'");
                        }
                        if (ReturnIfCeckDbChange7 == "1")
                        {
                            ReturnIfCeckDbChange7 = AlterTable("ALTER TABLE AP_SUPPLIER_TYPE MODIFY SUP_CO_CODE VARCHAR2(4) NOT NULL");
                        }
                        if (ReturnIfCeckDbChange7 == "1")
                        {
                            // This MODIFY runs only when the company column's MODIFY has returned
                            // "1", so the site column never becomes mandatory on its own.
                            ReturnIfCeckDbChange7 = AlterTable("ALTER TABLE AP_SUPPLIER_TYPE MODIFY SUP_SITE_CODE VARCHAR2(4) NOT NULL");
                        }
                        return ReturnIfCeckDbChange7;
                    }
                    else
                    { 
                        // The T-SQL ADD has no parentheses around the two column definitions,
                        // unlike the Oracle form above it.
                        ReturnIfCeckDbChange7 = AlterTable("ALTER TABLE AP_SUPPLIER_TYPE ADD SUP_CO_CODE VARCHAR(4), SUP_SITE_CODE  VARCHAR(4)");
                        if (ReturnIfCeckDbChange7 == "1")
                        {
                            ReturnIfCeckDbChange7 = UpdateQuery("UPDATE AP_SUPPLIER_TYPE SET SUP_SITE_CODE = '0001',SUP_CO_CODE = '0001'");
                        }
                        if (ReturnIfCeckDbChange7 == "1")
                        {
                            ReturnIfCeckDbChange7 = AlterTable("ALTER TABLE AP_SUPPLIER_TYPE ALTER COLUMN SUP_CO_CODE VARCHAR(4) NOT NULL");
                        }
                        if (ReturnIfCeckDbChange7 == "1")
                        {
                            ReturnIfCeckDbChange7 = AlterTable("ALTER TABLE AP_SUPPLIER_TYPE ALTER COLUMN SUP_SITE_CODE VARCHAR(4) NOT NULL");
                        }
                        return ReturnIfCeckDbChange7;
                    }
                case 8:
                    string ReturnIfCeckDbChange8;
                    if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
                    {
                        // Only a site column is added, then defaulted to '0001' and made
                        // mandatory.
                        ReturnIfCeckDbChange8 = AlterTable("ALTER TABLE AP_CUSTSUPPLIER ADD CST_SITE_CODE  VARCHAR2(4)");
                        if (ReturnIfCeckDbChange8 == "1")
                        {
                            // AP_CUSTSUPPLIER gets only a site column here. Steps 19 and 30 later
                            // use CST_SITE_CODE in keys, so they need this column to exist.
                            ReturnIfCeckDbChange8 = UpdateQuery("UPDATE AP_CUSTSUPPLIER SET CST_SITE_CODE = '0001'");
                        }
                        if (ReturnIfCeckDbChange8 == "1")
                        {
                            ReturnIfCeckDbChange8 = AlterTable("ALTER TABLE AP_CUSTSUPPLIER MODIFY CST_SITE_CODE  VARCHAR2(4) NOT NULL");
                        }
                        return ReturnIfCeckDbChange8;
                    }
                    else
                    {
                        ReturnIfCeckDbChange8 = AlterTable("ALTER TABLE AP_CUSTSUPPLIER ADD CST_SITE_CODE  VARCHAR(4)");
                        if (ReturnIfCeckDbChange8 == "1")
                        {
                            ReturnIfCeckDbChange8 = UpdateQuery("UPDATE AP_CUSTSUPPLIER SET CST_SITE_CODE = '0001'");
                        }
                        if (ReturnIfCeckDbChange8 == "1")
                        {
                            // On the non-Oracle branch the NOT NULL change restates VARCHAR(4), so
                            // the site column keeps the length it was given in the ADD.
                            ReturnIfCeckDbChange8 = AlterTable("ALTER TABLE AP_CUSTSUPPLIER ALTER COLUMN CST_SITE_CODE  VARCHAR(4) NOT NULL");
                        }
                        return ReturnIfCeckDbChange8;
                    }
                case 9:
                    string ReturnIfCeckDbChange9;
                    if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
                    {
                        // The chain is site column only: add, fill with '0001', then NOT NULL.
                        ReturnIfCeckDbChange9 = AlterTable("ALTER TABLE AP_POSTDTCHQ ADD PDC_SITE_CODE  VARCHAR2(4)");
                        if (ReturnIfCeckDbChange9 == "1")
                        {
                            // The fill has no WHERE clause, so every existing row of AP_POSTDTCHQ
                            // gets the same site value before the column becomes mandatory.
                            ReturnIfCeckDbChange9 = UpdateQuery("UPDATE AP_POSTDTCHQ SET PDC_SITE_CODE = '0001'");
                        }
                        if (ReturnIfCeckDbChange9 == "1")
                        {
                            ReturnIfCeckDbChange9 = AlterTable("ALTER TABLE AP_POSTDTCHQ MODIFY PDC_SITE_CODE  VARCHAR2(4) NOT NULL");
                        }
                        return ReturnIfCeckDbChange9;
                    }
                    else
                    {
                        ReturnIfCeckDbChange9 = AlterTable("ALTER TABLE AP_POSTDTCHQ ADD PDC_SITE_CODE  VARCHAR(4)");
                        if (ReturnIfCeckDbChange9 == "1")
                        {
                            ReturnIfCeckDbChange9 = UpdateQuery("UPDATE AP_POSTDTCHQ SET PDC_SITE_CODE = '0001'");
                        }
                        if (ReturnIfCeckDbChange9 == "1")
                        {
                            ReturnIfCeckDbChange9 = AlterTable("ALTER TABLE AP_POSTDTCHQ ALTER COLUMN PDC_SITE_CODE  VARCHAR(4) NOT NULL");
                        }
                        // As in steps 6, 8, 13 and 14, there are three chained statements, and the
                        // first result other than "1" is the value returned.
                        return ReturnIfCeckDbChange9;
                    }
                case 10:
                    string ReturnIfCeckDbChange10;
                    if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
                    {
                        // The chain covers company and site columns: add both, fill both with
                        // '0001', then make each mandatory.
                        ReturnIfCeckDbChange10 = AlterTable("ALTER TABLE PKG_DOCSETUP ADD (DS_CO_CODE VARCHAR2(4), DS_SITE_CODE  VARCHAR2(4))");
                        if (ReturnIfCeckDbChange10 == "1")
                        {
                            // Both new columns are filled in one UPDATE, so a failure here leaves
                            // both added but empty, and neither NOT NULL change runs.
                            ReturnIfCeckDbChange10 = UpdateQuery("UPDATE PKG_DOCSETUP SET DS_CO_CODE = '0001', DS_SITE_CODE = '0001'");
                        }
                        if (ReturnIfCeckDbChange10 == "1")
                        {
                            ReturnIfCeckDbChange10 = AlterTable("ALTER TABLE PKG_DOCSETUP MODIFY DS_CO_CODE VARCHAR2(4) NOT NULL");
                        }
                        if (ReturnIfCeckDbChange10 == "1")
                        {
                            ReturnIfCeckDbChange10 = AlterTable("ALTER TABLE PKG_DOCSETUP MODIFY DS_SITE_CODE  VARCHAR2(4) NOT NULL");
                        }
                        return ReturnIfCeckDbChange10;
                    }
                    else
                    {
                        ReturnIfCeckDbChange10 = AlterTable("ALTER TABLE PKG_DOCSETUP ADD DS_CO_CODE VARCHAR(4), DS_SITE_CODE  VARCHAR(4)");
                        if (ReturnIfCeckDbChange10 == "1")
                        {
                            ReturnIfCeckDbChange10 = UpdateQuery("UPDATE PKG_DOCSETUP SET DS_CO_CODE = '0001', DS_SITE_CODE = '0001'");
                        }
                        if (ReturnIfCeckDbChange10 == "1")
                        {
                            ReturnIfCeckDbChange10 = AlterTable("ALTER TABLE PKG_DOCSETUP ALTER COLUMN DS_CO_CODE VARCHAR(4) NOT NULL");
                        }
                        if (ReturnIfCeckDbChange10 == "1")
                        {
                            ReturnIfCeckDbChange10 = AlterTable("ALTER TABLE PKG_DOCSETUP ALTER COLUMN DS_SITE_CODE  VARCHAR(4) NOT NULL");
                        }
                        // A rerun after a partial failure first sends the ADD again, so whether
                        // the step can get past the ADD depends on what AlterTable reports for
                        // columns that already exist.
                        return ReturnIfCeckDbChange10;
                    }
                case 11:
                    string ReturnIfCeckDbChange11;
                    if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
                    {
                        // The statements are chained, so a failure in any one returns its result
                        // and skips the rest.
                        ReturnIfCeckDbChange11 = AlterTable("ALTER TABLE PKG_DOCSETUP_DTL ADD DSD_SITE_CODE  VARCHAR2(4)");
                        if (ReturnIfCeckDbChange11 == "1")
                        {
                            // The UPDATE and the first MODIFY name DSD_CO_CODE, which this step
                            // does not add, so they need that column to exist already. If it is
                            // absent, this UPDATE's result ends the chain.
                            ReturnIfCeckDbChange11 = UpdateQuery("UPDATE PKG_DOCSETUP_DTL SET DSD_CO_CODE = '0001',DSD_SITE_CODE = '0001'");
                        }
                        if (ReturnIfCeckDbChange11 == "1")
                        {
                            ReturnIfCeckDbChange11 = AlterTable("ALTER TABLE PKG_DOCSETUP_DTL MODIFY DSD_CO_CODE VARCHAR2(4) NOT NULL");
                        }
                        if (ReturnIfCeckDbChange11 == "1")
                        {
                            ReturnIfCeckDbChange11 = AlterTable("ALTER TABLE PKG_DOCSETUP_DTL MODIFY DSD_SITE_CODE  VARCHAR2(4) NOT NULL");
                        }
                        return ReturnIfCeckDbChange11;
                    }
                    else
                    {
                        ReturnIfCeckDbChange11 = AlterTable("ALTER TABLE PKG_DOCSETUP_DTL ADD DSD_SITE_CODE  VARCHAR(4)");
                        if (ReturnIfCeckDbChange11 == "1")
                        {
                            // The non-Oracle branch has the same precondition: DSD_CO_CODE must
                            // already exist for this UPDATE, and for the ALTER COLUMN after it, to
                            // return "1".
                            ReturnIfCeckDbChange11 = UpdateQuery("UPDATE PKG_DOCSETUP_DTL SET DSD_CO_CODE = '0001',DSD_SITE_CODE = '0001'");
                        }
                        if (ReturnIfCeckDbChange11 == "1")
                        {
                            ReturnIfCeckDbChange11 = AlterTable("ALTER TABLE PKG_DOCSETUP_DTL ALTER COLUMN DSD_CO_CODE VARCHAR(4) NOT NULL");
                        }
                        if (ReturnIfCeckDbChange11 == "1")
                        {
                            ReturnIfCeckDbChange11 = AlterTable("ALTER TABLE PKG_DOCSETUP_DTL ALTER COLUMN DSD_SITE_CODE  VARCHAR(4) NOT NULL");
                        }
                        return ReturnIfCeckDbChange11;
                    }
                case 12:
                    string ReturnIfCeckDbChange12;
                    if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
                    {
                        // This is the same add, fill, NOT NULL chain for PKG_DOCSETUP_VER.
                        ReturnIfCeckDbChange12 = AlterTable("ALTER TABLE PKG_DOCSETUP_VER ADD (DSV_CO_CODE VARCHAR2(4), DSV_SITE_CODE  VARCHAR2(4))");

                        if (ReturnIfCeckDbChange12 == "1")
                        {
                            // Both columns are filled in one statement, so the two NOT NULL
                            // changes that follow see no null in either column.
                            ReturnIfCeckDbChange12 = UpdateQuery("UPDATE PKG_DOCSETUP_VER SET DSV_CO_CODE = '0001',DSV_SITE_CODE = '0001'");
                        }
                        if (ReturnIfCeckDbChange12 == "1")
                        {
                            ReturnIfCeckDbChange12 = AlterTable("ALTER TABLE PKG_DOCSETUP_VER MODIFY DSV_CO_CODE VARCHAR2(4) NOT NULL");
                        }
                        if (ReturnIfCeckDbChange12 == "1")
                        {
                            ReturnIfCeckDbChange12 = AlterTable("ALTER TABLE PKG_DOCSETUP_VER MODIFY DSV_SITE_CODE  VARCHAR2(4) NOT NULL");
                        }
                        return ReturnIfCeckDbChange12;
                    }
                    else
                    {
                        ReturnIfCeckDbChange12 = AlterTable("ALTER TABLE PKG_DOCSETUP_VER ADD DSV_CO_CODE VARCHAR(4), DSV_SITE_CODE  VARCHAR(4)");
                        if (ReturnIfCeckDbChange12 == "1")
                        {
                            ReturnIfCeckDbChange12 = UpdateQuery("UPDATE PKG_DOCSETUP_VER SET DSV_CO_CODE = '0001',DSV_SITE_CODE = '0001'");
                        }
                        if (ReturnIfCeckDbChange12 == "1")
                        {
                            ReturnIfCeckDbChange12 = AlterTable("ALTER TABLE PKG_DOCSETUP_VER ALTER COLUMN DSV_CO_CODE VARCHAR(4) NOT NULL");
                        }
                        if (ReturnIfCeckDbChange12 == "1")
                        {
                            ReturnIfCeckDbChange12 = AlterTable("ALTER TABLE PKG_DOCSETUP_VER ALTER COLUMN DSV_SITE_CODE  VARCHAR(4) NOT NULL");
                        }
                        // The result is "1" only after the ADD, the fill and both ALTER COLUMN
                        // statements have each returned "1".
                        return ReturnIfCeckDbChange12;
                    }
                case 13:
                    string ReturnIfCeckDbChange13;
                    if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
                    {
                        // Only the site column is added, then filled and made mandatory.
                        ReturnIfCeckDbChange13 = AlterTable("ALTER TABLE AP_CUSTSUP_NATURE ADD CSN_SITE_CODE  VARCHAR2(4)");
                        if (ReturnIfCeckDbChange13 == "1")
                        {
                            // The single site column is filled across every row, because the
                            // UPDATE has no WHERE clause.
                            ReturnIfCeckDbChange13 = UpdateQuery("UPDATE AP_CUSTSUP_NATURE SET CSN_SITE_CODE = '0001'");
                        }
                        if (ReturnIfCeckDbChange13 == "1")
                        {
                            ReturnIfCeckDbChange13 = AlterTable("ALTER TABLE AP_CUSTSUP_NATURE MODIFY CSN_SITE_CODE  VARCHAR2(4) NOT NULL");
                        }
                        return ReturnIfCeckDbChange13;
                    }
                    else
                    {
                        ReturnIfCeckDbChange13 = AlterTable("ALTER TABLE AP_CUSTSUP_NATURE ADD CSN_SITE_CODE  VARCHAR(4)");
                        if (ReturnIfCeckDbChange13 == "1")
                        {
                            ReturnIfCeckDbChange13 = UpdateQuery("UPDATE AP_CUSTSUP_NATURE SET CSN_SITE_CODE = '0001'");
                        }
                        if (ReturnIfCeckDbChange13 == "1")
                        {
                            // This ALTER COLUMN runs only when both the ADD and the fill returned
                            // "1". Otherwise the earlier result is what the step returns.
                            ReturnIfCeckDbChange13 = AlterTable("ALTER TABLE AP_CUSTSUP_NATURE ALTER COLUMN CSN_SITE_CODE  VARCHAR(4) NOT NULL");
                        }
                        return ReturnIfCeckDbChange13;
                    }
                case 14:
                    string ReturnIfCeckDbChange14;
                    if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
                    {
                        // Only the site column is added, then filled and made mandatory.
                        ReturnIfCeckDbChange14 = AlterTable("ALTER TABLE AP_PRODUCT ADD PROD_SITE_CODE  VARCHAR2(4)");
                        if (ReturnIfCeckDbChange14 == "1")
                        {
                            // The fill runs only after the ADD has returned "1", so it never
                            // targets a column that failed to be created.
                            ReturnIfCeckDbChange14 = UpdateQuery("UPDATE AP_PRODUCT SET PROD_SITE_CODE = '0001'");
                        }
                        if (ReturnIfCeckDbChange14 == "1")
                        {
                            ReturnIfCeckDbChange14 = AlterTable("ALTER TABLE AP_PRODUCT MODIFY PROD_SITE_CODE  VARCHAR2(4) NOT NULL");
                        }
                        return ReturnIfCeckDbChange14;
                    }
                    else
                    {
                        ReturnIfCeckDbChange14 = AlterTable("ALTER TABLE AP_PRODUCT ADD PROD_SITE_CODE  VARCHAR(4)");
                        if (ReturnIfCeckDbChange14 == "1")
                        {
                            // The tab after SET is only white space inside the statement text, and
                            // the database reads it as a separator.
                            ReturnIfCeckDbChange14 = UpdateQuery("UPDATE AP_PRODUCT SET 	PROD_SITE_CODE = '0001'");
                        }
                        if (ReturnIfCeckDbChange14 == "1")
                        {
                            ReturnIfCeckDbChange14 = AlterTable("ALTER TABLE AP_PRODUCT ALTER COLUMN PROD_SITE_CODE  VARCHAR(4) NOT NULL");
                        }
                        return ReturnIfCeckDbChange14;
                    }
                case 15:
                    // Steps 15 and 16 send one statement each, so the step's result is exactly
                    // what AlterTable returns, with no earlier gate.
                    if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
                    {
                        // The mask column stays nullable with no default, so existing rows keep
                        // null here.
                        return AlterTable("ALTER TABLE GL_CHARTOFACC ADD CA_ACC_CODE_MASK VARCHAR2(200)");
                    }
                    else
                    {
                        // The non-Oracle type is VARCHAR(200), the same length as the Oracle
                        // VARCHAR2(200).
                        return AlterTable("ALTER TABLE GL_CHARTOFACC ADD CA_ACC_CODE_MASK VARCHAR(200)");
                    }
                case 16:
                    if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
                    {
                        // The mask column stays nullable with no default, so existing rows keep
                        // null here.
                        return AlterTable("ALTER TABLE GL_COSTCNTR ADD CC_COSTCNTR_CODE_MASK VARCHAR2(200)");
                    }
                    else
                    {
                        // As in step 15, a single AlterTable call decides the step, and a rerun
                        // sends the same ADD again.
                        return AlterTable("ALTER TABLE GL_COSTCNTR ADD CC_COSTCNTR_CODE_MASK VARCHAR(200)");
                    }
                case 18:
                    // Each non-blank line goes straight to RenameTable, as in steps 2 and 3. A
                    // missing file returns "".
                    string ReturnIfCeckDbChange1009 = "";

                    var path1009 = System.Web.HttpContext.Current.Server.MapPath("DBScriptFiles\\CityCountryScript.txt");

                    if (System.IO.File.Exists(path1009))
                    {
                        using (System.IO.StreamReader sr1009 = new System.IO.StreamReader(path1009))
                        {
                            string _line1009;
                            while ((_line1009 = sr1009.ReadLine()) != null)
                            {
                                if (!string.IsNullOrEmpty(_line1009) && _line1009 != "")
                                {
                                    ReturnIfCeckDbChange1009 = RenameTable(_line1009.Trim());
                                    // For example, a file whose first two lines return "1" and
                                    // whose third returns error text E makes this step return E.
                                    // With every line returning "1" the result is "1", and with
                                    // only blank lines it is "".
                                    if (ReturnIfCeckDbChange1009 != "1")
                                    {
                                        return ReturnIfCeckDbChange1009;
                                    }
                                }
                            }
                            sr1009.Close();
                        }
                    }
                    return ReturnIfCeckDbChange1009;
                case 19:
                    // Both dialects run the same four actions in the same order. Only identifier
                    // quoting differs, with square brackets and the dbo schema on the non-Oracle
                    // side.
                    if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
                    {
                        // The results of the first three calls are discarded. Only the final
                        // AlterTable result decides what this step returns.
                        AlterTable("ALTER TABLE AP_CUSTSUPPLIER DROP CONSTRAINT FKAP_CUSTYPE");
                        // The correlated subquery counts, for each AP_CUSTSUPPLIER row, the
                        // AP_CUSTOMER_TYPE rows with the same company, site and type code. For
                        // example, a row whose type code has no match for its company and site
                        // counts 0 and is set to null. A row already holding null also counts 0,
                        // because the comparison with null matches nothing, and stays null.
                        UpdateQuery("UPDATE AP_CUSTSUPPLIER SET CS_CSTTYPE_CODE = NULL WHERE 0 = ( SELECT COUNT(CP_TYPE_CODE) FROM AP_CUSTOMER_TYPE  WHERE CST_CO_CODE = CP_CO_CODE AND CST_SITE_CODE = CP_SITE_CODE AND CS_CSTTYPE_CODE = CP_TYPE_CODE)");
                        // The key covers company, site and type code together. Rows whose type
                        // code was just set to null are not checked by the key, so only rows with
                        // a non-null code must have a match.
                        AlterTable("ALTER TABLE AP_CUSTSUPPLIER ADD CONSTRAINT FKAP_CUSTYPE FOREIGN KEY (CST_CO_CODE, CST_SITE_CODE, CS_CSTTYPE_CODE) REFERENCES AP_CUSTOMER_TYPE(CP_CO_CODE, CP_SITE_CODE, CP_TYPE_CODE)");
                        // Adding this primary key requires that no two GL_PREFDETAIL rows share
                        // all five columns and that none of those columns holds null. Otherwise
                        // this call fails and its result becomes the step's result.
                        return AlterTable("ALTER TABLE GL_PREFDETAIL ADD PRIMARY KEY (PD_CO_CODE, PD_SITE_CODE, PD_APPCODE, PD_PRGCODE, PD_PROPERTYCODE)");
                    }
                    else
                    {
                        // The foreign key is dropped before the update, and the update clears type
                        // codes with no matching customer-type row so that re-adding the key can
                        // succeed. All three results are ignored.
                        AlterTable("ALTER TABLE [dbo].[AP_CUSTSUPPLIER] DROP CONSTRAINT [FKAP_CUSTYPE]");
                        // The bracketed names are the T-SQL way of quoting identifiers, and each
                        // table is qualified with the dbo schema. The statement logic matches the
                        // Oracle UPDATE above.
                        UpdateQuery("UPDATE [dbo].[AP_CUSTSUPPLIER] SET [CS_CSTTYPE_CODE] = NULL WHERE 0 = ( SELECT COUNT([CP_TYPE_CODE]) FROM [dbo].[AP_CUSTOMER_TYPE]  WHERE [CST_CO_CODE] = [CP_CO_CODE] AND [CST_SITE_CODE] = [CP_SITE_CODE] AND [CS_CSTTYPE_CODE] = [CP_TYPE_CODE])");
                        AlterTable("ALTER TABLE [dbo].[AP_CUSTSUPPLIER] ADD CONSTRAINT [FKAP_CUSTYPE] FOREIGN KEY ([CST_CO_CODE], [CST_SITE_CODE], [CS_CSTTYPE_CODE]) REFERENCES [dbo].[AP_CUSTOMER_TYPE]([CP_CO_CODE], [CP_SITE_CODE], [CP_TYPE_CODE])");
                        // The returned value reflects only this primary key. A caller seeing "1"
                        // cannot tell from it whether the drop, the clean-up and the re-add also
                        // succeeded.
                        return AlterTable("ALTER TABLE [dbo].[GL_PREFDETAIL] ADD PRIMARY KEY (PD_CO_CODE, PD_SITE_CODE, PD_APPCODE, PD_PRGCODE, PD_PROPERTYCODE)");
                    }
                case 20:
                    string ReturnIfCeckDbChange1003 = "";

                    // The same ALTER/UPDATE line filter and stop-at-first-failure rule apply here
                    // as in step 1.
                    var path1003 = System.Web.HttpContext.Current.Server.MapPath("DBScriptFiles\\APScripts.txt");

                    if (System.IO.File.Exists(path1003))
                    {
                        using (System.IO.StreamReader sr1003 = new System.IO.StreamReader(path1003))
                        {
                            string _line1003;
                            while ((_line1003 = sr1003.ReadLine()) != null)
                            {
                                if (!string.IsNullOrEmpty(_line1003) && _line1003 != "")
                                {
                                    // Only lines that begin with exactly "ALTER" or "UPDATE" are
                                    // run. StartsWith is checked on the untrimmed line and is
                                    // case-sensitive, so "  ALTER ..." or "alter ..." is skipped
                                    // without any error. Any other statement, such as INSERT, is
                                    // skipped too.
                                    if (_line1003.StartsWith("ALTER"))
                                    {
                                        // Each statement's result replaces the previous one, so
                                        // after the loop the variable holds the result of the last
                                        // statement actually sent.
                                        ReturnIfCeckDbChange1003 = AlterTable(_line1003.Trim());
                                        if (ReturnIfCeckDbChange1003 != "1")
                                        {
                                            return ReturnIfCeckDbChange1003; ;
                                        }
                                    }
                                    else if (_line1003.StartsWith("UPDATE"))
                                    {
                                        ReturnIfCeckDbChange1003 = UpdateQuery(_line1003.Trim());
                                        if (ReturnIfCeckDbChange1003 != "1")
                                        {
                                            return ReturnIfCeckDbChange1003; ;
                                        }
                                    }
                                }
                            }
                            sr1003.Close();
                        }
                    }
                    // For example, a file with one UPDATE and one ALTER that both return "1" ends
                    // with "1", while a file holding only INSERT lines sends nothing and ends with
                    // "".
                    return ReturnIfCeckDbChange1003;
                case 21:
                    string ReturnIfCeckDbChange1004 = "";

                    // The same line filter applies here, and a missing file returns "".
                    var path1004 = System.Web.HttpContext.Current.Server.MapPath("DBScriptFiles\\Script.txt");

                    if (System.IO.File.Exists(path1004))
                    {
                        using (System.IO.StreamReader sr1004 = new System.IO.StreamReader(path1004))
                        {
                            string _line1004;
                            while ((_line1004 = sr1004.ReadLine()) != null)
                            {
                                if (!string.IsNullOrEmpty(_line1004) && _line1004 != "")
                                {
                                    if (_line1004.StartsWith("ALTER"))
                                    {
                                        // Script.txt is read in file order, so an ALTER that a
                                        // later UPDATE in the same file depends on has to appear
                                        // before that UPDATE.
                                        ReturnIfCeckDbChange1004 = AlterTable(_line1004.Trim());
                                        if (ReturnIfCeckDbChange1004 != "1")
                                        {
                                            return ReturnIfCeckDbChange1004; ;
                                        }
                                    }
                                    else if (_line1004.StartsWith("UPDATE"))
                                    {
                                        ReturnIfCeckDbChange1004 = UpdateQuery(_line1004.Trim());
                                        if (ReturnIfCeckDbChange1004 != "1")
                                        {
                                            return ReturnIfCeckDbChange1004; ;
                                        }
                                    }
                                }
                            }
                            sr1004.Close();
                        }
                    }
                    // This is "1" only if at least one line was sent and every sent line returned
                    // "1".
                    return ReturnIfCeckDbChange1004;
                case 22:
                    string ReturnIfCeckDbChange1005 = "";

                    // The same line filter applies here, and a missing file returns "".
                    var path1005 = System.Web.HttpContext.Current.Server.MapPath("DBScriptFiles\\Script1.txt");

                    if (System.IO.File.Exists(path1005))
                    {
                        using (System.IO.StreamReader sr1005 = new System.IO.StreamReader(path1005))
                        {
                            string _line1005;
                            while ((_line1005 = sr1005.ReadLine()) != null)
                            {
                                if (!string.IsNullOrEmpty(_line1005) && _line1005 != "")
                                {
                                    if (_line1005.StartsWith("ALTER"))
                                    {
                                        // A line starting with "ALTER" is sent whatever follows
                                        // the prefix, so a line starting "ALTERX" would be sent to
                                        // AlterTable too.
                                        ReturnIfCeckDbChange1005 = AlterTable(_line1005.Trim());
                                        if (ReturnIfCeckDbChange1005 != "1")
                                        {
                                            return ReturnIfCeckDbChange1005; ;
                                        }
                                    }
                                    else if (_line1005.StartsWith("UPDATE"))
                                    {
                                        ReturnIfCeckDbChange1005 = UpdateQuery(_line1005.Trim());
                                        if (ReturnIfCeckDbChange1005 != "1")
                                        {
                                            return ReturnIfCeckDbChange1005; ;
                                        }
                                    }
                                }
                            }
                            sr1005.Close();
                        }
                    }
                    // The result for Script1.txt follows the same rule: "" when nothing was sent,
                    // otherwise the last result, which is "1" by this point.
                    return ReturnIfCeckDbChange1005;
                case 23:
                    string ReturnIfCeckDbChange1006 = "";

                    // The same line filter applies here, and a missing file returns "".
                    var path1006 = System.Web.HttpContext.Current.Server.MapPath("DBScriptFiles\\Script2.txt");

                    if (System.IO.File.Exists(path1006))
                    {
                        using (System.IO.StreamReader sr1006 = new System.IO.StreamReader(path1006))
                        {
                            string _line1006;
                            while ((_line1006 = sr1006.ReadLine()) != null)
                            {
                                if (!string.IsNullOrEmpty(_line1006) && _line1006 != "")
                                {
                                    if (_line1006.StartsWith("ALTER"))
                                    {
                                        ReturnIfCeckDbChange1006 = AlterTable(_line1006.Trim());
                                        if (ReturnIfCeckDbChange1006 != "1")
                                        {
                                            return ReturnIfCeckDbChange1006; ;
                                        }
                                    }
                                    else if (_line1006.StartsWith("UPDATE"))
                                    {
                                        // UPDATE lines from Script2.txt go through UpdateQuery,
                                        // and the first result other than "1" is returned at once.
                                        ReturnIfCeckDbChange1006 = UpdateQuery(_line1006.Trim());
                                        if (ReturnIfCeckDbChange1006 != "1")
                                        {
                                            return ReturnIfCeckDbChange1006; ;
                                        }
                                    }
                                }
                            }
                            sr1006.Close();
                        }
                    }
                    // Lines read before a failure stay applied, so a rerun of this step replays
                    // Script2.txt from its first line.
                    return ReturnIfCeckDbChange1006;
                case 24:
                    string ReturnIfCeckDbChange1007 = "";

                    // The same line filter applies here, and a missing file returns "".
                    var path1007 = System.Web.HttpContext.Current.Server.MapPath("DBScriptFiles\\Script3.txt");

                    if (System.IO.File.Exists(path1007))
                    {
                        using (System.IO.StreamReader sr1007 = new System.IO.StreamReader(path1007))
                        {
                            string _line1007;
                            while ((_line1007 = sr1007.ReadLine()) != null)
                            {
                                if (!string.IsNullOrEmpty(_line1007) && _line1007 != "")
                                {
                                    if (_line1007.StartsWith("ALTER"))
                                    {
                                        ReturnIfCeckDbChange1007 = AlterTable(_line1007.Trim());
                                        if (ReturnIfCeckDbChange1007 != "1")
                                        {
                                            return ReturnIfCeckDbChange1007; ;
                                        }
                                    }
                                    else if (_line1007.StartsWith("UPDATE"))
                                    {
                                        // Script3.txt follows the same filter, with lines in any
                                        // other form passed over without error.
                                        ReturnIfCeckDbChange1007 = UpdateQuery(_line1007.Trim());
                                        if (ReturnIfCeckDbChange1007 != "1")
                                        {
                                            return ReturnIfCeckDbChange1007; ;
                                        }
                                    }
                                }
                            }
                            sr1007.Close();
                        }
                    }
                    // An empty Script3.txt and a missing one give the same "" result, so the
                    // caller cannot tell them apart from the value alone.
                    return ReturnIfCeckDbChange1007;
                case 25:
                    string ReturnIfCeckDbChange1010 = "";

                    // The same line filter applies here, and a missing file returns "".
                    var path1010 = System.Web.HttpContext.Current.Server.MapPath("DBScriptFiles\\01_Script.txt");

                    if (System.IO.File.Exists(path1010))
                    {
                        using (System.IO.StreamReader sr1010 = new System.IO.StreamReader(path1010))
                        {
                            string _line1010;
                            while ((_line1010 = sr1010.ReadLine()) != null)
                            {
                                if (!string.IsNullOrEmpty(_line1010) && _line1010 != "")
                                {
                                    if (_line1010.StartsWith("ALTER"))
                                    {
                                        // Lines of 01_Script.txt are sent in file order, one
                                        // statement per line.
                                        ReturnIfCeckDbChange1010 = AlterTable(_line1010.Trim());
                                        if (ReturnIfCeckDbChange1010 != "1")
                                        {
                                            return ReturnIfCeckDbChange1010; ;
                                        }
                                    }
                                    else if (_line1010.StartsWith("UPDATE"))
                                    {
                                        ReturnIfCeckDbChange1010 = UpdateQuery(_line1010.Trim());
                                        if (ReturnIfCeckDbChange1010 != "1")
                                        {
                                            return ReturnIfCeckDbChange1010; ;
                                        }
                                    }
                                }
                            }
                            sr1010.Close();
                        }
                    }
                    // This returns "" when no line matched the filter, and "1" when every matched
                    // line succeeded.
                    return ReturnIfCeckDbChange1010;
                case 26:
                    string ReturnIfCeckDbChange1012 = "";

                    // The file name contains spaces. MapPath resolves it as given.
                    var path1012 = System.Web.HttpContext.Current.Server.MapPath("DBScriptFiles\\02_Scripts for secondary cao.txt");

                    if (System.IO.File.Exists(path1012))
                    {
                        using (System.IO.StreamReader sr1012 = new System.IO.StreamReader(path1012))
                        {
                            string _line1012;
                            while ((_line1012 = sr1012.ReadLine()) != null)
                            {
                                if (!string.IsNullOrEmpty(_line1012) && _line1012 != "")
                                {
                                    if (_line1012.StartsWith("ALTER"))
                                    {
                                        // Only ALTER and UPDATE lines from this file are sent. Any
                                        // other statement in it has no effect.
                                        ReturnIfCeckDbChange1012 = AlterTable(_line1012.Trim());
                                        if (ReturnIfCeckDbChange1012 != "1")
                                        {
                                            return ReturnIfCeckDbChange1012; ;
                                        }
                                    }
                                    else if (_line1012.StartsWith("UPDATE"))
                                    {
                                        ReturnIfCeckDbChange1012 = UpdateQuery(_line1012.Trim());
                                        if (ReturnIfCeckDbChange1012 != "1")
                                        {
                                            return ReturnIfCeckDbChange1012; ;
                                        }
                                    }
                                }
                            }
                            sr1012.Close();
                        }
                    }
                    // A failure part-way through this file returns that statement's result, with
                    // the earlier lines already applied.
                    return ReturnIfCeckDbChange1012;
                case 27:
                    string ReturnIfCeckDbChange1013 = "";

                    // The file name contains spaces. MapPath resolves it as given.
                    var path1013 = System.Web.HttpContext.Current.Server.MapPath("DBScriptFiles\\03_SCRIPTS FOR CITY SETUP.txt");

                    if (System.IO.File.Exists(path1013))
                    {
                        using (System.IO.StreamReader sr1013 = new System.IO.StreamReader(path1013))
                        {
                            string _line1013;
                            while ((_line1013 = sr1013.ReadLine()) != null)
                            {
                                if (!string.IsNullOrEmpty(_line1013) && _line1013 != "")
                                {
                                    if (_line1013.StartsWith("ALTER"))
                                    {
                                        // The file name for this step has spaces and mixed case,
                                        // and MapPath keeps them as written when building the
                                        // path.
                                        ReturnIfCeckDbChange1013 = AlterTable(_line1013.Trim());
                                        if (ReturnIfCeckDbChange1013 != "1")
                                        {
                                            return ReturnIfCeckDbChange1013; ;
                                        }
                                    }
                                    else if (_line1013.StartsWith("UPDATE"))
                                    {
                                        ReturnIfCeckDbChange1013 = UpdateQuery(_line1013.Trim());
                                        if (ReturnIfCeckDbChange1013 != "1")
                                        {
                                            return ReturnIfCeckDbChange1013; ;
                                        }
                                    }
                                }
                            }
                            sr1013.Close();
                        }
                    }
                    // The return rule matches the other script-file steps: "" when nothing was
                    // sent, otherwise "1" after every sent line succeeded.
                    return ReturnIfCeckDbChange1013;
                case 28:
                    string ReturnIfCeckDbChange1014 = "";

                    // The same line filter applies here, and a missing file returns "".
                    var path1014 = System.Web.HttpContext.Current.Server.MapPath("DBScriptFiles\\04_GL_SUPPLIER_syveVia.txt");

                    if (System.IO.File.Exists(path1014))
                    {
                        using (System.IO.StreamReader sr1014 = new System.IO.StreamReader(path1014))
                        {
                            string _line1014;
                            while ((_line1014 = sr1014.ReadLine()) != null)
                            {
                                if (!string.IsNullOrEmpty(_line1014) && _line1014 != "")
                                {
                                    if (_line1014.StartsWith("ALTER"))
                                    {
                                        // The lines of 04_GL_SUPPLIER_syveVia.txt go through the
                                        // same ALTER/UPDATE filter, with the statement text
                                        // trimmed before it is sent.
                                        ReturnIfCeckDbChange1014 = AlterTable(_line1014.Trim());
                                        if (ReturnIfCeckDbChange1014 != "1")
                                        {
                                            return ReturnIfCeckDbChange1014; ;
                                        }
                                    }
                                    else if (_line1014.StartsWith("UPDATE"))
                                    {
                                        ReturnIfCeckDbChange1014 = UpdateQuery(_line1014.Trim());
                                        if (ReturnIfCeckDbChange1014 != "1")
                                        {
                                            return ReturnIfCeckDbChange1014; ;
                                        }
                                    }
                                }
                            }
                            sr1014.Close();
                        }
                    }
                    // The first failing line's result is what the caller sees. Lines after it in
                    // the file are not read.
                    return ReturnIfCeckDbChange1014;
                case 29:
                    string ReturnIfCeckDbChange1015 = "";

                    // The same line filter applies here, and a missing file returns "".
                    var path1015 = System.Web.HttpContext.Current.Server.MapPath("DBScriptFiles\\05_Scripts.txt");

                    if (System.IO.File.Exists(path1015))
                    {
                        using (System.IO.StreamReader sr1015 = new System.IO.StreamReader(path1015))
                        {
                            string _line1015;
                            while ((_line1015 = sr1015.ReadLine()) != null)
                            {
                                if (!string.IsNullOrEmpty(_line1015) && _line1015 != "")
                                {
                                    if (_line1015.StartsWith("ALTER"))
                                    {
                                        // 05_Scripts.txt follows the same rules as the other
                                        // numbered script files: file order, prefix filter and
                                        // stop at the first failure.
                                        ReturnIfCeckDbChange1015 = AlterTable(_line1015.Trim());
                                        if (ReturnIfCeckDbChange1015 != "1")
                                        {
                                            return ReturnIfCeckDbChange1015; ;
                                        }
                                    }
                                    else if (_line1015.StartsWith("UPDATE"))
                                    {
                                        ReturnIfCeckDbChange1015 = UpdateQuery(_line1015.Trim());
                                        if (ReturnIfCeckDbChange1015 != "1")
                                        {
                                            return ReturnIfCeckDbChange1015; ;
                                        }
                                    }
                                }
                            }
                            sr1015.Close();
                        }
                    }
                    // This returns "" when 05_Scripts.txt is missing or has no ALTER or UPDATE
                    // line, and "1" when all of its matching lines succeed.
                    return ReturnIfCeckDbChange1015;
                case 30:
                    // Both branches send the same statement text. The key needs the company, site
                    // and city columns on AP_CUSTSUPPLIER and the matching key on GL_CITYCOUNTRY
                    // to exist already.
                    if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
                    {
                        // If FK_GL_CITYCOUNTRY_4 already exists, or a row holds a non-null
                        // company, site and city combination with no match in GL_CITYCOUNTRY, the
                        // ADD fails and AlterTable's result for that failure is returned.
                        return AlterTable("ALTER TABLE AP_CUSTSUPPLIER ADD CONSTRAINT FK_GL_CITYCOUNTRY_4 FOREIGN KEY (CST_CO_CODE,CST_SITE_CODE,CST_CITYCODE) REFERENCES GL_CITYCOUNTRY(CC_CO_CODE,CC_SITE_CODE,CC_CODE)");
                    }
                    else
                    {
                        // The non-Oracle branch sends the same text without brackets or a schema
                        // name, so it relies on the tables resolving under the connection's
                        // default schema.
                        return AlterTable("ALTER TABLE AP_CUSTSUPPLIER ADD CONSTRAINT FK_GL_CITYCOUNTRY_4 FOREIGN KEY (CST_CO_CODE,CST_SITE_CODE,CST_CITYCODE) REFERENCES GL_CITYCOUNTRY(CC_CO_CODE,CC_SITE_CODE,CC_CODE)");
                    }
                    // Any number without a case returns null rather than "1" or an error text.
                    default:
                    // Any number outside 0 to 16 and 18 to 30, including negative numbers, lands
                    // here.
                    return null;
            }
        }
    }
}
