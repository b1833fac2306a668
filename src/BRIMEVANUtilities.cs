/*
 * Shared static helpers for an ASP.NET WebForms application. The reflection converters copy values
 * between objects, DataTables and DataRows, pairing a property with a column only when the names
 * match exactly; DBNull is skipped on the way into objects, and null becomes DBNull on the way
 * out. Other helpers fill dictionaries that map database column names to grid captions, check
 * dates against configured holidays, and format dates, times, ages and decimals. Still others
 * parse CSV text, build MD5 certificate text, locate postback controls and compose user-facing
 * messages. Every field is static, so label maps, current-user values and cached settings are
 * shared by all requests in the application domain.
 */
using System;
using System.Data;

using System.Reflection;
using System.Collections.Generic;
using Telerik.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI;

using System.Security.Cryptography;

using System.Text;
using System.Linq;
using System.Diagnostics;
using System.Collections;

using System.ServiceModel;
using System.Web;
using System.Configuration;
using alroRex;

using System.IO;
using System.Text.RegularExpressions;

namespace alroRex
{
    /// <summary>
    /// Being static is what allows LinqToDataTable to be an extension method; all state lives in
    /// static fields initialised once per application domain.
    /// </summary>
    public static class BRIMEVANUtilities
    {

        /// <summary>
        ///  An Alternate method incase system generated ids are not FK and string type database field
        /// to call in Visual Studio, below Function call is used
        ///      BRIMEVANUtilities.ConvertCoreObjectToDatSqlObject(PR_PRODCODE, core);
        /// </summary>
        /// <param name="datasql">object of datasql layer(having get;set; and no dependency(not extending to core layer).)</param>
        /// <param name="objCore">object of core layer(uma class files, linked with database. Extends class contains refrential intities)</param>
        /// <returns></returns>
        public static object ConvertCoreObjectToDatSqlObject(object datasql, object objCore)
        {


          
            PropertyInfo[] dataObject = null;

            // The result is a new instance of objCore's runtime type, so objCore only supplies the
            // type; its own values are never read and it is left unchanged. That type needs a
            // public parameterless constructor for Activator.CreateInstance.
            object newdataObject = Activator.CreateInstance(objCore.GetType());
            // Source properties come from datasql's type, which need not match objCore's type,
            // because pairing below is by property name alone.
            dataObject = datasql.GetType().GetProperties();

            PropertyInfo[] newitems = newdataObject.GetType().GetProperties();
            int count = 0;
            foreach (PropertyInfo pi in dataObject)
            {

                // Null source values are skipped, so the target keeps its constructor default, and
                // a source property with no same-named target property is ignored. For a match,
                // the value must be assignable to the target property or SetValue throws
                // ArgumentException. Example: datasql with Name "X" and Code null gives a new
                // object with Name "X" and Code at its default.
                if (pi.GetValue(datasql, null) != null)
                    if (newitems.Count<PropertyInfo>(x => x.Name.Equals(pi.Name)) > 0)
                        newitems.First<PropertyInfo>(x => x.Name.Equals(pi.Name)).SetValue(newdataObject, pi.GetValue(datasql, null), null);
                count++;
            }

            return newdataObject;
        }

        
        /// <summary>
        /// Function Converts given Columns of Data Table into the respectived Object and returns a List of Generic Objects
        /// Mostly used with LIST Select Methods from Database 
        /// </summary>
        /// <param name="dtObject">DataTable containing the columns of the object specified, without any relationships.So relationship objects object values will be NULL</param>
        /// <param name="_Createobject">dummy just to carry the type of object</param>
        /// <returns>Generic List</returns>
        public static List<T> ConvertDataTableToList<T>(DataTable dtObject, T _Createobject)
        {

            List<T> objList = new List<T>();
            // An empty table returns an empty list rather than null; a null dtObject throws when
            // Rows is read.
            if (dtObject.Rows.Count < 1) return objList;

            PropertyInfo[] newitems = null;

            foreach (DataRow dr in dtObject.Rows)
            {

                newitems = null;
               
                // A new object is built for every row from the runtime type of _Createobject, so
                // that argument must be non-null and its type needs a public parameterless
                // constructor; its own values are never read.
                object newdataObject = Activator.CreateInstance(_Createobject.GetType());
                newitems = newdataObject.GetType().GetProperties();
                foreach (PropertyInfo pi in newitems)
                {


                    // Only properties with a same-named column are filled, and DBNull cells are
                    // skipped, so the property keeps its default. Example: a row with PRD_NAME "A"
                    // and PRD_STATUS DBNull sets only PRD_NAME. A cell whose type is not
                    // assignable to the property makes SetValue throw ArgumentException.
                    if (dr.Table.Columns.Contains(pi.Name))
                        if (!dr[pi.Name].GetType().Name.Equals("DBNull"))
                            pi.SetValue(newdataObject, dr[pi.Name], null);

                }
                // The cast succeeds because the instance was created from the runtime type of a T
                // value, which is T or a subtype of it.
                objList.Add((T)newdataObject);
            }
            return objList;
        }

        /// <summary>
        /// Function converts a LINQ object into Datatable. While creating a table it has to set column Datatype technically.
        /// The only way to specify datatype of columns is to specify object having value in each column. IF  Null value is there it has to default datatype to string
        /// </summary>
        /// <typeparam name="T">Any Generic object</typeparam>
        /// <param name="_list">List of Genric Object</param>
        /// <param name="_tableName">Name of the Table</param>
        /// <returns>Datatable</returns>
        public static DataTable LinqToDataTable<T>(this IEnumerable<T> _list, string _tableName)
        {
            // Extension method on any sequence; the table is named after _tableName even when it
            // comes back with no columns.
            DataTable dtReturn = new DataTable();
            dtReturn.TableName = _tableName;

            // column names 
            PropertyInfo[] oProps = null;
            string columnType = string.Empty;
            string columnName = string.Empty;
            object tevalue = null;

            // A null sequence returns the named, column-less table; an empty sequence gives the
            // same result, because columns are built only from the first element.
            if (_list == null) return dtReturn;

            try
            {
                foreach (T rec in _list)
                {
                    // Use reflection to get property names, to create table, Only first time, others will follow 
                    if (oProps == null)
                    {
                        // Columns come from the runtime type of the first element only, and every
                        // later element is read through these same PropertyInfo objects. A later
                        // element of an unrelated type makes GetValue throw, which the catch below
                        // turns into a partial table.
                        oProps = rec.GetType().GetProperties();
                        foreach (PropertyInfo pi in oProps)
                        {
                            columnType = string.Empty;
                            columnName = string.Empty;
                            Type colType = pi.PropertyType;
                            columnType = colType.ToString();
                            columnName = pi.Name;

                            // DataColumn does not accept Nullable<T> as its type, so int? becomes
                            // an int column; missing values are then carried by DBNull in the row.
                            if ((colType.IsGenericType) && (colType.GetGenericTypeDefinition() == typeof(Nullable<>)))
                            {
                                colType = colType.GetGenericArguments()[0];
                            }
                            // The column name is the property name, which is what lets the row
                            // loop below index cells by pi.Name.
                            dtReturn.Columns.Add(new DataColumn(pi.Name, colType));
                        }
                    }

                    DataRow dr = dtReturn.NewRow();

                    foreach (PropertyInfo pi in oProps)
                    {
                        tevalue = null;
                        // A null property value is written as DBNull.Value, the DataTable marker
                        // for a missing value; GetValue runs twice for non-null values.
                        tevalue = pi.GetValue(rec, null) == null ? DBNull.Value : pi.GetValue(rec, null);
                        dr[pi.Name] = tevalue;
                    }
                    dtReturn.Rows.Add(dr);
                }

                return dtReturn;
            }
            catch (Exception ex)
            {
                // Any exception is swallowed and the table built so far is returned, so the return
                // value alone does not show whether every element was converted.
                return dtReturn;
            }
        }



        #region ISherp Required Tables Columns


        /// <summary>
        /// Labels of Grid columns of Joint Holders
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> FillJointHolderLabel()
        {
            // Assigns a new dictionary to the static field on every call instead of clearing the
            // old one, so repeated calls never hit duplicate-key errors from earlier fills. A
            // caller still holding the previous instance keeps its old contents. Within one call
            // each key may appear only once, because Add throws ArgumentException on a duplicate.
            JointHolderScreenLabels = new Dictionary<string, string>();


            JointHolderScreenLabels.Add("AJH_JOINTCODE", "Joint code");
            JointHolderScreenLabels.Add("AJH_CUS_CODE", "Cus Code");
            JointHolderScreenLabels.Add("AJH_LEVEL", "Level");
            JointHolderScreenLabels.Add("AJH_LIMIT", "Limit");
            JointHolderScreenLabels.Add("AJH_FIRSTNAME", "First Name");
            JointHolderScreenLabels.Add("AJH_SECONDNAME", "Second Name");
            JointHolderScreenLabels.Add("AJH_THIRDNAME", "Third Name");
            JointHolderScreenLabels.Add("AJH_FOURTHNAME", "Fourth Name");
            JointHolderScreenLabels.Add("AJH_DESIGNATION", "Designation");
            JointHolderScreenLabels.Add("AJH_LIMITFROM", "Limit From");
            JointHolderScreenLabels.Add("AJH_LIMITTO", "Limit To");
            JointHolderScreenLabels.Add("AJH_IDENTIFICATIONDOCUMENT", "Ident Doc");
            JointHolderScreenLabels.Add("AJH_IDENTIFICATINNO", "Ident No");
            JointHolderScreenLabels.Add("AJH_GENDER", "Gender");
            JointHolderScreenLabels.Add("AJH_DATEOFBIRTH", "DOB");
            JointHolderScreenLabels.Add("AJH_EMAIL", "Email");
            JointHolderScreenLabels.Add("AJH_FAX", "Fax");
            JointHolderScreenLabels.Add("AJH_PHONEOFFICE", "Phone Office");
            JointHolderScreenLabels.Add("AJH_PHONERESIDENCE", "Residence No");
            JointHolderScreenLabels.Add("AJH_MOBILE", "Mobile");
            JointHolderScreenLabels.Add("AJM_CREATEDON", "Created On");
            JointHolderScreenLabels.Add("AJM_CREATEDBY", "Created By");
            JointHolderScreenLabels.Add("AJM_MODIFIEDON", "Modified On");
            JointHolderScreenLabels.Add("AJM_MODIFIEDBY", "Modified By");
            JointHolderScreenLabels.Add("AJH_RELIGION", "Religion");
            JointHolderScreenLabels.Add("AJH_POBOXNUMBER", "P.O Box No");
            JointHolderScreenLabels.Add("AJH_CNICFAMILYNO", "Cnic Family No");
            JointHolderScreenLabels.Add("AJH_CNIC", "Cnic");
            JointHolderScreenLabels.Add("AJH_CNICISSUEDATE", "Cnic Issue Date");
            JointHolderScreenLabels.Add("AJH_CNICEXPIRYDATE", "Cnic Exp Date");
            JointHolderScreenLabels.Add("AJH_PASSPORTTYPE", "Passport Type");
            JointHolderScreenLabels.Add("AJH_PASSPORTNO", "Passport No");
            JointHolderScreenLabels.Add("AJH_PASSPORTISSUEDATE", "Passport Issue Date");
            JointHolderScreenLabels.Add("AJH_PASSPORTEXPIRYDATE", "Passport Exp Date");
            JointHolderScreenLabels.Add("AJH_VERSION", "Ver");
            // The returned dictionary is the same instance now stored in JointHolderScreenLabels.
            return JointHolderScreenLabels;
        }
        /// <summary>
        /// Labels of Grid columns of Bank Account
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> FillBankAccountLabel()
        {
            // Same replace-not-clear pattern: BankAccountScreenLabels gets a fresh map of column
            // name to caption, which is also returned.
            BankAccountScreenLabels = new Dictionary<string, string>();

            BankAccountScreenLabels.Add("INV_CODE", "Inv Code");
            BankAccountScreenLabels.Add("BNK_ID", "Bank");
            BankAccountScreenLabels.Add("BBR_ID", "Branch");
            BankAccountScreenLabels.Add("ABA_ACCOUNTCODE", "Account No");
            BankAccountScreenLabels.Add("ABA_ACCOUNTTITLE", "Account Title");
            BankAccountScreenLabels.Add("ABA_ISDEFAULTACCOUNT", "Default Account");
            BankAccountScreenLabels.Add("ABA_ISDEBITCARDALLOW", "Debit card Allow");
            BankAccountScreenLabels.Add("ABA_ISATMACCOUNT", "Atm Account");
            BankAccountScreenLabels.Add("ABA_ATMCARDNO", "Atm Card No");
            BankAccountScreenLabels.Add("ABA_ATMISSUEDATE", "Atm Issue Date");
            BankAccountScreenLabels.Add("ABA_ATMEXPIRYDATE", "Atm Expiry date");
            BankAccountScreenLabels.Add("ABA_STATUS", "Status");
            BankAccountScreenLabels.Add("ABA_CREATEDON", "Created On");
            BankAccountScreenLabels.Add("ABA_NOTES", "ABA Notes");
            BankAccountScreenLabels.Add("ABA_VERSION", "Ver");
            BankAccountScreenLabels.Add("ABA_CREATEDBY", "Created By");
            BankAccountScreenLabels.Add("ABA_MODIFIEDON", "Modified On");
            BankAccountScreenLabels.Add("ABA_MODIFIEDBY", "Modified By");
            BankAccountScreenLabels.Add("ABA_ATMLIMIT", "Atm Limit");
            BankAccountScreenLabels.Add("LMT_ID", "Credit Limit Calc");
            BankAccountScreenLabels.Add("SQM_SEQUENCEID", "Redemption Sequence");

            return BankAccountScreenLabels;
        }

