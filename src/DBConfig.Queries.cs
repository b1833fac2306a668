/*
 * Runs schema and data scripts through the class-level Enterprise Library Database in _db,
 * reporting each outcome as the string "1" for success or the exception's message. Many runners
 * use a two-pass loop: pass 0 runs a probe or first batch and may break, an exception there is
 * ignored and moves control to pass 1, and only pass 1 failures are reported. Most catch blocks
 * enable oTextBox and put a script into it with tabs turned to spaces, which is why many methods
 * store the running statement in _currentScript or s_query before executing it. SQL dialect is
 * chosen by testing the provider factory's ToString for "OracleClient", "SqlClient" or
 * "SYBASEClient". Helpers build SQL expressions or check primary keys, and the last methods read
 * appSettings keys and compare script counters from UXUtilities.
 */
namespace alroRex
{
    using System;
    using System.Configuration;
    using System.Data;
    using System.Data.Common;
    using System.Data.Odbc;
    using System.Data.SqlClient;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Linq;
    using Telerik.Web.UI;
    using Microsoft.Practices.EnterpriseLibrary.Data;
    using System.Data.Sql;

    /// <summary>
    /// this is database configuration class for connection.
    /// </summary>
    public static partial class DBConfig 
    {
        #region LastNumberQuery
        /// <summary>
       /// lastnumber_Query
       /// </summary>
       /// <returns></returns>
        public static string lastnumber_Query()
        {
            // ExecuteCurrentScript runs with these fixed arguments before m_lastquery is read;
            // Convert.ToString turns a null m_lastquery into an empty string rather than throwing.
            ExecuteCurrentScript(0, "abc");
            string s_LastQueryId;
            s_LastQueryId = Convert.ToString(m_lastquery);
            return s_LastQueryId;
        }
        #endregion

        #region "CreateTable"
        /// <summary>
        /// CreateTable
        /// </summary>
        /// <param name="createQuery"></param>
        /// <returns></returns>
        
        public static string CreateTable(string createQuery)
        {
            // Tabs become spaces before the statement runs; a null or whitespace createQuery skips
            // execution and still returns "1".
            try
            {
                if (!string.IsNullOrWhiteSpace(createQuery))
                    _db.ExecuteNonQuery(CommandType.Text,createQuery.Replace("\t", " "));
            }
            catch (Exception Ex)
            {
                // On failure the box is enabled and shows the statement with tabs as spaces, and
                // the caller gets the exception message instead of "1".
                oTextBox.Enabled = true;
                oTextBox.Text = createQuery.Replace("\t", " ");
                return Ex.Message;
            }
            // "1" is the success token that callers of every runner here compare against; any
            // other value is an error message.
            return "1";
        }

        /// <summary>
        /// CreateTable
        /// </summary>
        /// <param name="selectQuery"></param>
        /// <param name="createQuery"></param>
        /// <param name="alterQuery"></param>
        /// <param name="alterQuery2"></param>
        /// <returns></returns>
        public static string CreateTable(string selectQuery, string createQuery, string alterQuery, string alterQuery2)
        {
            // Pass 0 runs selectQuery as a probe and then breaks, so if it succeeds or is blank,
            // createQuery and both alters never run and "1" is returned. Only when the probe
            // throws does the catch, which ignores pass 0, let the loop reach pass 1.
            for (int index = 0; index <= 1;index++ )
            {
                try
                {
                    if (index == 0)
                    {
                        if (!string.IsNullOrWhiteSpace(selectQuery))
                            _db.ExecuteNonQuery(CommandType.Text, selectQuery);
                        break;
                    }

               
                    // Pass 1 runs the create and then the alters in order; the first one that
                    // throws stops the rest, so a failing createQuery means neither alter runs.
                    if (!string.IsNullOrWhiteSpace(createQuery))
                        _db.ExecuteNonQuery(CommandType.Text,createQuery);

                    if (!string.IsNullOrWhiteSpace(alterQuery))
                        _db.ExecuteNonQuery(CommandType.Text,alterQuery);

                    if (!string.IsNullOrWhiteSpace(alterQuery2))
                        _db.ExecuteNonQuery(CommandType.Text, alterQuery2);



                }
                catch (Exception Ex)
                {
                    // Errors are reported only from pass 1. The box receives selectQuery here, not
                    // the statement that threw.
                    if (index == 1)
                    {
                        oTextBox.Enabled = true;
                        oTextBox.Text = selectQuery.Replace("\t", " ");
                        return Ex.Message;
                    }
                }
            }
                return "1";
        }

        /// <summary>
        /// CreateTable
        /// </summary>
        /// <param name="selectQuery"></param>
        /// <param name="createQuery"></param>
        /// <param name="alterQuery"></param>
        /// <param name="alterQuery2"></param>
        /// <param name="alterQuery3"></param>
        /// <returns></returns>
        public static string CreateTable(string selectQuery, string createQuery, string alterQuery, string alterQuery2, string alterQuery3)
        {
            // Same two-pass probe as the four-argument overload with a third alter statement;
            // _currentScript is assigned before every call so the catch can show whichever
            // statement threw.
            for (int index = 0; index <= 1; index++)
            {
                try
                {
                    if (index == 0)
                    {
                        if (!string.IsNullOrWhiteSpace(selectQuery))
                        {
                            _currentScript = selectQuery;
                            _db.ExecuteNonQuery(CommandType.Text, _currentScript);
                        }
                        break;
                    }



                    if (!string.IsNullOrWhiteSpace(createQuery))
                    {
                        _currentScript = createQuery;
                        _db.ExecuteNonQuery(CommandType.Text, _currentScript);
                    }
                    if (!string.IsNullOrWhiteSpace(alterQuery))
                    {
                        _currentScript = alterQuery;
                        _db.ExecuteNonQuery(CommandType.Text, _currentScript);
                    }
                    if (!string.IsNullOrWhiteSpace(alterQuery2))
                    {
                        _currentScript = alterQuery2;
                        _db.ExecuteNonQuery(CommandType.Text, _currentScript);
                    }
                    if (!string.IsNullOrWhiteSpace(alterQuery3))
                    {
                        _currentScript = alterQuery3;
                        _db.ExecuteNonQuery(CommandType.Text, _currentScript);
                    }
                }
                catch (Exception Ex)
                {
                    // Example: if alterQuery2 throws, _currentScript holds alterQuery2, that text
                    // goes to the box, alterQuery3 is skipped, and the exception message is
                    // returned.
                    if (index == 1)
                    {
                        oTextBox.Enabled = true;
                        oTextBox.Text = _currentScript.Replace("\t", " ");
                        return Ex.Message;
                    }
                }
            }
                return "1";
        }
        
