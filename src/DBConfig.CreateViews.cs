using System;
using System.Data.SqlClient;
using System.Linq;
using GLDataLayer;
using GLSetup;

namespace alroRex
{
	public static partial class DBConfig
	{
		/// <summary>
		/// Creates each report view by handing CreateView the SELECT text first and the CREATE VIEW
		/// header second, one call per view. None of these queries reads a view built here, so no
		/// call depends on an earlier one having created its view. View_CustomerLedger is named by
		/// two of the calls.
		/// </summary>
		public static void CreateViews()
		{
			// Every block below assigns both sqlquery and viewScripts before its CreateView call.
			// string.Trim on a null reference throws NullReferenceException, so a new block has to
			// assign both strings before trimming them.
			string sqlquery = null;


			// These are the view's column names in order. SQL Server maps them to the SELECT's
			// columns by position, and CREATE VIEW fails when the two counts differ. Keep the
			// count and order in step with the select list below, including the trailing CC_DESC,
			// CC_LVL and CC_COSTCNTR_CODE.
			string viewScripts =
				"CREATE VIEW VIEW_COSTCENTER_HEIRARCHY ('CA_CO_CODE', 'CA_SITE_CODE', 'CA_ACC_CODE', 'CA_TITLE', 'VD_ACC_CODE', 'VD_DESC', 'VD_DT', 'VD_DR_AMT', 'VD_CR_AMT', 'VD_DR_REPCURR1', 'VD_DR_REPCURR2', 'VD_DR_REPCURR3', 'VD_DR_REPCURR4', 'VD_DR_REPCURR5', 'VD_CR_REPCURR1', 'VD_CR_REPCURR2', 'VD_CR_REPCURR3', 'VD_CR_REPCURR4', 'VD_CR_REPCURR5', 'VD_CO_CODE', 'VD_VCHR_TYPE', 'CA_LVL', 'VD_YEAR', 'VD_VCHR_PER', 'VD_VCHR_NO', 'VD_TRANS_NO', 'VD_COSTCNTR_CODE', 'VD_CREATEDWHEN', 'VD_MODIFIEDWHEN', 'VD_RECON_DT', 'VD_CURR_CODE', 'VD_REF', 'VD_VERIFIED', 'VD_PARTY_CODE', 'VD_ANALYSIS1', 'VD_CUSTSUPP_CODE', 'VD_PST_TAG', 'VD_SITE_CODE', 'VD_YEAREND_TAG', 'CA_TYPE', 'CA_ACTIVE_TAG', 'CA_NATURE', 'CA_OPENITEM', 'CA_ACCOUNT_TYPE', 'VD_ANALYSIS2', 'VD_ANALYSIS3', 'VD_ANALYSIS4', 'VD_ANALYSIS5', 'VM_DESC', 'VD_REF1', 'VD_REF2', 'VD_REF3', 'VM_DT', 'CC_DESC', 'CC_LVL', 'CC_COSTCNTR_CODE') AS ";

			// The FROM list puts GL_CHARTOFACC and GL_COSTCNTR before GL_VCHRDETAIL with commas,
			// and the JOIN binds tighter than the commas. GL_VCHRMASTER is therefore joined to
			// GL_VCHRDETAIL alone, and its ON clause may name only those two tables. A condition
			// on the chart or cost-centre table placed in that ON clause fails with a binding
			// error, which is why those conditions sit in WHERE. The chart row must match the
			// detail's company, site and account code exactly, so each detail pairs with one
			// account per matching chart row.
			sqlquery =
				"SELECT  CA_CO_CODE,  CA_SITE_CODE,  CA_ACC_CODE,  CA_TITLE,  VD_ACC_CODE,  VD_DESC,    VD_DT,    " +
				" COALESCE(SUM(VD_DR_AMT),0) AS VD_DR_AMT ,    COALESCE(SUM(VD_CR_AMT),0) AS VD_CR_AMT ,      " +
				" COALESCE(SUM(VD_DR_REPCURR1),0)  AS VD_DR_REPCURR1," +
				"   COALESCE(SUM(VD_DR_REPCURR2),0) AS VD_DR_REPCURR2, " +
				"        COALESCE(SUM(VD_DR_REPCURR3),0) AS VD_DR_REPCURR3," +
				"   COALESCE(SUM(VD_DR_REPCURR4),0) AS VD_DR_REPCURR4," +
				"   COALESCE(SUM(VD_DR_REPCURR5),0) AS VD_DR_REPCURR5," +
				"   COALESCE(SUM(VD_CR_REPCURR1),0)  AS VD_CR_REPCURR1," +
				"   COALESCE(SUM(VD_CR_REPCURR2),0)  AS VD_CR_REPCURR2 " +
				"   , COALESCE(SUM(VD_CR_REPCURR3),0)  AS VD_CR_REPCURR3," +
				"   COALESCE(SUM(VD_CR_REPCURR4),0)  AS VD_CR_REPCURR4," +
				"   COALESCE(SUM(VD_CR_REPCURR5),0)  AS VD_CR_REPCURR5 " +
				",VD_CO_CODE,  VD_VCHR_TYPE,  CA_LVL,VD_YEAR,  VD_VCHR_PER,  VD_VCHR_NO,  VD_TRANS_NO,    VD_COSTCNTR_CODE,   " +
				"   VD_CREATEDWHEN,  VD_MODIFIEDWHEN ,   VD_RECON_DT ,  VD_CURR_CODE ,    VD_REF, " +
				"   VD_VERIFIED,  VD_PARTY_CODE,    VD_ANALYSIS1,  VD_CUSTSUPP_CODE,  VD_PST_TAG,   " +
				"    VD_SITE_CODE,  VD_YEAREND_TAG,   CA_TYPE,  CA_ACTIVE_TAG,  CA_NATURE,    " +
				" CA_OPENITEM,    CA_ACCOUNT_TYPE,  VD_ANALYSIS2,  VD_ANALYSIS3,   VD_ANALYSIS4,  " +
				" VD_ANALYSIS5,  VM_DESC,   VD_REF1, VD_REF2, VD_REF3,   VM_DT ,CC_DESC,CC_LVL  ," +
				" CC_COSTCNTR_CODE    FROM  GL_CHARTOFACC,GL_COSTCNTR, GL_VCHRDETAIL" +
				"    JOIN GL_VCHRMASTER ON GL_VCHRMASTER.VM_CO_CODE = GL_VCHRDETAIL.VD_CO_CODE     " +
				"  AND GL_VCHRMASTER.VM_PER = GL_VCHRDETAIL.VD_VCHR_PER  AND    GL_VCHRMASTER.VM_YEAR = GL_VCHRDETAIL.VD_YEAR   " +
				"   AND  GL_VCHRMASTER.VM_VCHR_TYPE =GL_VCHRDETAIL.VD_VCHR_TYPE  AND   " +
				"   GL_VCHRMASTER.VM_PER = GL_VCHRDETAIL.VD_VCHR_PER  AND  GL_VCHRMASTER.VM_NO = GL_VCHRDETAIL.VD_VCHR_NO       " +
				"   WHERE GL_CHARTOFACC.CA_CO_CODE = GL_VCHRDETAIL.VD_CO_CODE    AND " +
				"  GL_CHARTOFACC.CA_SITE_CODE = GL_VCHRDETAIL.VD_SITE_CODE   AND   (GL_VCHRDETAIL.VD_ACC_CODE = GL_CHARTOFACC.CA_ACC_CODE) AND   " +
				"   GL_COSTCNTR.CC_CO_CODE = GL_VCHRDETAIL.VD_CO_CODE     AND GL_COSTCNTR.CC_SITE_CODE = GL_VCHRDETAIL.VD_SITE_CODE   AND  " +
				"   (GL_VCHRDETAIL.VD_COSTCNTR_CODE LIKE GL_COSTCNTR.CC_COSTCNTR_CODE + '%')   GROUP BY   CA_CO_CODE,  CA_SITE_CODE,  CA_ACC_CODE,  CA_TITLE,  " +
				"   VD_ACC_CODE,  VD_DESC,  VD_DT,      VD_CO_CODE,  VD_VCHR_TYPE,  " +
				"   CA_LVL,VD_YEAR,  VD_VCHR_PER,  VD_VCHR_NO,  VD_TRANS_NO,    VD_COSTCNTR_CODE,    VD_CREATEDWHEN,  VD_MODIFIEDWHEN ,   VD_RECON_DT , " +
				"    VD_CURR_CODE ,    VD_REF,  VD_VERIFIED,  VD_PARTY_CODE,    VD_ANALYSIS1,  VD_CUSTSUPP_CODE,  VD_PST_TAG,    VD_SITE_CODE,  " +
				"   VD_YEAREND_TAG,   CA_TYPE,  CA_ACTIVE_TAG,  CA_NATURE,  CA_OPENITEM,    CA_ACCOUNT_TYPE,  VD_ANALYSIS2,  VD_ANALYSIS3,   VD_ANALYSIS4,  " +
				"   VD_ANALYSIS5,  VM_DESC,   VD_REF1, VD_REF2, VD_REF3, VM_DT ,CC_DESC,CC_LVL,CC_COSTCNTR_CODE ";


			// Trim strips leading and trailing whitespace from both strings, including the padding
			// the last query piece ends with. Inner whitespace and line breaks are kept.
			CreateView(sqlquery.Trim(), viewScripts.Trim());

            // This header drops the cost-centre columns of the header above and adds
            // CA_ACC_CODE_MASK last. It must stay in step with the select list that follows, name
            // for name.
            viewScripts = "CREATE VIEW VIEW_SEC_VOUCHERS_HEIRARCHY ('CA_CO_CODE', 'CA_SITE_CODE', 'CA_ACC_CODE', 'CA_TITLE', 'VD_ACC_CODE', 'VD_DESC', 'VD_DT', 'VD_DR_AMT', 'VD_CR_AMT', 'VD_DR_REPCURR1', 'VD_DR_REPCURR2', 'VD_DR_REPCURR3', 'VD_DR_REPCURR4', 'VD_DR_REPCURR5', 'VD_CR_REPCURR1', 'VD_CR_REPCURR2', 'VD_CR_REPCURR3', 'VD_CR_REPCURR4', 'VD_CR_REPCURR5', 'VD_CO_CODE', 'VD_VCHR_TYPE', 'CA_LVL', 'VD_YEAR', 'VD_VCHR_PER', 'VD_VCHR_NO', 'VD_TRANS_NO', 'VD_COSTCNTR_CODE', 'VD_CREATEDWHEN', 'VD_MODIFIEDWHEN', 'VD_RECON_DT', 'VD_CURR_CODE', 'VD_REF', 'VD_VERIFIED', 'VD_PARTY_CODE', 'VD_ANALYSIS1', 'VD_CUSTSUPP_CODE', 'VD_PST_TAG', 'VD_SITE_CODE', 'VD_YEAREND_TAG', 'CA_TYPE', 'CA_ACTIVE_TAG', 'CA_NATURE', 'CA_OPENITEM', 'CA_ACCOUNT_TYPE', 'VD_ANALYSIS2', 'VD_ANALYSIS3', 'VD_ANALYSIS4', 'VD_ANALYSIS5', 'VM_DESC', 'VD_REF1', 'VD_REF2', 'VD_REF3', 'VM_DT', 'CA_ACC_CODE_MASK') AS ";

			// This is a verbatim string, so its line breaks go into the SQL as written. There is
			// no cost-centre table here, and the chart of accounts is matched by prefix instead of
			// exactly. VD_ACC_CODE LIKE CA_ACC_CODE + '%' pairs a detail with every account of its
			// company and site whose code starts it. A posting to '010203' therefore comes out
			// under '01', '0102' and '010203', each row with that account's CA_LVL, CA_TITLE and
			// CA_ACC_CODE_MASK. Summing all rows of this view counts each posting once per account
			// level matched, while filtering on one CA_ACC_CODE gives that account's own subtree.
			// CA_ACC_CODE_MASK sits outside any aggregate, so it has to stay in GROUP BY. The
			// amount columns follow the same SUM and COALESCE rule as the cost-centre view:
			// all-NULL groups give 0.
			sqlquery = @"SELECT CA_CO_CODE,
    CA_SITE_CODE,
    CA_ACC_CODE,
    CA_TITLE,
    VD_ACC_CODE,
    VD_DESC,
    VD_DT,
    COALESCE(SUM(VD_DR_AMT),0)      AS VD_DR_AMT ,
    COALESCE(SUM(VD_CR_AMT),0)      AS VD_CR_AMT ,
    COALESCE(SUM(VD_DR_REPCURR1),0) AS VD_DR_REPCURR1,
    COALESCE(SUM(VD_DR_REPCURR2),0) AS VD_DR_REPCURR2,
    COALESCE(SUM(VD_DR_REPCURR3),0) AS VD_DR_REPCURR3,
    COALESCE(SUM(VD_DR_REPCURR4),0) AS VD_DR_REPCURR4,
    COALESCE(SUM(VD_DR_REPCURR5),0) AS VD_DR_REPCURR5,
    COALESCE(SUM(VD_CR_REPCURR1),0) AS VD_CR_REPCURR1,
    COALESCE(SUM(VD_CR_REPCURR2),0) AS VD_CR_REPCURR2 ,
    COALESCE(SUM(VD_CR_REPCURR3),0) AS VD_CR_REPCURR3,
    COALESCE(SUM(VD_CR_REPCURR4),0) AS VD_CR_REPCURR4,
    COALESCE(SUM(VD_CR_REPCURR5),0) AS VD_CR_REPCURR5 ,
    VD_CO_CODE,
    VD_VCHR_TYPE,
    CA_LVL,
    VD_YEAR,
    VD_VCHR_PER,
    VD_VCHR_NO,
    VD_TRANS_NO,
    VD_COSTCNTR_CODE,
    VD_CREATEDWHEN,
    VD_MODIFIEDWHEN ,
    VD_RECON_DT ,
    VD_CURR_CODE ,
    VD_REF,
    VD_VERIFIED,
    VD_PARTY_CODE,
    VD_ANALYSIS1,
    VD_CUSTSUPP_CODE,
    VD_PST_TAG,
    VD_SITE_CODE,
    VD_YEAREND_TAG,
    CA_TYPE,
    CA_ACTIVE_TAG,
    CA_NATURE,
    CA_OPENITEM,
    CA_ACCOUNT_TYPE,
    VD_ANALYSIS2,
    VD_ANALYSIS3,
    VD_ANALYSIS4,
    VD_ANALYSIS5,
    VM_DESC,
    VD_REF1,
    VD_REF2,
    VD_REF3,
    VM_DT,
	CA_ACC_CODE_MASK
  FROM GL_CHARTOFACC,
    GL_VCHRDETAIL
  JOIN GL_VCHRMASTER
  ON GL_VCHRMASTER.VM_CO_CODE    = GL_VCHRDETAIL.VD_CO_CODE
  AND GL_VCHRMASTER.VM_PER       = GL_VCHRDETAIL.VD_VCHR_PER
  AND GL_VCHRMASTER.VM_YEAR      = GL_VCHRDETAIL.VD_YEAR
  AND GL_VCHRMASTER.VM_VCHR_TYPE =GL_VCHRDETAIL.VD_VCHR_TYPE
  AND GL_VCHRMASTER.VM_PER       = GL_VCHRDETAIL.VD_VCHR_PER
  AND GL_VCHRMASTER.VM_NO        = GL_VCHRDETAIL.VD_VCHR_NO
  WHERE GL_CHARTOFACC.CA_CO_CODE = GL_VCHRDETAIL.VD_CO_CODE
  AND GL_CHARTOFACC.CA_SITE_CODE = GL_VCHRDETAIL.VD_SITE_CODE
  AND (GL_VCHRDETAIL.VD_ACC_CODE LIKE GL_CHARTOFACC.CA_ACC_CODE
    + '%')
  GROUP BY CA_CO_CODE,
    CA_SITE_CODE,
    CA_ACC_CODE,
    CA_TITLE,
    VD_ACC_CODE,
    VD_DESC,
    VD_DT,
    VD_CO_CODE,
    VD_VCHR_TYPE,
    CA_LVL,
    VD_YEAR,
    VD_VCHR_PER,
    VD_VCHR_NO,
    VD_TRANS_NO,
    VD_COSTCNTR_CODE,
    VD_CREATEDWHEN,
    VD_MODIFIEDWHEN ,
    VD_RECON_DT ,
    VD_CURR_CODE ,
    VD_REF,
    VD_VERIFIED,
    VD_PARTY_CODE,
    VD_ANALYSIS1,
    VD_CUSTSUPP_CODE,
    VD_PST_TAG,
    VD_SITE_CODE,
    VD_YEAREND_TAG,
    CA_TYPE,
    CA_ACTIVE_TAG,
    CA_NATURE,
    CA_OPENITEM,
    CA_ACCOUNT_TYPE,
    VD_ANALYSIS2,
    VD_ANALYSIS3,
    VD_ANALYSIS4,
    VD_ANALYSIS5,
    VM_DESC,
    VD_REF1,
    VD_REF2,
    VD_REF3,
    VM_DT,
	CA_ACC_CODE_MASK";

			// This call sends the account-prefix view with CA_ACC_CODE_MASK, which reads only base
			// tables.
			CreateView(sqlquery.Trim(), viewScripts.Trim());

			// This is the same header as VIEW_SEC_VOUCHERS_HEIRARCHY under another view name. Each
			// piece ends in a space or comma so the names stay apart.
			viewScripts =
				"CREATE  VIEW VIEW_TRY_TEST ('CA_CO_CODE', 'CA_SITE_CODE', 'CA_ACC_CODE', 'CA_TITLE', " +
				"  'VD_ACC_CODE', 'VD_DESC', 'VD_DT', 'VD_DR_AMT', 'VD_CR_AMT', 'VD_DR_REPCURR1', 'VD_DR_REPCURR2', " +
				"  'VD_DR_REPCURR3', 'VD_DR_REPCURR4', 'VD_DR_REPCURR5', 'VD_CR_REPCURR1', 'VD_CR_REPCURR2', 'VD_CR_REPCURR3', " +
				"  'VD_CR_REPCURR4', 'VD_CR_REPCURR5', 'VD_CO_CODE', 'VD_VCHR_TYPE', 'CA_LVL', 'VD_YEAR', 'VD_VCHR_PER', " +
				"  'VD_VCHR_NO', 'VD_TRANS_NO', 'VD_COSTCNTR_CODE', 'VD_CREATEDWHEN', 'VD_MODIFIEDWHEN', 'VD_RECON_DT', " +
				"  'VD_CURR_CODE', 'VD_REF', 'VD_VERIFIED', 'VD_PARTY_CODE', 'VD_ANALYSIS1', 'VD_CUSTSUPP_CODE', 'VD_PST_TAG', " +
				"  'VD_SITE_CODE', 'VD_YEAREND_TAG', 'CA_TYPE', 'CA_ACTIVE_TAG', 'CA_NATURE', 'CA_OPENITEM', 'CA_ACCOUNT_TYPE'," +
				"   'VD_ANALYSIS2', 'VD_ANALYSIS3', 'VD_ANALYSIS4', 'VD_ANALYSIS5', 'VM_DESC', 'VD_REF1', 'VD_REF2', 'VD_REF3', " +
				"    'VM_DT', 'CA_ACC_CODE_MASK') AS ";

			// This has the same select list, joins, WHERE and grouping as
			// VIEW_SEC_VOUCHERS_HEIRARCHY, only split into concatenated pieces, so the two views
			// return the same rows. A change meant for both has to be made in both strings. The
			// tabs inside the pieces are plain whitespace to SQL Server.
			sqlquery = "SELECT   CA_CO_CODE,  CA_SITE_CODE,  CA_ACC_CODE,  CA_TITLE,  VD_ACC_CODE,  VD_DESC,  VD_DT,   " +
			           "  COALESCE(SUM(VD_DR_AMT),0) AS VD_DR_AMT ,  COALESCE(SUM(VD_CR_AMT),0) AS VD_CR_AMT , " +
			           "   COALESCE(SUM(VD_DR_REPCURR1),0)  AS VD_DR_REPCURR1,  COALESCE(SUM(VD_DR_REPCURR2),0) AS VD_DR_REPCURR2,  " +
			           "   COALESCE(SUM(VD_DR_REPCURR3),0) AS VD_DR_REPCURR3,  COALESCE(SUM(VD_DR_REPCURR4),0) AS VD_DR_REPCURR4,  " +
			           "   COALESCE(SUM(VD_DR_REPCURR5),0) AS VD_DR_REPCURR5,  COALESCE(SUM(VD_CR_REPCURR1),0)  AS VD_CR_REPCURR1, " +
			           "    COALESCE(SUM(VD_CR_REPCURR2),0)  AS VD_CR_REPCURR2 ,  COALESCE(SUM(VD_CR_REPCURR3),0)  AS VD_CR_REPCURR3, " +
			           "	 COALESCE(SUM(VD_CR_REPCURR4),0)  AS VD_CR_REPCURR4,  COALESCE(SUM(VD_CR_REPCURR5),0)  AS VD_CR_REPCURR5 , " +
			           "	  VD_CO_CODE,  VD_VCHR_TYPE,  CA_LVL,VD_YEAR,  VD_VCHR_PER,  VD_VCHR_NO,  VD_TRANS_NO,  VD_COSTCNTR_CODE,  " +
			           "	  VD_CREATEDWHEN,  VD_MODIFIEDWHEN ,   VD_RECON_DT ,  VD_CURR_CODE ,  VD_REF,  VD_VERIFIED,  VD_PARTY_CODE," +
			           "	    VD_ANALYSIS1,  VD_CUSTSUPP_CODE,  VD_PST_TAG,  VD_SITE_CODE,  VD_YEAREND_TAG,   CA_TYPE,  " +
			           "		CA_ACTIVE_TAG,  CA_NATURE,   CA_OPENITEM,  CA_ACCOUNT_TYPE,  VD_ANALYSIS2,  VD_ANALYSIS3,   " +
			           "		VD_ANALYSIS4,  VD_ANALYSIS5,  VM_DESC, VD_REF1, VD_REF2, VD_REF3, VM_DT,CA_ACC_CODE_MASK    " +
			           "		 FROM  GL_CHARTOFACC,               GL_VCHRDETAIL  " +
			           "		 JOIN GL_VCHRMASTER   ON GL_VCHRMASTER.VM_CO_CODE = GL_VCHRDETAIL.VD_CO_CODE  AND  " +
			           "		 GL_VCHRMASTER.VM_PER = GL_VCHRDETAIL.VD_VCHR_PER  AND  GL_VCHRMASTER.VM_YEAR = GL_VCHRDETAIL.VD_YEAR " +
			           "		   AND  GL_VCHRMASTER.VM_VCHR_TYPE =GL_VCHRDETAIL.VD_VCHR_TYPE  AND  " +
			           "		   GL_VCHRMASTER.VM_PER = GL_VCHRDETAIL.VD_VCHR_PER  AND " +
			           "		   GL_VCHRMASTER.VM_NO = GL_VCHRDETAIL.VD_VCHR_NO   " +
			           "		    WHERE GL_CHARTOFACC.CA_CO_CODE = GL_VCHRDETAIL.VD_CO_CODE AND       " +
			           "			      GL_CHARTOFACC.CA_SITE_CODE = GL_VCHRDETAIL.VD_SITE_CODE AND     " +
			           "			     (GL_VCHRDETAIL.VD_ACC_CODE LIKE GL_CHARTOFACC.CA_ACC_CODE + '%' )                   " +
			           "				 GROUP BY CA_CO_CODE,  CA_SITE_CODE,  CA_ACC_CODE,  CA_TITLE,  VD_ACC_CODE,  VD_DESC,  " +
			           "				 VD_DT,  VD_CO_CODE,  VD_VCHR_TYPE,  CA_LVL,VD_YEAR,  VD_VCHR_PER,  VD_VCHR_NO,  VD_TRANS_NO,  " +
			           "				 VD_COSTCNTR_CODE,  VD_CREATEDWHEN,  VD_MODIFIEDWHEN ,   VD_RECON_DT ,  VD_CURR_CODE ,  " +
			           "				 VD_REF,  VD_VERIFIED,  VD_PARTY_CODE,  VD_ANALYSIS1,  VD_CUSTSUPP_CODE,  VD_PST_TAG,  " +
			           "				 VD_SITE_CODE,  VD_YEAREND_TAG,   CA_TYPE,  CA_ACTIVE_TAG,  CA_NATURE,  CA_OPENITEM,  " +
			           "				 CA_ACCOUNT_TYPE,  VD_ANALYSIS2,  VD_ANALYSIS3,   VD_ANALYSIS4,  VD_ANALYSIS5,  VM_DESC, " +
			           "				 VD_REF1, VD_REF2, VD_REF3, VM_DT ,  CA_ACC_CODE_MASK";

			// This call creates VIEW_TRY_TEST from text matching the view before it.
			CreateView(sqlquery.Trim(), viewScripts.Trim());

			// This uses the same account-prefix join as VIEW_SEC_VOUCHERS_HEIRARCHY, without
			// CA_ACC_CODE_MASK in either the select list or GROUP BY, to match the header that
			// follows. Here the query is set before the header, but both are set before the call.
			// The piece ending in ')' runs straight into 'GROUP BY', which parses because the
			// bracket ends the token. A piece ending in a name or keyword would need a trailing
			// space.
			sqlquery = "SELECT CA_CO_CODE,  CA_SITE_CODE,  CA_ACC_CODE,  CA_TITLE,  VD_ACC_CODE,  VD_DESC,  VD_DT,   " +
			           "COALESCE(SUM(VD_DR_AMT),0) AS VD_DR_AMT ,  " +
			           "COALESCE(SUM(VD_CR_AMT),0) AS VD_CR_AMT ,  " +
			           "COALESCE(SUM(VD_DR_REPCURR1),0)  AS VD_DR_REPCURR1,  " +
			           "COALESCE(SUM(VD_DR_REPCURR2),0) AS VD_DR_REPCURR2,  " +
			           "COALESCE(SUM(VD_DR_REPCURR3),0) AS VD_DR_REPCURR3,  " +
			           "COALESCE(SUM(VD_DR_REPCURR4),0) AS VD_DR_REPCURR4,  " +
			           "COALESCE(SUM(VD_DR_REPCURR5),0) AS VD_DR_REPCURR5,  " +
			           "COALESCE(SUM(VD_CR_REPCURR1),0)  AS VD_CR_REPCURR1,  " +
			           "COALESCE(SUM(VD_CR_REPCURR2),0)  AS VD_CR_REPCURR2 ,  " +
			           "COALESCE(SUM(VD_CR_REPCURR3),0)  AS VD_CR_REPCURR3,  " +
			           "COALESCE(SUM(VD_CR_REPCURR4),0)  AS VD_CR_REPCURR4,  " +
			           "COALESCE(SUM(VD_CR_REPCURR5),0)  AS VD_CR_REPCURR5 ,  " +
			           "VD_CO_CODE,  VD_VCHR_TYPE,  CA_LVL,VD_YEAR,  VD_VCHR_PER,  VD_VCHR_NO,  VD_TRANS_NO,  " +
			           "VD_COSTCNTR_CODE,  VD_CREATEDWHEN,  VD_MODIFIEDWHEN ,   VD_RECON_DT ,  VD_CURR_CODE ,  " +
			           "VD_REF,  VD_VERIFIED,  VD_PARTY_CODE,  VD_ANALYSIS1,  VD_CUSTSUPP_CODE,  VD_PST_TAG,  " +
			           "VD_SITE_CODE,  VD_YEAREND_TAG,   CA_TYPE,  CA_ACTIVE_TAG,  CA_NATURE,   CA_OPENITEM,  " +
			           "CA_ACCOUNT_TYPE,  VD_ANALYSIS2,  VD_ANALYSIS3,   VD_ANALYSIS4,  VD_ANALYSIS5,  VM_DESC, " +
			           "VD_REF1, VD_REF2, VD_REF3, VM_DT     " +
			           "FROM  GL_CHARTOFACC, GL_VCHRDETAIL  JOIN GL_VCHRMASTER ON GL_VCHRMASTER.VM_CO_CODE = GL_VCHRDETAIL.VD_CO_CODE  " +
			           "AND GL_VCHRMASTER.VM_PER = GL_VCHRDETAIL.VD_VCHR_PER  AND  GL_VCHRMASTER.VM_YEAR = GL_VCHRDETAIL.VD_YEAR   " +
			           "AND  GL_VCHRMASTER.VM_VCHR_TYPE =GL_VCHRDETAIL.VD_VCHR_TYPE  AND  GL_VCHRMASTER.VM_PER = GL_VCHRDETAIL.VD_VCHR_PER  " +
			           "AND GL_VCHRMASTER.VM_NO = GL_VCHRDETAIL.VD_VCHR_NO    WHERE GL_CHARTOFACC.CA_CO_CODE = GL_VCHRDETAIL.VD_CO_CODE " +
			           "AND GL_CHARTOFACC.CA_SITE_CODE = GL_VCHRDETAIL.VD_SITE_CODE " +
			           "AND (GL_VCHRDETAIL.VD_ACC_CODE LIKE GL_CHARTOFACC.CA_ACC_CODE + '%')" +
			           "GROUP BY " +
			           "CA_CO_CODE,  CA_SITE_CODE,  CA_ACC_CODE,  CA_TITLE,  VD_ACC_CODE,  VD_DESC,  VD_DT,  " +
			           "VD_CO_CODE,  VD_VCHR_TYPE,  CA_LVL,VD_YEAR,  VD_VCHR_PER,  VD_VCHR_NO,  VD_TRANS_NO,  " +
			           "VD_COSTCNTR_CODE,  VD_CREATEDWHEN,  VD_MODIFIEDWHEN ,   VD_RECON_DT ,  VD_CURR_CODE ,  " +
			           "VD_REF,  VD_VERIFIED,  VD_PARTY_CODE,  VD_ANALYSIS1,  VD_CUSTSUPP_CODE,  VD_PST_TAG,  " +
			           "VD_SITE_CODE,  VD_YEAREND_TAG,   CA_TYPE,  CA_ACTIVE_TAG,  CA_NATURE,  CA_OPENITEM,  " +
			           "CA_ACCOUNT_TYPE,  VD_ANALYSIS2,  VD_ANALYSIS3,   VD_ANALYSIS4,  VD_ANALYSIS5,  VM_DESC, " +
			           "VD_REF1, VD_REF2, VD_REF3, VM_DT ";

			// This header has no CA_ACC_CODE_MASK and matches the shorter select list assigned
			// just above. Its count and order must follow that list.
			viewScripts =
				"CREATE VIEW VIEW_VOUCHERS_HEIRARCHY ('CA_CO_CODE', 'CA_SITE_CODE', 'CA_ACC_CODE', 'CA_TITLE', 'VD_ACC_CODE', 'VD_DESC', 'VD_DT', 'VD_DR_AMT', 'VD_CR_AMT', 'VD_DR_REPCURR1', 'VD_DR_REPCURR2', 'VD_DR_REPCURR3', 'VD_DR_REPCURR4', 'VD_DR_REPCURR5', 'VD_CR_REPCURR1', 'VD_CR_REPCURR2', 'VD_CR_REPCURR3', 'VD_CR_REPCURR4', 'VD_CR_REPCURR5', 'VD_CO_CODE', 'VD_VCHR_TYPE', 'CA_LVL', 'VD_YEAR', 'VD_VCHR_PER', 'VD_VCHR_NO', 'VD_TRANS_NO', 'VD_COSTCNTR_CODE', 'VD_CREATEDWHEN', 'VD_MODIFIEDWHEN', 'VD_RECON_DT', 'VD_CURR_CODE', 'VD_REF', 'VD_VERIFIED', 'VD_PARTY_CODE', 'VD_ANALYSIS1', 'VD_CUSTSUPP_CODE', 'VD_PST_TAG', 'VD_SITE_CODE', 'VD_YEAREND_TAG', 'CA_TYPE', 'CA_ACTIVE_TAG', 'CA_NATURE', 'CA_OPENITEM', 'CA_ACCOUNT_TYPE', 'VD_ANALYSIS2', 'VD_ANALYSIS3', 'VD_ANALYSIS4', 'VD_ANALYSIS5', 'VM_DESC', 'VD_REF1', 'VD_REF2', 'VD_REF3', 'VM_DT') AS ";

			// This call sends the view without CA_ACC_CODE_MASK. Its header and query were set in
			// reverse order but are both assigned by this point.
			CreateView(sqlquery.Trim(), viewScripts.Trim());

			// The customer ledger header has no column list, so the view's column names come from
			// the first SELECT branch of the query.
			viewScripts = "CREATE  view  View_CustomerLedger";
			sqlquery = "SELECT  (1) C_QUERY,\r\n" +
			           "         ('') AS CST_CODE ,\r\n" +
			           "\t\t ('0001') BR_CODE,\r\n" +
			           "\t\t ('ACR INVOICE') DOC_TYPE,\r\n" +
			           "\t\t ACR_INVMST.IM_VCHR_TYPE VCHR_TYPE,\r\n" +
			           "\t\t ACR_INVMST.IM_DT DOC_DATE,\r\n" +
			           "\t\t ACR_INVDTL.ID_NETAMT EXCL_TAX_AMOUNT,\r\n" +
			           "\t\t ACR_INVMST.IM_NO DOC_NO,\r\n" +
			           "\t\t ACR_INVDTL.ID_SALESTAX_AMT STAX_TAX_AMOUNT,\r\n" +
			           "\t\t ACR_INVDTL.ID_FURTHERTAX_AMT FTAX_AMOUNT,\r\n" +
			           "\t\t ACR_INVDTL.ID_EXCISEDUTYAMT EXCDUTY_AMOUNT,\r\n" +
			           "\t\t (0 * ACR_INVDTL.ID_EXCISEDUTYAMT) CUSTOM_DUTY_AMOUNT,\r\n" +
			           "\t\t ACR_INVDTL.ID_SPEXCSDUTY_AMT SPEXCDUTY_AMOUNT,\r\n" +
			           "\t\t ACR_INVDTL.ID_FRGTCHRG FURTHER_CHARGES_AMOUNT,\r\n" +
			           "\t\t ACR_INVDTL.ID_NETAMT NET_AMOUNT,\r\n" +
			           "\t\t ACR_INVMST.IM_EXCHRT_REPCURR1 EXCH_RATE_CURR1,\r\n" +
			           "\t\tACR_INVMST.IM_EXCHRT_REPCURR2 EXCH_RATE_CURR2,\r\n" +
			           "\t\tACR_INVMST.IM_EXCHRT_REPCURR3 EXCH_RATE_CURR3,\r\n" +
			           "\t\tACR_INVMST.IM_EXCHRT_REPCURR4 EXCH_RATE_CURR4,\r\n" +
			           "\t\tACR_INVMST.IM_EXCHRT_REPCURR5 EXCH_RATE_CURR5,\r\n" +
			           "\t\t(ACR_INVMST.IM_CREDITDAYS) CREDIT_DAYS,\r\n" +
			           "\t\t(0) REC_CANCEL_TAG,\r\n" +
			           "\t\t('DR') TRANS_TYPE,\r\n" +
			           "\t\tACR_INVMST.IM_SETOFF_AMT IM_SETOFF_AMT,\r\n" +
			           "         ('') AS CST_ACTIVE,\r\n" +
			           "         ('') INVCM_DOCNO,\r\n" +
			           "         (0)INVCM_TOTALDISC,\r\n" +
			           "         (0)INVCM_TOTALDISAMOUNT,\r\n" +
			           "         (0)INVCM_TOTALSALESTAX,\r\n" +
			           "         (0)INVCM_TOTALCHARGES6,\r\n" +
			           "         (0)EXCISE_DUTY,\r\n" +
			           "         (0)INVCM_RECEIVABLE,\r\n" +
			           "         (0)FURTH_DISC_AMT,\r\n" +
			           "         (0)INVCM_TOTALCHARGES1,\r\n" +
			           "         (0)RD_AMT,\r\n" +
			           "         ('')RM_NO,\r\n" +
			           "         ('')RM_NARR,        \r\n" +
			           "         (0)RD_TAX_AMT, \r\n" +
			           "       --('')RD_CO_CODE ,\r\n" +
			           "       --('')RD_SITE_CODE ,\r\n" +
			           "         ('')RM_COSTCNTR_CODE,\r\n" +
			           "         ('')RM_CURR_CODE,\r\n" +
			           "         ('')RM_ANALYSIS1_PAYEE, \r\n" +
			           "         ('')RM_ANALYSIS2_PAYEE,\r\n" +
			           "         ('')RM_ANALYSIS3_PAYEE,\r\n" +
			           "         ('')RM_ANALYSIS4_PAYEE,\r\n" +
			           "         ('')RM_ANALYSIS5_PAYEE,\r\n" +
			           "         (0)ID_VAL_EXCLD_STCED,   \r\n" +
			           "         ('')INVCM_SITECODE,\r\n" +
			           "         (0)INVCM_PERIOD,\r\n" +
			           "         ('')INVCM_NARRATION,\r\n" +
			           "         ('')TRUCK_NO,\r\n" +
			           "         (0) SPEXCSDUTY_AMT,\r\n" +
			           "         ('')INVCM_VCHRTYPE,\r\n" +
			           "         ('')INVCM_VCHRNO,\r\n" +
			           "         ('')INVCM_COCODE,\r\n" +
			           "         ('')CST_LNKSCM ,\r\n" +
			           "       --('')CST_CO_CODE,\r\n" +
			           "         ('')CST_COSTCNTR_CODE,\r\n" +
			           "         ('')CST_BOTH,        \r\n" +
			           "\t     ('')DNM_NO,\r\n" +
			           " \t     ('')DND_DESC,       \r\n" +
			           "         ('')DND_CO_CODE, \r\n" +
			           "         ('')DND_SITE_CODE,\r\n" +
			           "         ('')DNM_CC_CODE, \r\n" +
			           "         ('')DNM_CURR_CODE, \r\n" +
			           "         ('')DND_ANALYSIS1,\r\n" +
			           "         ('')DND_ANALYSIS2, \r\n" +
			           "         ('')DND_ANALYSIS3,\r\n" +
			           "         ('')DND_ANALYSIS4,\r\n" +
			           "         ('')DND_ANALYSIS5,\r\n" +
			           "         ('') AS IM_CUST_CODE,\r\n" +
			           "         ('') AS CST_TITLE,\r\n" +
			           "         CURRENT_TIMESTAMP AS  IM_DT,\r\n" +
			           "         'SALES' AS DOCTYPE,\r\n" +
			           "         (ACR_INVMST.IM_NO) AS IM_NO,\r\n" +
			           "         (AP_PRODUCT.PROD_CODE) AS ID_PRD_CODE,\r\n" +
			           "         (AP_PRODUCT.PROD_DESC) AS PROD_DESC,\r\n" +
			           "         (ACR_INVDTL.ID_UNIT_CODE) AS ID_UNIT_CODE,\r\n" +
			           "         (ACR_INVDTL.ID_QTY) AS ID_QTY,\r\n" +
			           "         (ACR_INVDTL.ID_RATE) AS ID_RATE,\r\n" +
			           "       SUM(ACR_INVDTL.ID_VAL_EXCLUD_STAX) * 1 AS ID_VAL_EXCLUD_STAX,\r\n" +
			           "         (ACR_INVDTL.ID_DISC_AMT) AS  ID_DISC_AMT,\r\n" +
			           "         (ACR_INVDTL.ID_SALESTAX_AMT) AS  ID_SALESTAX_AMT,\r\n" +
			           "         (ACR_INVDTL.ID_FURTHERTAX_AMT) AS  ID_FURTHERTAX_AMT,\r\n" +
			           "         (ACR_INVDTL.ID_EXCISEDUTYAMT) AS  ID_EXCISEDUTYAMT,\r\n" +
			           "         (ACR_INVDTL.ID_CSTMDTY_SETOFF) AS  CSTM_DUTY,\r\n" +
			           "         (ACR_INVDTL.ID_SPEXCSDUTY_AMT) AS ID_SPEXCSDUTY_AMT,\r\n" +
			           "         (ACR_INVDTL.ID_NETAMT) AS ID_NETAMT,\r\n" +
			           "         (ACR_INVDTL.ID_FRGTCHRG) AS ID_FRGTCHRG,\r\n" +
			           "         (ACR_INVMST.IM_SITE_CODE) AS IM_SITE_CODE,\r\n" +
			           "         (ACR_INVMST.IM_PERIOD)  AS IM_PERIOD,\r\n" +
			           "         (ACR_INVDTL.ID_NARR) AS ID_NARR,\r\n" +
			           "         (ACR_INVMST.IM_TRUCK_NO) AS IM_TRUCK_NO,\r\n" +
			           "         (ACR_INVMST.IM_EXCHRT_REPCURR1)  AS IM_EXCHRT_REPCURR1,\r\n" +
			           "         (ACR_INVMST.IM_EXCHRT_REPCURR2)  AS IM_EXCHRT_REPCURR2,\r\n" +
			           "         (ACR_INVMST.IM_EXCHRT_REPCURR3)  AS IM_EXCHRT_REPCURR3,\r\n" +
			           "         (ACR_INVMST.IM_EXCHRT_REPCURR4)  AS IM_EXCHRT_REPCURR4,\r\n" +
			           "         (ACR_INVMST.IM_EXCHRT_REPCURR5)  AS IM_EXCHRT_REPCURR5,\r\n" +
			           "         (ACR_INVDTL.ID_WHTAMT)  AS ID_WHTAMT,\r\n" +
			           "         ('') AS CST_TYPE,\r\n" +
			           "         (ACR_INVMST.IM_CO_CODE) AS IM_CO_CODE,\r\n" +
			           "         (ACR_INVMST.IM_STORE_CODE) AS IM_STORE_CODE,\r\n" +
			           "         (ACR_INVMST.IM_COSTCNTR_CODE) AS IM_COSTCNTR_CODE,\r\n" +
			           "         (ACR_INVMST.IM_CURR_CODE) AS IM_CURR_CODE,\r\n" +
			           "         (ACR_INVMST.IM_PARTY_CODE) AS IM_PARTY_CODE,\r\n" +
			           "         (ACR_INVMST.IM_ANALYSIS1) AS IM_ANALYSIS1,\r\n" +
			           "         (ACR_INVMST.IM_ANALYSIS2) AS IM_ANALYSIS2,\r\n" +
			           "         (ACR_INVMST.IM_ANALYSIS3) AS IM_ANALYSIS3,\r\n" +
			           "         (ACR_INVMST.IM_ANALYSIS4) AS IM_ANALYSIS4,\r\n" +
			           "         (ACR_INVMST.IM_ANALYSIS5) AS IM_ANALYSIS5,\r\n" +
			           "         ACR_INVMST.IM_YEAR AS IM_YEAR \r\n" +
			           "             \r\n" +
			           "            \r\n" +
			           "      FROM\r\n" +
			           "         AP_PRODUCT,\r\n" +
			           "         AP_CUSTSUPPLIER,\r\n" +
			           "         ACR_INVDTL,\r\n" +
			           "         ACR_INVMST \r\n" +
			           "      WHERE\r\n" +
			           "         (ACR_INVDTL.ID_CO_CODE = AP_PRODUCT.PROD_CO_CODE) AND \r\n" +
			           "         (ACR_INVDTL.ID_PRD_CODE = AP_PRODUCT.PROD_CODE) AND \r\n" +
			           "         (ACR_INVMST.IM_CO_CODE = ACR_INVDTL.ID_CO_CODE )AND \r\n" +
			           "         (ACR_INVMST.IM_SITE_CODE = ACR_INVDTL.ID_SITE_CODE)AND \r\n" +
			           "         (ACR_INVMST.IM_YEAR = ACR_INVDTL.ID_YEAR)AND \r\n" +
			           "         (ACR_INVMST.IM_PERIOD = ACR_INVDTL.ID_PERIOD) AND \r\n" +
			           "         (ACR_INVMST.IM_NO = ACR_INVDTL.ID_NO ) AND \r\n" +
			           "         (ACR_INVMST.IM_CO_CODE = AP_CUSTSUPPLIER.CST_CO_CODE ) AND \r\n" +
			           "         (ACR_INVMST.IM_CUST_CODE = AP_CUSTSUPPLIER.CST_CODE) AND \r\n" +
			           "         (ACR_INVMST.IM_CUST_TYPE = AP_CUSTSUPPLIER.CST_TYPE)\r\n" +
			           "         GROUP BY AP_PRODUCT.PROD_CODE,ACR_INVMST.IM_YEAR,AP_PRODUCT.PROD_DESC,ACR_INVMST.IM_NO,ACR_INVDTL.ID_UNIT_CODE,ACR_INVDTL.ID_QTY,ACR_INVDTL.ID_RATE,\r\n" +
			           "\t\t ACR_INVDTL.ID_DISC_AMT,ACR_INVDTL.ID_SALESTAX_AMT,ACR_INVDTL.ID_FURTHERTAX_AMT,ACR_INVDTL.ID_EXCISEDUTYAMT,ACR_INVDTL.ID_CSTMDTY_SETOFF,\r\n" +
			           "\t\t ACR_INVDTL.ID_SPEXCSDUTY_AMT,ACR_INVDTL.ID_NETAMT,ACR_INVDTL.ID_FRGTCHRG,ACR_INVMST.IM_SITE_CODE,ACR_INVMST.IM_PERIOD,ACR_INVDTL.ID_NARR,ACR_INVMST.IM_TRUCK_NO\r\n" +
			           "\t\t ,ACR_INVMST.IM_EXCHRT_REPCURR1,ACR_INVMST.IM_EXCHRT_REPCURR2,ACR_INVMST.IM_EXCHRT_REPCURR3,ACR_INVMST.IM_EXCHRT_REPCURR4,ACR_INVMST.IM_EXCHRT_REPCURR5\r\n" +
			           "\t\t ,ACR_INVDTL.ID_WHTAMT,ACR_INVMST.IM_CO_CODE,ACR_INVMST.IM_STORE_CODE, ACR_INVMST.IM_COSTCNTR_CODE, ACR_INVMST.IM_CURR_CODE,ACR_INVMST.IM_PARTY_CODE,\r\n" +
			           "         ACR_INVMST.IM_ANALYSIS1,ACR_INVMST.IM_ANALYSIS2,ACR_INVMST.IM_ANALYSIS3,ACR_INVMST.IM_ANALYSIS4,ACR_INVMST.IM_ANALYSIS5,\r\n" +
			           "\t\t ACR_INVMST.IM_VCHR_TYPE,ACR_INVMST.IM_DT,ACR_INVMST.IM_CREDITDAYS,ACR_INVMST.IM_SETOFF_AMT\r\n" +
			           "            \r\n" +
			           "UNION ALL\r\n" +
			           "SELECT \r\n" +
			           "      (2) C_AUERY,\r\n" +
			           "      AP_CUSTSUPPLIER.CST_CODE AS CST_CODE, \r\n" +
			           "\t  ('0001') BR_CODE,\r\n" +
			           "\t\t ('ACR INVOICE') DOC_TYPE,\r\n" +
			           "\t\t ('') VCHR_TYPE,\r\n" +
			           "\t\t SI_INVOICEMASTER.INVCM_DATE  DOC_DATE,\r\n" +
			           "\t\t (0) EXCL_TAX_AMOUNT,\r\n" +
			           "\t\t ('') DOC_NO,\r\n" +
			           "\t\t  (0)STAX_TAX_AMOUNT,\r\n" +
			           "         (0)FTAX_AMOUNT,\r\n" +
			           "         (0)EXCDUTY_AMOUNT,\r\n" +
			           "\t\t(0) CUSTOM_DUTY_AMOUNT,\r\n" +
			           "\t\t  (0)SPEXCDUTY_AMOUNT,\r\n" +
			           "         (0)FURTHER_CHARGES_AMOUNT,  \r\n" +
			           "\t\t   (0)NET_AMOUNT,    \r\n" +
			           "\t\t (0)EXCH_RATE_CURR1,\r\n" +
			           "         (0)EXCH_RATE_CURR2,\r\n" +
			           "         (0)EXCH_RATE_CURR3,\r\n" +
			           "         (0)EXCH_RATE_CURR4,\r\n" +
			           "         (0)EXCH_RATE_CURR5, \r\n" +
			           "\t\t\r\n" +
			           "\t\t(0) CREDIT_DAYS,\r\n" +
			           "\t\t(0) REC_CANCEL_TAG,\r\n" +
			           "\t\t('DR') TRANS_TYPE,\r\n" +
			           "\t\t(0) IM_SETOFF_AMT, \r\n" +
			           "        AP_CUSTSUPPLIER.CST_ACTIVE,     \r\n" +
			           "         SI_INVOICEMASTER.INVCM_DOCNO,\r\n" +
			           "      SUM(COALESCE(SI_INVOICEMASTER.INVCM_TOTALAMOUNT, 0) - COALESCE(SI_INVOICEMASTER.INVCM_TOTALDISAMOUNT, 0)) AS INVCM_TOTALDISC,\r\n" +
			           "      SUM(COALESCE(SI_INVOICEMASTER.INVCM_TOTALDISAMOUNT, 0)) AS INVCM_TOTALDISAMOUNT ,\r\n" +
			           "      SUM(COALESCE(SI_INVOICEMASTER.INVCM_TOTALSALESTAX, 0)) AS INVCM_TOTALSALESTAX,\r\n" +
			           "      SUM(COALESCE(SI_INVOICEMASTER.INVCM_TOTALCHARGES6, 0)) AS INVCM_TOTALCHARGES6,\r\n" +
			           "      0 * SUM(COALESCE(SI_INVOICEMASTER.INVCM_TOTALCHARGES3, 0)) AS EXCISE_DUTY,   \r\n" +
			           "      SUM(COALESCE(SI_INVOICEMASTER.INVCM_RECEIVABLE, 0)) AS INVCM_RECEIVABLE,\r\n" +
			           "      0 * SUM(COALESCE(SI_INVOICEMASTER.INVCM_TOTALDISAMOUNT, 0)) AS FURTH_DISC_AMT,\r\n" +
			           "      SUM(COALESCE(SI_INVOICEMASTER.INVCM_TOTALCHARGES1, 0)) AS INVCM_TOTALCHARGES1,        \r\n" +
			           "         (0)RD_AMT,\r\n" +
			           "   ('')RM_NO,\r\n" +
			           "   ('')RM_NARR,   \r\n" +
			           "   (0)RD_TAX_AMT , \r\n" +
			           "  --  ('')RD_CO_CODE ,\r\n" +
			           "  --('')RD_SITE_CODE ,\r\n" +
			           "   ('')RM_COSTCNTR_CODE,\r\n" +
			           "   ('')RM_CURR_CODE,\r\n" +
			           "   ('')RM_ANALYSIS1_PAYEE , \r\n" +
			           "   ('')RM_ANALYSIS2_PAYEE,\r\n" +
			           "   ('')RM_ANALYSIS3_PAYEE,\r\n" +
			           "   ('')RM_ANALYSIS4_PAYEE ,\r\n" +
			           "   ('')RM_ANALYSIS5_PAYEE ,   \r\n" +
			           "   (0)ID_VAL_EXCLD_STCED,\r\n" +
			           "    SI_INVOICEMASTER.INVCM_SITECODE,\r\n" +
			           "      SI_INVOICEMASTER.INVCM_PERIOD,\r\n" +
			           "     SI_INVOICEMASTER.INVCM_NARRATION,\r\n" +
			           "      MAX(SI_INVOICEMASTER.INVCM_VEHICLE_NO) TRUCK_NO,\r\n" +
			           "     0 * SUM(COALESCE(SI_INVOICEMASTER.INVCM_TOTALCHARGES5, 0)) AS SPEXCSDUTY_AMT,\r\n" +
			           "      SI_INVOICEMASTER.INVCM_VCHRTYPE,\r\n" +
			           "      SI_INVOICEMASTER.INVCM_VCHRNO,\r\n" +
			           "         SI_INVOICEMASTER.INVCM_COCODE,\r\n" +
			           "          ('')CST_LNKSCM ,\r\n" +
			           "        -- ('')CST_CO_CODE,\r\n" +
			           "         ('')CST_COSTCNTR_CODE,\r\n" +
			           "         ('')CST_BOTH,\r\n" +
			           "      ('')DNM_NO,\r\n" +
			           "     ('')DND_DESC,  \r\n" +
			           "    ('')DND_CO_CODE , \r\n" +
			           "    ('')DND_SITE_CODE,\r\n" +
			           "   ('')DNM_CC_CODE, \r\n" +
			           "    ('')DNM_CURR_CODE, \r\n" +
			           "    ('')DND_ANALYSIS1,\r\n" +
			           "    ('')DND_ANALYSIS2 , \r\n" +
			           "    ('')DND_ANALYSIS3 ,\r\n" +
			           "    ('')DND_ANALYSIS4,\r\n" +
			           "    ('')DND_ANALYSIS5,\r\n" +
			           "      ('')IM_CUST_CODE,\r\n" +
			           "         AP_CUSTSUPPLIER.CST_TITLE,\r\n" +
			           "        SI_INVOICEMASTER.INVCM_DATE AS IM_DT,\r\n" +
			           "        'SCM INVOICE' AS DOCTYPE, \r\n" +
			           "         ('') IM_NO,\r\n" +
			           "         ('')ID_PRD_CODE,\r\n" +
			           "         ('')PROD_DESC,\r\n" +
			           "         ('')ID_UNIT_CODE,\r\n" +
			           "         (0) ID_QTY,\r\n" +
			           "         (0)ID_RATE,\r\n" +
			           "         (0)ID_VAL_EXCLUD_STAX,\r\n" +
			           "         (0)ID_DISC_AMT,\r\n" +
			           "         (0)ID_SALESTAX_AMT,\r\n" +
			           "         (0)ID_FURTHERTAX_AMT,\r\n" +
			           "         (0)ID_EXCISEDUTYAMT,\r\n" +
			           "          0 * SUM(COALESCE(SI_INVOICEMASTER.INVCM_TOTALCHARGES4, 0)) AS CSTM_DUTY,\r\n" +
			           "         (0)ID_SPEXCSDUTY_AMT,\r\n" +
			           "         (0)ID_NETAMT,\r\n" +
			           "         (0)ID_FRGTCHRG,          \r\n" +
			           "         ('')IM_SITE_CODE,\r\n" +
			           "         (0)IM_PERIOD,\r\n" +
			           "         ('')ID_NARR,\r\n" +
			           "         ('')IM_TRUCK_NO,\r\n" +
			           "         (0)IM_EXCHRT_REPCURR1,\r\n" +
			           "         (0)IM_EXCHRT_REPCURR2,\r\n" +
			           "         (0)IM_EXCHRT_REPCURR3,\r\n" +
			           "         (0)IM_EXCHRT_REPCURR4,\r\n" +
			           "         (0)IM_EXCHRT_REPCURR5,           \r\n" +
			           "            (0)ID_WHTAMT,    \r\n" +
			           "            AP_CUSTSUPPLIER.CST_TYPE ,\r\n" +
			           "            ('') AS IM_CO_CODE,\r\n" +
			           "            -- SI_INVOICEMASTER.INVCM_COCODE AS IM_CO_CODE,\r\n" +
			           "            ('')IM_STORE_CODE,\r\n" +
			           "            ('')IM_COSTCNTR_CODE,\r\n" +
			           "            ('')IM_CURR_CODE,\r\n" +
			           "            ('')IM_PARTY_CODE,                 \r\n" +
			           "            ('')IM_ANALYSIS1,\r\n" +
			           "            ('')IM_ANALYSIS2,\r\n" +
			           "            ('')IM_ANALYSIS3,\r\n" +
			           "            ('')IM_ANALYSIS4,\r\n" +
			           "            ('')IM_ANALYSIS5,\r\n" +
			           "            ('')IM_YEAR\r\n" +
			           "\r\n" +
			           "     \r\n" +
			           "FROM\r\n" +
			           "      SI_INVOICEMASTER \r\n" +
			           "      INNER JOIN\r\n" +
			           "         SI_CUSTOMER \r\n" +
			           "         ON (SI_CUSTOMER.CST_CODE = SI_INVOICEMASTER.CST_CODE) \r\n" +
			           "      INNER JOIN\r\n" +
			           "         AP_CUSTSUPPLIER \r\n" +
			           "         ON (SI_CUSTOMER.CST_APAR_CODE = AP_CUSTSUPPLIER.CST_CODE) \r\n" +
			           "         AND(AP_CUSTSUPPLIER.CST_CO_CODE = SI_INVOICEMASTER.INVCM_COCODE)AND \r\n" +
			           "         (AP_CUSTSUPPLIER.CST_LNKSCM = SI_INVOICEMASTER.CST_CODE)   \r\n" +
			           "   \r\n" +
			           "    \r\n" +
			           "      \r\n" +
			           "   GROUP BY\r\n" +
			           "   AP_CUSTSUPPLIER.CST_TYPE,\r\n" +
			           "    SI_INVOICEMASTER.INVCM_COCODE,\r\n" +
			           "    AP_CUSTSUPPLIER.CST_ACTIVE,\r\n" +
			           "      AP_CUSTSUPPLIER.CST_CODE,\r\n" +
			           "      AP_CUSTSUPPLIER.CST_TITLE,\r\n" +
			           "      SI_INVOICEMASTER.INVCM_DATE,\r\n" +
			           "      SI_INVOICEMASTER.INVCM_DOCNO,\r\n" +
			           "      SI_INVOICEMASTER.INVCM_SITECODE,\r\n" +
			           "      SI_INVOICEMASTER.INVCM_PERIOD,\r\n" +
			           "      SI_INVOICEMASTER.INVCM_NARRATION,\r\n" +
			           "      SI_INVOICEMASTER.INVCM_VCHRTYPE,\r\n" +
			           "      SI_INVOICEMASTER.INVCM_VCHRNO\r\n" +
			           "      \r\n" +
			           "\r\n" +
			           "UNION ALL\r\n" +
			           "\r\n" +
			           "        SELECT\r\n" +
			           "        (2) C_QUERY,\r\n" +
			           "               AP_CUSTSUPPLIER.CST_CODE AS CST_CODE,  \r\n" +
			           "\t\t\t     ('0001') BR_CODE,\r\n" +
			           "\t\t ('ACR INVOICE') DOC_TYPE,\r\n" +
			           "\t\t ('') VCHR_TYPE,\r\n" +
			           "\t\t  CURRENT_TIMESTAMP AS DOC_DATE,\r\n" +
			           "\t\t (0) EXCL_TAX_AMOUNT,\r\n" +
			           "\t\t ('') DOC_NO,\r\n" +
			           "\t\t  (0)STAX_TAX_AMOUNT,\r\n" +
			           "         (0)FTAX_AMOUNT,\r\n" +
			           "         (0)EXCDUTY_AMOUNT,\r\n" +
			           "\t\t(0) CUSTOM_DUTY_AMOUNT,\r\n" +
			           "\t\t  (0)SPEXCDUTY_AMOUNT,\r\n" +
			           "         (0)FURTHER_CHARGES_AMOUNT,  \r\n" +
			           "\t\t   (0)NET_AMOUNT,    \r\n" +
			           "\t\t (0)EXCH_RATE_CURR1,\r\n" +
			           "         (0)EXCH_RATE_CURR2,\r\n" +
			           "         (0)EXCH_RATE_CURR3,\r\n" +
			           "         (0)EXCH_RATE_CURR4,\r\n" +
			           "         (0)EXCH_RATE_CURR5, \r\n" +
			           "\t\t\r\n" +
			           "\t\t(0) CREDIT_DAYS,\r\n" +
			           "\t\t(0) REC_CANCEL_TAG,\r\n" +
			           "\t\t('DR') TRANS_TYPE,\r\n" +
			           "\t\t(0) IM_SETOFF_AMT, \r\n" +
			           "      ('') AS CST_ACTIVE,\r\n" +
			           "            ('') INVCM_DOCNO,\r\n" +
			           "            (0)INVCM_TOTALDISC,\r\n" +
			           "            (0)INVCM_TOTALDISAMOUNT,\r\n" +
			           "            (0)INVCM_TOTALSALESTAX,\r\n" +
			           "              (0)INVCM_TOTALCHARGES6,\r\n" +
			           "         (0)EXCISE_DUTY,\r\n" +
			           "         (0)INVCM_RECEIVABLE,\r\n" +
			           "         (0)FURTH_DISC_AMT,\r\n" +
			           "         (0)INVCM_TOTALCHARGES1,\r\n" +
			           "            (0)RD_AMT,\r\n" +
			           "         ('')RM_NO,\r\n" +
			           "         ('')RM_NARR,         \r\n" +
			           "         (0)RD_TAX_AMT , \r\n" +
			           "        -- ('')RD_CO_CODE ,\r\n" +
			           "    --   ('')RD_SITE_CODE ,\r\n" +
			           "        ('')RM_COSTCNTR_CODE ,\r\n" +
			           "         ('')RM_CURR_CODE,\r\n" +
			           "         ('')RM_ANALYSIS1_PAYEE , \r\n" +
			           "         ('')RM_ANALYSIS2_PAYEE,\r\n" +
			           "         ('')RM_ANALYSIS3_PAYEE,\r\n" +
			           "         ('')RM_ANALYSIS4_PAYEE ,\r\n" +
			           "         ('')RM_ANALYSIS5_PAYEE ,\r\n" +
			           "            (0)ID_VAL_EXCLD_STCED,   \r\n" +
			           "             ('')INVCM_SITECODE,\r\n" +
			           "            (0)INVCM_PERIOD,\r\n" +
			           "            ('')INVCM_NARRATION,\r\n" +
			           "         ('')TRUCK_NO,\r\n" +
			           "         (0) SPEXCSDUTY_AMT,\r\n" +
			           "         ('')INVCM_VCHRTYPE,\r\n" +
			           "         ('')INVCM_VCHRNO,\r\n" +
			           "         ('')INVCM_COCODE,\r\n" +
			           "      AP_CUSTSUPPLIER.CST_LNKSCM,\r\n" +
			           "      --  ('')CST_CO_CODE,\r\n" +
			           "         ('')CST_COSTCNTR_CODE,\r\n" +
			           "         ('')CST_BOTH,        \r\n" +
			           "       ('')DNM_NO,\r\n" +
			           "       ('')DND_DESC,        \r\n" +
			           "       ('')DND_CO_CODE , \r\n" +
			           "       ('')DND_SITE_CODE,\r\n" +
			           "       ('')DNM_CC_CODE, \r\n" +
			           "       ('')DNM_CURR_CODE, \r\n" +
			           "       ('')DND_ANALYSIS1,\r\n" +
			           "       ('')DND_ANALYSIS2 , \r\n" +
			           "       ('')DND_ANALYSIS3 ,\r\n" +
			           "       ('')DND_ANALYSIS4,\r\n" +
			           "       ('')DND_ANALYSIS5,\r\n" +
			           "         ('')IM_CUST_CODE,\r\n" +
			           "         ('')CST_TITLE,\r\n" +
			           "          CURRENT_TIMESTAMP AS IM_DT,\r\n" +
			           "         ('') DOCTYPE,\r\n" +
			           "         ('')IM_NO,\r\n" +
			           "         ('')ID_PRD_CODE,\r\n" +
			           "         ('')PROD_DESC,\r\n" +
			           "         ('')ID_UNIT_CODE,\r\n" +
			           "         (0)ID_QTY,\r\n" +
			           "         (0)ID_RATE,\r\n" +
			           "         (0)ID_VAL_EXCLUD_STAX,\r\n" +
			           "         (0)ID_DISC_AMT,\r\n" +
			           "         (0)ID_SALESTAX_AMT,\r\n" +
			           "         (0)ID_FURTHERTAX_AMT,\r\n" +
			           "         (0)ID_EXCISEDUTYAMT,\r\n" +
			           "         (0)CSTM_DUTY,\r\n" +
			           "         (0)ID_SPEXCSDUTY_AMT,\r\n" +
			           "         (0)ID_NETAMT,\r\n" +
			           "         (0)ID_FRGTCHRG,\r\n" +
			           "         ('')IM_SITE_CODE,\r\n" +
			           "         (0)IM_PERIOD,\r\n" +
			           "         ('')ID_NARR,\r\n" +
			           "         ('')IM_TRUCK_NO,\r\n" +
			           "         (0)IM_EXCHRT_REPCURR1,\r\n" +
			           "         (0)IM_EXCHRT_REPCURR2,\r\n" +
			           "         (0)IM_EXCHRT_REPCURR3,\r\n" +
			           "         (0)IM_EXCHRT_REPCURR4,\r\n" +
			           "         (0)IM_EXCHRT_REPCURR5,\r\n" +
			           "         (0)ID_WHTAMT,\r\n" +
			           "            ('')CST_TYPE,\r\n" +
			           "            --AP_CUSTSUPPLIER.CST_CO_CODE AS IM_CO_CODE,\r\n" +
			           "            ('')IM_CO_CODE,\r\n" +
			           "            ('')IM_STORE_CODE,\r\n" +
			           "            ('')IM_COSTCNTR_CODE,\r\n" +
			           "            ('')IM_CURR_CODE,\r\n" +
			           "            ('')IM_PARTY_CODE,\r\n" +
			           "            ('')IM_ANALYSIS1,\r\n" +
			           "            ('')IM_ANALYSIS2,\r\n" +
			           "            ('')IM_ANALYSIS3,\r\n" +
			           "            ('')IM_ANALYSIS4,\r\n" +
			           "            ('')IM_ANALYSIS5,\r\n" +
			           "              ('')IM_YEAR\r\n" +
			           "      FROM\r\n" +
			           "         AP_CUSTSUPPLIER \r\n" +
			           "      WHERE        \r\n" +
			           "         ((AP_CUSTSUPPLIER.CST_TYPE = '1' ) OR (AP_CUSTSUPPLIER.CST_BOTH = '1' ))\r\n" +
			           "\r\n" +
			           "              UNION ALL\r\n" +
			           "\r\n" +
			           "      SELECT\r\n" +
			           "            (3)   C_QUERY,\r\n" +
			           "           AP_CUSTSUPPLIER.CST_CODE AS  CST_CODE,      \r\n" +
			           "\t\t      ('0001') BR_CODE,\r\n" +
			           "\t\t ('ACR INVOICE') DOC_TYPE,\r\n" +
			           "\t\t ('') VCHR_TYPE,\r\n" +
			           "\t\t  CURRENT_TIMESTAMP AS DOC_DATE,\r\n" +
			           "\t\t (0) EXCL_TAX_AMOUNT,\r\n" +
			           "\t\t ('') DOC_NO,\r\n" +
			           "\t\t  (0)STAX_TAX_AMOUNT,\r\n" +
			           "         (0)FTAX_AMOUNT,\r\n" +
			           "         (0)EXCDUTY_AMOUNT,\r\n" +
			           "\t\t(0) CUSTOM_DUTY_AMOUNT,\r\n" +
			           "\t\t  (0)SPEXCDUTY_AMOUNT,\r\n" +
			           "         (0)FURTHER_CHARGES_AMOUNT,  \r\n" +
			           "\t\t   (0)NET_AMOUNT,    \r\n" +
			           "\t\t (0)EXCH_RATE_CURR1,\r\n" +
			           "         (0)EXCH_RATE_CURR2,\r\n" +
			           "         (0)EXCH_RATE_CURR3,\r\n" +
			           "         (0)EXCH_RATE_CURR4,\r\n" +
			           "         (0)EXCH_RATE_CURR5, \r\n" +
			           "\t\t\r\n" +
			           "\t\t(0) CREDIT_DAYS,\r\n" +
			           "\t\t(0) REC_CANCEL_TAG,\r\n" +
			           "\t\t('DR') TRANS_TYPE,\r\n" +
			           "\t\t(0) IM_SETOFF_AMT,   \r\n" +
			           "              ('') AS CST_ACTIVE,\r\n" +
			           "            ('') INVCM_DOCNO,\r\n" +
			           "            (0)INVCM_TOTALDISC,\r\n" +
			           "            (0)INVCM_TOTALDISAMOUNT,\r\n" +
			           "            (0)INVCM_TOTALSALESTAX,\r\n" +
			           "              (0)INVCM_TOTALCHARGES6,\r\n" +
			           "         (0)EXCISE_DUTY,\r\n" +
			           "         (0)INVCM_RECEIVABLE,\r\n" +
			           "         (0)FURTH_DISC_AMT,\r\n" +
			           "         (0)INVCM_TOTALCHARGES1,\r\n" +
			           "            (0)RD_AMT,\r\n" +
			           "         ('')RM_NO,\r\n" +
			           "         ('')RM_NARR,        \r\n" +
			           "         (0)RD_TAX_AMT , \r\n" +
			           "         --('')RD_CO_CODE ,\r\n" +
			           "         --('')RD_SITE_CODE ,\r\n" +
			           "         ('')RM_COSTCNTR_CODE ,\r\n" +
			           "         ('')RM_CURR_CODE,\r\n" +
			           "         ('')RM_ANALYSIS1_PAYEE , \r\n" +
			           "         ('')RM_ANALYSIS2_PAYEE,\r\n" +
			           "         ('')RM_ANALYSIS3_PAYEE,\r\n" +
			           "         ('')RM_ANALYSIS4_PAYEE ,\r\n" +
			           "         ('')RM_ANALYSIS5_PAYEE ,\r\n" +
			           "              ACR_INVDTL.ID_VAL_EXCLD_STCED,  \r\n" +
			           "             ('')INVCM_SITECODE,\r\n" +
			           "            (0)INVCM_PERIOD,\r\n" +
			           "            ('')INVCM_NARRATION,\r\n" +
			           "         ('')TRUCK_NO,\r\n" +
			           "         (0) SPEXCSDUTY_AMT,\r\n" +
			           "         ('')INVCM_VCHRTYPE,\r\n" +
			           "         ('')INVCM_VCHRNO,\r\n" +
			           "         ('')INVCM_COCODE,\r\n" +
			           "      AP_CUSTSUPPLIER.CST_LNKSCM,\r\n" +
			           "        -- ('')CST_CO_CODE,\r\n" +
			           "         ('')CST_COSTCNTR_CODE,\r\n" +
			           "         ('')CST_BOTH,        \r\n" +
			           "       ('')DNM_NO,\r\n" +
			           "       ('')DND_DESC,        \r\n" +
			           "       ('')DND_CO_CODE , \r\n" +
			           "       ('')DND_SITE_CODE,\r\n" +
			           "       ('')DNM_CC_CODE, \r\n" +
			           "       ('')DNM_CURR_CODE, \r\n" +
			           "       ('')DND_ANALYSIS1,\r\n" +
			           "       ('')DND_ANALYSIS2 , \r\n" +
			           "       ('')DND_ANALYSIS3 ,\r\n" +
			           "       ('')DND_ANALYSIS4,\r\n" +
			           "       ('')DND_ANALYSIS5,\r\n" +
			           "  ('') AS IM_CUST_CODE,\r\n" +
			           "   ('') AS CST_TITLE,\r\n" +
			           "   ACR_INVMST.IM_DT,\r\n" +
			           "         ('SALES') DOCTYPE,\r\n" +
			           "      ACR_INVMST.IM_NO,\r\n" +
			           "         ('')ID_PRD_CODE,\r\n" +
			           "         ('')PROD_DESC,\r\n" +
			           "         ACR_INVDTL.ID_UNIT_CODE,\r\n" +
			           "   ACR_INVDTL.ID_QTY,\r\n" +
			           "   ACR_INVDTL.ID_RATE,\r\n" +
			           "         (0)ID_VAL_EXCLUD_STAX,\r\n" +
			           "         ACR_INVDTL.ID_DISC_AMT,\r\n" +
			           "   ACR_INVDTL.ID_SALESTAX_AMT,\r\n" +
			           "   ACR_INVDTL.ID_FURTHERTAX_AMT,\r\n" +
			           "   ACR_INVDTL.ID_EXCISEDUTYAMT,\r\n" +
			           "   0 * ACR_INVDTL.ID_EXCISEDUTYAMT AS CSTM_DUTY,\r\n" +
			           "         ACR_INVDTL.ID_SPEXCSDUTY_AMT,\r\n" +
			           "   ACR_INVDTL.ID_NETAMT,\r\n" +
			           "   ACR_INVDTL.ID_FRGTCHRG,\r\n" +
			           "   ACR_INVMST.IM_SITE_CODE,\r\n" +
			           "   ACR_INVMST.IM_PERIOD,\r\n" +
			           "   ACR_INVDTL.ID_NARR,\r\n" +
			           "   ACR_INVMST.IM_TRUCK_NO,\r\n" +
			           "   ACR_INVMST.IM_EXCHRT_REPCURR1,\r\n" +
			           "   ACR_INVMST.IM_EXCHRT_REPCURR2,\r\n" +
			           "   ACR_INVMST.IM_EXCHRT_REPCURR3,\r\n" +
			           "   ACR_INVMST.IM_EXCHRT_REPCURR4,\r\n" +
			           "   ACR_INVMST.IM_EXCHRT_REPCURR5,\r\n" +
			           "         (0)ID_WHTAMT,\r\n" +
			           "            ('')CST_TYPE,\r\n" +
			           "            -- AP_CUSTSUPPLIER.CST_CO_CODE AS IM_CO_CODE,\r\n" +
			           "            ('')IM_CO_CODE,\r\n" +
			           "            ('')IM_STORE_CODE,\r\n" +
			           "            ('')IM_COSTCNTR_CODE,\r\n" +
			           "            ('')IM_CURR_CODE,\r\n" +
			           "            ('')IM_PARTY_CODE,\r\n" +
			           "            ('')IM_ANALYSIS1,\r\n" +
			           "            ('')IM_ANALYSIS2,\r\n" +
			           "            ('')IM_ANALYSIS3,\r\n" +
			           "            ('')IM_ANALYSIS4,\r\n" +
			           "            ('')IM_ANALYSIS5,\r\n" +
			           "              ACR_INVMST.IM_YEAR\r\n" +
			           "FROM\r\n" +
			           "   AP_CUSTSUPPLIER,\r\n" +
			           "   ACR_INVDTL,\r\n" +
			           "   ACR_INVMST \r\n" +
			           "WHERE\r\n" +
			           "   (ACR_INVMST.IM_CO_CODE = ACR_INVDTL.ID_CO_CODE) AND \r\n" +
			           "   (ACR_INVMST.IM_SITE_CODE = ACR_INVDTL.ID_SITE_CODE) AND \r\n" +
			           "   ( ACR_INVMST.IM_YEAR = ACR_INVDTL.ID_YEAR )AND \r\n" +
			           "   ( ACR_INVMST.IM_PERIOD = ACR_INVDTL.ID_PERIOD)AND \r\n" +
			           "   ( ACR_INVMST.IM_NO = ACR_INVDTL.ID_NO)AND \r\n" +
			           "   (ACR_INVMST.IM_CO_CODE = AP_CUSTSUPPLIER.CST_CO_CODE) AND \r\n" +
			           "   (ACR_INVMST.IM_CUST_CODE = AP_CUSTSUPPLIER.CST_CODE) AND \r\n" +
			           "   (ACR_INVMST.IM_CUST_TYPE = AP_CUSTSUPPLIER.CST_TYPE)AND \r\n" +
			           "   (ACR_INVMST.IM_OPENBAL_TAG = 1) \r\n" +
			           "\r\n" +
			           "\r\n" +
			           "    UNION ALL\r\n" +
			           "\r\n" +
			           "   SELECT   \r\n" +
			           "   (4) C_QUERY,\r\n" +
			           "            (AP_CUSTSUPPLIER.CST_CODE) AS CST_CODE,   \r\n" +
			           "\t\t\t   ('0001') BR_CODE,\r\n" +
			           "\t\t ('ACR INVOICE') DOC_TYPE,\r\n" +
			           "\t\t ('') VCHR_TYPE,\r\n" +
			           "\t\t  CURRENT_TIMESTAMP AS DOC_DATE,\r\n" +
			           "\t\t (0) EXCL_TAX_AMOUNT,\r\n" +
			           "\t\t ('') DOC_NO,\r\n" +
			           "\t\t  (0)STAX_TAX_AMOUNT,\r\n" +
			           "         (0)FTAX_AMOUNT,\r\n" +
			           "         (0)EXCDUTY_AMOUNT,\r\n" +
			           "\t\t(0) CUSTOM_DUTY_AMOUNT,\r\n" +
			           "\t\t  (0)SPEXCDUTY_AMOUNT,\r\n" +
			           "         (0)FURTHER_CHARGES_AMOUNT,  \r\n" +
			           "\t\t   (0)NET_AMOUNT,    \r\n" +
			           "\t\t (0)EXCH_RATE_CURR1,\r\n" +
			           "         (0)EXCH_RATE_CURR2,\r\n" +
			           "         (0)EXCH_RATE_CURR3,\r\n" +
			           "         (0)EXCH_RATE_CURR4,\r\n" +
			           "         (0)EXCH_RATE_CURR5, \r\n" +
			           "\t\t\r\n" +
			           "\t\t(0) CREDIT_DAYS,\r\n" +
			           "\t\t(0) REC_CANCEL_TAG,\r\n" +
			           "\t\t('DR') TRANS_TYPE,\r\n" +
			           "\t\t(0) IM_SETOFF_AMT, \r\n" +
			           "                  AP_CUSTSUPPLIER.CST_ACTIVE,\r\n" +
			           "            ('') INVCM_DOCNO,\r\n" +
			           "            (0)INVCM_TOTALDISC,\r\n" +
			           "            (0)INVCM_TOTALDISAMOUNT,\r\n" +
			           "            (0)INVCM_TOTALSALESTAX,\r\n" +
			           "              (0)INVCM_TOTALCHARGES6,\r\n" +
			           "         (0)EXCISE_DUTY,\r\n" +
			           "         (0)INVCM_RECEIVABLE,\r\n" +
			           "         (0)FURTH_DISC_AMT,\r\n" +
			           "         (0)INVCM_TOTALCHARGES1,\r\n" +
			           "            SUM(AR_RECEIPTDTL.RD_AMT),\r\n" +
			           "         AR_RECEIPTMST.RM_NO,\r\n" +
			           "   AR_RECEIPTMST.RM_NARR, \r\n" +
			           "   AR_RECEIPTDTL.RD_TAX_AMT ,\r\n" +
			           "         --AR_RECEIPTDTL.RD_CO_CODE ,         \r\n" +
			           "       --  ('')RD_SITE_CODE ,\r\n" +
			           "         ('')RM_COSTCNTR_CODE ,\r\n" +
			           "         ('')RM_CURR_CODE,\r\n" +
			           "         ('')RM_ANALYSIS1_PAYEE , \r\n" +
			           "         ('')RM_ANALYSIS2_PAYEE,\r\n" +
			           "         ('')RM_ANALYSIS3_PAYEE,\r\n" +
			           "         ('')RM_ANALYSIS4_PAYEE ,\r\n" +
			           "         ('')RM_ANALYSIS5_PAYEE ,\r\n" +
			           "            (0)ID_VAL_EXCLD_STCED,   \r\n" +
			           "             ('')INVCM_SITECODE,\r\n" +
			           "            (0)INVCM_PERIOD,\r\n" +
			           "            ('')INVCM_NARRATION,\r\n" +
			           "         ('')TRUCK_NO,\r\n" +
			           "         (0) SPEXCSDUTY_AMT,\r\n" +
			           "         ('')INVCM_VCHRTYPE,\r\n" +
			           "         ('')INVCM_VCHRNO,\r\n" +
			           "         ('')INVCM_COCODE,\r\n" +
			           "      ('')CST_LNKSCM,\r\n" +
			           "      --  ('')CST_CO_CODE,\r\n" +
			           "         ('')CST_COSTCNTR_CODE,\r\n" +
			           "         ('')CST_BOTH,        \r\n" +
			           "      ('')DNM_NO,\r\n" +
			           "       ('')DND_DESC,       \r\n" +
			           "       ('')DND_CO_CODE , \r\n" +
			           "       ('')DND_SITE_CODE,\r\n" +
			           "       ('')DNM_CC_CODE, \r\n" +
			           "       ('')DNM_CURR_CODE, \r\n" +
			           "       ('')DND_ANALYSIS1,\r\n" +
			           "       ('')DND_ANALYSIS2 , \r\n" +
			           "       ('')DND_ANALYSIS3 ,\r\n" +
			           "       ('')DND_ANALYSIS4,\r\n" +
			           "       ('')DND_ANALYSIS5,\r\n" +
			           "         AR_RECEIPTMST.RM_CUST_CODE AS IM_CUST_CODE,\r\n" +
			           "         AP_CUSTSUPPLIER.CST_TITLE,\r\n" +
			           "          AR_RECEIPTMST.RM_DT AS IM_DT,\r\n" +
			           "         ('RECEIPT') DOCTYPE,\r\n" +
			           "         ('')IM_NO,\r\n" +
			           "         ('')ID_PRD_CODE,\r\n" +
			           "         ('')PROD_DESC,\r\n" +
			           "         ('')ID_UNIT_CODE,\r\n" +
			           "         (0)ID_QTY,\r\n" +
			           "         (0)ID_RATE,\r\n" +
			           "         (0)ID_VAL_EXCLUD_STAX,\r\n" +
			           "         (0)ID_DISC_AMT,\r\n" +
			           "         (0)ID_SALESTAX_AMT,\r\n" +
			           "         (0)ID_FURTHERTAX_AMT,\r\n" +
			           "         (0)ID_EXCISEDUTYAMT,\r\n" +
			           "         (0)CSTM_DUTY,\r\n" +
			           "         (0)ID_SPEXCSDUTY_AMT,\r\n" +
			           "         (0)ID_NETAMT,\r\n" +
			           "         (0)ID_FRGTCHRG,\r\n" +
			           "         AR_RECEIPTDTL.RD_SITE_CODE AS IM_SITE_CODE,\r\n" +
			           "         (0)IM_PERIOD,\r\n" +
			           "         ('')ID_NARR,\r\n" +
			           "         ('')IM_TRUCK_NO,\r\n" +
			           "  AR_RECEIPTMST.RM_EXCHRT_REPCURR1 AS IM_EXCHRT_REPCURR1,\r\n" +
			           "   AR_RECEIPTMST.RM_EXCHRT_REPCURR2 AS IM_EXCHRT_REPCURR2,\r\n" +
			           "   AR_RECEIPTMST.RM_EXCHRT_REPCURR3 AS IM_EXCHRT_REPCURR3,\r\n" +
			           "   AR_RECEIPTMST.RM_EXCHRT_REPCURR4 AS IM_EXCHRT_REPCURR4,\r\n" +
			           "   AR_RECEIPTMST.RM_EXCHRT_REPCURR5 AS IM_EXCHRT_REPCURR5,         \r\n" +
			           "         (0)ID_WHTAMT,\r\n" +
			           "            ('')CST_TYPE,\r\n" +
			           "            AR_RECEIPTDTL.RD_CO_CODE  AS IM_CO_CODE,\r\n" +
			           "            ('')IM_STORE_CODE,\r\n" +
			           "            ('')IM_COSTCNTR_CODE,\r\n" +
			           "            ('')IM_CURR_CODE,\r\n" +
			           "            ('')IM_PARTY_CODE,\r\n" +
			           "            ('')IM_ANALYSIS1,\r\n" +
			           "            ('')IM_ANALYSIS2,\r\n" +
			           "            ('')IM_ANALYSIS3,\r\n" +
			           "            ('')IM_ANALYSIS4,\r\n" +
			           "            ('')IM_ANALYSIS5,\r\n" +
			           "              ('')IM_YEAR\r\n" +
			           "FROM\r\n" +
			           "   AP_CUSTSUPPLIER,\r\n" +
			           "   AR_RECEIPTDTL,\r\n" +
			           "   AR_RECEIPTMST \r\n" +
			           "WHERE\r\n" +
			           "   ( AR_RECEIPTMST.RM_CO_CODE = AR_RECEIPTDTL.RD_CO_CODE ) AND \r\n" +
			           "   ( AR_RECEIPTMST.RM_SITE_CODE = AR_RECEIPTDTL.RD_SITE_CODE ) AND \r\n" +
			           "   (AR_RECEIPTMST.RM_YEAR = AR_RECEIPTDTL.RD_YEAR ) AND \r\n" +
			           "   ( AR_RECEIPTMST.RM_PERIOD = AR_RECEIPTDTL.RD_PERIOD)AND \r\n" +
			           "   (AR_RECEIPTMST.RM_NO = AR_RECEIPTDTL.RD_NO )AND \r\n" +
			           "   (AR_RECEIPTMST.RM_RCPT_TYPE = AR_RECEIPTDTL.RD_RCPT_TYPE) AND \r\n" +
			           "   (AR_RECEIPTMST.RM_CO_CODE = AP_CUSTSUPPLIER.CST_CO_CODE)AND \r\n" +
			           "   (AR_RECEIPTMST.RM_CUST_CODE = AP_CUSTSUPPLIER.CST_CODE) AND \r\n" +
			           "   ( AR_RECEIPTMST.RM_CUST_TYPE = AP_CUSTSUPPLIER.CST_TYPE ) \r\n" +
			           "GROUP BY\r\n" +
			           "AP_CUSTSUPPLIER.CST_CODE,\r\n" +
			           "AR_RECEIPTMST.RM_CURR_CODE,\r\n" +
			           "AR_RECEIPTMST.RM_COSTCNTR_CODE,\r\n" +
			           "AR_RECEIPTDTL.RD_SITE_CODE,\r\n" +
			           "AR_RECEIPTDTL.RD_CO_CODE,\r\n" +
			           "AP_CUSTSUPPLIER.CST_TYPE,\r\n" +
			           "AP_CUSTSUPPLIER.CST_ACTIVE,\r\n" +
			           "   AR_RECEIPTMST.RM_CUST_CODE,\r\n" +
			           "   AP_CUSTSUPPLIER.CST_TITLE,\r\n" +
			           "   AR_RECEIPTMST.RM_DT,\r\n" +
			           "   AR_RECEIPTMST.RM_NO,\r\n" +
			           "   AR_RECEIPTMST.RM_NARR,\r\n" +
			           "   AR_RECEIPTMST.RM_EXCHRT_REPCURR1,\r\n" +
			           "   AR_RECEIPTMST.RM_EXCHRT_REPCURR2,\r\n" +
			           "   AR_RECEIPTMST.RM_EXCHRT_REPCURR3,\r\n" +
			           "   AR_RECEIPTMST.RM_EXCHRT_REPCURR4,\r\n" +
			           "   AR_RECEIPTMST.RM_EXCHRT_REPCURR5,\r\n" +
			           "   AR_RECEIPTDTL.RD_TAX_AMT ,\r\n" +
			           "    AR_RECEIPTMST.RM_ANALYSIS1_PAYEE , \r\n" +
			           "   AR_RECEIPTMST.RM_ANALYSIS2_PAYEE,\r\n" +
			           "   AR_RECEIPTMST.RM_ANALYSIS3_PAYEE,\r\n" +
			           "   AR_RECEIPTMST.RM_ANALYSIS4_PAYEE ,\r\n" +
			           "   AR_RECEIPTMST.RM_ANALYSIS5_PAYEE \r\n" +
			           "\r\n" +
			           "    UNION ALL\r\n" +
			           "   ---------------------------------------------------------------\r\n" +
			           "   SELECT (5) C_QUERY,\r\n" +
			           "   (AP_CUSTSUPPLIER.CST_CODE) AS CST_CODE,\r\n" +
			           "      ('0001') BR_CODE,\r\n" +
			           "\t\t ('ACR INVOICE') DOC_TYPE,\r\n" +
			           "\t\t ('') VCHR_TYPE,\r\n" +
			           "\t\t  CURRENT_TIMESTAMP AS DOC_DATE,\r\n" +
			           "\t\t (0) EXCL_TAX_AMOUNT,\r\n" +
			           "\t\t ('') DOC_NO,\r\n" +
			           "\t\t  (0)STAX_TAX_AMOUNT,\r\n" +
			           "         (0)FTAX_AMOUNT,\r\n" +
			           "         (0)EXCDUTY_AMOUNT,\r\n" +
			           "\t\t(0) CUSTOM_DUTY_AMOUNT,\r\n" +
			           "\t\t  (0)SPEXCDUTY_AMOUNT,\r\n" +
			           "         (0)FURTHER_CHARGES_AMOUNT,  \r\n" +
			           "\t\t   (0)NET_AMOUNT,    \r\n" +
			           "\t\t (0)EXCH_RATE_CURR1,\r\n" +
			           "         (0)EXCH_RATE_CURR2,\r\n" +
			           "         (0)EXCH_RATE_CURR3,\r\n" +
			           "         (0)EXCH_RATE_CURR4,\r\n" +
			           "         (0)EXCH_RATE_CURR5, \r\n" +
			           "\t\t\r\n" +
			           "\t\t(0) CREDIT_DAYS,\r\n" +
			           "\t\t(0) REC_CANCEL_TAG,\r\n" +
			           "\t\t('DR') TRANS_TYPE,\r\n" +
			           "\t\t(0) IM_SETOFF_AMT, \r\n" +
			           "   AP_CUSTSUPPLIER.CST_ACTIVE,\r\n" +
			           "('') INVCM_DOCNO,\r\n" +
			           "(0)INVCM_TOTALDISC,\r\n" +
			           "(0)INVCM_TOTALDISAMOUNT,\r\n" +
			           "(0)INVCM_TOTALSALESTAX,\r\n" +
			           "(0)INVCM_TOTALCHARGES6,\r\n" +
			           "(0)EXCISE_DUTY,\r\n" +
			           "(0)INVCM_RECEIVABLE,\r\n" +
			           "(0)FURTH_DISC_AMT,\r\n" +
			           "(0)INVCM_TOTALCHARGES1,\r\n" +
			           "(0)RD_AMT,\r\n" +
			           "('')RM_NO,\r\n" +
			           "('')RM_NARR,\r\n" +
			           "(0)RD_TAX_AMT ,\r\n" +
			           "--('')RD_CO_CODE ,\r\n" +
			           "--('')RD_SITE_CODE ,\r\n" +
			           "('')RM_COSTCNTR_CODE ,\r\n" +
			           "('')RM_CURR_CODE,\r\n" +
			           "('')RM_ANALYSIS1_PAYEE ,\r\n" +
			           "('')RM_ANALYSIS2_PAYEE,\r\n" +
			           "('')RM_ANALYSIS3_PAYEE,\r\n" +
			           "('')RM_ANALYSIS4_PAYEE ,\r\n" +
			           "('')RM_ANALYSIS5_PAYEE ,\r\n" +
			           "(0)ID_VAL_EXCLD_STCED,\r\n" +
			           "('')INVCM_SITECODE,\r\n" +
			           "(0)INVCM_PERIOD,\r\n" +
			           "('')INVCM_NARRATION,\r\n" +
			           "('')TRUCK_NO,\r\n" +
			           "(0) SPEXCSDUTY_AMT,\r\n" +
			           "('')INVCM_VCHRTYPE,\r\n" +
			           "('')INVCM_VCHRNO,\r\n" +
			           "('')INVCM_COCODE,\r\n" +
			           "('')CST_LNKSCM,\r\n" +
			           "--('')CST_CO_CODE,\r\n" +
			           "('')CST_COSTCNTR_CODE,\r\n" +
			           "('')CST_BOTH,\r\n" +
			           "AR_DRCRNOTE_MST.DNM_NO,\r\n" +
			           "AR_DRCRNOTE_DTL.DND_DESC,\r\n" +
			           "('')DND_CO_CODE ,\r\n" +
			           "('')DND_SITE_CODE,\r\n" +
			           "('')DNM_CC_CODE,\r\n" +
			           "('')DNM_CURR_CODE,\r\n" +
			           "('')DND_ANALYSIS1,\r\n" +
			           "('')DND_ANALYSIS2 ,\r\n" +
			           "('')DND_ANALYSIS3 ,\r\n" +
			           "('')DND_ANALYSIS4,\r\n" +
			           "('')DND_ANALYSIS5,\r\n" +
			           "AR_DRCRNOTE_DTL.DND_CUST_CODE AS IM_CUST_CODE,\r\n" +
			           "AP_CUSTSUPPLIER.CST_TITLE,\r\n" +
			           "AR_DRCRNOTE_MST.DNM_DT AS IM_DT,\r\n" +
			           "('COB CREDIT') DOCTYPE,\r\n" +
			           "('')IM_NO,\r\n" +
			           "('')ID_PRD_CODE,\r\n" +
			           "('')PROD_DESC,\r\n" +
			           "('')ID_UNIT_CODE,\r\n" +
			           "(0)ID_QTY,\r\n" +
			           "(0)ID_RATE,\r\n" +
			           "(0)ID_VAL_EXCLUD_STAX,\r\n" +
			           "(0)ID_DISC_AMT,\r\n" +
			           "(0)ID_SALESTAX_AMT,\r\n" +
			           "(0)ID_FURTHERTAX_AMT,\r\n" +
			           "(0)ID_EXCISEDUTYAMT,\r\n" +
			           "(0)CSTM_DUTY,\r\n" +
			           "(0)ID_SPEXCSDUTY_AMT,\r\n" +
			           "SUM(AR_DRCRNOTE_DTL.DND_NET_AMT) AS ID_NETAMT,\r\n" +
			           "(0)ID_FRGTCHRG,\r\n" +
			           "('')IM_SITE_CODE,\r\n" +
			           "(0)IM_PERIOD,\r\n" +
			           "('')ID_NARR,\r\n" +
			           "('')IM_TRUCK_NO,\r\n" +
			           "AR_DRCRNOTE_MST.DNM_EXCHRT_REPCURR1 AS IM_EXCHRT_REPCURR1,\r\n" +
			           "AR_DRCRNOTE_MST.DNM_EXCHRT_REPCURR2 AS IM_EXCHRT_REPCURR2,\r\n" +
			           "AR_DRCRNOTE_MST.DNM_EXCHRT_REPCURR3 AS IM_EXCHRT_REPCURR3,\r\n" +
			           "AR_DRCRNOTE_MST.DNM_EXCHRT_REPCURR4 AS IM_EXCHRT_REPCURR4,\r\n" +
			           "AR_DRCRNOTE_MST.DNM_EXCHRT_REPCURR5 AS IM_EXCHRT_REPCURR5,\r\n" +
			           "(0)ID_WHTAMT,\r\n" +
			           "('')CST_TYPE,\r\n" +
			           "('')IM_CO_CODE,\r\n" +
			           "('')IM_STORE_CODE,\r\n" +
			           "('')IM_COSTCNTR_CODE,\r\n" +
			           "('')IM_CURR_CODE,\r\n" +
			           "('')IM_PARTY_CODE,\r\n" +
			           "('')IM_ANALYSIS1,\r\n" +
			           "('')IM_ANALYSIS2,\r\n" +
			           "('')IM_ANALYSIS3,\r\n" +
			           "('')IM_ANALYSIS4,\r\n" +
			           "('')IM_ANALYSIS5,\r\n" +
			           "('')IM_YEAR\r\n" +
			           "\r\n" +
			           "FROM\r\n" +
			           "   AP_CUSTSUPPLIER,\r\n" +
			           "   AR_DRCRNOTE_DTL,\r\n" +
			           "   AR_DRCRNOTE_MST \r\n" +
			           "WHERE\r\n" +
			           "   ( AR_DRCRNOTE_MST.DNM_CO_CODE = AR_DRCRNOTE_DTL.DND_CO_CODE ) AND \r\n" +
			           "   ( AR_DRCRNOTE_MST.DNM_SITE_CODE = AR_DRCRNOTE_DTL.DND_SITE_CODE) AND \r\n" +
			           "   ( AR_DRCRNOTE_MST.DNM_YEAR = AR_DRCRNOTE_DTL.DND_YEAR ) AND \r\n" +
			           "   ( AR_DRCRNOTE_MST.DNM_PERIOD = AR_DRCRNOTE_DTL.DND_PERIOD ) AND \r\n" +
			           "   ( AR_DRCRNOTE_MST.DNM_NO = AR_DRCRNOTE_DTL.DND_NO ) AND \r\n" +
			           "   (AR_DRCRNOTE_MST.DNM_TYPE = AR_DRCRNOTE_DTL.DND_TYPE ) AND \r\n" +
			           "   ( AR_DRCRNOTE_DTL.DND_CO_CODE = AP_CUSTSUPPLIER.CST_CO_CODE ) AND \r\n" +
			           "   ( AR_DRCRNOTE_DTL.DND_CUST_CODE = AP_CUSTSUPPLIER.CST_CODE)AND \r\n" +
			           "   (AR_DRCRNOTE_MST.DNM_CUST_TYPE = AP_CUSTSUPPLIER.CST_TYPE) AND \r\n" +
			           "   (AR_DRCRNOTE_MST.DNM_OPNBAL_TAG = 1 )     \r\n" +
			           "GROUP BY \r\n" +
			           "AR_DRCRNOTE_MST.DNM_CURR_CODE,\r\n" +
			           "AR_DRCRNOTE_MST.DNM_CC_CODE,\r\n" +
			           "AR_DRCRNOTE_DTL.DND_SITE_CODE,\r\n" +
			           "AR_DRCRNOTE_DTL.DND_CO_CODE,\r\n" +
			           "AP_CUSTSUPPLIER.CST_TYPE,\r\n" +
			           "AP_CUSTSUPPLIER.CST_ACTIVE,\r\n" +
			           "AP_CUSTSUPPLIER.CST_CODE,\r\n" +
			           "   AR_DRCRNOTE_DTL.DND_CUST_CODE,\r\n" +
			           "   AP_CUSTSUPPLIER.CST_TITLE,\r\n" +
			           "   AR_DRCRNOTE_MST.DNM_DT,\r\n" +
			           "   AR_DRCRNOTE_MST.DNM_NO,\r\n" +
			           "   AR_DRCRNOTE_DTL.DND_DESC,\r\n" +
			           "   AR_DRCRNOTE_MST.DNM_EXCHRT_REPCURR1,\r\n" +
			           "   AR_DRCRNOTE_MST.DNM_EXCHRT_REPCURR2,\r\n" +
			           "   AR_DRCRNOTE_MST.DNM_EXCHRT_REPCURR3,\r\n" +
			           "   AR_DRCRNOTE_MST.DNM_EXCHRT_REPCURR4,\r\n" +
			           "   AR_DRCRNOTE_MST.DNM_EXCHRT_REPCURR5 ,\r\n" +
			           "   AR_DRCRNOTE_DTL.DND_ANALYSIS1,\r\n" +
			           "   AR_DRCRNOTE_DTL.DND_ANALYSIS2 , \r\n" +
			           "   AR_DRCRNOTE_DTL.DND_ANALYSIS3 ,\r\n" +
			           "   AR_DRCRNOTE_DTL.DND_ANALYSIS4,\r\n" +
			           "   AR_DRCRNOTE_DTL.DND_ANALYSIS5\r\n" +
			           "\r\n" +
			           "\r\n" +
			           "\r\n" +
			           "GO";

			// This is the first of the two calls that name View_CustomerLedger.
			CreateView(sqlquery.Trim(), viewScripts.Trim());

			// The square brackets quote the schema and view names. Naming dbo puts the view in
			// that schema whatever the caller's default schema is.
			viewScripts = "CREATE VIEW [dbo].[GETCUSTOMERSUPPLIER] AS";
			// The query gives one row per GL_SUPPLIER row and each GL_CHARTOFACC row with the same
			// account code and company. Site is not part of the join, so an account code present
			// for two sites of one company lists the supplier twice. Each bracketed SELECT in the
			// column list is a scalar subquery. No match gives NULL, and more than one match makes
			// SQL Server raise an error for the whole query. The chart lookups match code and
			// company only, so they need one chart row per code and company. The GL_CITYCOUNTRY
			// and GL_SUPPTYPE lookups match the code alone, so those codes need to be unique
			// across their tables. Unqualified columns inside a subquery resolve to its own table
			// first. That is why CA_ACC_CODE_MASK and CA_TITLE there are the looked-up account's
			// values, not those of the outer ca row. 'tax_cr_desc = ''' is the T-SQL alias =
			// expression form, and both columns written that way are constant placeholders.
			sqlquery =
				@"select 
	ca.CA_TITLE,
    ca.CA_ACC_CODE,
    ca.CA_ACCOUNT_TYPE,
    ca.CA_ACC_CODE_MASK,
    ca.CA_CO_CODE,
    ca.CA_SITE_CODE,
    ca.CA_LVL,
    ca.CA_TITLE_ARB,                                      
	ca.CA_TYPE, 

    sup.SUP_GL_CODE,
	sup.SUP_SITE_CODE, 
    sup.SUP_CO_CODE,
    sup.SUP_ADD,
    sup.SUP_ADD_ARB,
    sup.SUP_CTY_CNT_CODE,
    sup.SUP_ZIP,
    sup.SUP_PHONE,
    sup.SUP_FAX,
    sup.SUP_E_MAIL,
    sup.SUP_CONT_PERSON,
    sup.SUP_CONTACT_ARB,
    sup.SUP_CR_PER,
    sup.SUP_TAX_CR_ACC,
    sup.SUP_NTN,
    sup.SUP_ACTIVE_TAG,
    sup.SUP_CRNT_BAL,
    sup.SUP_NOTE,
    sup.SUP_NOTE_ARB,
    sup.SUP_CREATEDBY,
    sup.SUP_MODIFIEDBY,
    sup.SUP_CREATEDWHEN,
    sup.SUP_MODIFIEDWHEN,
    sup.SUP_NATIONALITY,
    sup.SUP_SALESTAXREGNO,
    sup.SUP_TRANSFERTAG,
    sup.SUP_CUST_TYPE,
    sup.SUP_SAL_TAXABLE,
    sup.SUP_ST_GLCODE,
    sup.SUP_CED_GLCODE,
    sup.SUP_SALTAX_RATE,
    sup.SUP_TAXEXMPTREASON,
    sup.SUP_WHTTYPE,
    sup.SUP_BUSINESSNAT,
    sup.SUP_CREDITLIMIT,
    sup.SUP_REF1,
    sup.SUP_REF2,
    sup.SUP_REF3,
    sup.SUP_REF4,
    sup.SUP_REF5,
    sup.SUP_CONSM_REGNO,
    sup.SUP_CO_STATUS,
    sup.SUP_STSP_RATE,
    sup.SUP_STSP_ACCCODE,
    sup.SUP_BANKACCCODE,
    sup.SUP_BANKACCDESC,
    sup.SUP_AC_OPERATION,
    sup.SUP_FATHER_NAME,
    sup.SUP_GENDER,
    sup.SUP_OCCUPATION,
    sup.SUP_SBP_CODE,
    sup.SUP_EDUCATION,
    sup.SUP_MOBILENO,
    sup.SUP_HOLDMAIL,
    sup.SUP_NEXTOFKINS,
    sup.SUP_AC_PURPOSE,
    sup.SUP_REF6,
    sup.SUP_REF7,
    sup.SUP_REF8,
    sup.SUP_REF9,
    sup.SUP_REF_DATE,
    sup.SUP_CNIC_DATE,
    sup.SUP_BANK_REF1,
    sup.SUP_BANK_REF2,
    sup.SUP_BANK_REF3,
    sup.SUP_BANK_REF4,
    sup.ALLOW_CHKBOOK,
    sup.SUP_CDC_NO,
    sup.SUP_BANKACC_NO,
    sup.SUP_REF_NO,
    sup.SUP_STAX_STSP,
    sup.SUP_REGTYPE,

    tax_cr_desc = '',
    gl_supplier_sup_stsp_acccode_t = '',
	sup.SUP_RESIDENT,
	sup.SUP_ZONE,
	sup.SUP_CIRCLE,
	sup.SUP_CNIC,

	  (SELECT CC_CITY FROM GL_CITYCOUNTRY CC
			WHERE sup.SUP_CTY_CNT_CODE = CC.CC_CODE
		  ) CC_CITY, 
	
		(SELECT CC_CITY FROM GL_CITYCOUNTRY CC
			WHERE sup.SUP_CTY_CNT_CODE = CC.CC_CODE 
		) CC_COUNTRY, 

		ca.CA_ACC_CODE_MASK MAS_ACC_CODE ,
    
		(SELECT CA_ACC_CODE_MASK FROM GL_CHARTOFACC CA1
			WHERE CA1.CA_ACC_CODE =  sup.SUP_TAX_CR_ACC  
			AND CA1.CA_CO_CODE = sup.SUP_CO_CODE
		) TAXCREDITACCOUNT, 
	
		( SELECT CA_ACC_CODE_MASK FROM GL_CHARTOFACC CA2
			WHERE CA2.CA_ACC_CODE =  sup.SUP_ST_GLCODE 
			AND CA2.CA_CO_CODE = sup.SUP_CO_CODE
		 ) SALETAXCODE,

		 ( SELECT CA_ACC_CODE_MASK FROM GL_CHARTOFACC CA6
			WHERE CA6.CA_ACC_CODE =  sup.SUP_STSP_ACCCODE 
			AND CA6.CA_CO_CODE = sup.SUP_CO_CODE
		 ) STSP_ACCCODE,
	 
		 ( SELECT CA_ACC_CODE_MASK FROM GL_CHARTOFACC CA7
			WHERE CA7.CA_ACC_CODE =  sup.SUP_CED_GLCODE 
			AND CA7.CA_CO_CODE = sup.SUP_CO_CODE
		 ) CED_GLCODE,
	 
		 (SELECT CA_TITLE FROM GL_CHARTOFACC CA3
			WHERE CA3.CA_ACC_CODE =  sup.SUP_TAX_CR_ACC  
			AND CA3.CA_CO_CODE = sup.SUP_CO_CODE

		) TAXCR_TITLE, 
		( SELECT CA_TITLE FROM GL_CHARTOFACC CA5
			WHERE CA5.CA_ACC_CODE =  sup.SUP_ST_GLCODE 
			AND CA5.CA_CO_CODE = sup.SUP_CO_CODE
		 ) STGL_TITLE,

		 ( SELECT CA_TITLE FROM GL_CHARTOFACC CA4
			WHERE CA4.CA_ACC_CODE =  sup.SUP_STSP_ACCCODE 
			AND CA4.CA_CO_CODE = sup.SUP_CO_CODE
		 ) STSP_TITLE,
	 
		 ( SELECT CA_TITLE FROM GL_CHARTOFACC CA8
			WHERE CA8.CA_ACC_CODE =  sup.SUP_CED_GLCODE 
			AND CA8.CA_CO_CODE = sup.SUP_CO_CODE
		 ) CED_TITLE,
		 
		 (SELECT ST_DESC CC_CITY FROM GL_SUPPTYPE ST
			WHERE sup.SUP_WHTTYPE = ST.ST_CODE
		  ) ST_DESC 
	 
from GL_CHARTOFACC ca , GL_SUPPLIER sup
WHERE sup.SUP_GL_CODE = ca.CA_ACC_CODE 
AND sup.SUP_CO_CODE = ca.CA_CO_CODE";

			// This call sends the supplier and account detail view with its scalar lookups.
			CreateView(sqlquery.Trim(), viewScripts.Trim());

			// This uses the same bracketed dbo form as the header before it. The view's columns
			// take the select's own names and aliases, since there is no column list.
			viewScripts = "CREATE VIEW [dbo].[CUSTOMERSUPPLIER] AS";
			// This is a narrower column set over the same supplier-to-chart join, with the same
			// one row per matching chart row. Here the city and customer-type lookups also match
			// on company (CC_CO_CODE, CP_CO_CODE), so those codes need be unique only within a
			// company. The scalar-subquery rule still applies: no match gives NULL, and two
			// matches raise an error. The outer alias CC is the chart of accounts, while the city
			// subqueries also use CC for GL_CITYCOUNTRY. Inside each subquery the inner table
			// hides the outer alias, so CC.CC_CODE and CC.CC_CO_CODE refer to the city row and SP
			// is the only outer reference.
			sqlquery =
				@"SELECT CC.CA_TITLE,
CC.CA_ACCOUNT_TYPE,
					SP.SUP_CO_CODE, 
					SP.SUP_SITE_CODE, 
                    SP.SUP_GL_CODE,
                    CC.CA_LVL,
                    SP.SUP_CTY_CNT_CODE,
                    SP.SUP_ZIP,
                    SP.SUP_PHONE,
                    SP.SUP_FAX,
                    SP.SUP_E_MAIL,
                    SP.SUP_CONT_PERSON,
                    SP.SUP_TAX_CR_ACC,
                    SP.SUP_CR_PER,
                    SP.SUP_NTN,
                    SP.SUP_ADD,
                    SP.SUP_NATIONALITY,
                    SP.SUP_SALESTAXREGNO,
                    SP.SUP_SAL_TAXABLE,
                    SP.SUP_CUST_TYPE,
                    SP.SUP_ST_GLCODE,
                    SP.SUP_RESIDENT,
                    SP.SUP_ZONE,
                    SP.SUP_CIRCLE,
                    SP.SUP_CNIC,
                              (SELECT CC_CITY FROM GL_CITYCOUNTRY CC
                                     WHERE SP.SUP_CTY_CNT_CODE = CC.CC_CODE 
										 AND SP.SUP_CO_CODE = CC.CC_CO_CODE 
                              ) CC_CITY, 

                              (SELECT CC_CITY FROM GL_CITYCOUNTRY CC
                                     WHERE SP.SUP_CTY_CNT_CODE = CC.CC_CODE 
										 AND SP.SUP_CO_CODE = CC.CC_CO_CODE 
                              ) CC_COUNTRY, 

                    CC.CA_ACC_CODE_MASK MAS_ACC_CODE,
                              
                              (SELECT CA_ACC_CODE_MASK FROM GL_CHARTOFACC CA1
                                     WHERE CA1.CA_ACC_CODE =  SP.SUP_TAX_CR_ACC  
										 AND CA1.CA_CO_CODE = SP.SUP_CO_CODE 
                              ) TAXCREDITACCOUNT, 

                              ( SELECT CA_ACC_CODE_MASK FROM GL_CHARTOFACC CA2
                                     WHERE CA2.CA_ACC_CODE =  SP.SUP_ST_GLCODE 
										 AND CA2.CA_CO_CODE = SP.SUP_CO_CODE
                              ) SALETAXCODE, 
							(SELECT CP_TYPEDESC FROM AP_CUSTOMER_TYPE APCT
                                     WHERE SP.SUP_CUST_TYPE = APCT.CP_TYPE_CODE 
									 AND SP.SUP_CO_CODE = APCT.CP_CO_CODE  
                              ) CP_TYPEDESC  
 FROM GL_SUPPLIER SP, GL_CHARTOFACC CC
WHERE SP.SUP_GL_CODE = CC.CA_ACC_CODE AND 
SP.SUP_CO_CODE = CC.CA_CO_CODE";

			// This call sends the narrower supplier view, whose lookups are bounded by company.
			CreateView(sqlquery.Trim(), viewScripts.Trim());

			// This is the header for the second View_CustomerLedger text. Like the first, it has
			// no column list, so the first branch names the columns.
			viewScripts = "CREATE  view  View_CustomerLedger as";
			// This text carries the same six branches, in the same order and with the same
			// columns, as the first ledger query. Both strings name View_CustomerLedger, so a
			// change to a branch, a column or a join has to be made at the same place in both
			// strings and, for a column, in every branch of each. Both strings rely on the same
			// positional rules. The first branch names the columns, each later branch must match
			// it in count, order and compatible type, and each piece has to keep its \r\n so the
			// -- comments end before the next column. The tabs and blank lines inside the pieces
			// are plain whitespace to SQL Server and change nothing in the result.
			sqlquery = "SELECT  (1) C_QUERY,\r\n" +
			           "         ('') AS CST_CODE ,\r\n" +
			           "\t\t ('0001') BR_CODE,\r\n" +
			           "\t\t ('ACR INVOICE') DOC_TYPE,\r\n" +
			           "\t\t ACR_INVMST.IM_VCHR_TYPE VCHR_TYPE,\r\n" +
			           "\t\t ACR_INVMST.IM_DT DOC_DATE,\r\n" +
			           "\t\t ACR_INVDTL.ID_NETAMT EXCL_TAX_AMOUNT,\r\n" +
			           "\t\t ACR_INVMST.IM_NO DOC_NO,\r\n" +
			           "\t\t ACR_INVDTL.ID_SALESTAX_AMT STAX_TAX_AMOUNT,\r\n" +
			           "\t\t ACR_INVDTL.ID_FURTHERTAX_AMT FTAX_AMOUNT,\r\n" +
			           "\t\t ACR_INVDTL.ID_EXCISEDUTYAMT EXCDUTY_AMOUNT,\r\n" +
			           "\t\t (0 * ACR_INVDTL.ID_EXCISEDUTYAMT) CUSTOM_DUTY_AMOUNT,\r\n" +
			           "\t\t ACR_INVDTL.ID_SPEXCSDUTY_AMT SPEXCDUTY_AMOUNT,\r\n" +
			           "\t\t ACR_INVDTL.ID_FRGTCHRG FURTHER_CHARGES_AMOUNT,\r\n" +
			           "\t\t ACR_INVDTL.ID_NETAMT NET_AMOUNT,\r\n" +
			           "\t\t ACR_INVMST.IM_EXCHRT_REPCURR1 EXCH_RATE_CURR1,\r\n" +
			           "\t\tACR_INVMST.IM_EXCHRT_REPCURR2 EXCH_RATE_CURR2,\r\n" +
			           "\t\tACR_INVMST.IM_EXCHRT_REPCURR3 EXCH_RATE_CURR3,\r\n" +
			           "\t\tACR_INVMST.IM_EXCHRT_REPCURR4 EXCH_RATE_CURR4,\r\n" +
			           "\t\tACR_INVMST.IM_EXCHRT_REPCURR5 EXCH_RATE_CURR5,\r\n" +
			           "\t\t(ACR_INVMST.IM_CREDITDAYS) CREDIT_DAYS,\r\n" +
			           "\t\t(0) REC_CANCEL_TAG,\r\n" +
			           "\t\t('DR') TRANS_TYPE,\r\n" +
			           "\t\tACR_INVMST.IM_SETOFF_AMT IM_SETOFF_AMT,\r\n" +
			           "         ('') AS CST_ACTIVE,\r\n" +
			           "         ('') INVCM_DOCNO,\r\n" +
			           "         (0)INVCM_TOTALDISC,\r\n" +
			           "         (0)INVCM_TOTALDISAMOUNT,\r\n" +
			           "         (0)INVCM_TOTALSALESTAX,\r\n" +
			           "         (0)INVCM_TOTALCHARGES6,\r\n" +
			           "         (0)EXCISE_DUTY,\r\n" +
			           "         (0)INVCM_RECEIVABLE,\r\n" +
			           "         (0)FURTH_DISC_AMT,\r\n" +
			           "         (0)INVCM_TOTALCHARGES1,\r\n" +
			           "         (0)RD_AMT,\r\n" +
			           "         ('')RM_NO,\r\n" +
			           "         ('')RM_NARR,        \r\n" +
			           "         (0)RD_TAX_AMT, \r\n" +
			           "       --('')RD_CO_CODE ,\r\n" +
			           "       --('')RD_SITE_CODE ,\r\n" +
			           "         ('')RM_COSTCNTR_CODE,\r\n" +
			           "         ('')RM_CURR_CODE,\r\n" +
			           "         ('')RM_ANALYSIS1_PAYEE, \r\n" +
			           "         ('')RM_ANALYSIS2_PAYEE,\r\n" +
			           "         ('')RM_ANALYSIS3_PAYEE,\r\n" +
			           "         ('')RM_ANALYSIS4_PAYEE,\r\n" +
			           "         ('')RM_ANALYSIS5_PAYEE,\r\n" +
			           "         (0)ID_VAL_EXCLD_STCED,   \r\n" +
			           "         ('')INVCM_SITECODE,\r\n" +
			           "         (0)INVCM_PERIOD,\r\n" +
			           "         ('')INVCM_NARRATION,\r\n" +
			           "         ('')TRUCK_NO,\r\n" +
			           "         (0) SPEXCSDUTY_AMT,\r\n" +
			           "         ('')INVCM_VCHRTYPE,\r\n" +
			           "         ('')INVCM_VCHRNO,\r\n" +
			           "         ('')INVCM_COCODE,\r\n" +
			           "         ('')CST_LNKSCM ,\r\n" +
			           "       --('')CST_CO_CODE,\r\n" +
			           "         ('')CST_COSTCNTR_CODE,\r\n" +
			           "         ('')CST_BOTH,        \r\n" +
			           "\t     ('')DNM_NO,\r\n" +
			           " \t     ('')DND_DESC,       \r\n" +
			           "         ('')DND_CO_CODE, \r\n" +
			           "         ('')DND_SITE_CODE,\r\n" +
			           "         ('')DNM_CC_CODE, \r\n" +
			           "         ('')DNM_CURR_CODE, \r\n" +
			           "         ('')DND_ANALYSIS1,\r\n" +
			           "         ('')DND_ANALYSIS2, \r\n" +
			           "         ('')DND_ANALYSIS3,\r\n" +
			           "         ('')DND_ANALYSIS4,\r\n" +
			           "         ('')DND_ANALYSIS5,\r\n" +
			           "         ('') AS IM_CUST_CODE,\r\n" +
			           "         ('') AS CST_TITLE,\r\n" +
			           "         CURRENT_TIMESTAMP AS  IM_DT,\r\n" +
			           "         'SALES' AS DOCTYPE,\r\n" +
			           "         (ACR_INVMST.IM_NO) AS IM_NO,\r\n" +
			           "         (AP_PRODUCT.PROD_CODE) AS ID_PRD_CODE,\r\n" +
			           "         (AP_PRODUCT.PROD_DESC) AS PROD_DESC,\r\n" +
			           "         (ACR_INVDTL.ID_UNIT_CODE) AS ID_UNIT_CODE,\r\n" +
			           "         (ACR_INVDTL.ID_QTY) AS ID_QTY,\r\n" +
			           "         (ACR_INVDTL.ID_RATE) AS ID_RATE,\r\n" +
			           "       SUM(ACR_INVDTL.ID_VAL_EXCLUD_STAX) * 1 AS ID_VAL_EXCLUD_STAX,\r\n" +
			           "         (ACR_INVDTL.ID_DISC_AMT) AS  ID_DISC_AMT,\r\n" +
			           "         (ACR_INVDTL.ID_SALESTAX_AMT) AS  ID_SALESTAX_AMT,\r\n" +
			           "         (ACR_INVDTL.ID_FURTHERTAX_AMT) AS  ID_FURTHERTAX_AMT,\r\n" +
			           "         (ACR_INVDTL.ID_EXCISEDUTYAMT) AS  ID_EXCISEDUTYAMT,\r\n" +
			           "         (ACR_INVDTL.ID_CSTMDTY_SETOFF) AS  CSTM_DUTY,\r\n" +
			           "         (ACR_INVDTL.ID_SPEXCSDUTY_AMT) AS ID_SPEXCSDUTY_AMT,\r\n" +
			           "         (ACR_INVDTL.ID_NETAMT) AS ID_NETAMT,\r\n" +
			           "         (ACR_INVDTL.ID_FRGTCHRG) AS ID_FRGTCHRG,\r\n" +
			           "         (ACR_INVMST.IM_SITE_CODE) AS IM_SITE_CODE,\r\n" +
			           "         (ACR_INVMST.IM_PERIOD)  AS IM_PERIOD,\r\n" +
			           "         (ACR_INVDTL.ID_NARR) AS ID_NARR,\r\n" +
			           "         (ACR_INVMST.IM_TRUCK_NO) AS IM_TRUCK_NO,\r\n" +
			           "         (ACR_INVMST.IM_EXCHRT_REPCURR1)  AS IM_EXCHRT_REPCURR1,\r\n" +
			           "         (ACR_INVMST.IM_EXCHRT_REPCURR2)  AS IM_EXCHRT_REPCURR2,\r\n" +
			           "         (ACR_INVMST.IM_EXCHRT_REPCURR3)  AS IM_EXCHRT_REPCURR3,\r\n" +
			           "         (ACR_INVMST.IM_EXCHRT_REPCURR4)  AS IM_EXCHRT_REPCURR4,\r\n" +
			           "         (ACR_INVMST.IM_EXCHRT_REPCURR5)  AS IM_EXCHRT_REPCURR5,\r\n" +
			           "         (ACR_INVDTL.ID_WHTAMT)  AS ID_WHTAMT,\r\n" +
			           "         ('') AS CST_TYPE,\r\n" +
			           "         (ACR_INVMST.IM_CO_CODE) AS IM_CO_CODE,\r\n" +
			           "         (ACR_INVMST.IM_STORE_CODE) AS IM_STORE_CODE,\r\n" +
			           "         (ACR_INVMST.IM_COSTCNTR_CODE) AS IM_COSTCNTR_CODE,\r\n" +
			           "         (ACR_INVMST.IM_CURR_CODE) AS IM_CURR_CODE,\r\n" +
			           "         (ACR_INVMST.IM_PARTY_CODE) AS IM_PARTY_CODE,\r\n" +
			           "         (ACR_INVMST.IM_ANALYSIS1) AS IM_ANALYSIS1,\r\n" +
			           "         (ACR_INVMST.IM_ANALYSIS2) AS IM_ANALYSIS2,\r\n" +
			           "         (ACR_INVMST.IM_ANALYSIS3) AS IM_ANALYSIS3,\r\n" +
			           "         (ACR_INVMST.IM_ANALYSIS4) AS IM_ANALYSIS4,\r\n" +
			           "         (ACR_INVMST.IM_ANALYSIS5) AS IM_ANALYSIS5,\r\n" +
			           "         ACR_INVMST.IM_YEAR AS IM_YEAR \r\n" +
			           "             \r\n" +
			           "            \r\n" +
			           "      FROM\r\n" +
			           "         AP_PRODUCT,\r\n" +
			           "         AP_CUSTSUPPLIER,\r\n" +
			           "         ACR_INVDTL,\r\n" +
			           "         ACR_INVMST \r\n" +
			           "      WHERE\r\n" +
			           "         (ACR_INVDTL.ID_CO_CODE = AP_PRODUCT.PROD_CO_CODE) AND \r\n" +
			           "         (ACR_INVDTL.ID_PRD_CODE = AP_PRODUCT.PROD_CODE) AND \r\n" +
			           "         (ACR_INVMST.IM_CO_CODE = ACR_INVDTL.ID_CO_CODE )AND \r\n" +
			           "         (ACR_INVMST.IM_SITE_CODE = ACR_INVDTL.ID_SITE_CODE)AND \r\n" +
			           "         (ACR_INVMST.IM_YEAR = ACR_INVDTL.ID_YEAR)AND \r\n" +
			           "         (ACR_INVMST.IM_PERIOD = ACR_INVDTL.ID_PERIOD) AND \r\n" +
			           "         (ACR_INVMST.IM_NO = ACR_INVDTL.ID_NO ) AND \r\n" +
			           "         (ACR_INVMST.IM_CO_CODE = AP_CUSTSUPPLIER.CST_CO_CODE ) AND \r\n" +
			           "         (ACR_INVMST.IM_CUST_CODE = AP_CUSTSUPPLIER.CST_CODE) AND \r\n" +
			           "         (ACR_INVMST.IM_CUST_TYPE = AP_CUSTSUPPLIER.CST_TYPE)\r\n" +
			           "         GROUP BY AP_PRODUCT.PROD_CODE,ACR_INVMST.IM_YEAR,AP_PRODUCT.PROD_DESC,ACR_INVMST.IM_NO,ACR_INVDTL.ID_UNIT_CODE,ACR_INVDTL.ID_QTY,ACR_INVDTL.ID_RATE,\r\n" +
			           "\t\t ACR_INVDTL.ID_DISC_AMT,ACR_INVDTL.ID_SALESTAX_AMT,ACR_INVDTL.ID_FURTHERTAX_AMT,ACR_INVDTL.ID_EXCISEDUTYAMT,ACR_INVDTL.ID_CSTMDTY_SETOFF,\r\n" +
			           "\t\t ACR_INVDTL.ID_SPEXCSDUTY_AMT,ACR_INVDTL.ID_NETAMT,ACR_INVDTL.ID_FRGTCHRG,ACR_INVMST.IM_SITE_CODE,ACR_INVMST.IM_PERIOD,ACR_INVDTL.ID_NARR,ACR_INVMST.IM_TRUCK_NO\r\n" +
			           "\t\t ,ACR_INVMST.IM_EXCHRT_REPCURR1,ACR_INVMST.IM_EXCHRT_REPCURR2,ACR_INVMST.IM_EXCHRT_REPCURR3,ACR_INVMST.IM_EXCHRT_REPCURR4,ACR_INVMST.IM_EXCHRT_REPCURR5\r\n" +
			           "\t\t ,ACR_INVDTL.ID_WHTAMT,ACR_INVMST.IM_CO_CODE,ACR_INVMST.IM_STORE_CODE, ACR_INVMST.IM_COSTCNTR_CODE, ACR_INVMST.IM_CURR_CODE,ACR_INVMST.IM_PARTY_CODE,\r\n" +
			           "         ACR_INVMST.IM_ANALYSIS1,ACR_INVMST.IM_ANALYSIS2,ACR_INVMST.IM_ANALYSIS3,ACR_INVMST.IM_ANALYSIS4,ACR_INVMST.IM_ANALYSIS5,\r\n" +
			           "\t\t ACR_INVMST.IM_VCHR_TYPE,ACR_INVMST.IM_DT,ACR_INVMST.IM_CREDITDAYS,ACR_INVMST.IM_SETOFF_AMT\r\n" +
			           "            \r\n" +
			           "UNION ALL\r\n" +
			           "SELECT \r\n" +
			           "      (2) C_AUERY,\r\n" +
			           "      AP_CUSTSUPPLIER.CST_CODE AS CST_CODE, \r\n" +
			           "\t  ('0001') BR_CODE,\r\n" +
			           "\t\t ('ACR INVOICE') DOC_TYPE,\r\n" +
			           "\t\t ('') VCHR_TYPE,\r\n" +
			           "\t\t SI_INVOICEMASTER.INVCM_DATE  DOC_DATE,\r\n" +
			           "\t\t (0) EXCL_TAX_AMOUNT,\r\n" +
			           "\t\t ('') DOC_NO,\r\n" +
			           "\t\t  (0)STAX_TAX_AMOUNT,\r\n" +
			           "         (0)FTAX_AMOUNT,\r\n" +
			           "         (0)EXCDUTY_AMOUNT,\r\n" +
			           "\t\t(0) CUSTOM_DUTY_AMOUNT,\r\n" +
			           "\t\t  (0)SPEXCDUTY_AMOUNT,\r\n" +
			           "         (0)FURTHER_CHARGES_AMOUNT,  \r\n" +
			           "\t\t   (0)NET_AMOUNT,    \r\n" +
			           "\t\t (0)EXCH_RATE_CURR1,\r\n" +
			           "         (0)EXCH_RATE_CURR2,\r\n" +
			           "         (0)EXCH_RATE_CURR3,\r\n" +
			           "         (0)EXCH_RATE_CURR4,\r\n" +
			           "         (0)EXCH_RATE_CURR5, \r\n" +
			           "\t\t\r\n" +
			           "\t\t(0) CREDIT_DAYS,\r\n" +
			           "\t\t(0) REC_CANCEL_TAG,\r\n" +
			           "\t\t('DR') TRANS_TYPE,\r\n" +
			           "\t\t(0) IM_SETOFF_AMT, \r\n" +
			           "        AP_CUSTSUPPLIER.CST_ACTIVE,     \r\n" +
			           "         SI_INVOICEMASTER.INVCM_DOCNO,\r\n" +
			           "      SUM(COALESCE(SI_INVOICEMASTER.INVCM_TOTALAMOUNT, 0) - COALESCE(SI_INVOICEMASTER.INVCM_TOTALDISAMOUNT, 0)) AS INVCM_TOTALDISC,\r\n" +
			           "      SUM(COALESCE(SI_INVOICEMASTER.INVCM_TOTALDISAMOUNT, 0)) AS INVCM_TOTALDISAMOUNT ,\r\n" +
			           "      SUM(COALESCE(SI_INVOICEMASTER.INVCM_TOTALSALESTAX, 0)) AS INVCM_TOTALSALESTAX,\r\n" +
			           "      SUM(COALESCE(SI_INVOICEMASTER.INVCM_TOTALCHARGES6, 0)) AS INVCM_TOTALCHARGES6,\r\n" +
			           "      0 * SUM(COALESCE(SI_INVOICEMASTER.INVCM_TOTALCHARGES3, 0)) AS EXCISE_DUTY,   \r\n" +
			           "      SUM(COALESCE(SI_INVOICEMASTER.INVCM_RECEIVABLE, 0)) AS INVCM_RECEIVABLE,\r\n" +
			           "      0 * SUM(COALESCE(SI_INVOICEMASTER.INVCM_TOTALDISAMOUNT, 0)) AS FURTH_DISC_AMT,\r\n" +
			           "      SUM(COALESCE(SI_INVOICEMASTER.INVCM_TOTALCHARGES1, 0)) AS INVCM_TOTALCHARGES1,        \r\n" +
			           "         (0)RD_AMT,\r\n" +
			           "   ('')RM_NO,\r\n" +
			           "   ('')RM_NARR,   \r\n" +
			           "   (0)RD_TAX_AMT , \r\n" +
			           "  --  ('')RD_CO_CODE ,\r\n" +
			           "  --('')RD_SITE_CODE ,\r\n" +
			           "   ('')RM_COSTCNTR_CODE,\r\n" +
			           "   ('')RM_CURR_CODE,\r\n" +
			           "   ('')RM_ANALYSIS1_PAYEE , \r\n" +
			           "   ('')RM_ANALYSIS2_PAYEE,\r\n" +
			           "   ('')RM_ANALYSIS3_PAYEE,\r\n" +
			           "   ('')RM_ANALYSIS4_PAYEE ,\r\n" +
			           "   ('')RM_ANALYSIS5_PAYEE ,   \r\n" +
			           "   (0)ID_VAL_EXCLD_STCED,\r\n" +
			           "    SI_INVOICEMASTER.INVCM_SITECODE,\r\n" +
			           "      SI_INVOICEMASTER.INVCM_PERIOD,\r\n" +
			           "     SI_INVOICEMASTER.INVCM_NARRATION,\r\n" +
			           "      MAX(SI_INVOICEMASTER.INVCM_VEHICLE_NO) TRUCK_NO,\r\n" +
			           "     0 * SUM(COALESCE(SI_INVOICEMASTER.INVCM_TOTALCHARGES5, 0)) AS SPEXCSDUTY_AMT,\r\n" +
			           "      SI_INVOICEMASTER.INVCM_VCHRTYPE,\r\n" +
			           "      SI_INVOICEMASTER.INVCM_VCHRNO,\r\n" +
			           "         SI_INVOICEMASTER.INVCM_COCODE,\r\n" +
			           "          ('')CST_LNKSCM ,\r\n" +
			           "        -- ('')CST_CO_CODE,\r\n" +
			           "         ('')CST_COSTCNTR_CODE,\r\n" +
			           "         ('')CST_BOTH,\r\n" +
			           "      ('')DNM_NO,\r\n" +
			           "     ('')DND_DESC,  \r\n" +
			           "    ('')DND_CO_CODE , \r\n" +
			           "    ('')DND_SITE_CODE,\r\n" +
			           "   ('')DNM_CC_CODE, \r\n" +
			           "    ('')DNM_CURR_CODE, \r\n" +
			           "    ('')DND_ANALYSIS1,\r\n" +
			           "    ('')DND_ANALYSIS2 , \r\n" +
			           "    ('')DND_ANALYSIS3 ,\r\n" +
			           "    ('')DND_ANALYSIS4,\r\n" +
			           "    ('')DND_ANALYSIS5,\r\n" +
			           "      ('')IM_CUST_CODE,\r\n" +
			           "         AP_CUSTSUPPLIER.CST_TITLE,\r\n" +
			           "        SI_INVOICEMASTER.INVCM_DATE AS IM_DT,\r\n" +
			           "        'SCM INVOICE' AS DOCTYPE, \r\n" +
			           "         ('') IM_NO,\r\n" +
			           "         ('')ID_PRD_CODE,\r\n" +
			           "         ('')PROD_DESC,\r\n" +
			           "         ('')ID_UNIT_CODE,\r\n" +
			           "         (0) ID_QTY,\r\n" +
			           "         (0)ID_RATE,\r\n" +
			           "         (0)ID_VAL_EXCLUD_STAX,\r\n" +
			           "         (0)ID_DISC_AMT,\r\n" +
			           "         (0)ID_SALESTAX_AMT,\r\n" +
			           "         (0)ID_FURTHERTAX_AMT,\r\n" +
			           "         (0)ID_EXCISEDUTYAMT,\r\n" +
			           "          0 * SUM(COALESCE(SI_INVOICEMASTER.INVCM_TOTALCHARGES4, 0)) AS CSTM_DUTY,\r\n" +
			           "         (0)ID_SPEXCSDUTY_AMT,\r\n" +
			           "         (0)ID_NETAMT,\r\n" +
			           "         (0)ID_FRGTCHRG,          \r\n" +
			           "         ('')IM_SITE_CODE,\r\n" +
			           "         (0)IM_PERIOD,\r\n" +
			           "         ('')ID_NARR,\r\n" +
			           "         ('')IM_TRUCK_NO,\r\n" +
			           "         (0)IM_EXCHRT_REPCURR1,\r\n" +
			           "         (0)IM_EXCHRT_REPCURR2,\r\n" +
			           "         (0)IM_EXCHRT_REPCURR3,\r\n" +
			           "         (0)IM_EXCHRT_REPCURR4,\r\n" +
			           "         (0)IM_EXCHRT_REPCURR5,           \r\n" +
			           "            (0)ID_WHTAMT,    \r\n" +
			           "            AP_CUSTSUPPLIER.CST_TYPE ,\r\n" +
			           "            ('') AS IM_CO_CODE,\r\n" +
			           "            -- SI_INVOICEMASTER.INVCM_COCODE AS IM_CO_CODE,\r\n" +
			           "            ('')IM_STORE_CODE,\r\n" +
			           "            ('')IM_COSTCNTR_CODE,\r\n" +
			           "            ('')IM_CURR_CODE,\r\n" +
			           "            ('')IM_PARTY_CODE,                 \r\n" +
			           "            ('')IM_ANALYSIS1,\r\n" +
			           "            ('')IM_ANALYSIS2,\r\n" +
			           "            ('')IM_ANALYSIS3,\r\n" +
			           "            ('')IM_ANALYSIS4,\r\n" +
			           "            ('')IM_ANALYSIS5,\r\n" +
			           "            ('')IM_YEAR\r\n" +
			           "\r\n" +
			           "     \r\n" +
			           "FROM\r\n" +
			           "      SI_INVOICEMASTER \r\n" +
			           "      INNER JOIN\r\n" +
			           "         SI_CUSTOMER \r\n" +
			           "         ON (SI_CUSTOMER.CST_CODE = SI_INVOICEMASTER.CST_CODE) \r\n" +
			           "      INNER JOIN\r\n" +
			           "         AP_CUSTSUPPLIER \r\n" +
			           "         ON (SI_CUSTOMER.CST_APAR_CODE = AP_CUSTSUPPLIER.CST_CODE) \r\n" +
			           "         AND(AP_CUSTSUPPLIER.CST_CO_CODE = SI_INVOICEMASTER.INVCM_COCODE)AND \r\n" +
			           "         (AP_CUSTSUPPLIER.CST_LNKSCM = SI_INVOICEMASTER.CST_CODE)   \r\n" +
			           "   \r\n" +
			           "    \r\n" +
			           "      \r\n" +
			           "   GROUP BY\r\n" +
			           "   AP_CUSTSUPPLIER.CST_TYPE,\r\n" +
			           "    SI_INVOICEMASTER.INVCM_COCODE,\r\n" +
			           "    AP_CUSTSUPPLIER.CST_ACTIVE,\r\n" +
			           "      AP_CUSTSUPPLIER.CST_CODE,\r\n" +
			           "      AP_CUSTSUPPLIER.CST_TITLE,\r\n" +
			           "      SI_INVOICEMASTER.INVCM_DATE,\r\n" +
			           "      SI_INVOICEMASTER.INVCM_DOCNO,\r\n" +
			           "      SI_INVOICEMASTER.INVCM_SITECODE,\r\n" +
			           "      SI_INVOICEMASTER.INVCM_PERIOD,\r\n" +
			           "      SI_INVOICEMASTER.INVCM_NARRATION,\r\n" +
			           "      SI_INVOICEMASTER.INVCM_VCHRTYPE,\r\n" +
			           "      SI_INVOICEMASTER.INVCM_VCHRNO\r\n" +
			           "      \r\n" +
			           "\r\n" +
			           "UNION ALL\r\n" +
			           "\r\n" +
			           "        SELECT\r\n" +
			           "        (2) C_QUERY,\r\n" +
			           "               AP_CUSTSUPPLIER.CST_CODE AS CST_CODE,  \r\n" +
			           "\t\t\t     ('0001') BR_CODE,\r\n" +
			           "\t\t ('ACR INVOICE') DOC_TYPE,\r\n" +
			           "\t\t ('') VCHR_TYPE,\r\n" +
			           "\t\t  CURRENT_TIMESTAMP AS DOC_DATE,\r\n" +
			           "\t\t (0) EXCL_TAX_AMOUNT,\r\n" +
			           "\t\t ('') DOC_NO,\r\n" +
			           "\t\t  (0)STAX_TAX_AMOUNT,\r\n" +
			           "         (0)FTAX_AMOUNT,\r\n" +
			           "         (0)EXCDUTY_AMOUNT,\r\n" +
			           "\t\t(0) CUSTOM_DUTY_AMOUNT,\r\n" +
			           "\t\t  (0)SPEXCDUTY_AMOUNT,\r\n" +
			           "         (0)FURTHER_CHARGES_AMOUNT,  \r\n" +
			           "\t\t   (0)NET_AMOUNT,    \r\n" +
			           "\t\t (0)EXCH_RATE_CURR1,\r\n" +
			           "         (0)EXCH_RATE_CURR2,\r\n" +
			           "         (0)EXCH_RATE_CURR3,\r\n" +
			           "         (0)EXCH_RATE_CURR4,\r\n" +
			           "         (0)EXCH_RATE_CURR5, \r\n" +
			           "\t\t\r\n" +
			           "\t\t(0) CREDIT_DAYS,\r\n" +
			           "\t\t(0) REC_CANCEL_TAG,\r\n" +
			           "\t\t('DR') TRANS_TYPE,\r\n" +
			           "\t\t(0) IM_SETOFF_AMT, \r\n" +
			           "      ('') AS CST_ACTIVE,\r\n" +
			           "            ('') INVCM_DOCNO,\r\n" +
			           "            (0)INVCM_TOTALDISC,\r\n" +
			           "            (0)INVCM_TOTALDISAMOUNT,\r\n" +
			           "            (0)INVCM_TOTALSALESTAX,\r\n" +
			           "              (0)INVCM_TOTALCHARGES6,\r\n" +
			           "         (0)EXCISE_DUTY,\r\n" +
			           "         (0)INVCM_RECEIVABLE,\r\n" +
			           "         (0)FURTH_DISC_AMT,\r\n" +
			           "         (0)INVCM_TOTALCHARGES1,\r\n" +
			           "            (0)RD_AMT,\r\n" +
			           "         ('')RM_NO,\r\n" +
			           "         ('')RM_NARR,         \r\n" +
			           "         (0)RD_TAX_AMT , \r\n" +
			           "        -- ('')RD_CO_CODE ,\r\n" +
			           "    --   ('')RD_SITE_CODE ,\r\n" +
			           "        ('')RM_COSTCNTR_CODE ,\r\n" +
			           "         ('')RM_CURR_CODE,\r\n" +
			           "         ('')RM_ANALYSIS1_PAYEE , \r\n" +
			           "         ('')RM_ANALYSIS2_PAYEE,\r\n" +
			           "         ('')RM_ANALYSIS3_PAYEE,\r\n" +
			           "         ('')RM_ANALYSIS4_PAYEE ,\r\n" +
			           "         ('')RM_ANALYSIS5_PAYEE ,\r\n" +
			           "            (0)ID_VAL_EXCLD_STCED,   \r\n" +
			           "             ('')INVCM_SITECODE,\r\n" +
			           "            (0)INVCM_PERIOD,\r\n" +
			           "            ('')INVCM_NARRATION,\r\n" +
			           "         ('')TRUCK_NO,\r\n" +
			           "         (0) SPEXCSDUTY_AMT,\r\n" +
			           "         ('')INVCM_VCHRTYPE,\r\n" +
			           "         ('')INVCM_VCHRNO,\r\n" +
			           "         ('')INVCM_COCODE,\r\n" +
			           "      AP_CUSTSUPPLIER.CST_LNKSCM,\r\n" +
			           "      --  ('')CST_CO_CODE,\r\n" +
			           "         ('')CST_COSTCNTR_CODE,\r\n" +
			           "         ('')CST_BOTH,        \r\n" +
			           "       ('')DNM_NO,\r\n" +
			           "       ('')DND_DESC,        \r\n" +
			           "       ('')DND_CO_CODE , \r\n" +
			           "       ('')DND_SITE_CODE,\r\n" +
			           "       ('')DNM_CC_CODE, \r\n" +
			           "       ('')DNM_CURR_CODE, \r\n" +
			           "       ('')DND_ANALYSIS1,\r\n" +
			           "       ('')DND_ANALYSIS2 , \r\n" +
			           "       ('')DND_ANALYSIS3 ,\r\n" +
			           "       ('')DND_ANALYSIS4,\r\n" +
			           "       ('')DND_ANALYSIS5,\r\n" +
			           "         ('')IM_CUST_CODE,\r\n" +
			           "         ('')CST_TITLE,\r\n" +
			           "          CURRENT_TIMESTAMP AS IM_DT,\r\n" +
			           "         ('') DOCTYPE,\r\n" +
			           "         ('')IM_NO,\r\n" +
			           "         ('')ID_PRD_CODE,\r\n" +
			           "         ('')PROD_DESC,\r\n" +
			           "         ('')ID_UNIT_CODE,\r\n" +
			           "         (0)ID_QTY,\r\n" +
			           "         (0)ID_RATE,\r\n" +
			           "         (0)ID_VAL_EXCLUD_STAX,\r\n" +
			           "         (0)ID_DISC_AMT,\r\n" +
			           "         (0)ID_SALESTAX_AMT,\r\n" +
			           "         (0)ID_FURTHERTAX_AMT,\r\n" +
			           "         (0)ID_EXCISEDUTYAMT,\r\n" +
			           "         (0)CSTM_DUTY,\r\n" +
			           "         (0)ID_SPEXCSDUTY_AMT,\r\n" +
			           "         (0)ID_NETAMT,\r\n" +
			           "         (0)ID_FRGTCHRG,\r\n" +
			           "         ('')IM_SITE_CODE,\r\n" +
			           "         (0)IM_PERIOD,\r\n" +
			           "         ('')ID_NARR,\r\n" +
			           "         ('')IM_TRUCK_NO,\r\n" +
			           "         (0)IM_EXCHRT_REPCURR1,\r\n" +
			           "         (0)IM_EXCHRT_REPCURR2,\r\n" +
			           "         (0)IM_EXCHRT_REPCURR3,\r\n" +
			           "         (0)IM_EXCHRT_REPCURR4,\r\n" +
			           "         (0)IM_EXCHRT_REPCURR5,\r\n" +
			           "         (0)ID_WHTAMT,\r\n" +
			           "            ('')CST_TYPE,\r\n" +
			           "            --AP_CUSTSUPPLIER.CST_CO_CODE AS IM_CO_CODE,\r\n" +
			           "            ('')IM_CO_CODE,\r\n" +
			           "            ('')IM_STORE_CODE,\r\n" +
			           "            ('')IM_COSTCNTR_CODE,\r\n" +
			           "            ('')IM_CURR_CODE,\r\n" +
			           "            ('')IM_PARTY_CODE,\r\n" +
			           "            ('')IM_ANALYSIS1,\r\n" +
			           "            ('')IM_ANALYSIS2,\r\n" +
			           "            ('')IM_ANALYSIS3,\r\n" +
			           "            ('')IM_ANALYSIS4,\r\n" +
			           "            ('')IM_ANALYSIS5,\r\n" +
			           "              ('')IM_YEAR\r\n" +
			           "      FROM\r\n" +
			           "         AP_CUSTSUPPLIER \r\n" +
			           "      WHERE        \r\n" +
			           "         ((AP_CUSTSUPPLIER.CST_TYPE = '1' ) OR (AP_CUSTSUPPLIER.CST_BOTH = '1' ))\r\n" +
			           "\r\n" +
			           "              UNION ALL\r\n" +
			           "\r\n" +
			           "      SELECT\r\n" +
			           "            (3)   C_QUERY,\r\n" +
			           "           AP_CUSTSUPPLIER.CST_CODE AS  CST_CODE,      \r\n" +
			           "\t\t      ('0001') BR_CODE,\r\n" +
			           "\t\t ('ACR INVOICE') DOC_TYPE,\r\n" +
			           "\t\t ('') VCHR_TYPE,\r\n" +
			           "\t\t  CURRENT_TIMESTAMP AS DOC_DATE,\r\n" +
			           "\t\t (0) EXCL_TAX_AMOUNT,\r\n" +
			           "\t\t ('') DOC_NO,\r\n" +
			           "\t\t  (0)STAX_TAX_AMOUNT,\r\n" +
			           "         (0)FTAX_AMOUNT,\r\n" +
			           "         (0)EXCDUTY_AMOUNT,\r\n" +
			           "\t\t(0) CUSTOM_DUTY_AMOUNT,\r\n" +
			           "\t\t  (0)SPEXCDUTY_AMOUNT,\r\n" +
			           "         (0)FURTHER_CHARGES_AMOUNT,  \r\n" +
			           "\t\t   (0)NET_AMOUNT,    \r\n" +
			           "\t\t (0)EXCH_RATE_CURR1,\r\n" +
			           "         (0)EXCH_RATE_CURR2,\r\n" +
			           "         (0)EXCH_RATE_CURR3,\r\n" +
			           "         (0)EXCH_RATE_CURR4,\r\n" +
			           "         (0)EXCH_RATE_CURR5, \r\n" +
			           "\t\t\r\n" +
			           "\t\t(0) CREDIT_DAYS,\r\n" +
			           "\t\t(0) REC_CANCEL_TAG,\r\n" +
			           "\t\t('DR') TRANS_TYPE,\r\n" +
			           "\t\t(0) IM_SETOFF_AMT,   \r\n" +
			           "              ('') AS CST_ACTIVE,\r\n" +
			           "            ('') INVCM_DOCNO,\r\n" +
			           "            (0)INVCM_TOTALDISC,\r\n" +
			           "            (0)INVCM_TOTALDISAMOUNT,\r\n" +
			           "            (0)INVCM_TOTALSALESTAX,\r\n" +
			           "              (0)INVCM_TOTALCHARGES6,\r\n" +
			           "         (0)EXCISE_DUTY,\r\n" +
			           "         (0)INVCM_RECEIVABLE,\r\n" +
			           "         (0)FURTH_DISC_AMT,\r\n" +
			           "         (0)INVCM_TOTALCHARGES1,\r\n" +
			           "            (0)RD_AMT,\r\n" +
			           "         ('')RM_NO,\r\n" +
			           "         ('')RM_NARR,        \r\n" +
			           "         (0)RD_TAX_AMT , \r\n" +
			           "         --('')RD_CO_CODE ,\r\n" +
			           "         --('')RD_SITE_CODE ,\r\n" +
			           "         ('')RM_COSTCNTR_CODE ,\r\n" +
			           "         ('')RM_CURR_CODE,\r\n" +
			           "         ('')RM_ANALYSIS1_PAYEE , \r\n" +
			           "         ('')RM_ANALYSIS2_PAYEE,\r\n" +
			           "         ('')RM_ANALYSIS3_PAYEE,\r\n" +
			           "         ('')RM_ANALYSIS4_PAYEE ,\r\n" +
			           "         ('')RM_ANALYSIS5_PAYEE ,\r\n" +
			           "              ACR_INVDTL.ID_VAL_EXCLD_STCED,  \r\n" +
			           "             ('')INVCM_SITECODE,\r\n" +
			           "            (0)INVCM_PERIOD,\r\n" +
			           "            ('')INVCM_NARRATION,\r\n" +
			           "         ('')TRUCK_NO,\r\n" +
			           "         (0) SPEXCSDUTY_AMT,\r\n" +
			           "         ('')INVCM_VCHRTYPE,\r\n" +
			           "         ('')INVCM_VCHRNO,\r\n" +
			           "         ('')INVCM_COCODE,\r\n" +
			           "      AP_CUSTSUPPLIER.CST_LNKSCM,\r\n" +
			           "        -- ('')CST_CO_CODE,\r\n" +
			           "         ('')CST_COSTCNTR_CODE,\r\n" +
			           "         ('')CST_BOTH,        \r\n" +
			           "       ('')DNM_NO,\r\n" +
			           "       ('')DND_DESC,        \r\n" +
			           "       ('')DND_CO_CODE , \r\n" +
			           "       ('')DND_SITE_CODE,\r\n" +
			           "       ('')DNM_CC_CODE, \r\n" +
			           "       ('')DNM_CURR_CODE, \r\n" +
			           "       ('')DND_ANALYSIS1,\r\n" +
			           "       ('')DND_ANALYSIS2 , \r\n" +
			           "       ('')DND_ANALYSIS3 ,\r\n" +
			           "       ('')DND_ANALYSIS4,\r\n" +
			           "       ('')DND_ANALYSIS5,\r\n" +
			           "  ('') AS IM_CUST_CODE,\r\n" +
			           "   ('') AS CST_TITLE,\r\n" +
			           "   ACR_INVMST.IM_DT,\r\n" +
			           "         ('SALES') DOCTYPE,\r\n" +
			           "      ACR_INVMST.IM_NO,\r\n" +
			           "         ('')ID_PRD_CODE,\r\n" +
			           "         ('')PROD_DESC,\r\n" +
			           "         ACR_INVDTL.ID_UNIT_CODE,\r\n" +
			           "   ACR_INVDTL.ID_QTY,\r\n" +
			           "   ACR_INVDTL.ID_RATE,\r\n" +
			           "         (0)ID_VAL_EXCLUD_STAX,\r\n" +
			           "         ACR_INVDTL.ID_DISC_AMT,\r\n" +
			           "   ACR_INVDTL.ID_SALESTAX_AMT,\r\n" +
			           "   ACR_INVDTL.ID_FURTHERTAX_AMT,\r\n" +
			           "   ACR_INVDTL.ID_EXCISEDUTYAMT,\r\n" +
			           "   0 * ACR_INVDTL.ID_EXCISEDUTYAMT AS CSTM_DUTY,\r\n" +
			           "         ACR_INVDTL.ID_SPEXCSDUTY_AMT,\r\n" +
			           "   ACR_INVDTL.ID_NETAMT,\r\n" +
			           "   ACR_INVDTL.ID_FRGTCHRG,\r\n" +
			           "   ACR_INVMST.IM_SITE_CODE,\r\n" +
			           "   ACR_INVMST.IM_PERIOD,\r\n" +
			           "   ACR_INVDTL.ID_NARR,\r\n" +
			           "   ACR_INVMST.IM_TRUCK_NO,\r\n" +
			           "   ACR_INVMST.IM_EXCHRT_REPCURR1,\r\n" +
			           "   ACR_INVMST.IM_EXCHRT_REPCURR2,\r\n" +
			           "   ACR_INVMST.IM_EXCHRT_REPCURR3,\r\n" +
			           "   ACR_INVMST.IM_EXCHRT_REPCURR4,\r\n" +
			           "   ACR_INVMST.IM_EXCHRT_REPCURR5,\r\n" +
			           "         (0)ID_WHTAMT,\r\n" +
			           "            ('')CST_TYPE,\r\n" +
			           "            -- AP_CUSTSUPPLIER.CST_CO_CODE AS IM_CO_CODE,\r\n" +
			           "            ('')IM_CO_CODE,\r\n" +
			           "            ('')IM_STORE_CODE,\r\n" +
			           "            ('')IM_COSTCNTR_CODE,\r\n" +
			           "            ('')IM_CURR_CODE,\r\n" +
			           "            ('')IM_PARTY_CODE,\r\n" +
			           "            ('')IM_ANALYSIS1,\r\n" +
			           "            ('')IM_ANALYSIS2,\r\n" +
			           "            ('')IM_ANALYSIS3,\r\n" +
			           "            ('')IM_ANALYSIS4,\r\n" +
			           "            ('')IM_ANALYSIS5,\r\n" +
			           "              ACR_INVMST.IM_YEAR\r\n" +
			           "FROM\r\n" +
			           "   AP_CUSTSUPPLIER,\r\n" +
			           "   ACR_INVDTL,\r\n" +
			           "   ACR_INVMST \r\n" +
			           "WHERE\r\n" +
			           "   (ACR_INVMST.IM_CO_CODE = ACR_INVDTL.ID_CO_CODE) AND \r\n" +
			           "   (ACR_INVMST.IM_SITE_CODE = ACR_INVDTL.ID_SITE_CODE) AND \r\n" +
			           "   ( ACR_INVMST.IM_YEAR = ACR_INVDTL.ID_YEAR )AND \r\n" +
			           "   ( ACR_INVMST.IM_PERIOD = ACR_INVDTL.ID_PERIOD)AND \r\n" +
			           "   ( ACR_INVMST.IM_NO = ACR_INVDTL.ID_NO)AND \r\n" +
			           "   (ACR_INVMST.IM_CO_CODE = AP_CUSTSUPPLIER.CST_CO_CODE) AND \r\n" +
			           "   (ACR_INVMST.IM_CUST_CODE = AP_CUSTSUPPLIER.CST_CODE) AND \r\n" +
			           "   (ACR_INVMST.IM_CUST_TYPE = AP_CUSTSUPPLIER.CST_TYPE)AND \r\n" +
			           "   (ACR_INVMST.IM_OPENBAL_TAG = 1) \r\n" +
			           "\r\n" +
			           "\r\n" +
			           "    UNION ALL\r\n" +
			           "\r\n" +
			           "   SELECT   \r\n" +
			           "   (4) C_QUERY,\r\n" +
			           "            (AP_CUSTSUPPLIER.CST_CODE) AS CST_CODE,   \r\n" +
			           "\t\t\t   ('0001') BR_CODE,\r\n" +
			           "\t\t ('ACR INVOICE') DOC_TYPE,\r\n" +
			           "\t\t ('') VCHR_TYPE,\r\n" +
			           "\t\t  CURRENT_TIMESTAMP AS DOC_DATE,\r\n" +
			           "\t\t (0) EXCL_TAX_AMOUNT,\r\n" +
			           "\t\t ('') DOC_NO,\r\n" +
			           "\t\t  (0)STAX_TAX_AMOUNT,\r\n" +
			           "         (0)FTAX_AMOUNT,\r\n" +
			           "         (0)EXCDUTY_AMOUNT,\r\n" +
			           "\t\t(0) CUSTOM_DUTY_AMOUNT,\r\n" +
			           "\t\t  (0)SPEXCDUTY_AMOUNT,\r\n" +
			           "         (0)FURTHER_CHARGES_AMOUNT,  \r\n" +
			           "\t\t   (0)NET_AMOUNT,    \r\n" +
			           "\t\t (0)EXCH_RATE_CURR1,\r\n" +
			           "         (0)EXCH_RATE_CURR2,\r\n" +
			           "         (0)EXCH_RATE_CURR3,\r\n" +
			           "         (0)EXCH_RATE_CURR4,\r\n" +
			           "         (0)EXCH_RATE_CURR5, \r\n" +
			           "\t\t\r\n" +
			           "\t\t(0) CREDIT_DAYS,\r\n" +
			           "\t\t(0) REC_CANCEL_TAG,\r\n" +
			           "\t\t('DR') TRANS_TYPE,\r\n" +
			           "\t\t(0) IM_SETOFF_AMT, \r\n" +
			           "                  AP_CUSTSUPPLIER.CST_ACTIVE,\r\n" +
			           "            ('') INVCM_DOCNO,\r\n" +
			           "            (0)INVCM_TOTALDISC,\r\n" +
			           "            (0)INVCM_TOTALDISAMOUNT,\r\n" +
			           "            (0)INVCM_TOTALSALESTAX,\r\n" +
			           "              (0)INVCM_TOTALCHARGES6,\r\n" +
			           "         (0)EXCISE_DUTY,\r\n" +
			           "         (0)INVCM_RECEIVABLE,\r\n" +
			           "         (0)FURTH_DISC_AMT,\r\n" +
			           "         (0)INVCM_TOTALCHARGES1,\r\n" +
			           "            SUM(AR_RECEIPTDTL.RD_AMT),\r\n" +
			           "         AR_RECEIPTMST.RM_NO,\r\n" +
			           "   AR_RECEIPTMST.RM_NARR, \r\n" +
			           "   AR_RECEIPTDTL.RD_TAX_AMT ,\r\n" +
			           "         --AR_RECEIPTDTL.RD_CO_CODE ,         \r\n" +
			           "       --  ('')RD_SITE_CODE ,\r\n" +
			           "         ('')RM_COSTCNTR_CODE ,\r\n" +
			           "         ('')RM_CURR_CODE,\r\n" +
			           "         ('')RM_ANALYSIS1_PAYEE , \r\n" +
			           "         ('')RM_ANALYSIS2_PAYEE,\r\n" +
			           "         ('')RM_ANALYSIS3_PAYEE,\r\n" +
			           "         ('')RM_ANALYSIS4_PAYEE ,\r\n" +
			           "         ('')RM_ANALYSIS5_PAYEE ,\r\n" +
			           "            (0)ID_VAL_EXCLD_STCED,   \r\n" +
			           "             ('')INVCM_SITECODE,\r\n" +
			           "            (0)INVCM_PERIOD,\r\n" +
			           "            ('')INVCM_NARRATION,\r\n" +
			           "         ('')TRUCK_NO,\r\n" +
			           "         (0) SPEXCSDUTY_AMT,\r\n" +
			           "         ('')INVCM_VCHRTYPE,\r\n" +
			           "         ('')INVCM_VCHRNO,\r\n" +
			           "         ('')INVCM_COCODE,\r\n" +
			           "      ('')CST_LNKSCM,\r\n" +
			           "      --  ('')CST_CO_CODE,\r\n" +
			           "         ('')CST_COSTCNTR_CODE,\r\n" +
			           "         ('')CST_BOTH,        \r\n" +
			           "      ('')DNM_NO,\r\n" +
			           "       ('')DND_DESC,       \r\n" +
			           "       ('')DND_CO_CODE , \r\n" +
			           "       ('')DND_SITE_CODE,\r\n" +
			           "       ('')DNM_CC_CODE, \r\n" +
			           "       ('')DNM_CURR_CODE, \r\n" +
			           "       ('')DND_ANALYSIS1,\r\n" +
			           "       ('')DND_ANALYSIS2 , \r\n" +
			           "       ('')DND_ANALYSIS3 ,\r\n" +
			           "       ('')DND_ANALYSIS4,\r\n" +
			           "       ('')DND_ANALYSIS5,\r\n" +
			           "         AR_RECEIPTMST.RM_CUST_CODE AS IM_CUST_CODE,\r\n" +
			           "         AP_CUSTSUPPLIER.CST_TITLE,\r\n" +
			           "          AR_RECEIPTMST.RM_DT AS IM_DT,\r\n" +
			           "         ('RECEIPT') DOCTYPE,\r\n" +
			           "         ('')IM_NO,\r\n" +
			           "         ('')ID_PRD_CODE,\r\n" +
			           "         ('')PROD_DESC,\r\n" +
			           "         ('')ID_UNIT_CODE,\r\n" +
			           "         (0)ID_QTY,\r\n" +
			           "         (0)ID_RATE,\r\n" +
			           "         (0)ID_VAL_EXCLUD_STAX,\r\n" +
			           "         (0)ID_DISC_AMT,\r\n" +
			           "         (0)ID_SALESTAX_AMT,\r\n" +
			           "         (0)ID_FURTHERTAX_AMT,\r\n" +
			           "         (0)ID_EXCISEDUTYAMT,\r\n" +
			           "         (0)CSTM_DUTY,\r\n" +
			           "         (0)ID_SPEXCSDUTY_AMT,\r\n" +
			           "         (0)ID_NETAMT,\r\n" +
			           "         (0)ID_FRGTCHRG,\r\n" +
			           "         AR_RECEIPTDTL.RD_SITE_CODE AS IM_SITE_CODE,\r\n" +
			           "         (0)IM_PERIOD,\r\n" +
			           "         ('')ID_NARR,\r\n" +
			           "         ('')IM_TRUCK_NO,\r\n" +
			           "  AR_RECEIPTMST.RM_EXCHRT_REPCURR1 AS IM_EXCHRT_REPCURR1,\r\n" +
			           "   AR_RECEIPTMST.RM_EXCHRT_REPCURR2 AS IM_EXCHRT_REPCURR2,\r\n" +
			           "   AR_RECEIPTMST.RM_EXCHRT_REPCURR3 AS IM_EXCHRT_REPCURR3,\r\n" +
			           "   AR_RECEIPTMST.RM_EXCHRT_REPCURR4 AS IM_EXCHRT_REPCURR4,\r\n" +
			           "   AR_RECEIPTMST.RM_EXCHRT_REPCURR5 AS IM_EXCHRT_REPCURR5,         \r\n" +
			           "         (0)ID_WHTAMT,\r\n" +
			           "            ('')CST_TYPE,\r\n" +
			           "            AR_RECEIPTDTL.RD_CO_CODE  AS IM_CO_CODE,\r\n" +
			           "            ('')IM_STORE_CODE,\r\n" +
			           "            ('')IM_COSTCNTR_CODE,\r\n" +
			           "            ('')IM_CURR_CODE,\r\n" +
			           "            ('')IM_PARTY_CODE,\r\n" +
			           "            ('')IM_ANALYSIS1,\r\n" +
			           "            ('')IM_ANALYSIS2,\r\n" +
			           "            ('')IM_ANALYSIS3,\r\n" +
			           "            ('')IM_ANALYSIS4,\r\n" +
			           "            ('')IM_ANALYSIS5,\r\n" +
			           "              ('')IM_YEAR\r\n" +
			           "FROM\r\n" +
			           "   AP_CUSTSUPPLIER,\r\n" +
			           "   AR_RECEIPTDTL,\r\n" +
			           "   AR_RECEIPTMST \r\n" +
			           "WHERE\r\n" +
			           "   ( AR_RECEIPTMST.RM_CO_CODE = AR_RECEIPTDTL.RD_CO_CODE ) AND \r\n" +
			           "   ( AR_RECEIPTMST.RM_SITE_CODE = AR_RECEIPTDTL.RD_SITE_CODE ) AND \r\n" +
			           "   (AR_RECEIPTMST.RM_YEAR = AR_RECEIPTDTL.RD_YEAR ) AND \r\n" +
			           "   ( AR_RECEIPTMST.RM_PERIOD = AR_RECEIPTDTL.RD_PERIOD)AND \r\n" +
			           "   (AR_RECEIPTMST.RM_NO = AR_RECEIPTDTL.RD_NO )AND \r\n" +
			           "   (AR_RECEIPTMST.RM_RCPT_TYPE = AR_RECEIPTDTL.RD_RCPT_TYPE) AND \r\n" +
			           "   (AR_RECEIPTMST.RM_CO_CODE = AP_CUSTSUPPLIER.CST_CO_CODE)AND \r\n" +
			           "   (AR_RECEIPTMST.RM_CUST_CODE = AP_CUSTSUPPLIER.CST_CODE) AND \r\n" +
			           "   ( AR_RECEIPTMST.RM_CUST_TYPE = AP_CUSTSUPPLIER.CST_TYPE ) \r\n" +
			           "GROUP BY\r\n" +
			           "AP_CUSTSUPPLIER.CST_CODE,\r\n" +
			           "AR_RECEIPTMST.RM_CURR_CODE,\r\n" +
			           "AR_RECEIPTMST.RM_COSTCNTR_CODE,\r\n" +
			           "AR_RECEIPTDTL.RD_SITE_CODE,\r\n" +
			           "AR_RECEIPTDTL.RD_CO_CODE,\r\n" +
			           "AP_CUSTSUPPLIER.CST_TYPE,\r\n" +
			           "AP_CUSTSUPPLIER.CST_ACTIVE,\r\n" +
			           "   AR_RECEIPTMST.RM_CUST_CODE,\r\n" +
			           "   AP_CUSTSUPPLIER.CST_TITLE,\r\n" +
			           "   AR_RECEIPTMST.RM_DT,\r\n" +
			           "   AR_RECEIPTMST.RM_NO,\r\n" +
			           "   AR_RECEIPTMST.RM_NARR,\r\n" +
			           "   AR_RECEIPTMST.RM_EXCHRT_REPCURR1,\r\n" +
			           "   AR_RECEIPTMST.RM_EXCHRT_REPCURR2,\r\n" +
			           "   AR_RECEIPTMST.RM_EXCHRT_REPCURR3,\r\n" +
			           "   AR_RECEIPTMST.RM_EXCHRT_REPCURR4,\r\n" +
			           "   AR_RECEIPTMST.RM_EXCHRT_REPCURR5,\r\n" +
			           "   AR_RECEIPTDTL.RD_TAX_AMT ,\r\n" +
			           "    AR_RECEIPTMST.RM_ANALYSIS1_PAYEE , \r\n" +
			           "   AR_RECEIPTMST.RM_ANALYSIS2_PAYEE,\r\n" +
			           "   AR_RECEIPTMST.RM_ANALYSIS3_PAYEE,\r\n" +
			           "   AR_RECEIPTMST.RM_ANALYSIS4_PAYEE ,\r\n" +
			           "   AR_RECEIPTMST.RM_ANALYSIS5_PAYEE \r\n" +
			           "\r\n" +
			           "    UNION ALL\r\n" +
			           "   ---------------------------------------------------------------\r\n" +
			           "   SELECT (5) C_QUERY,\r\n" +
			           "   (AP_CUSTSUPPLIER.CST_CODE) AS CST_CODE,\r\n" +
			           "      ('0001') BR_CODE,\r\n" +
			           "\t\t ('ACR INVOICE') DOC_TYPE,\r\n" +
			           "\t\t ('') VCHR_TYPE,\r\n" +
			           "\t\t  CURRENT_TIMESTAMP AS DOC_DATE,\r\n" +
			           "\t\t (0) EXCL_TAX_AMOUNT,\r\n" +
			           "\t\t ('') DOC_NO,\r\n" +
			           "\t\t  (0)STAX_TAX_AMOUNT,\r\n" +
			           "         (0)FTAX_AMOUNT,\r\n" +
			           "         (0)EXCDUTY_AMOUNT,\r\n" +
			           "\t\t(0) CUSTOM_DUTY_AMOUNT,\r\n" +
			           "\t\t  (0)SPEXCDUTY_AMOUNT,\r\n" +
			           "         (0)FURTHER_CHARGES_AMOUNT,  \r\n" +
			           "\t\t   (0)NET_AMOUNT,    \r\n" +
			           "\t\t (0)EXCH_RATE_CURR1,\r\n" +
			           "         (0)EXCH_RATE_CURR2,\r\n" +
			           "         (0)EXCH_RATE_CURR3,\r\n" +
			           "         (0)EXCH_RATE_CURR4,\r\n" +
			           "         (0)EXCH_RATE_CURR5, \r\n" +
			           "\t\t\r\n" +
			           "\t\t(0) CREDIT_DAYS,\r\n" +
			           "\t\t(0) REC_CANCEL_TAG,\r\n" +
			           "\t\t('DR') TRANS_TYPE,\r\n" +
			           "\t\t(0) IM_SETOFF_AMT, \r\n" +
			           "   AP_CUSTSUPPLIER.CST_ACTIVE,\r\n" +
			           "('') INVCM_DOCNO,\r\n" +
			           "(0)INVCM_TOTALDISC,\r\n" +
			           "(0)INVCM_TOTALDISAMOUNT,\r\n" +
			           "(0)INVCM_TOTALSALESTAX,\r\n" +
			           "(0)INVCM_TOTALCHARGES6,\r\n" +
			           "(0)EXCISE_DUTY,\r\n" +
			           "(0)INVCM_RECEIVABLE,\r\n" +
			           "(0)FURTH_DISC_AMT,\r\n" +
			           "(0)INVCM_TOTALCHARGES1,\r\n" +
			           "(0)RD_AMT,\r\n" +
			           "('')RM_NO,\r\n" +
			           "('')RM_NARR,\r\n" +
			           "(0)RD_TAX_AMT ,\r\n" +
			           "--('')RD_CO_CODE ,\r\n" +
			           "--('')RD_SITE_CODE ,\r\n" +
			           "('')RM_COSTCNTR_CODE ,\r\n" +
			           "('')RM_CURR_CODE,\r\n" +
			           "('')RM_ANALYSIS1_PAYEE ,\r\n" +
			           "('')RM_ANALYSIS2_PAYEE,\r\n" +
			           "('')RM_ANALYSIS3_PAYEE,\r\n" +
			           "('')RM_ANALYSIS4_PAYEE ,\r\n" +
			           "('')RM_ANALYSIS5_PAYEE ,\r\n" +
			           "(0)ID_VAL_EXCLD_STCED,\r\n" +
			           "('')INVCM_SITECODE,\r\n" +
			           "(0)INVCM_PERIOD,\r\n" +
			           "('')INVCM_NARRATION,\r\n" +
			           "('')TRUCK_NO,\r\n" +
			           "(0) SPEXCSDUTY_AMT,\r\n" +
			           "('')INVCM_VCHRTYPE,\r\n" +
			           "('')INVCM_VCHRNO,\r\n" +
			           "('')INVCM_COCODE,\r\n" +
			           "('')CST_LNKSCM,\r\n" +
			           "--('')CST_CO_CODE,\r\n" +
			           "('')CST_COSTCNTR_CODE,\r\n" +
			           "('')CST_BOTH,\r\n" +
			           "AR_DRCRNOTE_MST.DNM_NO,\r\n" +
			           "AR_DRCRNOTE_DTL.DND_DESC,\r\n" +
			           "('')DND_CO_CODE ,\r\n" +
			           "('')DND_SITE_CODE,\r\n" +
			           "('')DNM_CC_CODE,\r\n" +
			           "('')DNM_CURR_CODE,\r\n" +
			           "('')DND_ANALYSIS1,\r\n" +
			           "('')DND_ANALYSIS2 ,\r\n" +
			           "('')DND_ANALYSIS3 ,\r\n" +
			           "('')DND_ANALYSIS4,\r\n" +
			           "('')DND_ANALYSIS5,\r\n" +
			           "AR_DRCRNOTE_DTL.DND_CUST_CODE AS IM_CUST_CODE,\r\n" +
			           "AP_CUSTSUPPLIER.CST_TITLE,\r\n" +
			           "AR_DRCRNOTE_MST.DNM_DT AS IM_DT,\r\n" +
			           "('COB CREDIT') DOCTYPE,\r\n" +
			           "('')IM_NO,\r\n" +
			           "('')ID_PRD_CODE,\r\n" +
			           "('')PROD_DESC,\r\n" +
			           "('')ID_UNIT_CODE,\r\n" +
			           "(0)ID_QTY,\r\n" +
			           "(0)ID_RATE,\r\n" +
			           "(0)ID_VAL_EXCLUD_STAX,\r\n" +
			           "(0)ID_DISC_AMT,\r\n" +
			           "(0)ID_SALESTAX_AMT,\r\n" +
			           "(0)ID_FURTHERTAX_AMT,\r\n" +
			           "(0)ID_EXCISEDUTYAMT,\r\n" +
			           "(0)CSTM_DUTY,\r\n" +
			           "(0)ID_SPEXCSDUTY_AMT,\r\n" +
			           "SUM(AR_DRCRNOTE_DTL.DND_NET_AMT) AS ID_NETAMT,\r\n" +
			           "(0)ID_FRGTCHRG,\r\n" +
			           "('')IM_SITE_CODE,\r\n" +
			           "(0)IM_PERIOD,\r\n" +
			           "('')ID_NARR,\r\n" +
			           "('')IM_TRUCK_NO,\r\n" +
			           "AR_DRCRNOTE_MST.DNM_EXCHRT_REPCURR1 AS IM_EXCHRT_REPCURR1,\r\n" +
			           "AR_DRCRNOTE_MST.DNM_EXCHRT_REPCURR2 AS IM_EXCHRT_REPCURR2,\r\n" +
			           "AR_DRCRNOTE_MST.DNM_EXCHRT_REPCURR3 AS IM_EXCHRT_REPCURR3,\r\n" +
			           "AR_DRCRNOTE_MST.DNM_EXCHRT_REPCURR4 AS IM_EXCHRT_REPCURR4,\r\n" +
			           "AR_DRCRNOTE_MST.DNM_EXCHRT_REPCURR5 AS IM_EXCHRT_REPCURR5,\r\n" +
			           "(0)ID_WHTAMT,\r\n" +
			           "('')CST_TYPE,\r\n" +
			           "('')IM_CO_CODE,\r\n" +
			           "('')IM_STORE_CODE,\r\n" +
			           "('')IM_COSTCNTR_CODE,\r\n" +
			           "('')IM_CURR_CODE,\r\n" +
			           "('')IM_PARTY_CODE,\r\n" +
			           "('')IM_ANALYSIS1,\r\n" +
			           "('')IM_ANALYSIS2,\r\n" +
			           "('')IM_ANALYSIS3,\r\n" +
			           "('')IM_ANALYSIS4,\r\n" +
			           "('')IM_ANALYSIS5,\r\n" +
			           "('')IM_YEAR\r\n" +
			           "\r\n" +
			           "FROM\r\n" +
			           "   AP_CUSTSUPPLIER,\r\n" +
			           "   AR_DRCRNOTE_DTL,\r\n" +
			           "   AR_DRCRNOTE_MST \r\n" +
			           "WHERE\r\n" +
			           "   ( AR_DRCRNOTE_MST.DNM_CO_CODE = AR_DRCRNOTE_DTL.DND_CO_CODE ) AND \r\n" +
			           "   ( AR_DRCRNOTE_MST.DNM_SITE_CODE = AR_DRCRNOTE_DTL.DND_SITE_CODE) AND \r\n" +
			           "   ( AR_DRCRNOTE_MST.DNM_YEAR = AR_DRCRNOTE_DTL.DND_YEAR ) AND \r\n" +
			           "   ( AR_DRCRNOTE_MST.DNM_PERIOD = AR_DRCRNOTE_DTL.DND_PERIOD ) AND \r\n" +
			           "   ( AR_DRCRNOTE_MST.DNM_NO = AR_DRCRNOTE_DTL.DND_NO ) AND \r\n" +
			           "   (AR_DRCRNOTE_MST.DNM_TYPE = AR_DRCRNOTE_DTL.DND_TYPE ) AND \r\n" +
			           "   ( AR_DRCRNOTE_DTL.DND_CO_CODE = AP_CUSTSUPPLIER.CST_CO_CODE ) AND \r\n" +
			           "   ( AR_DRCRNOTE_DTL.DND_CUST_CODE = AP_CUSTSUPPLIER.CST_CODE)AND \r\n" +
			           "   (AR_DRCRNOTE_MST.DNM_CUST_TYPE = AP_CUSTSUPPLIER.CST_TYPE) AND \r\n" +
			           "   (AR_DRCRNOTE_MST.DNM_OPNBAL_TAG = 1 )     \r\n" +
			           "GROUP BY \r\n" +
			           "AR_DRCRNOTE_MST.DNM_CURR_CODE,\r\n" +
			           "AR_DRCRNOTE_MST.DNM_CC_CODE,\r\n" +
			           "AR_DRCRNOTE_DTL.DND_SITE_CODE,\r\n" +
			           "AR_DRCRNOTE_DTL.DND_CO_CODE,\r\n" +
			           "AP_CUSTSUPPLIER.CST_TYPE,\r\n" +
			           "AP_CUSTSUPPLIER.CST_ACTIVE,\r\n" +
			           "AP_CUSTSUPPLIER.CST_CODE,\r\n" +
			           "   AR_DRCRNOTE_DTL.DND_CUST_CODE,\r\n" +
			           "   AP_CUSTSUPPLIER.CST_TITLE,\r\n" +
			           "   AR_DRCRNOTE_MST.DNM_DT,\r\n" +
			           "   AR_DRCRNOTE_MST.DNM_NO,\r\n" +
			           "   AR_DRCRNOTE_DTL.DND_DESC,\r\n" +
			           "   AR_DRCRNOTE_MST.DNM_EXCHRT_REPCURR1,\r\n" +
			           "   AR_DRCRNOTE_MST.DNM_EXCHRT_REPCURR2,\r\n" +
			           "   AR_DRCRNOTE_MST.DNM_EXCHRT_REPCURR3,\r\n" +
			           "   AR_DRCRNOTE_MST.DNM_EXCHRT_REPCURR4,\r\n" +
			           "   AR_DRCRNOTE_MST.DNM_EXCHRT_REPCURR5 ,\r\n" +
			           "   AR_DRCRNOTE_DTL.DND_ANALYSIS1,\r\n" +
			           "   AR_DRCRNOTE_DTL.DND_ANALYSIS2 , \r\n" +
			           "   AR_DRCRNOTE_DTL.DND_ANALYSIS3 ,\r\n" +
			           "   AR_DRCRNOTE_DTL.DND_ANALYSIS4,\r\n" +
			           "   AR_DRCRNOTE_DTL.DND_ANALYSIS5\r\n";

			// This is the second call naming View_CustomerLedger, with the same branches as the
			// earlier ledger text.
			CreateView(sqlquery.Trim(), viewScripts.Trim());
        }
	}
}