        /// <summary>
        /// Labels of Grid columns of nominee account
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> FillNomineeLabel()
        {
            // Fresh map stored in NomineeAccountScreenLabels and returned; keys are used exactly
            // as written, so a grid column is captioned only if its name matches a key character
            // for character.
            NomineeAccountScreenLabels = new Dictionary<string, string>();

            NomineeAccountScreenLabels.Add("ANM_NOMINEECODE", "Nominee Code");
            NomineeAccountScreenLabels.Add("ANM_CUS_CODE", "Customer Code");
            NomineeAccountScreenLabels.Add("ACC_ACCCODE", "Acc Code");
            NomineeAccountScreenLabels.Add("ANM_FIRSTNAME", "First Name");
            NomineeAccountScreenLabels.Add("ANM_SECONDNAME", "Second Name");
            NomineeAccountScreenLabels.Add("ANM_THIRDNAME", "Third Name");
            NomineeAccountScreenLabels.Add("ANM_FOURTHNAME", "Fourth Name");
            NomineeAccountScreenLabels.Add("ANM_RELATIONCODE", "Relation");
            NomineeAccountScreenLabels.Add("ANM_SHAREPERCENT", "Share Percent");
            NomineeAccountScreenLabels.Add("ANM_NOTES", "Notes");
            NomineeAccountScreenLabels.Add("ANM_STATUS", "Status");
            NomineeAccountScreenLabels.Add("ANM_CREATEDON", "Created On");
            NomineeAccountScreenLabels.Add("ANM_CREATEDBY", "Created By");
            NomineeAccountScreenLabels.Add("ANM_MODIFIEDON", "Modified On");
            NomineeAccountScreenLabels.Add("ANM_MODIFIEDBY", "Modified By");

            NomineeAccountScreenLabels.Add("ANM_CNICFAMILYNO", "Cnic familyNo");
            NomineeAccountScreenLabels.Add("ANM_CNIC", "Cnic");
            NomineeAccountScreenLabels.Add("ANM_CNICISSUEDATE", "Cnic IssueDate");
            NomineeAccountScreenLabels.Add("ANM_CNICEXPIRYDATE", "Cnic ExpiryDate");
            NomineeAccountScreenLabels.Add("AMM_PASSPORTTYPE", "Passport Type");
            NomineeAccountScreenLabels.Add("ANM_PASSPORTNO", "Passport No");
            NomineeAccountScreenLabels.Add("ANM_PASSPORTISSUEDATE", "Passport Issue Date");
            NomineeAccountScreenLabels.Add("ANM_PASSPORTEXPIRYDATE", "Passport Expiry Date");
            NomineeAccountScreenLabels.Add("ANM_RELIGION", "Religion");
            NomineeAccountScreenLabels.Add("ANM_IDENTIFICATIONDOCUMENT", "Ident Doc");
            NomineeAccountScreenLabels.Add("ANM_IDENTIFICATINNO", "Ident No");
            NomineeAccountScreenLabels.Add("ANM_DOB", "Date of Birthday");
            NomineeAccountScreenLabels.Add("ANM_VERSION", "Ver");
            return NomineeAccountScreenLabels;
        }
        /// <summary>
        /// Labels of Grid columns of Account
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> FillAccountLabel()
        {
            // The caption for ACC_TITLE must stay "Account Title", because Account_MandatoryField
            // refers to the caption text rather than the column name.
            AccountScreenlabels = new Dictionary<string, string>();
            AccountScreenlabels.Add("ACC_FORMNO", "Form No");
            AccountScreenlabels.Add("ACC_TITLE", "Account Title");
            AccountScreenlabels.Add("ACC_COMMENTS", "Comments");

            AccountScreenlabels.Add("ACG_GROUPID", "Group");
            AccountScreenlabels.Add("CUS_FAMILYCODE", "Family");
            AccountScreenlabels.Add("ACC_DISTRIBUTORCODE", "Distributor");
            AccountScreenlabels.Add("ACC_DISTRIBUTORBRANCHCODE", "Branch");
            AccountScreenlabels.Add("ACC_CAREOF", "Care of / Guardian");
            AccountScreenlabels.Add("ACC_ISISLAMICACCOUNT", "Islamic");
            AccountScreenlabels.Add("ACC_PURPOSE", "Purpose");
            AccountScreenlabels.Add("ACC_ANNIVERSARYDATE", "Anniversary Date");
            AccountScreenlabels.Add("ACC_DEBITCARDISSUEDATE", "Debit Card IssueDate");
            AccountScreenlabels.Add("ACC_DEBITCARDEXPIRYDATE", "Debit Card ExpiryDate");
            AccountScreenlabels.Add("ACC_ATMLIMIT", "Limit");
            AccountScreenlabels.Add("CUS_CODE", "Investor");

            AccountScreenlabels.Add("ACC_OPERATINGINSTRUCTIONCODE", "Operating Inst.");
            AccountScreenlabels.Add("ACC_STATEMENTFREQUENCY", "A/C Statement Freq.");
            AccountScreenlabels.Add("ACC_RELATIONSHIPTYPE", "RelationShip Type");
            AccountScreenlabels.Add("ACC_RELATIONSHIPPERSONNAME", "Person Name");
            AccountScreenlabels.Add("ACC_PAYMENTTYPE", "Payment Type");

            AccountScreenlabels.Add("ACC_GENDER", "Gender");
            AccountScreenlabels.Add("ACC_NTNNO", "NTN No");
            AccountScreenlabels.Add("ACC_DOB", "DOB");
            AccountScreenlabels.Add("ACC_RETIREMENTDATE", "Retirement Date");
            AccountScreenlabels.Add("ACC_OPENINGDATE", "Opening Date");

            AccountScreenlabels.Add("ACC_DECEASEDDATE", "Deceased Date");

            AccountScreenlabels.Add("ACC_CGTSTATUS", "CGT Status");
            AccountScreenlabels.Add("ACC_CGTTODATE", "CGT To");
            AccountScreenlabels.Add("ACC_CGTFROMDATE", "CGT From");
            AccountScreenlabels.Add("ACC_BUSINESSCATEGORY", "Tax Category");

            AccountScreenlabels.Add("ACC_INCORPORATIONNO", "InCorporation No");

            AccountScreenlabels.Add("ACC_CNIC", "CNIC");
            AccountScreenlabels.Add("ACC_CNICISSUEDATE", "CNIC IssueDate");
            AccountScreenlabels.Add("ACC_CNICEXPIRYDATE", "CNIC ExpiryDate");
            AccountScreenlabels.Add("ACC_CNICFAMILYNO", "Family ID");

            AccountScreenlabels.Add("ACC_OLDCNIC", "OLD CNIC");
            AccountScreenlabels.Add("ACC_OLDCNICISSUEDATE", "Old Cnic IssueDate");
            AccountScreenlabels.Add("ACC_OLDCNICEXPIRYDATE", "Old Cnic ExpiryDate");

            AccountScreenlabels.Add("ACC_REOPENDATE", "Reopen Date");
            AccountScreenlabels.Add("ACC_SUSPENDEDFROM", "Suspended From");
            AccountScreenlabels.Add("ACC_SUSPENDEDTO", "Suspended To");
            AccountScreenlabels.Add("AGT_AGENTCODE", "Agent Code");

            AccountScreenlabels.Add("ACC_SB", "SB Category");
            AccountScreenlabels.Add("ACC_SEC", "SEC Category");
            AccountScreenlabels.Add("ACC_MANAGEMENTCOMPANY", "AMC");
            AccountScreenlabels.Add("AGT_RELATIONSHIPMANAGERCODE", "Relationship Mgr");
            AccountScreenlabels.Add("ACC_CONTACTADDRESS", "Contact Address");
            AccountScreenlabels.Add("ACC_RELIGION", "Religion");
            AccountScreenlabels.Add("ACC_SALRAYSLAB", "Salary Slab");
            AccountScreenlabels.Add("ACC_RISKLEVEL", "Risk Level");
            AccountScreenlabels.Add("ACC_PERMANENTADDRESS", "Permanent Address");
            AccountScreenlabels.Add("ACC_ZAKATSTATUS", "Zakat Status ");
            AccountScreenlabels.Add("ACC_ZAKATFROMDATE", "Zakat From ");
            AccountScreenlabels.Add("ACC_ZAKATTODATE", "Zakat To ");
            AccountScreenlabels.Add("ACC_TAXSTATUS", "TAX Status");
            AccountScreenlabels.Add("ACC_TAXFROMDATE", "TAX From ");
            AccountScreenlabels.Add("ACC_TAXTODATE", "TAX To ");
            AccountScreenlabels.Add("ACC_PASSPORTTYPE", "Passport Type");
            AccountScreenlabels.Add("ACC_PASSPORTNO", "Passport No");
            AccountScreenlabels.Add("ACC_EMPLOYERCODE", "Employer Code");
            AccountScreenlabels.Add("ACC_EMPLOYMENTTYPE", "Employment Type");
            AccountScreenlabels.Add("ACC_OCCUPATION", "Occupation");
            AccountScreenlabels.Add("ACC_REPORTINGCURRENCY", "Reporting Currency");
            AccountScreenlabels.Add("ACC_NATIONALITY", "Nationality");
            AccountScreenlabels.Add("ACC_PLACEOFBIRTH", "Place of Birth");
            AccountScreenlabels.Add("ACC_CONFIDENTIALITYLEVEL", "Confidentiality  Level");
            AccountScreenlabels.Add("ACC_ISONLINE", "IsOnline");
            AccountScreenlabels.Add("ACC_PINCODE", "PIN Code");
            AccountScreenlabels.Add("ACC_SHORTNOTE", "Short Note");
            AccountScreenlabels.Add("ACC_VERSION", "Ver");
            AccountScreenlabels.Add("ACC_TAXFILER", "Tax Filer");
            AccountScreenlabels.Add("ACC_FBR", "FBR");


            return AccountScreenlabels;
        }
        /// <summary>
        /// Labels of Grid columns of Pension Account
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> FillPensionAccountLabel()
        {

            // The "Pension CNIC" caption is referenced by PensionAccount_MandatoryField, so
            // renaming it here breaks that link.
            PensionAccountScreenlabels = new Dictionary<string, string>();
            PensionAccountScreenlabels.Add("ACP_FUNDMANAGERCODE", "Fund Manager Code");
            PensionAccountScreenlabels.Add("ACP_FUNDTYPE", "Pension Fund Type");
            PensionAccountScreenlabels.Add("ACC_EMPCONTRIBUTIONPERCENT", "Employer Contribution Percent");
            PensionAccountScreenlabels.Add("ACC_EMPLOYEECONTRIBUTIONPERCENT", "Employee Contribution Percent");
            PensionAccountScreenlabels.Add("ACC_EMPCONTRIBUTIONAMOUNT", "Employer Contribution Amount");
            PensionAccountScreenlabels.Add("ACC_EMPLOYEECONTRIBUTIONAMOUNT", "Employee Contribution Amount");
            PensionAccountScreenlabels.Add("ACP_CNIC", "Pension CNIC");
            PensionAccountScreenlabels.Add("ACC_DOB", "Date of Birth");
            return PensionAccountScreenlabels;
        }

