/*
 * Puts the installation-parameters page into an editable state and keeps two derived format boxes
 * in step with the segment boxes they are built from. EnableFields turns on the page's input
 * controls in one pass. The per-level boxes Lvl1Tb to Lvl10Tb and the cost-centre format box
 * CFormatTb stay disabled, so they can only be filled by code. Each cost-centre segment handler
 * writes CCMaskCode()'s result into CFormatTb, and each account segment handler writes
 * ACCMaskCode()'s result into AccFormat. The ledger checkbox decides whether the GL integration
 * checkbox can be changed.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Configuration;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GLSetup;
using iSherp_Core.GL;
using iSherp_Core.Login;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace alroRex.GL
{
    public partial class InstallationParameters : System.Web.UI.Page
    {
        /// <summary>
        /// Field initializers run each time the page object is built, and Web Forms builds a new
        /// page object for every request. So these business-layer objects, and the connection
        /// strings below, are not shared between requests.
        /// </summary>
        IBLLogin _bl = new Login_BL();
        IBLParameter Para_BL = new Parameters_BL();

        /// <summary>
        /// The ConnectionStrings indexer returns null when the config has no entry with this name.
        /// The ?. operator then leaves the field null instead of throwing while the page is being
        /// built, so any code that reads these fields has to cope with null.
        /// </summary>
        string SqlConnStr = ConfigurationManager.ConnectionStrings["ISHERPEntities"]?.ConnectionString;
        string OrclConnStr = ConfigurationManager.ConnectionStrings["iSherpOracleEntities"]?.ConnectionString;

        #region Enable
        /// <summary>
        /// Only sets Enabled flags and never touches Text, Checked or SelectedValue, so calling it
        /// keeps everything the user has already entered. It is a one-way switch: nothing shown
        /// here reverses it except the LedgerCB handler, and that handler only affects
        /// GLIntegrationCB.
        /// </summary>
        public void EnableFields()
        {
            GLIntegrationCB.Enabled = true;
            UserNoText.Enabled = true;
            MCurrcb.Enabled = true;
            BaseText.Enabled = true;
            PartyNameText.Enabled = true;
            DataTransferCB.Enabled = true;
            SiteDD.Enabled = true;
            Cstcntrtext.Enabled = true;
            EncryptPswd.Enabled = true;
            PwdMinTB.Enabled = true;
            CstcntrNameTB.Enabled = true;
            GeneralDD.Enabled = true;
            QuantityDD.Enabled = true;
            ProductRateDD.Enabled = true;
            FCRateDD.Enabled = true;
            LedgerCB.Enabled = true;
            ARecvCB.Enabled = true;
            FAssetsCB.Enabled = true;
            APayableCB.Enabled = true;
            ROPSCB.Enabled = true;
            InventoryCB.Enabled = true;
            SalesCB.Enabled = true;
            PurchaseCB.Enabled = true;
            RestictedRB.Enabled = true;
            CodeTypeDD.Enabled = true;
            LvlDD.Enabled = true;
            CodeMaskTB.Enabled = true;
            SeparatorTB.Enabled = true;
            BudgetLvlDD.Enabled = true;
            ChqPayCB.Enabled = true;
            ProChalanCB.Enabled = true;
            ReceivableCB.Enabled = true;
            PaybleCB.Enabled = true;
            ReceiptCB.Enabled = true;
            FReportCB.Enabled = true;
            NoCurrDD.Enabled = true;
            VchrPrintCB.Enabled = true;
            SysAlrtCB.Enabled = true;
            WTHcb.Enabled = true;
            QuantityCB.Enabled = true;
            PartyCB.Enabled = true;
            CostWiseCB.Enabled = true;
            SiteVchrTypeCodeCB.Enabled = true;
            FCVchrCB.Enabled = true;
            Ref1CB.Enabled = true;
            Ref2CB.Enabled = true;
            Ref3CB.Enabled = true;

            CCTypedd.Enabled = true;
            Leveldd.Enabled = true;
            MaskTb.Enabled = true;
            SeparTb.Enabled = true;

            // The segment boxes sN stay editable while their matching level boxes LvlN are
            // disabled. The user types segments, and the level boxes are for display only.
            s1Tb.Enabled = true;
            Lvl1Tb.Enabled = false;
            s2Tb.Enabled = true;
            Lvl2Tb.Enabled = false;
            s3Tb.Enabled = true;
            Lvl3Tb.Enabled = false;
            s4Tb.Enabled = true;
            Lvl4Tb.Enabled = false;
            s5Tb.Enabled = true;
            Lvl5Tb.Enabled = false;
            s6Tb.Enabled = true;
            Lvl6Tb.Enabled = false;
            s7Tb.Enabled = true;
            Lvl7Tb.Enabled = false;
            s8Tb.Enabled = true;
            Lvl8Tb.Enabled = false;
            s9Tb.Enabled = true;
            Lvl9Tb.Enabled = false;
            s10Tb.Enabled = true;
            Lvl10Tb.Enabled = false;
            // CFormatTb is disabled so that its text changes only through the sN handlers. A
            // disabled input is not submitted with the form, so the browser never sends back edits
            // to this box.
            CFormatTb.Enabled = false;

            AS1Tb.Enabled = true;
            AS2Tb.Enabled = true;
            AS3Tb.Enabled = true;
            AS4Tb.Enabled = true;
            AS5Tb.Enabled = true;
            AS6Tb.Enabled = true;
            AS7Tb.Enabled = true;
            AS8Tb.Enabled = true;
            AS9Tb.Enabled = true;
            AS10Tb.Enabled = true;
            AS11Tb.Enabled = true;
            AS12Tb.Enabled = true;
            AS13Tb.Enabled = true;
            AS14Tb.Enabled = true;
            AS15Tb.Enabled = true;
            AS16Tb.Enabled = true;
            AS17Tb.Enabled = true;
            AS18Tb.Enabled = true;
            AS19Tb.Enabled = true;
            AS20Tb.Enabled = true;
            FCodeMask.Enabled = true;
            // GLIntegrationCB is enabled here whatever LedgerCB's state is. After EnableFields
            // runs, it stays enabled until LedgerCB_CheckedChanged runs again.
            GLIntegrationCB.Enabled = true;
            DepLvlDD.Enabled = true;
            DecDD.Enabled = true;
            DecDeprRateDD.Enabled = true;
            SuppMaskTB.Enabled = true;
            ReportingLvlDD.Enabled = true;
            BarCode.Enabled = true;

            // Lvl1 to Lvl5 are separate controls from the Lvl1Tb to Lvl10Tb boxes above, and
            // unlike those boxes they are enabled.
            Lvl1.Enabled = true;
            Lvl2.Enabled = true;
            Lvl3.Enabled = true;
            Lvl4.Enabled = true;
            Lvl5.Enabled = true;
            AssetTag.Enabled = true;

            AnalysisDD1.Enabled = true;
            AnalysisDD2.Enabled = true;
            AnalysisDD3.Enabled = true;
            AnalysisDD4.Enabled = true;
            AnalysisDD5.Enabled = true;

            Ana1.Enabled = true;
            Ana2.Enabled = true;
            Ana3.Enabled = true;
            Ana4.Enabled = true;
            Ana5.Enabled = true;

            AnaMsk1.Enabled = true;
            AnaMsk2.Enabled = true;
            AnaMsk3.Enabled = true;
            AnaMsk4.Enabled = true;
            AnaMsk5.Enabled = true;

            SupCMaskTb.Enabled = true;
            BankCMaskTb.Enabled = true;
            SaleCMaskTb.Enabled = true;

            LinkDD.Enabled = true;
            PostDateChqCB.Enabled = true;
            SCMBillCB.Enabled = true;

            CstCodeMsk.Enabled = true;
            BnkCodeMsk.Enabled = true;
            SalesmanCDMsk.Enabled = true;

            ddlLnkWith.Enabled = true;

            PstDTCheq.Enabled = true;
            SCMVendor.Enabled = true;
        }
        #endregion

        #region Dept
        /// <summary>
        /// Makes GLIntegrationCB changeable only while LedgerCB is checked. Unchecking LedgerCB
        /// disables the box but leaves its Checked value as it was, so an earlier tick is still
        /// there and still readable by code after the box is disabled.
        /// </summary>
        protected void LedgerCB_CheckedChanged(object sender, EventArgs e)
        {
            if (LedgerCB.Checked)
            {
                GLIntegrationCB.Enabled = true;
            }
            else
            {
                GLIntegrationCB.Enabled = false;
            }
        }
        #endregion

        #region CCLSQL
        /// <summary>
        /// The ten s handlers are identical. Each one rebuilds the whole cost-centre format from
        /// every segment box, not just the one that changed, so each box can use the same handler
        /// body. A new segment box needs the same line and must also be read inside
        /// CCMaskCode().
        /// </summary>
        protected void s1Tb_TextChanged(object sender, EventArgs e)
        {
            // If several segment boxes change in the same postback, each of their handlers runs.
            // Every handler overwrites CFormatTb completely, so the last write decides the value.
            CFormatTb.Text = CCMaskCode();
        }
        protected void s2Tb_TextChanged(object sender, EventArgs e)
        {
            CFormatTb.Text = CCMaskCode();
        }

        protected void s3Tb_TextChanged(object sender, EventArgs e)
        {
            CFormatTb.Text = CCMaskCode();
        }
        protected void s4Tb_TextChanged(object sender, EventArgs e)
        {
            CFormatTb.Text = CCMaskCode();
        }

        protected void s5Tb_TextChanged(object sender, EventArgs e)
        {
            CFormatTb.Text = CCMaskCode();
        }
        protected void s6Tb_TextChanged(object sender, EventArgs e)
        {
            CFormatTb.Text = CCMaskCode();
        }

        protected void s7Tb_TextChanged(object sender, EventArgs e)
        {
            CFormatTb.Text = CCMaskCode();
        }
        protected void s8Tb_TextChanged(object sender, EventArgs e)
        {
            CFormatTb.Text = CCMaskCode();
        }

        protected void s9Tb_TextChanged(object sender, EventArgs e)
        {
            CFormatTb.Text = CCMaskCode();
        }
        /// <summary>
        /// s10Tb is the highest cost-centre segment that has a handler, which matches the ten level
        /// boxes Lvl1Tb to Lvl10Tb set up in EnableFields.
        /// </summary>
        protected void s10Tb_TextChanged(object sender, EventArgs e)
        {
            CFormatTb.Text = CCMaskCode();
        }
        #endregion

        #region AC/LSQL
        /// <summary>
        /// The account-code handlers follow the same pattern as the cost-centre ones. Each of the
        /// twenty AS boxes replaces AccFormat's whole text with ACCMaskCode()'s result, so the
        /// handler does not need to know which box fired. A new account segment box needs this same
        /// one-line handler wired to its TextChanged event.
        /// </summary>
        protected void AS1Tb_TextChanged(object sender, EventArgs e)
        {
            // AccFormat is assigned from each of these twenty handlers. If several AS boxes change
            // in one postback, the handler that runs last sets the final text.
            AccFormat.Text = ACCMaskCode();
        }
        protected void AS2Tb_TextChanged(object sender, EventArgs e)
        {
            AccFormat.Text = ACCMaskCode();
        }
        protected void AS3Tb_TextChanged(object sender, EventArgs e)
        {
            AccFormat.Text = ACCMaskCode();
        }
        protected void AS4Tb_TextChanged(object sender, EventArgs e)
        {
            AccFormat.Text = ACCMaskCode();
        }
        protected void AS5Tb_TextChanged(object sender, EventArgs e)
        {
            AccFormat.Text = ACCMaskCode();
        }
        protected void AS6Tb_TextChanged(object sender, EventArgs e)
        {
            AccFormat.Text = ACCMaskCode();
        }
        protected void AS7Tb_TextChanged(object sender, EventArgs e)
        {
            AccFormat.Text = ACCMaskCode();
        }
        protected void AS8Tb_TextChanged(object sender, EventArgs e)
        {
            AccFormat.Text = ACCMaskCode();
        }
        protected void AS9Tb_TextChanged(object sender, EventArgs e)
        {
            AccFormat.Text = ACCMaskCode();
        }
        protected void AS10Tb_TextChanged(object sender, EventArgs e)
        {
            AccFormat.Text = ACCMaskCode();
        }
        protected void AS11Tb_TextChanged(object sender, EventArgs e)
        {
            AccFormat.Text = ACCMaskCode();
        }
        protected void AS12Tb_TextChanged(object sender, EventArgs e)
        {
            AccFormat.Text = ACCMaskCode();
        }
        protected void AS13Tb_TextChanged(object sender, EventArgs e)
        {
            AccFormat.Text = ACCMaskCode();
        }
        protected void AS14Tb_TextChanged(object sender, EventArgs e)
        {
            AccFormat.Text = ACCMaskCode();
        }
        protected void AS15Tb_TextChanged(object sender, EventArgs e)
        {
            AccFormat.Text = ACCMaskCode();
        }
        protected void AS16Tb_TextChanged(object sender, EventArgs e)
        {
            AccFormat.Text = ACCMaskCode();
        }
        protected void AS17Tb_TextChanged(object sender, EventArgs e)
        {
            AccFormat.Text = ACCMaskCode();
        }
        protected void AS18Tb_TextChanged(object sender, EventArgs e)
        {
            AccFormat.Text = ACCMaskCode();
        }
        protected void AS19Tb_TextChanged(object sender, EventArgs e)
        {
            AccFormat.Text = ACCMaskCode();
        }
        /// <summary>
        /// AS20Tb is the last account segment box, matching AS1Tb to AS20Tb enabled in
        /// EnableFields. A twenty-first box would also have to be added to EnableFields.
        /// </summary>
        protected void AS20Tb_TextChanged(object sender, EventArgs e)
        {
            AccFormat.Text = ACCMaskCode();
        }
        #endregion
    }
}