        #endregion

        #region "InsertQuery"
        /// <summary>
        /// InsertQuery
        /// </summary>
        /// <param name="selectQuery"></param>
        /// <param name="insertQuery"></param>
        /// <returns></returns>
        public static string InsertQuery(string selectQuery, string insertQuery)
        {
            // ds is replaced by the select's result before its first table is read.
            var ds = new DataSet();
            try
            {
                if (!string.IsNullOrWhiteSpace(selectQuery))
                {
                    _currentScript = selectQuery;
                    ds = _db.ExecuteDataSet(CommandType.Text, _currentScript);
                }
                // A select returning one or more rows returns "1" with no insert; one returning
                // zero rows lets insertQuery run, so the select acts as an existence check for the
                // row being inserted.
                if (ds.Tables[0].Rows.Count > 0)
                    return "1";
                if (!string.IsNullOrWhiteSpace(insertQuery))
                {
                    _currentScript = insertQuery;
                    _db.ExecuteNonQuery(CommandType.Text, _currentScript);
                }
                return "1";
            }
            catch (Exception Ex)
            {
                oTextBox.Enabled = true;
                oTextBox.Text = _currentScript.Replace("\t", " ");
                return Ex.Message;
            }
        }

        /// <summary>
        /// InsertQuery
        /// </summary>
        /// <param name="insertQuery"></param>
        /// <returns></returns>
        public static string InsertQuery(string insertQuery)
        {
            // Single-statement runner: whitespace input returns "1" without touching the database;
            // otherwise _currentScript is set first so a failure can echo it in the box.
            try
            {
                if (!string.IsNullOrWhiteSpace(insertQuery))
                {
                    _currentScript = insertQuery;
                    _db.ExecuteNonQuery(CommandType.Text, _currentScript);
                }
                return "1";
            }
            catch (Exception Ex)
            {
                oTextBox.Enabled = true;
                oTextBox.Text = _currentScript.Replace("\t", " ");
                return Ex.Message;
            }
        }

        /// <summary>
        /// UpdateQuery
        /// </summary>
        /// <param name="updateQuery"></param>
        /// <returns></returns>
        public static string UpdateQuery(string updateQuery)
        {
            // Same flow as InsertQuery(string); only the returned message distinguishes a failed
            // update from the "1" success value.
            try
            {
                if (!string.IsNullOrWhiteSpace(updateQuery))
                {
                    _currentScript = updateQuery;
                    _db.ExecuteNonQuery(CommandType.Text, _currentScript);
                }
                return "1";
            }
            catch (Exception Ex)
            {
                oTextBox.Enabled = true;
                oTextBox.Text = _currentScript.Replace("\t", " ");
                return Ex.Message;
            }
        }

        /// <summary>
        /// InsertTempDataQuery
        /// </summary>
        /// <param name="insertQuery"></param>
        /// <returns></returns>
        public static string InsertTempDataQuery(string insertQuery)
        {
            // Same flow again; callers compare the result with "1" to know whether the statement
            // ran without an exception.
            try
            {
                if (!string.IsNullOrWhiteSpace(insertQuery))
                {
                    _currentScript = insertQuery;
                    _db.ExecuteNonQuery(CommandType.Text, _currentScript);
                }
                return "1";
            }
            catch (Exception Ex)
            {
                oTextBox.Enabled = true;
                oTextBox.Text = _currentScript.Replace("\t", " ");
                return Ex.Message;
            }
        }
        #endregion