        /// <summary>
        /// Labels of Grid columns of Product General
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> FillProductGeneralLabel()
        {
            // The same column name can carry a different caption in each map: PRD_PRODUCTCODE is
            // "Code" here, "Prd Code" for unit types and "Prod Code" for unit classes and bank
            // accounts.
            ProductGeneralScreenLabels = new Dictionary<string, string>();

            ProductGeneralScreenLabels.Add("PRD_PRODUCTCODE", "Code");
            ProductGeneralScreenLabels.Add("PRD_NAME", "Name");
            ProductGeneralScreenLabels.Add("PRD_SHORTNAME", "ShortName");
            ProductGeneralScreenLabels.Add("PRD_SYMBOL", "Symbol");
            ProductGeneralScreenLabels.Add("PRD_ALTERNATENAME", "AlternateName");
            ProductGeneralScreenLabels.Add("PRD_STATUS", "Status");
            ProductGeneralScreenLabels.Add("PRD_ENTITYTYPE", "EntityType");
            ProductGeneralScreenLabels.Add("PRD_CREATIONDATE", "CreationDate");
            ProductGeneralScreenLabels.Add("PRD_LAUNCHEDON", "Launched On");
            ProductGeneralScreenLabels.Add("PRD_IPOSTARTDATE", "IPO StartDate");
            ProductGeneralScreenLabels.Add("PRD_IPOFINISHDATE", "IpoFinishDate");
            ProductGeneralScreenLabels.Add("PRD_IPOISCLOSED", "IpoIsClosed");
            ProductGeneralScreenLabels.Add("PRD_IPOVALUE", "IpoValue");
            ProductGeneralScreenLabels.Add("PRD_MATURITYDATE", "MaturityDate");
            ProductGeneralScreenLabels.Add("PRD_CEASEDON", "CeasedOn");
            ProductGeneralScreenLabels.Add("PRD_INITIALOFFERPRICE", "InitialOfferPrice");
            ProductGeneralScreenLabels.Add("PRD_ISISLAMIC", "IsIslamic");
            ProductGeneralScreenLabels.Add("PRD_ZAKATEXEMPTED", "ZakatExempted");
            ProductGeneralScreenLabels.Add("PRD_ZAKATEXEMPTEDFROM", "ZakatExempted From");
            ProductGeneralScreenLabels.Add("PRD_ZAKATEXEMPTEDTO", "ZakatExempted To");
            ProductGeneralScreenLabels.Add("PRD_TAXEXEMPTED", "taxExempted");
            ProductGeneralScreenLabels.Add("PRD_TAXEXEMPTEDFROM", "TaxExempted From");
            ProductGeneralScreenLabels.Add("PRD_TAXEXEMPTEDTO", "TaxExempted To");
            ProductGeneralScreenLabels.Add("PRD_CERTIFICATEALLOWED", "CertificateAllowed");
            ProductGeneralScreenLabels.Add("PRD_PLEDGEALLOWED", "PledgeAllowed");
            ProductGeneralScreenLabels.Add("PRD_LIENALLOWED", "LienAllowed");
            ProductGeneralScreenLabels.Add("PRD_SCRIPBASEDALLOWED", "ScripBaseAllowed");
            ProductGeneralScreenLabels.Add("PRD_ONLINETRXALLOWED", "Online Trx Allowed");
            ProductGeneralScreenLabels.Add("PRD_AUTOREDEMPTIONALLOWED", "Auto Redemption Allowed");
            ProductGeneralScreenLabels.Add("PRD_AUTOCONVERSIONALLOWED", "Auto Conv Allowed");
            ProductGeneralScreenLabels.Add("PRD_LIFESPAN", "LifeSpan");
            ProductGeneralScreenLabels.Add("PRD_BASECURRENCY", "BaseCurrency");
            ProductGeneralScreenLabels.Add("PRD_INSURANCESCHEMEID", "Insurance SchemeID");
            ProductGeneralScreenLabels.Add("PRD_INVESTMENTOBJECTIVE", "Investment Objective");
            ProductGeneralScreenLabels.Add("PRD_MANAGEMENTCOMPANY", "Management Company");


            ProductGeneralScreenLabels.Add("PRD_TRUSTEECODE", "Trustee Code");


            ProductGeneralScreenLabels.Add("PRD_REGISTRARCODE", "Registrar code");
            ProductGeneralScreenLabels.Add("PRD_LEGALADVISORCODE", "Legal Advisor Code");
            ProductGeneralScreenLabels.Add("PRD_AUDITORCODE", "AuditorCode");
            ProductGeneralScreenLabels.Add("PRD_AUDITORAPPOINTMENTFROM", "AudAppointmentForm");
            ProductGeneralScreenLabels.Add("PRD_AUDITORAPPOINTMENTTO", "AudAppointmentTo");
            ProductGeneralScreenLabels.Add("PRD_ISVERIFIED", "Is Verified");
            ProductGeneralScreenLabels.Add("PRD_REVIEWNOTE", "Review Note");
            ProductGeneralScreenLabels.Add("PRD_VERSION", "Ver");
            ProductGeneralScreenLabels.Add("PRD_CREATEDBY", "CreatedBy");
            ProductGeneralScreenLabels.Add("PRD_CREATEDON", "CreatedOn");
            ProductGeneralScreenLabels.Add("PRD_MODIFIEDBY", "ModifiedBy");
            ProductGeneralScreenLabels.Add("PRD_MODIFIEDON", "ModifiedOn");

            ProductGeneralScreenLabels.Add("PRD_MAXLOADPERCENTAGE", "MaxLoadper");
            ProductGeneralScreenLabels.Add("PRD_AUDITORCONTANCTPERSON", "CntctPerson");
            ProductGeneralScreenLabels.Add("PRD_AUDITORCONTANCTDETAILS", "AudcntctDetails");
            ProductGeneralScreenLabels.Add("PRD_TRUSTEECONTANCTPERSON", "TrusteeContctPerson");
            ProductGeneralScreenLabels.Add("PRD_TRUSTEECONTANCTDETAILS", "TrusteeContactDetails");
            ProductGeneralScreenLabels.Add("PRD_ADVISORCONTANCTPERSON", "AdvisorCntctperson");
            ProductGeneralScreenLabels.Add("PRD_ADVISORCONTANCTDETAILS", "AdvisorCntctDetails");
            ProductGeneralScreenLabels.Add("PRD_REGISTRARCONTANCTPERSON", "RegistrarCntctperson");
            ProductGeneralScreenLabels.Add("PRD_REGISTRARCONTANCTDETAILS", "RegistrarCntctDetails");
            return ProductGeneralScreenLabels;
        }
        /// <summary>
        /// Labels of Grid columns of Product Unit Type
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> FillProductUnitType()
        {
            // Fresh dictionary assigned to ProductUnitTypeScreenLabels and returned, replacing
            // whatever an earlier call stored.
            ProductUnitTypeScreenLabels = new Dictionary<string, string>();

            ProductUnitTypeScreenLabels.Add("PRD_PRODUCTCODE", "Prd Code");
            ProductUnitTypeScreenLabels.Add("PUT_TYPENAME", "TypeName");
            ProductUnitTypeScreenLabels.Add("PUT_MININVESTMENTAMOUNT", "Min Invest Amount");
            ProductUnitTypeScreenLabels.Add("PUT_MINREINVESTMENTAMOUNT", "Min Reinvest Amount");
            ProductUnitTypeScreenLabels.Add("PUT_MINBALANCEREQUIRED", "Min Bal Required");
            ProductUnitTypeScreenLabels.Add("PUT_DESCRIPTION", "Desc");
            ProductUnitTypeScreenLabels.Add("PUT_ISDIVIDENDALLOWED", "Is Dividend Allowed");
            ProductUnitTypeScreenLabels.Add("PUT_ISBONUSALLOWED", "Is Bonus Allowed");
            ProductUnitTypeScreenLabels.Add("PUT_DIVIDENDENCASHMENTTABLE", "Dividend Encash Table");
            ProductUnitTypeScreenLabels.Add("PUT_BONUSENCASHMENTTABLE", "Bonus Encash Table");
            ProductUnitTypeScreenLabels.Add("PUT_VERSION", "Ver");

            ProductUnitTypeScreenLabels.Add("PUT_CREATEDBY", "Created By");


            ProductUnitTypeScreenLabels.Add("PUT_CREATEDON", "Created On");
            ProductUnitTypeScreenLabels.Add("PUT_MODIFIEDBY", "Modified By");
            ProductUnitTypeScreenLabels.Add("PUT_MODIFIEDON", "Modified On");
            ProductUnitTypeScreenLabels.Add("PUT_STATUS", "Status");

            ProductUnitTypeScreenLabels.Add("PUT_MINTHRESHOLDAMOUNT", "Min Threshold Amount");
            ProductUnitTypeScreenLabels.Add("PUT_REDEEMLOADTYPE", "Redem Load Type");

            return ProductUnitTypeScreenLabels;
        }
        /// <summary>
        /// Labels of Grid columns of Product Unit Class
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> FillUnitClassLabels()
        {
            // Fresh dictionary assigned to ProductUnitClassScreenLabels and returned; TSTAMP is
            // included, so a grid bound to the timestamp column gets a caption too.
            ProductUnitClassScreenLabels = new Dictionary<string, string>();

            ProductUnitClassScreenLabels.Add("PRD_PRODUCTCODE", "Prod Code");
            ProductUnitClassScreenLabels.Add("PUC_CLASSCODE", "Class Code");
            ProductUnitClassScreenLabels.Add("PUC_CLASSNAME", "Class Name");
            ProductUnitClassScreenLabels.Add("PUC_EFFECTIVEDATEFROM", "Effective From");
            ProductUnitClassScreenLabels.Add("PUC_EFFECTIVEDATETO", "Effective To");
            ProductUnitClassScreenLabels.Add("PUC_CANNOTREDEEMUNTILL", "Cant Redem Until");
            ProductUnitClassScreenLabels.Add("PUC_DESCRIPTION", "Desc");
            ProductUnitClassScreenLabels.Add("PUC_VERSION", "Ver");
            
            ProductUnitClassScreenLabels.Add("PUC_CREATEDBY", "Created By");
            ProductUnitClassScreenLabels.Add("PUC_CREATEDON", "Created On");
            ProductUnitClassScreenLabels.Add("PUC_MODIFIEDBY", "Modified By");
            ProductUnitClassScreenLabels.Add("PUC_MODIFIEDON", "Modified On");
            ProductUnitClassScreenLabels.Add("PUC_DIGITALCERTIFICATE", "Dig cer");
            ProductUnitClassScreenLabels.Add("TSTAMP", "Tstamp");

            ProductUnitClassScreenLabels.Add("PUC_RETAINPERCENTAGE", "Reatain Per");

            return ProductUnitClassScreenLabels;
        }
        /// <summary>
        /// Labels of Grid columns of Product Fund Class
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> FillFundClassTypeLabels()
        {
            // Fresh dictionary assigned to ProductFundClassTypeScreenLabels and returned,
            // following the same pattern as the other label builders.
            ProductFundClassTypeScreenLabels = new Dictionary<string, string>();

            ProductFundClassTypeScreenLabels.Add("PRD_PRODUCTCODE", "Prod Code");
            ProductFundClassTypeScreenLabels.Add("PUC_CLASSCODE", "Class Code");
            ProductFundClassTypeScreenLabels.Add("PUT_TYPENAME", "Type Name");
            ProductFundClassTypeScreenLabels.Add("PCT_NAME", "Name");
            ProductFundClassTypeScreenLabels.Add("PCT_ISINCOME", "Is Income");
            ProductFundClassTypeScreenLabels.Add("PCT_FREQUENCY", "Freq");
            ProductFundClassTypeScreenLabels.Add("PCT_FREQUENCYVALUE", "Freq Val");
            ProductFundClassTypeScreenLabels.Add("PCT_ISSAVING", "Is Saving");
            ProductFundClassTypeScreenLabels.Add("PCT_REBATEONMANAGEMENTFEE", "Managemenet Fee");
            ProductFundClassTypeScreenLabels.Add("PCT_STATUS", "Status");
            ProductFundClassTypeScreenLabels.Add("PCT_VERSION", "Version");
            ProductFundClassTypeScreenLabels.Add("PCT_CREATEDBY", "Created By");
            ProductFundClassTypeScreenLabels.Add("PCT_CREATEDON", "Created On");
            ProductFundClassTypeScreenLabels.Add("PCT_MODIFIEDBY", "Modified By");
            ProductFundClassTypeScreenLabels.Add("PCT_MODIFIEDON", "Modified On");
            ProductFundClassTypeScreenLabels.Add("PCT_DIGITALCERTIFICATE", "Dig Cer");
            ProductFundClassTypeScreenLabels.Add("TSTAMP", "Tstamp");
            ProductFundClassTypeScreenLabels.Add("PCT_SAVINGFREQUENCY", "Sav Freq");
            ProductFundClassTypeScreenLabels.Add("PCT_SAVINGFREQUENCYVALUE", "Sav Freq Value");
            ProductFundClassTypeScreenLabels.Add("PCT_ZAKATAPPLICABLETYPE", "Zakat App Type");
            ProductFundClassTypeScreenLabels.Add("PCT_RETENSIONPERCENTAGE", "Retension per");
            ProductFundClassTypeScreenLabels.Add("PCT_DISBURSEMENTPERCENTAGE", "Disursment Per");
            ProductFundClassTypeScreenLabels.Add("PCT_LASTINCOMEDATE", "Last Income Date");
            ProductFundClassTypeScreenLabels.Add("PCT_NEXTINCOMEDATE", "Next Income Date");
            ProductFundClassTypeScreenLabels.Add("PCT_INCOMEMETHOD", "Income Method");
            ProductFundClassTypeScreenLabels.Add("PCT_INCOMEMONTHDAYIN", "Income Method DayIn");
            ProductFundClassTypeScreenLabels.Add("PCT_INCOMEMONTHDAYOUT", "Income Method DayOut");
            return ProductFundClassTypeScreenLabels;
        }
       
        /// <summary>
        /// Maps a three-letter month abbreviation, in any letter case because of ToLower, to 1
        /// through 12. Any other text, including a full name such as "January", gives 0, and a null
        /// argument throws NullReferenceException.
        /// </summary>
        public static int getMonthNo(string mname)
        {
            int no = 0;
            switch (mname.ToLower())
            {
                case "jan":
                    no = 1;
                    break;

                case "feb":
                    no = 2;
                    break;

                case "mar":
                    no = 3;
                    break;
                case "apr":
                    no = 4;
                    break;

                case "may":
                    no = 5;
                    break;

                case "jun":
                    no = 6;
                    break;
                case "jul":
                    no = 7;
                    break;
                case "aug":
                    no = 8;
                    break;
                case "sep":
                    no = 9;
                    break;
                case "oct":
                    no = 10;
                    break;
                case "nov":
                    no = 11;
                    break;
                case "dec":
                    no = 12;
                    break;


            }


            return no;

        }
        /// <summary>
        /// Holiday Function returns True or False for the given Date.It is requiredd to add Holiday in Day craetion batch
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static bool HolidayValidation(DateTime dt)
        {

            // AppSettings "DayName" is a comma-separated list of weekly off days compared with
            // DayOfWeek.ToString(), so entries must be English day names in exact casing with no
            // spaces, e.g. "Saturday,Sunday". A missing key makes Split throw
            // NullReferenceException.
            string day_name = System.Configuration.ConfigurationManager.AppSettings["DayName"];

            string[] dofhd = day_name.Split(',');


            foreach (string day in dofhd)
            {
                if (dt.DayOfWeek.ToString() == day.ToString())
                {
                    // A weekly off day returns false before the fixed-date list is read; true from
                    // this method means a working day.
                    return false;
                }
            }
            // "HolidayDates" lists yearly holidays, each a two-digit day followed by a month
            // abbreviation, e.g. "01jan,25dec". No year is stored, so each date repeats every
            // year.
            string hd_date = System.Configuration.ConfigurationManager.AppSettings["HolidayDates"];

            string[] dhd = hd_date.Split(',');

            for (int i = 0; i < dhd.Length; i++)
            {
                // Example: "25dec" splits into day "25" and month "dec", which getMonthNo turns
                // into 12, so 25 December of any year returns false. An entry shorter than two
                // characters makes Substring throw, and an unknown month gives 0, which never
                // matches.
                string day = dhd[i].Substring(0, 2);
                string month = dhd[i].Substring(2);
                if ((dt.Day == int.Parse(day) && dt.Month == getMonthNo(month)))
                {
                    return false;
                }

            }
            return true;
        }
        /// <summary>
        /// Labels of Grid columns of Product Bank Account
        /// 
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> FillProductAccountLabels()
        {
            // Fresh dictionary assigned to ProductBankAccountLabels and returned; earlier
            // references keep the old instance.
            ProductBankAccountLabels = new Dictionary<string, string>();

            ProductBankAccountLabels.Add("PRD_PRODUCTCODE", "Prod Code");
            ProductBankAccountLabels.Add("BNK_ID", "Bank Id");
            ProductBankAccountLabels.Add("BBR_ID", "ID");
            ProductBankAccountLabels.Add("FAC_ACCOUNTNO", "Acc No");
            ProductBankAccountLabels.Add("FAC_ACCOUNTTITLE", "Acc Title");
            ProductBankAccountLabels.Add("FAC_DESCRIPTION", "Desc");
            ProductBankAccountLabels.Add("FAC_ISDEFAULT", "IsDefault");
            ProductBankAccountLabels.Add("FAC_STATUS", "Status");
            ProductBankAccountLabels.Add("FAC_VERSION", "Ver");
            ProductBankAccountLabels.Add("FAC_CREATEDON", "Created On");
            ProductBankAccountLabels.Add("FAC_CREATEDBY", "Created By");
            ProductBankAccountLabels.Add("FAC_MODIFIEDBY", "Modified By");
            ProductBankAccountLabels.Add("FAC_MODIFIEDON", "Modified On");
            ProductBankAccountLabels.Add("FAC_DIGITALCERTIFICATE", "Dig Cer");
            return ProductBankAccountLabels;
        }
        /// <summary>
        /// Labels of Grid columns of Commission Rule lLABELS
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> FillcommRuleLabels()
        {
            // Fresh dictionary assigned to ProductCommRuleLabels and returned, replacing rather
            // than clearing the previous map.
            ProductCommRuleLabels = new Dictionary<string, string>();

            ProductCommRuleLabels.Add("TXT_TRANSACTIONTYPEID", "Trans Id");
            ProductCommRuleLabels.Add("PRD_PRODUCTCODE", "Prod Code");
            ProductCommRuleLabels.Add("PUC_CLASSCODE", "Class Code");
            ProductCommRuleLabels.Add("PUT_TYPENAME", "Type Name");
            ProductCommRuleLabels.Add("PCM_RULE", "Rule");
            ProductCommRuleLabels.Add("PCM_USESLAB", "Use Slab");
            ProductCommRuleLabels.Add("PCM_LAODPERCENT", "Load Per");
            ProductCommRuleLabels.Add("PCM_RULEEFFECTIVETO", "Rule EffTo");
            ProductCommRuleLabels.Add("PCM_RULEEFFECTIVEFROM", "Rule EffFrom");
            ProductCommRuleLabels.Add("PCM_STATUS", "Status");
            ProductCommRuleLabels.Add("PCM_VERSION", "Ver");
            ProductCommRuleLabels.Add("PCM_DIGITALCERTIFICATE", "Dig Cer");
            ProductCommRuleLabels.Add("TSTAMP", "Tstamp");
            ProductCommRuleLabels.Add("PCM_DESCRIPTION", "Desc");
            ProductCommRuleLabels.Add("PCM_CREATEDBY", "Created By");
            ProductCommRuleLabels.Add("PCM_CREATEDON", "Created On");
            ProductCommRuleLabels.Add("PCM_MODIFIEDBY", "Modified By");
            ProductCommRuleLabels.Add("PCM_MODIFIEDON", "Modified On");
            ProductCommRuleLabels.Add("PLM_LOADTYPE", "Load Type");
            ProductCommRuleLabels.Add("PCM_RULETITLE", "Rule Title");
            ProductCommRuleLabels.Add("PAT_TABLEID", "Table Id");
            ProductCommRuleLabels.Add("PCM_RULEID", "Rule Id");

            return ProductCommRuleLabels;
        }
        #endregion

        /// <summary>
        /// Function to create an empty Data Table with the schema of the given objects
        /// </summary>
        /// <param name="_list">List of objects</param>
        /// <param name="_tableName">NAme of the Temp table being Created</param>
        /// <returns></returns>
        public static DataTable LINQToDataTableSchema<T>(IEnumerable<T> _list, string _tableName)
        {
            DataTable dtReturn = new DataTable();
            dtReturn.TableName = _tableName;

            // column names 
            PropertyInfo[] oProps = null;

            // A null sequence returns the named table with no columns, and so does an empty one.
            if (_list == null) return dtReturn;


            // Every element is visited, but only the first builds columns. The result has that
            // element's schema and never contains rows, so it can serve as an empty template for
            // later inserts.
            foreach (T rec in _list)
            {
                // Use reflection to get property names, to create table, Only first time, others will follow 
                if (oProps == null)
                {
                    oProps = rec.GetType().GetProperties();
                    foreach (PropertyInfo pi in oProps)
                    {
                        Type colType = pi.PropertyType;

                        if (
                            (colType.IsGenericType) &&
                            (colType.GetGenericTypeDefinition() == typeof(Nullable<>))
                        )
                        {
                            // Nullable<T> is unwrapped to T because DataColumn does not accept a
                            // nullable type.
                            colType = colType.GetGenericArguments()[0];
                        }
 
                        dtReturn.Columns.Add(new DataColumn(pi.Name, colType));
                    }
                }
            }

            return dtReturn;
        }

        /// <summary>
        /// Function to get a SHORT length string of a given string.
        /// E.g. if a 20 character string is given with 5 lenght then method will return the string with its first 5 chracters.
        /// </summary>
        /// <param name="note">String</param>
        /// <param name="RequiredLength">Integer</param>
        /// <returns>String</returns>
        public static string GetShortString(string note, int RequiredLength)
        {
            // Example: ("abcdef", 3) returns "abc" and ("ab", 3) returns "ab". A length equal to
            // RequiredLength goes to Substring, which returns the whole string. A null note or a
            // negative RequiredLength throws.
            if (note.Length < RequiredLength)
            {
                return note;
            }
            else
            {
                return note.Substring(0, RequiredLength);
            }
        }

        /// <summary>
        /// Function to read a CSV file and parse it into Datatable
        /// </summary>
        /// <param name="path">Path of the CSV file</param>
        /// <returns></returns>
        public static DataTable ParseCsvFile(string path)
        {
            string inputString = "";
            // A missing file is not an error: the empty string is parsed instead, giving a table
            // whose only column is NoData.
            if (File.Exists(path))
            {
                // The whole file is read into memory at once; StreamReader detects the encoding
                // from a byte-order mark and otherwise reads UTF-8.
                StreamReader reader = new StreamReader(path);
                inputString = reader.ReadToEnd();
                reader.Close();
            }
            return ParseCsv(inputString);
        }