        #region "DropTable"
        /// <summary>
        /// SelectAndDropSQlContraint
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public static string SelectAndDropSQlContraint(string tableName)
        {
            string s_Drop = string.Empty;
            // This local Database from DatabaseFactory.CreateDatabase() hides the class-level _db
            // for the whole method.
            Database _db = DatabaseFactory.CreateDatabase();
            try
            {
                // Reads sysobjects, sysreferences and syscolumns for every foreign key (type 'F')
                // whose referenced table matches @tableName, with both sides lower-cased so
                // "Orders" matches ORDERS. Joins use only rkey1 and fkey1, the first column of
                // each key, so a constraint yields one row even when it spans several columns.
                string s_Select = @"Select 	f.name foreign_key_name ,			
							r.keycnt,			
							c.name  foreign_table,			
							fc.name foreign_column_1	,			
							p.name primary_table	,			
							rc.name primary_column_1
							From sysobjects f , 	sysobjects c,sysreferences r, 		
							sysobjects p,syscolumns rc	,syscolumns fc 
							Where(f.parent_obj	=	c.id	 )	And				
							(f.id				=	r.constid)	And				
							(r.rkeyid			=	p.id	 )	And				
							(r.rkeyid			=	rc.id 	 )	And				
							(r.rkey1			=	rc.colid )	And				
							(r.fkeyid			=	fc.id 	 )	And				
							(r.fkey1			=	fc.colid )	And				
							(f.type				=	'F' 	 )	And				
							(Lower(p.name)		=	@tableName)			
							Order By p.name";

                DbCommand selectCommand = _db.GetSqlStringCommand(s_Select);
                // The name is bound as the @tableName parameter rather than spliced into the text,
                // and lower-cased to meet Lower(p.name).
                _db.AddInParameter(selectCommand, "@tableName", DbType.String, tableName.ToLower());
                DataSet ds = _db.ExecuteDataSet(selectCommand);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Each row drops one constraint on the referencing table; a row with
                    // foreign_table ORDER_LINES and foreign_key_name FK_LINES_ORDERS runs ALTER
                    // TABLE ORDER_LINES DROP CONSTRAINT FK_LINES_ORDERS. A throw stops the loop,
                    // leaving earlier drops done.
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {

                        s_Drop = @"ALTER TABLE " + row["foreign_table"].ToString() + @"
									DROP CONSTRAINT " + row["foreign_key_name"].ToString() ?? "";

                        _db.ExecuteNonQuery(CommandType.Text, s_Drop);

                    }
                    // Zero matching keys and any number of completed drops both end in "1".
                    return "1";
                }
                else
                {
                    return "1";
                }
            }
            catch (Exception Ex)
            {
                // This catch leaves the box untouched and only returns the message, which
                // DropTable sees as a value other than "1".
                return Ex.Message;
            }
        }

        /// <summary>
        /// DropTable
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public static string DropTable(string tableName)
        {
            // Blank table names return "1" with nothing run.
            string s_result = string.Empty;
            try
            {
                if (!string.IsNullOrWhiteSpace(tableName))
                {
                    // Only pass 0 does work; pass 1 just breaks. An exception anywhere in pass 0
                    // is absorbed by the inner catch, so a missing table (the probe throws) or a
                    // failed drop still ends in "1".
                    for (int index = 0; index <= 1;index++)
                    {
                        try
                        {
                            if (index == 0)
                            {
                                // The select runs through ExecuteNonQuery only so that a missing
                                // table throws before any DROP is tried.
                                _currentScript = "Select * FROM " + tableName ?? "";
                                _db.ExecuteNonQuery(CommandType.Text, _currentScript);

                                // The dialect comes from the provider factory's type name; a
                                // provider matching none of the three names runs the probe only
                                // and drops nothing.
                                if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
                                {
                                    // CASCADE CONSTRAINTS lets Oracle remove referencing foreign
                                    // keys as part of the drop.
                                    _currentScript = @"DROP TABLE " + tableName + @" CASCADE CONSTRAINTS	";

                                    _db.ExecuteNonQuery(CommandType.Text, _currentScript);
                                }
                                else if (_db.DbProviderFactory.ToString().Contains("SqlClient"))
                                {
                                    // SQL Server needs referencing foreign keys removed first; the
                                    // DROP runs only if SelectAndDropSQlContraint returned "1",
                                    // yet this method still returns "1" when it did not.
                                    s_result = SelectAndDropSQlContraint(tableName);
                                    if (s_result == "1")
                                    {
                                        _currentScript = "DROP TABLE " + tableName ?? "";

                                        _db.ExecuteNonQuery(CommandType.Text, _currentScript);
                                    }
                                }
                                else if (_db.DbProviderFactory.ToString().Contains("SYBASEClient"))
                                {
                                    // Sybase gets a plain DROP TABLE with no constraint handling.
                                    _currentScript = "DROP TABLE " + tableName ?? "";

                                    _db.ExecuteNonQuery(CommandType.Text, _currentScript);
                                }

                            }
                            else
                            {
                                break;
                            }
                        }
                        catch (Exception Ex)
                        {
                            if (index == 1)
                            {
                                oTextBox.Enabled = true;
                                oTextBox.Text = _currentScript.Replace("\t", " ");
                                return Ex.Message;
                            }
                        }
                       
                    }
                }
               
                return "1";
            }
            catch (Exception Ex)
            {
                oTextBox.Enabled = true;
                oTextBox.Text = _currentScript.Replace("\t", " ");
                return Ex.Message;
            }
        }
        #endregion

        #region "RenameTable"
        /// <summary>
        /// RenameTable
        /// </summary>
        /// <param name="oldtableName"></param>
        /// <param name="newtableName"></param>
        /// <returns></returns>
        public static string RenameTable(string oldtableName, string newtableName)
        {
            string s_result = string.Empty;
            // Same scheme as DropTable: pass 1 only breaks, so a probe failure on a missing old
            // table, or a failing rename, ends in "1".
            for (int index = 0; index <= 1;index++)
            {
                try
                {
                    if (index == 0)
                    {
                        if (!string.IsNullOrWhiteSpace(oldtableName))
                        {
                            // Probe that throws when oldtableName does not exist, which skips the
                            // rename below.
                            _currentScript = "Select * FROM " + oldtableName ?? "";
                            _db.ExecuteNonQuery(CommandType.Text, _currentScript);
                        }
                        // The rename needs both names. With old ORD and new ORDERS it runs RENAME
                        // ORD TO ORDERS on Oracle, sp_rename ORD, ORDERS on SQL Server and ALTER
                        // TABLE ORD RENAME ORDERS on Sybase, apart from spacing.
                        if (!string.IsNullOrWhiteSpace(oldtableName) && !string.IsNullOrWhiteSpace(newtableName))
                        {
                            if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
                            {
                                _currentScript = "RENAME " + oldtableName + " TO 	" + newtableName + " ";
                                _db.ExecuteNonQuery(CommandType.Text, _currentScript);
                            }
                            else if (_db.DbProviderFactory.ToString().Contains("SqlClient"))
                            {
                                _currentScript = "sp_rename " + oldtableName + ", " + newtableName ?? "";

                                _db.ExecuteNonQuery(CommandType.Text, _currentScript);
                            }
                            else if (_db.DbProviderFactory.ToString().Contains("SYBASEClient"))
                            {
                                _currentScript = "ALTER TABLE " + oldtableName + " RENAME " + newtableName ?? "";

                                _db.ExecuteNonQuery(CommandType.Text, _currentScript);
                            }
                        }
                    }
                    else
                    {
                        break;
                    }
                }
                catch (Exception Ex)
                {
                    if (index == 1)
                    {
                        oTextBox.Enabled = true;
                        oTextBox.Text = _currentScript.Replace("\t", " ");
                        return Ex.Message;
                    }
                }
            }
            return "1";
        }