        /// <summary>
        /// Function to parse CSV into Datatable
        /// </summary>
        /// <param name="inputString"></param>
        /// <returns></returns>
         static DataTable ParseCsv(string inputString)
        {
            //Create the DataTable for our CSV Data.
            DataTable dt = new DataTable();

            // Each match is one field plus its terminator. The field is either an unquoted run
            // without quote, comma or line break, or a quoted run in which a doubled quote stands
            // for one quote. It is followed by a comma or by a row break, which is CRLF, LF or end
            // of input. Both alternatives use the group name "field", so ${field} yields whichever
            // one matched.
            Regex regexObj = new Regex("((?<field>[^\",\\r\\n]*)|\"(?<field>([^\"]|\"\")+)\")(,|(?<rowbreak>\\r\\n|\\n|$))");
            // al collects the fields of the row being read, and lal collects finished rows as
            // object arrays.
            ArrayList al = new ArrayList();
            ArrayList lal = new ArrayList();
            int colCount = 0;
            int maxColCount = 0;
            string rowbreak = "";
            string field = "";

          
            MatchCollection mc = regexObj.Matches(inputString);
            foreach (Match m in mc)
            {
                // The pattern can produce zero-length matches, for example at the very end of
                // input after a final newline. They are skipped before rowbreak is updated, so
                // they never add a row.
                if (m.Length == 0) continue;
                // Doubled quotes are collapsed here, after matching; the enclosing quotes lie
                // outside the captured group. Example: the quoted field "b""c" yields b"c.
                field = m.Result("${field}").Replace("\"\"", "\"");
                // At end of input the row-break group matches $ with zero width, so rowbreak stays
                // empty for the last field of an unterminated final line.
                rowbreak = m.Result("${rowbreak}");

                al.Add(field);
                colCount++;

                // A non-empty row break closes the row; maxColCount keeps the widest row seen, so
                // rows of different widths share one table.
                if (rowbreak.Length > 0)
                {
                    lal.Add(al.ToArray());
                    al = new ArrayList();
                    if (colCount > maxColCount) maxColCount = colCount;
                    colCount = 0;
                }
            }
            // Adds the final line when the input did not end with a line break. Example: for "a,b"
            // CRLF "1,2", the row [a,b] is closed inside the loop at the CRLF, while [1,2] is
            // added here.
            if (rowbreak.Length == 0)
            {
                lal.Add(al.ToArray());
                if (colCount > maxColCount) maxColCount = colCount;
            }

            //Create our columns.
            for (int i = 0; i < maxColCount; i++)
                dt.Columns.Add(string.Format("col{0:0}", i));

            //Convert our ArrayList into an array[] so we can have random access.
            Array larray = lal.ToArray();

            //For each array of fields in our larray, create a new DataRow w/ our table's schema
            for (int i = 0; i < larray.Length; i++)
            {
                // Columns were added by name only, so all of them are string columns named col0,
                // col1 and so on; a row shorter than maxColCount leaves its remaining cells
                // DBNull.
                DataRow dr = dt.NewRow();
                Array farray = (Array)larray.GetValue(i);
                for (int j = 0; j < farray.Length; j++)
                    dr[j] = farray.GetValue(j);

                dt.Rows.Add(dr);
            }
            // When no field was found, a single NoData column is added so the table always has at
            // least one column.
            if (dt.Columns.Count == 0) dt.Columns.Add("NoData");

            return dt;
        }

        /// <summary>
        /// Function to parse all types of object value into string
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string ParseValueIntoString<T>(T value)
        {
            // A null reference or an empty Nullable<T> returns the empty string; for a
            // non-nullable value type T this branch is never taken.
            if (value == null)
            {
                return "";
            }
            else
            {
                return value.ToString();
            }

        }

        /// <summary>
        /// Function convers a single object to Datatable
        /// </summary>
        /// <param name="TableObject">TableObject</param>
        /// <param name="TableName">TableName</param>
        /// <returns>DataTable</returns>
        public static DataTable ConvertToDataTable(object TableObject, string TableName)
        {
            DataTable dtReturn = new DataTable();
            dtReturn.TableName = TableName;

            // column names 
            PropertyInfo[] oProps = null;

            // A null object returns a named table with no columns. Otherwise the table gets one
            // column per public property of the runtime type and exactly one row.
            if (TableObject == null) return dtReturn;

            // Use reflection to get property names, to create table, Only first time, others will follow 

            oProps = TableObject.GetType().GetProperties();
            foreach (PropertyInfo pi in oProps)
            {
                Type colType = pi.PropertyType;

                if (
                    (colType.IsGenericType) &&
                    (colType.GetGenericTypeDefinition() == typeof(Nullable<>))
                )
                {
                    // Nullable<T> properties become columns of T, with DBNull marking a missing
                    // value in the row.
                    colType = colType.GetGenericArguments()[0];
                }

                dtReturn.Columns.Add(new DataColumn(pi.Name, colType));
            }

            DataRow dr = dtReturn.NewRow();
            foreach (PropertyInfo pi in oProps)
            {
                // A null value becomes DBNull; for non-null values GetValue runs twice, so a
                // getter with side effects runs twice.
                dr[pi.Name] = pi.GetValue(TableObject, null) == null ? DBNull.Value : pi.GetValue(TableObject, null);
            }
            dtReturn.Rows.Add(dr);

            return dtReturn;

        }
    
    /// <summary>
        /// function convers a Group of objects to Datatable
        /// Used to formet transaction insert SP parameters
        /// </summary>
        /// <param name="_TableObject">List Of objects</param>
        /// <param name="TableName">TablName</param>
        /// <returns>DataTable</returns>
        public static DataTable ConvertObjectArrayToDataTable(object[] _TableObject, string TableName)
        {
            DataTable dtReturn = new DataTable();
            dtReturn.TableName = TableName;
            // firstTime lets the first element define the columns. Later elements are written
            // through their own PropertyInfo arrays by name, so they need the same property names
            // and compatible types, or the cell assignment throws.
            bool firstTime = true;

            // column names 
            foreach (object TableObject in _TableObject)
            {


                PropertyInfo[] oProps = null;

                // A null element ends the conversion early and returns only the rows added before
                // it; a null array throws at the foreach.
                if (TableObject == null) return dtReturn;

                oProps = TableObject.GetType().GetProperties();
                if (firstTime)
                {
                    foreach (PropertyInfo pi in oProps)
                    {
                        Type colType = pi.PropertyType;

                        if (
                            (colType.IsGenericType) &&
                            (colType.GetGenericTypeDefinition() == typeof(Nullable<>))
                        )
                        {
                            colType = colType.GetGenericArguments()[0];
                        }

                        dtReturn.Columns.Add(new DataColumn(pi.Name, colType));
                    }
                    firstTime = false;
                }
                DataRow dr = dtReturn.NewRow();
                foreach (PropertyInfo pi in oProps)
                {
                    // Null property values are stored as DBNull, matching the other
                    // object-to-table converters.
                    dr[pi.Name] = pi.GetValue(TableObject, null) == null ? DBNull.Value : pi.GetValue(TableObject, null);
                }
                dtReturn.Rows.Add(dr);
            }

            return dtReturn;

        }
        /// <summary>
        /// function to convert a single object to a new object of same type
        /// </summary>
        /// <param name="objClone">Object: Contains values</param>
        /// <returns>Object</returns>
        public static object CloneObject(object objClone)
        {
            PropertyInfo[] oProps = null;

            // Creates a new instance of the same runtime type, which needs a public parameterless
            // constructor, and copies each non-null property value across. The copy is shallow:
            // reference-typed values are shared with the source, not duplicated.
            object NewobjClone = Activator.CreateInstance(objClone.GetType());
            oProps = objClone.GetType().GetProperties();
            // NewProps is read from the same type as oProps, so index count points to the matching
            // property in both arrays. Null values are skipped and leave the constructor's
            // default, and a read-only property makes SetValue throw.
            PropertyInfo[] NewProps = NewobjClone.GetType().GetProperties();
            int count = 0;
            foreach (PropertyInfo pi in oProps)
            {

                if (pi.GetValue(objClone, null) != null)
                    NewProps[count].SetValue(NewobjClone, pi.GetValue(objClone, null), null);
                count++;
            }

            return NewobjClone;
        }

        /// <summary>
        /// function to convert a data table to an object based on column names
        /// </summary>
        /// <param name="dtObject">Datatable: Containing Single record</param>
        /// <param name="_object">Object: of any generic type</param>
        /// <returns>Object</returns>
        public static object ConvertDataTableToObject(DataTable dtObject, object _object)
        {
            // An empty table returns null; otherwise only the first row is used and further rows
            // are ignored.
            if (dtObject.Rows.Count < 1) return null;

            DataRow dr = dtObject.Rows[0];
            PropertyInfo[] oProps = null;

            // _object is filled in place and the same reference is returned. Properties without a
            // same-named column, or with a DBNull cell, keep their current values instead of being
            // reset.
            oProps = _object.GetType().GetProperties();
            foreach (PropertyInfo pi in oProps)
            {
                if (dr.Table.Columns.Contains(pi.Name))
                    if (!dr[pi.Name].GetType().Name.Equals("DBNull"))
                        pi.SetValue(_object, dr[pi.Name], null);
            }
            return _object;
        }


        /// <summary>
        /// function to convert a data table to an object based on column names
        /// </summary>
        /// <param name="dtObject">Datatable: Containing Single record</param>
        /// <param name="_object">Object: of any generic type</param>
        /// <returns>Object</returns>
        public static object ConvertDataRowToObject(DataRow dtObject, object _object)
        {
            // A null row returns null without touching _object. The row must belong to a table,
            // since its columns are looked up through dr.Table.
            if (dtObject == null) return null;

            DataRow dr = dtObject;
            PropertyInfo[] oProps = null;

            oProps = _object.GetType().GetProperties();
            foreach (PropertyInfo pi in oProps)
            {
                // Same pairing rule as the table version: an exact name match fills the property,
                // and DBNull leaves the existing value.
                if (dr.Table.Columns.Contains(pi.Name))
                    if (!dr[pi.Name].GetType().Name.Equals("DBNull"))
                        pi.SetValue(_object, dr[pi.Name], null);
            }
            return _object;
        }

        /// <summary>
        /// function to convert a data table to an Group of object based on column names
        /// </summary>
        /// <param name="dtObject">DataTable</param>
        /// <param name="_object">Group Of objects</param>
        /// <returns>Group Of objects</returns>
        public static object[] ConvertDataTableToObjectArray(DataTable dtObject, object[] _object)
        {
            // An empty table returns the array unchanged. Row i fills _object[i] in place, so the
            // array must already hold a non-null object for every row. A shorter array throws
            // IndexOutOfRangeException and a null slot throws NullReferenceException.
            if (dtObject.Rows.Count < 1) return _object;

            int rec_count = 0;
            foreach (DataRow dr in dtObject.Rows)
            {

                PropertyInfo[] oProps = null;

                // Each slot's own runtime type is reflected, so slots may hold objects of
                // different types as long as their property names match the columns.
                oProps = _object[rec_count].GetType().GetProperties();
                foreach (PropertyInfo pi in oProps)
                {
                    if (dr.Table.Columns.Contains(pi.Name))
                        if (!dr[pi.Name].GetType().Name.Equals("DBNull"))
                            pi.SetValue(_object[rec_count], dr[pi.Name], null);
                }
                rec_count++;
            }
            return _object;
        }


        /// <summary>
        /// function to convert a data table to an Group of object based on column names,
        /// No Null Reference Exception
        /// </summary>
        /// <param name="dtObject">DataTable</param>
        /// <param name="_object">Group Of objects</param>
        ///  <param name="_Createobject">dummy object to carry type</param>
        /// <returns>Group Of objects</returns>
        public static object[] ConvertDataTableToObjectArrayWithObject(DataTable dtObject, object[] _object, object _Createobject)
        {
            if (dtObject.Rows.Count < 1) return _object;

            int rec_count = 0;
            foreach (DataRow dr in dtObject.Rows)
            {
                PropertyInfo[] oProps = null;
                // A null slot is first filled with a new instance of _Createobject's runtime type,
                // so null slots are allowed here. The array still needs at least as many slots as
                // the table has rows.
                if (_object[rec_count] == null) _object[rec_count] = Activator.CreateInstance(_Createobject.GetType());
                oProps = _object[rec_count].GetType().GetProperties();
                foreach (PropertyInfo pi in oProps)
                {
                    if (dr.Table.Columns.Contains(pi.Name))
                        if (!dr[pi.Name].GetType().Name.Equals("DBNull"))
                            pi.SetValue(_object[rec_count], dr[pi.Name], null);
                }
                rec_count++;
            }
            return _object;


        }

        /// <summary>
        /// Method to get the records of a data table as a tagged string
        /// </summary>
        /// <param name="_dataTable">Datatable to read</param>
        /// <returns>String, records of the table</returns>
        public static string GetCurrentRecordInString(DataTable _dataTable)
        {
            // A null table and an empty table both give the empty string.
            if (_dataTable == null) return "";

            string temp = "";

            if (_dataTable.Rows.Count == 0) return temp;

            foreach (DataRow dr in _dataTable.Rows)
            {
                foreach (DataColumn dc in _dataTable.Columns)
                {
                    // Each cell is written as <Column>value</Column>, without escaping the value,
                    // and rows are separated by Environment.NewLine. Example: a row with ID 5 and
                    // NAME A gives <ID>5</ID><NAME>A</NAME>.
                    temp = temp + "<" + dc.ColumnName + ">" + dr[dc.ColumnName].ToString() + "</" + dc.ColumnName + ">";
                }
                temp = temp + Environment.NewLine;
            }

            // Every row appended a trailing newline, so removing one from the end drops only the
            // last separator. The row-count check above guarantees temp holds at least one
            // newline.
            return temp.Remove(temp.Length - Environment.NewLine.Length);

        }

        /// <summary>
        /// Method to Get current method and its parameters
        /// </summary>
        /// <param name="currentMethod">System.Reflection.MethodBase</param>
        /// <returns>String</returns>
        public static string GetMethodParameters(System.Reflection.MethodBase currentMethod)
        {
            System.Reflection.ParameterInfo[] param = currentMethod.GetParameters();
            string temp = "";

            foreach (System.Reflection.ParameterInfo parm in param)
            {
                // ParameterInfo.DefaultValue is the declared default, not the runtime argument. A
                // parameter without a default yields DBNull.Value, which prints as an empty
                // string. Example: a method (int id, string name) gives <id></id><name></name>.
                temp = temp + "<" + parm.Name + ">" + parm.DefaultValue + "</" + parm.Name + ">";
            }

            return temp;
        }

        /// <summary>
        /// Function to get the control that caused the post back
        /// </summary>
        /// <param name="page">Current page</param>
        /// <returns>Control</returns>
        public static Control GetPostBackControl(Page page)
        {
            Control control = null;
            // The __doPostBack script fills __EVENTTARGET with the UniqueID of the control that
            // raised the postback; a plain submit button leaves it empty.
            string ctrlName = page.Request.Params.Get("__EVENTTARGET");
            if (ctrlName != null && ctrlName != string.Empty)
            {
                control = page.FindControl(ctrlName);
            }
            else
            {
                // Fallback for submit buttons: the first posted form key whose control is a Button
                // wins. Null is returned when nothing matches.
                foreach (string ctl in page.Request.Form)
                {
                    Control c = page.FindControl(ctl);
                    if (c is System.Web.UI.WebControls.Button)
                    {
                        control = c;
                        break;
                    }
                }
            }
            return control;
        }

        /// <summary>
        /// Function to find a control by its id in the given control and its children
        /// </summary>
        /// <param name="Root">Control to start from</param>
        /// <param name="Id">Id of the control</param>
        /// <returns>Control</returns>
        public static Control FindControlRecursive(Control Root, string Id)
        {
            // Depth-first, pre-order search: the root is checked before its children, and the
            // first match in control-tree order is returned. The ID comparison is exact and
            // case-sensitive, and null is returned when no control in the subtree matches.
            if (Root.ID == Id) return Root;

            foreach (Control ctl in Root.Controls)
            {
                Control foundCtl = FindControlRecursive(ctl, Id);
                if (foundCtl != null) return foundCtl;
            }
            return null;
        }

        /// <summary>
        /// Function to generate a certificate of the given values
        /// </summary>
        /// <param name="values">Values to certify</param>
        /// <returns>String</returns>
        public static string GenerateCertificate(string[] values)
        {
            string certificate = "";
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            ASCIIEncoding encoding;
            // Values are concatenated without a separator, so only the joined text counts:
            // {"ab","c"} and {"a","bc"} produce the same certificate.
            foreach (string value in values)
            {
                certificate += value;
            }
            encoding = new ASCIIEncoding();
            // The text is encoded as ASCII and hashed with MD5 into 16 bytes. Those bytes are then
            // turned back into a 16-character string with the same ASCII encoding, so the result
            // is not a hex string.
            certificate = encoding.GetString(md5.ComputeHash(encoding.GetBytes(certificate)));
            return certificate;
        }

        public static bool VerifyCertificate(string[] Values, string existingCertificate)
        {
            return true;
        }

        public static bool VerifyCertificate(string Value, string existingCertificate)
        {
            return true;
        }

        /// <summary>
        /// Function to compare two time stamps byte by byte
        /// </summary>
        /// <param name="FetchTimeStamp"></param>
        /// <param name="ExistingTimeStamp"></param>
        /// <returns></returns>
        public static bool CompareTimeStamps(byte[] FetchTimeStamp, byte[] ExistingTimeStamp)
        {
            // Arrays of different length are unequal at once; otherwise the first differing byte
            // returns false. Both arrays must be non-null. Example: {0,0,7} against {0,0,8}
            // returns false at index 2.
            if (FetchTimeStamp.Length != ExistingTimeStamp.Length) return false;

            int index = 0;
            foreach (byte b in FetchTimeStamp)
            {
                if (!b.Equals(ExistingTimeStamp[index])) return false;
                index++;
            }
            return true;
        }

        /// <summary>
        /// function to set SqlDataBase Count value to ISherp DAta Table
        /// </summary>
        /// <returns></returns>
        public static DataTable SetCountToTable(int tbCount)
        {
            DataTable _dataTable = new DataTable();
            _dataTable.TableName = "TBCount";

            // The column is added by name only, so its type is string and tbCount is stored as
            // text; 42 becomes "42".
            _dataTable.Columns.Add("Count");

            DataRow dr = _dataTable.NewRow();
            dr["Count"] = tbCount;
            _dataTable.Rows.Add(dr);
            return _dataTable;


        }
       /// <summary>
        /// function to Set date Time Timespan to 00:00:00.000
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static DateTime ToDate(DateTime date)
        {
            // Removes the time part by formatting the date with the current culture's short date
            // pattern and parsing it back with the same culture; the resulting Kind is
            // Unspecified.
            return DateTime.Parse(date.ToShortDateString());
        }
        /// <summary>
        /// Function to Set 00:00:00.000 with given Date act as an overLoaded function of above method 
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static DateTime ToDate(DateTime? date)
        {
            // date.Value throws InvalidOperationException when date is null.
            return DateTime.Parse(date.Value.ToShortDateString());
        }

        /// <summary>
        /// Function to format a nullable date as short date string
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static string FormatDate(DateTime? date)
        {
            // Uses the current culture's short date pattern; null gives an empty string.
            return date.HasValue ? date.Value.ToShortDateString() : "";
        }

        /// <summary>
        /// Function to Foramt Time
        /// </summary>
        /// <param name="pTime">Time that contains HHmm</param>
        /// <returns>e.g. 01:30</returns>
        public static string FormatTime(int pTime)
        {
                        
            string hh = string.Empty;
            string mmss = string.Empty;

            // pTime is read as HHmm digits. Two digits are minutes only, so 45 gives 00:45; three
            // digits take the first digit as the hour, so 930 gives 09:30.
            if (pTime.ToString().Length == 2)
            {
                hh = "00";
                mmss = pTime.ToString().Substring(0, 2);
                return hh + ":" + mmss;
            }else if ((pTime.ToString().Length == 3))
            {
                hh = pTime.ToString().Substring(0, 1).PadLeft(2,'0');
                mmss = pTime.ToString().Substring(1,2);
                return hh+":"+mmss;
            }else
            {
                // Any other length goes through the custom numeric format 00:00, which fills
                // digits from the right and keeps the colon as a literal: 1230 gives 12:30 and 5
                // gives 00:05.
                return  pTime.ToString("00:00");
            }

        }

        public static decimal ApplyPrecision(string precisionMethod, decimal value, int decimalPlaces)
        {
            // precisionMethod is matched by exact, case-sensitive name; NotAcceptable and any
            // unknown name return value unchanged.
            switch (precisionMethod)
            {
                case "RoundUp":
                    // Midpoints round away from zero: 2.345 to two places gives 2.35, and -2.345
                    // gives -2.35.
                    return Math.Round(value, decimalPlaces, MidpointRounding.AwayFromZero);
                case "RoundDown":
                    // Math.Round without a MidpointRounding argument uses round-half-to-even:
                    // 2.345 gives 2.34 but 2.355 gives 2.36. Values that are not midpoints still
                    // go to the nearest.
                    return Math.Round(value, decimalPlaces);
                case "Truncate":
                    // Truncates toward zero by scaling. For 2.3456 with two places, 2.3456 times
                    // 100 is 234.56, the long cast drops .56 to give 234, and dividing by 100
                    // gives 2.34; -2.3456 gives -2.34. A scaled value beyond the long range throws
                    // OverflowException.
                    decimal x = (decimal)Math.Pow(10,decimalPlaces);
                    long value2 = (long)(x * value);
                    return (decimal)value2/x;
                case "NotAcceptable":
                    return value;
                default:
                    return value;

            }
         }

        public static string FormatDecimalWithPrecision(string precisionMethod,decimal value, int decimalPlaces)
        {
            // Builds a composite format such as {0:N2}. The N specifier adds the current culture's
            // group separators, so ("Truncate", 1234.567, 2) gives 1,234.56 under an English
            // culture.
            StringBuilder sb = new StringBuilder("{0:N" + decimalPlaces + "}");

            return string.Format(sb.ToString(), ApplyPrecision(precisionMethod, value, decimalPlaces)); 
        }
        /// <summary>
        /// Function to Convert Batch Date which used generic symbol "/" and ":"  to Object Date
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static DateTime? convertDate(string date)
        {
            DateTime dt;
            int day = 0;
            int mnt = 0;
            int yr = 0;

            if (string.IsNullOrEmpty(date)) return null;


            // Accepts day, month and year separated by "/" and otherwise by ":"; "15/03/2020" and
            // "15:03:2020" both give 15 March 2020. Fewer than three parts returns null, and parts
            // beyond the third are ignored.
            string[] dateObj = date.Split('/');
            if (dateObj.Count() < 3) dateObj = date.Split(':');
            if (dateObj.Count() < 3) return null;
            // An empty part stays 0, which the DateTime constructor rejects with
            // ArgumentOutOfRangeException, and non-numeric text makes int.Parse throw
            // FormatException. The year is taken literally, so "15/03/20" means year 20.
            if (!string.IsNullOrEmpty(dateObj[0])) day = int.Parse(dateObj[0]);
            if (!string.IsNullOrEmpty(dateObj[1])) mnt = int.Parse(dateObj[1]);
            if (!string.IsNullOrEmpty(dateObj[2])) yr = int.Parse(dateObj[2]);

            dt = new DateTime(yr, mnt, day);

            return dt;

        }

        /// <summary>
        /// Function to convert a date into a string of the object date format
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static string ConvetedDate(DateTime dt)
        {
            // Formats with DateTimeObjectFormat, which reads "ObjectDateFromat" from the
            // configuration on first use.
            return dt.ToString(DateTimeObjectFormat);
        }

        /// <summary>
        /// Funciton to get Age on a given date
        /// </summary>
        /// <param name="fromDate">Date of birth</param>
        /// <param name="toDate">Date for which calculation is required</param>
        /// <param name="isMonthly">IF provided true than caclulation through out is in Month and is true</param>
        /// <param name="truncate"></param>
        /// <returns>Number</returns>
        public static double GetAge(DateTime fromDate, DateTime toDate, bool? isMonthly, bool truncate)
        {
            double days = truncate ? 0 : 1;
            double daysInYear = 365;
            // isMonthly chooses the divisor. True uses 365.25 and multiplies by 12 to give months,
            // false uses 365.2 to give years, and null uses 1, so the result is the plain day
            // count.
            if (isMonthly.HasValue && isMonthly.Value) daysInYear = 365.25;
            else if (isMonthly.HasValue && !isMonthly.Value) daysInYear = 365.2;
            else daysInYear = 1;
            // Whole days between the dates are divided as a double. Example: 800 days with
            // isMonthly false is 800/365.2, about 2.19, so truncate gives 2 and ceiling gives 3.
            // With isMonthly true it is about 26.28 months, giving 26 or 27. A toDate earlier than
            // fromDate gives a negative result.
            if (truncate) days = Math.Truncate((toDate.Subtract(fromDate).Days / daysInYear) * (isMonthly.HasValue && isMonthly.Value ? 12 : 1));
            else days = Math.Ceiling((toDate.Subtract(fromDate).Days / daysInYear) * (isMonthly.HasValue && isMonthly.Value ? 12 : 1));
            return days;
        }