        /// <summary>
        /// RenameTable
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public static string RenameTable(string query)
        {
            try
            {
                // Runs the caller's complete statement as given, without the blank check the other
                // runners apply.
                _db.ExecuteNonQuery(CommandType.Text, query);

            }
            catch (Exception Ex)
            {
                oTextBox.Enabled = true;
                oTextBox.Text = _currentScript.Replace("\t", " ");
                return Ex.Message;
            }
            return "1";
        }
        #endregion

        #region "CancatenateString"
        /// <summary>
        /// ConcatenateString
        /// </summary>
        /// <param name="_str1"></param>
        /// <param name="_str2"></param>
        /// <param name="_str3"></param>
        /// <returns></returns>
        public static string CancatenateString(string _str1, string _str2, string _str3)
        {
            // Builds a SQL expression, not a value: the arguments are column names or expressions
            // spliced in verbatim. On SQL Server A, B, C give '( '+ ISNULL(A, '') + ' ) '+
            // ISNULL(B, '')+' '+ ISNULL(C, ''), yielding "( a ) b c" with NULL columns treated as
            // empty; Oracle builds the same layout with ||. Other providers get an empty string.
            string s_temp = string.Empty;
            if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                s_temp = "'( ' || " + _str1 + " || ' ) '|| ' ' || " + _str2 + " || ' ' ||" + _str3;
            }
            else if (_db.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                s_temp = "'( '+ ISNULL(" + _str1 + ", '') + ' ) '+ ISNULL(" + _str2 + ", '')+' '+ ISNULL(" + _str3 + ", '')";

            }
            return s_temp;
        }

        /// <summary>
        /// CancatenateString
        /// </summary>
        /// <param name="_str1"></param>
        /// <param name="_str2"></param>
        /// <returns></returns>
        public static string CancatenateString(string _str1, string _str2)
        {
            // Joins two expressions with one space, e.g. A and B give A || ' ' ||B on Oracle; on
            // SQL Server ISNULL keeps a NULL on either side from making the whole result NULL.
            // Other providers get an empty string.
            string s_temp = string.Empty;
            if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                s_temp = _str1 + " || ' ' ||" + _str2;
            }
            else if (_db.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                s_temp = " ISNULL(" + _str1 + ", '')+' '+ ISNULL(" + _str2 + ", '')";

            }
            return s_temp;
        }
        #endregion

        #region "ValidateDate"
        /// <summary>
        /// ValidateDate
        /// </summary>
        /// <returns></returns>
        public static string ValidateDate()
        {
            // Returns one fixed date as a literal in the active dialect: a TO_DATE call with an
            // explicit format on Oracle, a quoted string that SQL Server converts implicitly, and
            // an empty string for any other provider.
            string s_temp = string.Empty;
            if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                s_temp = "TO_DATE('1900/01/01' , 'YYYY/MM/DD')";
                return s_temp;
            }
            else if (_db.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                s_temp = "'01/01/1900'";
                return s_temp;
            }

            return s_temp;

        }
        #endregion

        #region "AlterTable"
        /// <summary>
        /// AlterTable
        /// </summary>
        /// <param name="selectQuery"></param>
        /// <param name="alterQuery"></param>
        /// <returns></returns>
        public static string AlterTable(string selectQuery, string alterQuery)
        {
            // Pass 0 breaks only after a non-blank selectQuery runs without error, so a successful
            // select skips alterQuery. A blank selectQuery, or one that throws, falls through to
            // pass 1, which runs alterQuery.
            string s_query = string.Empty;

            for (int index = 0; index <= 1;index++)
            {
                try
                {
                    if (index == 0)
                    {
                        if (!string.IsNullOrWhiteSpace(selectQuery))
                        {
                            s_query = selectQuery;
                            _db.ExecuteNonQuery(CommandType.Text, s_query);
                            break;
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(alterQuery))
                        {
                            s_query = alterQuery;
                            _db.ExecuteNonQuery(CommandType.Text, s_query);
                        }
                    }

                }
                catch (Exception Ex)
                {
                    // s_query holds the alter statement by now, so that is what the box shows.
                    if (index == 1)
                    {
                        oTextBox.Enabled = true;
                        oTextBox.Text = s_query.Replace("\t", " ");

                        return Ex.Message;
                    }
                }
            }
            return "1";
        }

        /// <summary>
        /// AlterColumn
        /// </summary>
        /// <param name="selectQuery"></param>
        /// <param name="addAlterQuery"></param>
        /// <param name="alterQuery"></param>
        /// <returns></returns>
        public static string AlterColumn(string selectQuery, string addAlterQuery, string alterQuery)
        {
            string s_query = string.Empty;
            // This local Database from the factory hides the class-level _db in this method.
            Database _db = DatabaseFactory.CreateDatabase();
            for (int index = 0; index <= 1;index++)
            {
                try
                {
                    // Order differs from AlterTable: pass 0 tries addAlterQuery and breaks if it
                    // succeeds. If it is blank or throws, pass 1 runs selectQuery and then
                    // alterQuery; a throwing select skips the alter and its message is returned.
                    // AlterTableWithOutKnowingTableName passes an ADD COLUMN here, so a throwing
                    // ADD leads to the modify statement.
                    if (index == 0)
                    {
                        if (!string.IsNullOrWhiteSpace(addAlterQuery))
                        {
                            s_query = addAlterQuery;
                            _db.ExecuteNonQuery(CommandType.Text, s_query);
                            break;
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(selectQuery))
                        {
                            s_query = selectQuery;
                            _db.ExecuteNonQuery(CommandType.Text, s_query);
                        }

                        if (!string.IsNullOrWhiteSpace(alterQuery))
                        {
                            s_query = alterQuery;
                            _db.ExecuteNonQuery(CommandType.Text, s_query);
                        }
                    }
                }
                catch (Exception Ex)
                {
                    if (index == 1)
                    {
                        oTextBox.Enabled = true;
                        oTextBox.Text = s_query.Replace("\t", " ");

                        return Ex.Message;
                    }
                }
            }
            return "1";
        }

        /// <summary>
        /// DropColumn
        /// </summary>
        /// <param name="selectQuery"></param>
        /// <param name="dropQuery"></param>
        /// <returns></returns>
        public static string DropColumn(string selectQuery, string dropQuery)
        {
            string s_query = string.Empty;
            // The local Database hides the class-level _db. Only pass 0 does work, running
            // selectQuery and then dropQuery; its exceptions are caught and ignored and pass 1
            // just breaks, so "1" comes back whatever the statements do, and a throwing select
            // means the drop is never tried.
            Database _db = DatabaseFactory.CreateDatabase();
            for (int index = 0; index <= 1;index++)
            {
                try
                {
                    if (index == 0)
                    {
                        if (!string.IsNullOrWhiteSpace(selectQuery))
                        {
                            s_query = selectQuery;
                            _db.ExecuteNonQuery(CommandType.Text, s_query);
                        }
                        if (!string.IsNullOrWhiteSpace(dropQuery))
                        {
                            s_query = dropQuery;
                            _db.ExecuteNonQuery(CommandType.Text, s_query);
                        }
                    }
                    else
                    {
                        break;
                    }
                }
                catch (Exception Ex)
                {
                    if (index == 1)
                    {
                        oTextBox.Enabled = true;
                        oTextBox.Text = s_query.Replace("\t", " ");

                        return Ex.Message;
                    }
                }
            }
            
            return "1";
        }

        /// <summary>
        /// DropConstraint
        /// </summary>
        /// <param name="constName"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public static string DropConstraint(string constName, string tableName)
        {
            // pkname is declared here but never read below.
            string s_query = string.Empty;
            string pkname = string.Empty;

            for (int index = 0; index <= 1;index++)
            {
                try
                {
                    if (index == 0)
                    {
                        // Needs both names. Each dialect runs a catalog lookup for constName
                        // (ALL_CONSTRAINTS, sysobjects or sysforeignkey.role) through
                        // ExecuteNonQuery and then ALTER TABLE ... DROP CONSTRAINT; the drop
                        // follows whenever the lookup executes without throwing.
                        if (!string.IsNullOrWhiteSpace(constName) && !string.IsNullOrWhiteSpace(tableName))
                        {
                            if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
                            {
                                s_query = @"SELECT ALL_CONSTRAINTS.CONSTRAINT_NAME  FROM ALL_CONSTRAINTS WHERE ALL_CONSTRAINTS.CONSTRAINT_NAME = '" + constName + @"'";
                                _db.ExecuteNonQuery(CommandType.Text, s_query);
                                if (!string.IsNullOrEmpty(s_query))
                                {
                                    s_query = @"ALTER TABLE " + tableName + @" DROP CONSTRAINT " + constName ?? "";
                                    _db.ExecuteNonQuery(CommandType.Text, s_query);
                                }
                            }
                            else if (_db.DbProviderFactory.ToString().Contains("SqlClient"))
                            {
                                s_query = @"SELECT sysobjects.name  FROM sysobjects  WHERE sysobjects.name = '" + constName + @"'";
                                _db.ExecuteNonQuery(CommandType.Text, s_query);
                                if (!string.IsNullOrEmpty(s_query))
                                {
                                    s_query = @"ALTER TABLE " + tableName + @" DROP CONSTRAINT " + constName ?? "";
                                    _db.ExecuteNonQuery(CommandType.Text, s_query);
                                }
                            }
                            else if (_db.DbProviderFactory.ToString().Contains("SYBASEClient"))
                            {
                                s_query = @"SELECT sysforeignkey.role FROM sysforeignkey  WHERE sysforeignkey.role  = '" + constName + @"'";
                                _db.ExecuteNonQuery(CommandType.Text, s_query);
                                if (!string.IsNullOrEmpty(s_query))
                                {
                                    s_query = @"ALTER TABLE " + tableName + @" DROP CONSTRAINT " + constName ?? "";
                                    _db.ExecuteNonQuery(CommandType.Text, s_query);
                                }
                            }
                        }
                    }
                    else
                    {
                        // As in DropTable, pass 0 errors are swallowed and pass 1 only breaks, so
                        // the result is "1".
                        break;
                    }
                }
                catch (Exception Ex)
                {
                    if (index == 1)
                    {
                        oTextBox.Enabled = true;
                        oTextBox.Text = s_query.Replace("\t", " ");

                        return Ex.Message;
                    }
                }
            }
            return "1";
        }

        /// <summary>
        /// CheckConstraint
        /// </summary>
        /// <param name="_alterQuery"></param>
        /// <returns></returns>
        private static string CheckConstraint(string _alterQuery)
        {
            // Parses an ALTER TABLE ... ADD CONSTRAINT statement. "ALTER TABLE T1 ADD CONSTRAINT
            // PK_T1 PRIMARY KEY (ID)" splits into "ALTER TABLE T1 " and " PK_T1 PRIMARY KEY (ID)";
            // splitting the second part on spaces gives an empty first item, so index 1 is
            // "PK_T1", and Substring(12) drops the twelve characters of "ALTER TABLE " to leave
            // "T1 " with its trailing space.
            string s_alq = _alterQuery;
            string[] s_splitString = { "ADD CONSTRAINT" };
            string[] s_result;
            string s_conname = string.Empty;
            string s_tname = string.Empty;
            string s_pkname = string.Empty;

            // The match is case-sensitive, so a lower-case "add constraint" yields "0" without any
            // lookup.
            if (_alterQuery.Contains("ADD CONSTRAINT"))
            {
                s_result = s_alq.Split(s_splitString, StringSplitOptions.None);
                s_conname = s_result[1].Split(' ')[1];
                s_tname = s_result[0].Substring(12);
                s_pkname = GetPks(s_tname);
                // Only GetPks's exact "1" counts; "0" and any error message both map to "0".
                if (s_pkname == "1")
                {
                    return "1";
                }
                else
                {
                    return "0";
                }
            }
            else
                return "0";
        }

        /// <summary>
        /// GetPks
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        private static string GetPks(string tableName)
        {
            string sql_Id = string.Empty;
            string query_name = string.Empty;
            string sql_Q = string.Empty;
            // This local Database hides the class-level _db. The result is "1" when a primary key
            // is found, "0" when none is found or the provider matches none of the three names,
            // and the exception message on failure.
            Database _db = DatabaseFactory.CreateDatabase();
            try
            {
                if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    // Oracle: any ALL_CONSTRAINTS row of type 'P' for the name counts.
                    // ExecuteScalar gives null when there are no rows, which returns "0", and the
                    // name is matched exactly as passed.
                    sql_Q = @"SELECT ALL_CONSTRAINTS.TABLE_NAME  
								FROM ALL_CONSTRAINTS  
								WHERE ALL_CONSTRAINTS.TABLE_NAME = '" + tableName + @"' And
								ALL_CONSTRAINTS.CONSTRAINT_TYPE = 'P'";

                    object id = _db.ExecuteScalar(CommandType.Text, sql_Q);
                    if (id != null)
                    {
                        if (!string.IsNullOrEmpty(id.ToString()))
                        {
                            return "1";
                        }
                        return "0";
                    }
                    return "0";
                }
                if (_db.DbProviderFactory.ToString().Contains("SqlClient"))
                {
                    // SQL Server uses two steps: the table's object id from sysobjects, then a
                    // child object of that id whose xtype is 'PK'.
                    sql_Id = @"SELECT sysobjects.id  
									 FROM sysobjects  
									 WHERE sysobjects.name = '" + tableName + @"'";

                    object id = _db.ExecuteScalar(CommandType.Text, sql_Id);
                    if (id != System.DBNull.Value)
                    {
                        sql_Q = @"SELECT sysobjects.name  
								  FROM sysobjects  
								  WHERE sysobjects.parent_obj = '" + id + @"' And
								  sysobjects.xtype = 'PK'";

                        // ExecuteScalar returns the first column of the first row; a non-empty key
                        // name means "1", while null or an empty string means "0".
                        object query = _db.ExecuteScalar(CommandType.Text, sql_Q);
                        if (query != null)
                        {
                            if (!string.IsNullOrEmpty(query.ToString()))
                            {
                                return "1";
                            }
                            return "0";
                        }
                        return "0";
                    }
                }
                else if (_db.DbProviderFactory.ToString().Contains("SYBASEClient"))
                {
                    // Sybase follows the same two steps against systable and syscolumn, counting
                    // any column with pkey = 'Y' as a primary key.
                    sql_Id = @"SELECT systable.table_id  
									 FROM systable  
									 WHERE systable.table_name = '" + tableName + @"'";

                    object id = _db.ExecuteScalar(CommandType.Text, sql_Id);
                    if (id != DBNull.Value)
                    {
                        sql_Q = @"SELECT syscolumn.name  
								   INTO :ls_Const_Name  
								   FROM syscolumn  
								   WHERE syscolumn.table_id = '" + id + @"' And
								   syscolumn.pkey = 'Y' ;";

                        object query = _db.ExecuteScalar(CommandType.Text, sql_Q);
                        if (query != null)
                        {
                            if (!string.IsNullOrEmpty(query.ToString()))
                            {
                                return "1";
                            }
                            return "0";
                        }
                        return "0";
                    }
                }
            }
            catch (Exception Ex)
            {
                // The box shows sql_Id, which is still empty when the Oracle branch threw.
                oTextBox.Enabled = true;
                oTextBox.Text = sql_Id.Replace("\t", " ");

                return Ex.Message;
            }
            return "0";
        }

        /// <summary>
        /// MakePkName
        /// </summary>
        /// <param name="_pkname"></param>
        /// <returns></returns>
        private static string MakePkName(string _pkname)
        {
            string s_pkname = string.Empty;
            // Appends the current day of month, hour and second as plain numbers with no padding
            // or separators: "PK_T" on day 5, hour 14, second 7 gives "PK_T5147".
            return s_pkname = _pkname + DateTime.Now.Day + DateTime.Now.Hour + DateTime.Now.Second;

        }
        #endregion

        #region "CreateView"
        /// <summary>
        /// CreateView
        /// </summary>
        /// <param name="selectQuery"></param>
        /// <param name="createQuery"></param>
        /// <returns></returns>
        public static string CreateView(string selectQuery, string createQuery)
        {
            string s_query = string.Empty;
            // Pass 0 runs selectQuery, with tabs as spaces, and always breaks, so a select that
            // succeeds or is blank returns "1" without running createQuery; only a throwing select
            // leads to pass 1 and the create.
            for (int index = 0; index <= 1;index++)
            {
                try
                {
                    if (index == 0)
                    {
                        if (!string.IsNullOrWhiteSpace(selectQuery))
                        {
                            s_query = selectQuery.Replace("\t", " ");
                            _db.ExecuteNonQuery(CommandType.Text, s_query);
                        }
                        break;
                    }

                    else
                    {
                        if (!string.IsNullOrWhiteSpace(createQuery))
                        {
                            s_query = createQuery.Replace("\t", " ");
                            _db.ExecuteNonQuery(CommandType.Text, s_query);
                        }
                    }
                }
                catch (Exception Ex)
                {
                    // Only a pass-1 create failure is reported, with the tab-free create text in
                    // the box.
                    if (index == 1)
                    {
                        oTextBox.Enabled = true;
                        oTextBox.Text = s_query.Replace("\t", " ");

                        return Ex.Message;
                    }
                }
            }
            return "1";
        }        
        
        public static string CreateMasking(string selectQuery, string UpdateQuery)
        {
            string s_query = string.Empty;
            // Same probe-then-run flow as CreateView(string, string), with UpdateQuery as the
            // pass-1 statement. Inside this method UpdateQuery names the string parameter, which
            // hides the static UpdateQuery method.
            for (int index = 0; index <= 1; index++)
            {
                try
                {
                    if (index == 0)
                    {
                        if (!string.IsNullOrWhiteSpace(selectQuery))
                        {
                            s_query = selectQuery.Replace("\t", " ");
                            _db.ExecuteNonQuery(CommandType.Text, s_query);
                        }
                        break;
                    }

                    else
                    {
                        if (!string.IsNullOrWhiteSpace(UpdateQuery))
                        {
                            s_query = UpdateQuery.Replace("\t", " ");
                            _db.ExecuteNonQuery(CommandType.Text, s_query);
                        }
                    }
                }
                catch (Exception Ex)
                {
                    if (index == 1)
                    {
                        oTextBox.Enabled = true;
                        oTextBox.Text = s_query.Replace("\t", " ");

                        return Ex.Message;
                    }
                }
            }
            return "1";
        }

        /// <summary>
        /// CreateView
        /// </summary>
        /// <param name="selectQuery"></param>
        /// <param name="dropQuery"></param>
        /// <param name="createQuery"></param>
        /// <returns></returns>
        public static string CreateView(string selectQuery, string dropQuery, string createQuery)
        {
            string s_query = string.Empty;
            // This local Database from the factory hides the class-level _db.
            Database _db = DatabaseFactory.CreateDatabase();
            for (int index = 0; index <= 1;index++)
            {
                try
                {
                    // Pass 0 runs select, drop and create in turn and breaks if all succeed. If
                    // any throws, the rest are skipped and pass 1 runs createQuery again: a
                    // throwing select skips the drop and pass 1 creates the view, and a drop that
                    // throws after a good select also ends in the create.
                    if (index == 0)
                    {
                        if (!string.IsNullOrWhiteSpace(selectQuery))
                        {
                            s_query = selectQuery;
                            _db.ExecuteNonQuery(CommandType.Text, s_query);
                        }
                        if (!string.IsNullOrWhiteSpace(dropQuery))
                        {
                            s_query = dropQuery;
                            _db.ExecuteNonQuery(CommandType.Text, s_query);
                        }
                        if (!string.IsNullOrWhiteSpace(createQuery))
                        {
                            s_query = createQuery;
                            _db.ExecuteNonQuery(CommandType.Text, s_query);
                        }
                        break;
                    }
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(createQuery))
                        {
                            s_query = createQuery;
                            _db.ExecuteNonQuery(CommandType.Text, s_query);
                        }
                    }
                }
                catch (Exception Ex)
                {
                    // Only a pass-1 create failure is reported, with that create text in the box.
                    if (index == 1)
                    {
                        oTextBox.Enabled = true;
                        oTextBox.Text = s_query.Replace("\t", " ");

                        return Ex.Message;
                    }
                }
            }
            return "1";
        }
        #endregion

        #region "CreateForeignKeys"
        /// <summary>
        /// CreateForeignKeys
        /// </summary>
        /// <param name="dropQuery"></param>
        /// <param name="createQuery"></param>
        /// <returns></returns>
        public static string CreateForeignKeys(string dropQuery, string createQuery)
        {
            string s_query = string.Empty;

            // No break here: pass 0 runs dropQuery with any failure ignored, then pass 1 always
            // runs createQuery, so the result reflects only the create.
            for (int index = 0; index <= 1;index++)
            {
                try
                {
                    if (index == 0)
                    {
                        if (!string.IsNullOrWhiteSpace(dropQuery))
                        {

                            // CR-LF pairs are removed outright, not replaced, so "A\r\nB" becomes
                            // "AB"; statements need their own spacing at line ends. A lone \n
                            // stays in place.
                            s_query = dropQuery.Replace("\r\n", "");
                            _db.ExecuteNonQuery(CommandType.Text, s_query);
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(createQuery))
                        {
                            s_query = createQuery.Replace("\r\n", "");
                            _db.ExecuteNonQuery(CommandType.Text, s_query);
                        }

                    }
                }
                catch (Exception Ex)
                {
                    if (index == 1)
                    {
                        oTextBox.Enabled = true;
                        oTextBox.Text = s_query.Replace("\t", " ");

                        return Ex.Message;
                    }
                }
            }
            return "1";
        }
        #endregion

        #region "AlterTable"
        /// <summary>
        /// AlterTable
        /// </summary>
        /// <param name="alterQuery"></param>
        /// <returns></returns>
        public static string AlterTable(string alterQuery)
        {
            try
            {
                // Newlines become spaces before execution, while the box receives the original
                // with tabs as spaces; blank input returns "1".
                if (!string.IsNullOrWhiteSpace(alterQuery))
                    _db.ExecuteNonQuery(CommandType.Text, alterQuery.Replace("\n", " ") );

            }
            catch (Exception Ex)
            {
                oTextBox.Enabled = true;
                oTextBox.Text = alterQuery.Replace("\t", " ");
                return Ex.Message;
            }
            return "1";
        }

        /// <summary>
        /// AlterTableWithOutKnowingTableName
        /// </summary>
        /// <param name="_colName"></param>
        /// <returns></returns>
        public static string AlterTableWithOutKnowingTableName(string _colName)
        {
            string script = string.Empty;
            DataSet ds_Q = new DataSet();

            try
            {
                string s_Q1 = string.Empty;
                string s_Q2 = string.Empty;

                // On Oracle the candidates come from user_tables, the current user's tables; on
                // SQL Server from information_schema.tables, which also lists views. Other
                // providers alter nothing and still return "1".
                if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
                {
                    s_Q1 = "select tablespace_name, table_name from user_tables";

                    ds_Q = _db.ExecuteDataSet(CommandType.Text, s_Q1);

                    if (ds_Q.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in ds_Q.Tables[0].Rows)
                        {
                            // Any name containing "H_" anywhere, case-sensitive, is processed, so
                            // H_ORDERS and ARCH_LOG both match. AlterColumn gets the select first,
                            // then the ADD and the modify statement built from i_sdtINTEGER and
                            // i_sAlterClause, and it tries the ADD before the other two.
                            if (row["table_name"].ToString().Contains("H_"))
                            {
                                AlterColumn("SELECT " + _colName + " FROM " + row["table_name"].ToString() ?? "",
                                            "ALTER TABLE " + row["table_name"].ToString() + " ADD " + _colName + " " + i_sdtINTEGER + " null ",
                                            "ALTER TABLE " + row["table_name"].ToString() + " " + i_sAlterClause + " " + _colName + " " + i_sdtINTEGER + " null ");
                            }

                        }
                    }
                }
                else if (_db.DbProviderFactory.ToString().Contains("SqlClient"))
                {
                    s_Q1 = "SELECT * FROM information_schema.tables";

                    ds_Q = _db.ExecuteDataSet(CommandType.Text, s_Q1);

                    if (ds_Q.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in ds_Q.Tables[0].Rows)
                        {
                            if (row["table_name"].ToString().Contains("H_"))
                            {
                                // Same three statements as the Oracle branch. AlterColumn reports
                                // failure only through its return value, which is discarded, so a
                                // failing table neither stops the loop nor changes the "1"
                                // returned.
                                AlterColumn("SELECT " + _colName + " FROM " + row["table_name"].ToString() ?? "",
                                            "ALTER TABLE " + row["table_name"].ToString() + " ADD " + _colName + " " + i_sdtINTEGER + " null ",
                                            "ALTER TABLE " + row["table_name"].ToString() + " " + i_sAlterClause + " " + _colName + " " + i_sdtINTEGER + " null ");

                            }
                        }
                    }
                }
                return "1";

            }
            catch (Exception Ex)
            {
                oTextBox.Enabled = true;
                oTextBox.Text = script.Replace("\t", " ");
                return Ex.Message;
            }
        }
        #endregion

        #region "CheckingDBConfiguredKey"
        /// <summary>
        /// Checking DB Configured Key
        /// </summary>
        /// <returns></returns>
        public static string CheckDBConfiguredKey()
        {
            // Returns null when the "Configured" appSetting is absent, otherwise its text as
            // stored.
            if (ConfigurationManager.AppSettings["Configured"] == null)
            {
                return null;
            }
            return ConfigurationManager.AppSettings["Configured"].ToString();
        }
        #endregion

        #region "CheckingDBUptodate"
        /// <summary>
        /// Checking DBUptodate
        /// </summary>
        /// <returns></returns>
        public static bool CheckDBUptodate()
        {
            // The first value is UXUtilities.runedScriptNumberFromDatabase despite the local name.
            // The database counts as current unless it is below readyToUpdatedScriptNumber: 40
            // against 42 gives false, and 42 against 42 gives true.
            var _readyToRunTotalScriptNumber = UXUtilities.runedScriptNumberFromDatabase;
            var _readyToUpdatedScriptNumber = UXUtilities.readyToUpdatedScriptNumber;
            if (_readyToRunTotalScriptNumber < _readyToUpdatedScriptNumber)
            {
                return false;
            }
                return true;
        }
        #endregion

        #region "CheckAutoCodeConfiguredKey"
        /// <summary>
        /// Checking AutoCode Configured Key
        /// </summary>
        /// <returns></returns>
        public static string CheckAutoCodeConfiguredKey()
        {
            // Same lookup as CheckDBConfiguredKey, but for the "AutoCodeConfigured" key; absent
            // means null.
            if (ConfigurationManager.AppSettings["AutoCodeConfigured"] == null)
            {
                return null;
            }
            return ConfigurationManager.AppSettings["AutoCodeConfigured"].ToString();
           
        }
        #endregion
    }

}