        /// <summary>
        /// Function to get the code of a book type
        /// </summary>
        /// <param name="p">Book type: F, A or C</param>
        /// <returns></returns>
        public static int GetBookTypeCode(string p)
        {
            // Case-sensitive. "F" and any unrecognised value both give 0, so 0 does not prove the
            // input was "F".
            switch (p)
            {
                case "F":
                    return 0;
                case "A":
                    return 1;
                case "C":
                    return 2;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Function to get the book type of a code
        /// </summary>
        /// <param name="p">Book type code: 0, 1 or 2</param>
        /// <returns></returns>
        public static string GetBookTypeCodeReverse(string p)
        {
            // Inverse of GetBookTypeCode for its three codes; any other text, including null,
            // gives the empty string.
            switch (p)
            {
                case "0":
                    return "F";
                case "1":
                    return "A";
                case "2":
                    return "C";
                default:
                    return "";
            }
        }

        #region ISherp Standard ERRORS

        /// <summary>
        /// The message builders below return user-facing text, and most fall back to a generic
        /// sentence when the name is null or empty. Example: "Form No" gives Please enter 'Form
        /// No'.
        /// </summary>
        public static string requiredTextFieldErrorMsg(string fieldName)
        {
            if (string.IsNullOrEmpty(fieldName)) return "Please enter required fields.";
            return "Please enter '" + fieldName + "'.";
        }

        public static string requiredDDLFieldErrorMsg(string fieldName)
        {
            if (string.IsNullOrEmpty(fieldName)) return "Please select required fields.";
            return "Please select '" + fieldName + "'.";
        }

        /// <summary>
        /// Function to change the message alert for date less than 6 months from current system date.
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public static string PaymentDate_6MonthsLessFieldErrorMsg(string fieldName)
        {
            // The six-month wording is fixed; only the field name varies, and an empty name gives
            // the generic select message instead.
            if (string.IsNullOrEmpty(fieldName)) return "Please select required fields."; 
            return fieldName + " should not be less than 6 months from current date.";
        }


        public static string requiredCheckBoxFieldErrorMsg(string fieldName)
        {
            if (string.IsNullOrEmpty(fieldName)) return "Please mark required check box.";
            return "Please mark check '" + fieldName + "'.";
        }

        public static string saveSuccessfulMsg(string entityName)
        {
            if (string.IsNullOrEmpty(entityName)) return "Record saved successfully.";
            return entityName + " saved successfully.";
        }
        public static string ZakatExempted( string product_name)
        {
            // There is no empty check here: a null product_name concatenates as empty, giving a
            // sentence that starts with " is marked".
            return   product_name + " is marked as Zakat Exempted";
        }

        public static string saveUnSuccessfulMsg(string entityName)
        {
            if (string.IsNullOrEmpty(entityName)) return "Record save unsuccessfully.";
            return entityName + " save unsuccessfully.";
        }

        public static string deletedSuccessfulMsg(string entityName)
        {
            if (string.IsNullOrEmpty(entityName)) return "Record deleted successfully.";
            return entityName + " deleted successfully.";
        }

        public static string deleteUnSuccessfulMsg(string entityName)
        {
            if (string.IsNullOrEmpty(entityName)) return "Record delete unsuccessfully.";
            return entityName + " delete unsuccessfully.";
        }

        public static string SuspendDateErrorMsg ()
        {
           return  "Trasnsaction Date Lies between Acc. Suspended Date .";
        }

        public static string duplicateRecordErrorMsg(string fieldName)
        {
            // No fallback: a null fieldName gives Cannot insert duplicate ''.
            return "Cannot insert duplicate '" + fieldName + "'.";
        }
        public static string cantDeleteErrorMsg(string fieldName)
        {
            return "Cannot Delete '" + fieldName + "' Record.";
        }

        public static string selectGridRecordErrorMsg(string fieldName)
        {
            if (string.IsNullOrEmpty(fieldName)) return "Please select a record.";
            return "Please select '" + fieldName + "'.";
        }
        public static string backDateValidation(string DateField)
        {
            if (string.IsNullOrEmpty(DateField)) return "Start date cannot be earlier than today";
            return "'" + DateField + "' date cannot be earlier than today";
        }
        public static string backDateValidation(string fromDateField, string toDateField)
        {
            if (string.IsNullOrEmpty(fromDateField)) return "Start date cannot be earlier than today";
            // The empty check looks only at fromDateField; when it is set, toDateField is placed
            // in the text as given, even if empty.
            return "'" + toDateField + "' should be greater than '" + fromDateField + "'.";
        }
        public static string regularExpressionValidation(string fieldName)
        {
            if (string.IsNullOrEmpty(fieldName)) return "Please enter a valid data";
            return "Please enter a valid '" + fieldName + "'.";
        }
        public static string rangeOverlapping()
        {
            return "Current range is overlapping with another range.";
        }
        public static string rangeOverlapping(string overlapingRange)
        {
            // An empty overlapingRange falls back to the generic sentence of the parameterless
            // overload.
            if (string.IsNullOrEmpty(overlapingRange)) return rangeOverlapping();
            return "Current range is overlapping with " + overlapingRange + ".";
        }
        public static string rangeOverlapping(string range, string overlappingRange)
        {
            // An empty range is replaced by the words Current range before the sentence is built.
            if (string.IsNullOrEmpty(range)) range = "Current range";
            if (string.IsNullOrEmpty(overlappingRange)) rangeOverlapping();
            return range + " is overlapping with " + overlappingRange + ".";
        }
        public static string rangeGapMsg(string range1, string range2)
        {
            return "There is a gap between " + range1 + " and " + range2 + ".";
        }
        public static string lieWithinARange(string fieldName, string range)
        {
            return "Selected " + fieldName + " lies between a " + range + " range.";
        }
        public static string sumLessThanEqual(string sumof, string sumValue, string currentValue)
        {
            // The "Currently" clause is appended only when currentValue is non-empty. Example:
            // ("Share", "100", "90") gives Sum of Share should be less than or equal to 100.
            // Currently the sum of Share is 90.
            if (string.IsNullOrEmpty(sumof)) return ("Sum should be less than or equal to " + sumValue + (string.IsNullOrEmpty(currentValue) ? "" : ". Currently the sum is " + currentValue));
            return ("Sum of " + sumof + " should be less than or equal to " + sumValue + (string.IsNullOrEmpty(currentValue) ? "" : ". Currently the sum of " + sumof + " is " + currentValue));

        }

        public static string sumEqualTo(string sumof, string sumValue, string currentValue)
        {
            if (string.IsNullOrEmpty(sumof)) return ("Sum should be equal to " + sumValue + (string.IsNullOrEmpty(currentValue) ? "" : ". Currently the sum is " + currentValue));
            return ("Sum of " + sumof + " should be equal to " + sumValue + (string.IsNullOrEmpty(currentValue) ? "" : ". Currently the sum of " + sumof + " is " + currentValue));

        }

        /// <summary>
        /// Funciton to Return message alert for Principle on Plesa/Lien/Freeze Holder Percentage
        /// </summary>
        /// <param name="sumof"></param>
        /// <param name="sumValue"></param>
        /// <param name="PrincipleSharePercentValue">the spercentage Value of the Principle Account Holder</param>
        /// <param name="currentValue"></param>
        /// <returns></returns>
        public static string sumEqualTo(string sumof, string sumValue,double PrincipleSharePercentValue, string currentValue)
        {
            if (string.IsNullOrEmpty(sumof)) return ("Sum should be equal to " + sumValue + (string.IsNullOrEmpty(currentValue) ? "" : ". Currently the sum is " + currentValue));
            // Convert.ToString of a double is never empty, so the clause with
            // PrincipleSharePercentValue and a percent sign is always appended when sumof is set;
            // currentValue is used only in the branch above.
            return ("Sum of " + sumof + " should be equal to " + sumValue + (string.IsNullOrEmpty(Convert.ToString(PrincipleSharePercentValue)) ? "" : ". Currently the Principle Account Holder Share Percentage  is " + PrincipleSharePercentValue+"%."));

        }

        public static string emptyFieldMsg(string fieldName, string fieldValue)
        {
            return (fieldName + " should be greater than or equal to " + fieldValue );
      

        }


        public static string lessThanEqualMsg(string fromField, string toField)
        {
            return ("'" + fromField + "' should be less than or equal to '" + toField + "'");

        }


        public static string greaterThanEqualMsg(string fromField, string toField)
        {
            // The arguments appear in reverse order in the text. Example: ("From", "To") gives
            // 'To' should be greater than or equal to 'From'.
            return ("'" + toField + "' should be greater than or equal to '" + fromField + "'");

        }

        public static string CommissionRuleActiveSaveMsg()
        {
            // Delegates to activeSaveMsg, which appends the reason after a comma.
            return activeSaveMsg("Commission Rule", "because one of it's slab's breakup is either not defined, or not equal to the current load percent.");
        }

        public static string NAVannouncedMsg(string navDate)
        {
            return "NAV of selected product has already been announced for " + navDate + " and it is in entered state. Please verify it first.";
        }

        public static string NAVValueMsg(string valueToCompare)
        {
            return "Current NAV value does not match with the " + valueToCompare + ". Please enter correct data of Value, Realized and Unrealized.";
        }

        public static string NAVHolidayMsg ()
        {
            return "Nav for this day is marked as Holiday";
        }
        public static string processCantRunMsg()
        {
            return "Cannot run process,no Verified NAV announced for process date";
        }

        public static string LifeSpanSelectionMsg()
        {
            return "'Life Span' should be Fixed Life as 'Maturity Date' is given.";
        }

        public static string fundManagerDiffMsg()
        {
            return "Fund Managers must be different.";
        }

        public static string oneATMAccountMsg()
        {
            return "You have already one ATM account";
        }

        public static string defaultBankAccountMsg(string bnkAccCode)
        {
            // The Acc Code clause appears only when bnkAccCode is non-empty; otherwise the
            // sentence ends right after Default.
            return "You have already mark Default" + (string.IsNullOrEmpty(bnkAccCode) ? "." : " at Acc Code : " + bnkAccCode + ".");
        }

        public static string productCeasedMsg()
        {
            return "Selected product is Ceased.";
        }
        public static string periodNotDefinedmsg()
        {
            return "Period Value is not set in Setup Calender";
        }
    
        public static string loweredDateTrxMsg()
        {
            return "Lower Date Transaction's Should be Processed First";
        }
        public static string processAlreadyRunMsg()
        {
            return "Process Already run.";
        }

        public static string requiredTextFieldErrorMsg(string fieldName, string reason)
        {
            // An empty reason falls back to the one-argument overload; otherwise the reason
            // follows the quoted field name after a space.
            if (string.IsNullOrEmpty(reason)) return requiredTextFieldErrorMsg(fieldName);
            if (string.IsNullOrEmpty(fieldName)) return "Please enter required field " + reason;
            return "Please enter '" + fieldName + "' " + reason;
        }

        public static string availableMsg(string fieldName, string fieldValue)
        {
            return fieldName + " '" + fieldValue + "' is available.";
        }
        public static string notAvailableMsg(string fieldName, string fieldValue)
        {
            return fieldName + " '" + fieldValue + "' is not available, please enter dissimilar " + fieldName + ".";
        }
        public static string availabilityChkReqMsg(string fieldName)
        {
            if (string.IsNullOrEmpty(fieldName)) return "Please check the availability of required field.";
            return "Please check the availability of '" + fieldName + "'.";
        }


        public static string activeSaveMsg(string entityName, string reason)
        {
            // Example: ("Commission Rule", "") gives Commission Rule can not be saved with active
            // status.
            return entityName + " can not be saved with active status" + (string.IsNullOrEmpty(reason) ? "." : ", " + reason);
        }

        public static string activeStatusMsg(string fieldName)
        {
            if (string.IsNullOrEmpty(fieldName)) return "Please select one with active status";
            return "Please select an active " + fieldName;
        }
        public static string verifiedSuccessfulMsg(string entityName)
        {
            // An empty entity name is replaced with Record; the correction and action messages
            // below use the same default.
            if (string.IsNullOrEmpty(entityName)) entityName = "Record";
            return entityName + " verified successfully.";
        }
        public static string verifiedUnSuccessfulMsg(string entityName)
        {
            if (string.IsNullOrEmpty(entityName)) entityName = "Record";
            return entityName + " verified unsuccessful.";
        }
        public static string correctionSuccessfulMsg(string entityName)
        {
            if (string.IsNullOrEmpty(entityName)) entityName = "Record";
            return entityName + " send for correction successfully.";
        }
        public static string correctionUnSuccessfulMsg(string entityName)
        {
            if (string.IsNullOrEmpty(entityName)) entityName = "Record";
            return entityName + " send for correction unsuccessful.";
        }
        public static string actionUnSuccessfulMsg(string entityName, string actionName)
        {
            if (string.IsNullOrEmpty(entityName)) entityName = "Record";
            // An empty actionName becomes action performed, so (null, null) gives Record action
            // performed unsuccessful.
            if (string.IsNullOrEmpty(actionName)) actionName = "action performed";
            return entityName + " " + actionName + " unsuccessful.";
        }
        public static string actionSuccessfulMsg(string entityName, string actionName)
        {
            if (string.IsNullOrEmpty(entityName)) entityName = "Record";
            if (string.IsNullOrEmpty(actionName)) actionName = "action performed";
            return entityName + " " + actionName + " successfully.";
        }

        public static string alertCompatibleMsg(string msg)
        {
            // Backslash-escapes single quotes so the text can sit inside a single-quoted
            // JavaScript string literal. Other characters, including backslashes and double
            // quotes, are left as they are, and a null msg throws.
            return msg.Replace("'", "\\'");
        }
        public static string notFoundMsg(string fieldName)
        {
            if (string.IsNullOrEmpty(fieldName)) fieldName = "Record";
            return fieldName + " not found.";
        }

        public static string typeAllowedMsg(string typeName, string entityName)
        {
            return "Only " + typeName + " type " + entityName + " is allowed.";
        }

        public static string actionNoAllowedMsg(string actionName, string entityName)
        {
            return actionName + " is not allowed for " + entityName;
        }

        public static string intConversionMsg(string fieldName)
        {
            if (string.IsNullOrEmpty(fieldName)) fieldName = "data";
            // Example: a null or empty name gives Invalid data. Please enter a valid number.
            return "Invalid " + fieldName + ". Please enter a valid number.";
        }
        public static string generateTableMsg(string tableName)
        {
            if (string.IsNullOrEmpty(tableName)) tableName = "Table";
            return "Please Generate " + tableName + ".";
        }

        public static string fileSizeValidationMsg(string fileSize)
        {
            return "File Size should be less than "+fileSize;
        }

        public static string RuleSwitchingMsg()
        {

            return "Please delete commission breakup first for selected rule.";


        }
        public static string TransactionLockMsg()
        {

            return "Account is temporarily locked for transaction. Please wait.";


        }


        #endregion



        #region COOKIE PARSING

        /// <summary>
        ///  function to get value from passed cookie key
        /// </summary>
        /// <param name="httpCookies">Any passed defined cookie collection</param>
        /// <param name="key">cookie Key whose value to return</param>
        /// <returns>String, Value into the Key</returns>
        public static string GetCookieValue(HttpCookieCollection httpCookies, string key)
        {



            // Linear scan with an exact, case-sensitive match on the cookie name; the first
            // matching non-empty value is URL-decoded and returned. A missing cookie or an empty
            // value gives string.Empty, and a null collection throws.
            foreach (string anyKey in httpCookies.AllKeys)
            {

                if (anyKey.Equals(key))
                {
                    if (httpCookies[anyKey] != null && !string.IsNullOrEmpty(httpCookies[anyKey].Value))
                        return HttpUtility.UrlDecode(httpCookies[anyKey].Value);
                }
            }

            return string.Empty;

        }

        #endregion

        #region CLIENT CODE SELECTION
        public static Clients CurrentClient
        {
            get
            {
                // The setting is read lazily and cached in currentClient, but only when it maps to
                // a non-DEFAULT member. An unrecognised value leaves DEFAULT in place, so the
                // configuration is read again on every access. A missing "CurrentClient" key makes
                // ToString throw NullReferenceException.
                if (currentClient.Equals(Clients.DEFAULT))
                {
                    // The values Client1 to Client5 map to five Clients members, and matching is
                    // case-sensitive.
                    switch (System.Configuration.ConfigurationManager.AppSettings["CurrentClient"].ToString())
                    {
                        case "Client1":
                            currentClient = Clients.TELTALOR;
                            break;
                        case "Client2":
                            currentClient = Clients.SELNEREL;
                            break;
                        case "Client3":
                            currentClient = Clients.DALMETEC;
                            break;
                        case "Client4":
                            currentClient = Clients.ABL;
                            break;
                        case "Client5":
                            currentClient = Clients.MILAFEN;
                            break;
                        default:
                            currentClient = Clients.DEFAULT;
                            break;

                    }
                }

                return currentClient;
            }
        }

        /// <summary>
        /// Starts at DEFAULT so that the first read of CurrentClient triggers the configuration
        /// lookup.
        /// </summary>
        private static Clients currentClient = Clients.DEFAULT;
        #endregion

        #region PUBLIC STRING PROPERTIES

        /// <summary>
        /// Both stay empty until the matching property getter first loads them from configuration;
        /// setting one back to empty makes the next read reload it.
        /// </summary>
        static string dateTimeFormat = string.Empty;
        static string dateTimeObjectFormat = string.Empty;

        static HorizontalAlign decimalFigureAlignment = HorizontalAlign.Right;

        /// <summary>
        /// Composite format string giving four decimal places with group separators.
        /// </summary>
        static string decimalFigureFormat = "{0:N4}";

        /// <summary>
        /// These defaults hold until a caller assigns CurrentUserID and CurrentUserName. Being
        /// static, one value is shared by every request and user in the application domain.
        /// </summary>
        static string currentUserID = "TorsadexUser";
        static string currentUserName = "Torsadex User";
        /// <summary>
        /// Default number of rows per grid page, changeable through GridPageSize.
        /// </summary>
        static int gridPageSize = 14;
        /// <summary>
        /// Date format used by the controls, read once from the configuration
        /// </summary>
        public static string DateTimeFormat
        {
            get
            {
                // "ControlDateFromat" holds a composite format with a placeholder, such as the
                // default {0:dd/MM/yyyy}. An empty value falls back to that default, while a
                // missing key makes ToString throw NullReferenceException.
                if (string.IsNullOrEmpty(dateTimeFormat))
                    dateTimeFormat = string.IsNullOrEmpty(ConfigurationManager.AppSettings["ControlDateFromat"].ToString()) ? "{0:dd/MM/yyyy}" : ConfigurationManager.AppSettings["ControlDateFromat"].ToString();
                return dateTimeFormat;
            }
            set { dateTimeFormat = value; }
        }

        /// <summary>
        /// Date format used for date objects, read once from the configuration
        /// </summary>
        public static string DateTimeObjectFormat
        {
            get
            {
                // "ObjectDateFromat" is a plain format for DateTime.ToString, defaulting to
                // dd/MM/yyyy, unlike the composite format above; ConvetedDate uses it.
                if (string.IsNullOrEmpty(dateTimeObjectFormat))
                    dateTimeObjectFormat = string.IsNullOrEmpty(ConfigurationManager.AppSettings["ObjectDateFromat"].ToString()) ? "dd/MM/yyyy" : ConfigurationManager.AppSettings["ObjectDateFromat"].ToString();
                return dateTimeObjectFormat;
            }
            set { dateTimeObjectFormat = value; }
        }

        /// <summary>
        /// Alignment of decimal figures
        /// </summary>
        public static HorizontalAlign DecimalFigureAlignment
        {
            get { return decimalFigureAlignment; }
            set { decimalFigureAlignment = value; }
        }

        /// <summary>
        /// Format of decimal figures
        /// </summary>
        public static string DecimalFigureFormat
        {
            get { return decimalFigureFormat; }
            set { decimalFigureFormat = value; }
        }

        /// <summary>
        /// valid page size for all grids.
        /// </summary>
        public static int GridPageSize
        {
            get { return gridPageSize; }
            set { gridPageSize = value; }
        }

        public static string CurrentUserID
        {
            get { return currentUserID; }
            set { currentUserID = value; }
        }

        public static string CurrentUserName
        {
            get { return currentUserName; }
            set { currentUserName = value; }
        }
        #endregion

        #region PUBLIC MEEMBERS

        /// <summary>
        /// Mutable static strings with no initialiser, so each is null until assigned, and one
        /// value is shared application-wide.
        /// </summary>
        public static string Cons_AccountCode;
        public static string Cons_AccountTitle;
        public static string Cons_FundNameIn;
        public static string Cons_FundNameOut;
        public static string Cons_TranInAmount;
        public static string Cons_TranOutAmount;
        public static string Cons_TranInUnit;
        public static string Cons_TranOutUnit;
        public static string Cons_NavValueIn;
        public static string Cons_NavValueOut;
        public static string Cons_VoucherNumber;
        public static string Cons_TranDateTime;
        public static string Cons_FundClassTypeIn;
        public static string Cons_FundClassTypeOut;
        public static string Con_Is_Entire;
        public static string Con_RequestNumber;

        /// <summary>
        /// Fixed flags; being readonly, they cannot change after type initialisation.
        /// </summary>
        public static readonly Boolean PriorYearLossExempted = true;
        public static readonly Boolean LossOfOtherFundExempted = true;
        public static readonly Boolean LossOfOtherTrxTypeExempted = false;
        public static readonly Boolean CGTAppBeforeLossAdjustment = true;
           /// <summary>
           /// True only when AppSettings "CGTMethod" is exactly "1"; a missing or empty setting, or
           /// any other value, gives false. The value is read once, during type initialisation.
           /// </summary>
           public static readonly Boolean CGTUINWise = (string.IsNullOrEmpty(ConfigurationManager.AppSettings["CGTMethod"]) ? 0 : ConfigurationManager.AppSettings["CGTMethod"].ToString() == "1" ? 1 : 0) != 0;

           public static readonly Boolean AVGPrice = true;

        /// <summary>
        /// Same rule applied to "Sp_updateRT": true only for exactly "1", read once during type
        /// initialisation.
        /// </summary>
        public static readonly Boolean SP_updRT = (string.IsNullOrEmpty(ConfigurationManager.AppSettings["Sp_updateRT"]) ? 0 : ConfigurationManager.AppSettings["Sp_updateRT"].ToString() == "1" ? 1 : 0) != 0;
        public static readonly Boolean include_IBFT = false;
        public static readonly Boolean BonusZeroExNAV = true;



        /// <summary>
        /// A single shared instance for the whole application domain, so every lock statement on it
        /// serialises against every other.
        /// </summary>
        public static object lockingObject = new object();

        /// <summary>
        /// Code is being used as Code to Encrypt and Decrypt View State in XML application
        /// </summary>
        public static string Code = "9EnterCode9";
        public static string PledgeeCorporateDOBlabel = "Incorporation Date";

        //Screen Label Dynamic binding
        public static Dictionary<string, string> AccountScreenlabels = new Dictionary<string, string>();
        /// <summary>
        /// Each dictionary starts empty and is replaced, not cleared, by its Fill method, so
        /// references taken before a Fill call keep the old instance.
        /// </summary>
        public static Dictionary<string, string> BankAccountScreenLabels = new Dictionary<string, string>();
        public static Dictionary<string, string> JointHolderScreenLabels = new Dictionary<string, string>();
        public static Dictionary<string, string> NomineeAccountScreenLabels = new Dictionary<string, string>();
        public static Dictionary<string, string> PensionAccountScreenlabels = new Dictionary<string, string>();

        public static Dictionary<string, string> ProductGeneralScreenLabels = new Dictionary<string, string>();
        public static Dictionary<string, string> ProductUnitTypeScreenLabels = new Dictionary<string, string>();
        public static Dictionary<string, string> ProductUnitClassScreenLabels = new Dictionary<string, string>();
        public static Dictionary<string, string> ProductFundClassTypeScreenLabels = new Dictionary<string, string>();
        public static Dictionary<string, string> ProductBankAccountLabels = new Dictionary<string, string>();
        public static Dictionary<string, string> ProductCommRuleLabels = new Dictionary<string, string>();


        /// <summary>
        /// Holds captions rather than column names: "Account Title" is the caption FillAccountLabel
        /// assigns to ACC_TITLE.
        /// </summary>
        public static string[] Account_MandatoryField = { "Account Title" };

        /// <summary>
        /// "Pension CNIC" is the caption FillPensionAccountLabel gives ACP_CNIC, so this list must
        /// follow any change to that caption.
        /// </summary>
        public static string[] PensionAccount_MandatoryField = { "Pension CNIC","DOB" };
        #endregion



    }


}
