/*
 * Uploads, downloads and deletes voucher attachments, keeping their rows in the GL_VCHRREFDOC
 * table of a DataSet held in ViewState["CurrentFormDataStore"] and rebinding GridView1 after each
 * change. Upload and delete first copy the document names typed into the grid back into the table,
 * so grid rows must line up by index with table rows. Files are stored under ~/Uploads/ with a
 * GUID prefix, and UploadPath refuses any name that resolves outside that folder. Deleted rows are
 * copied into a _tblDelete table in the same DataSet. The file also fills voucher master fields
 * from page controls and UXUtilities values, and opens a popup when the voucher type changes.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using iSherp_Core;
using System.Transactions;
using System.Data.SqlClient;

using GLDataLayer;
using Common;
using GLSetup;
using alroRex.UserControls.CustomDrivedControls;
using System.Windows.Forms;
using Telerik.Web.UI;





namespace alroRex.GL
{
    public partial class IVoucherEntry : Page
    {
        protected void UploadFile(object sender, EventArgs e)
        {
            if (FileUpload2.HasFile)
            {
                _dsData = (DataSet)ViewState["CurrentFormDataStore"];

                if (_dsData.Tables["GL_VCHRREFDOC"].Rows.Count > 0)
                {
                    for (int i = 0; i < _dsData.Tables["GL_VCHRREFDOC"].Rows.Count; i++)
                    {
                        // Assumes the second control in each row's first cell is a RadTextBox and
                        // that grid row i shows table row i.
                        _dsData.Tables["GL_VCHRREFDOC"].Rows[i]["VRD_DOCNAME"] = ((RadTextBox)GridView1.Rows[i].Cells[0].Controls[1]).Text;
                    }

                    // Commits the edited names so these rows are no longer marked as modified.
                    _dsData.AcceptChanges();
                }





                Response.ContentType = ContentType;
                string filename = Path.GetFileName(FileUpload2.PostedFile.FileName);
                // Trailing dots and spaces are trimmed before taking the extension, so "x.aspx."
                // yields ".aspx", and lower-casing makes ".ASPX" match as well.
                string ext = Path.GetExtension(filename.TrimEnd('.', ' ')).ToLowerInvariant();
                // A rejected name returns at once: nothing is saved, no row is added and the grid
                // is not rebound.
                if (filename.Contains(":") || new[] { ".aspx", ".asp", ".ashx", ".asmx", ".ascx", ".asax", ".axd", ".config", ".cshtml", ".vbhtml", ".svc", ".master", ".cs", ".vb", ".dll", ".exe", ".php", ".shtml", ".stm", ".soap", ".rem", ".bat", ".cmd" }.Contains(ext))
                    return;
                // The 32-hex-digit GUID plus underscore keeps two uploads with the same name from
                // overwriting each other; this prefixed name is what goes into VRD_FILENAME.
                filename = Guid.NewGuid().ToString("N") + "_" + filename;
                FileUpload2.PostedFile.SaveAs(Server.MapPath("~/Uploads/") + filename);
                DataRow dr = _dsData.Tables["GL_VCHRREFDOC"].NewRow();

                dr["VRD_DOCNAME"] = "";
                dr["VRD_FILENAME"] = filename;

                if (_dsData.Tables["GL_VCHRREFDOC"].Rows.Count > 0)
                {
                    // The next serial is the highest existing one plus one, so serials 1, 2 and 5
                    // give 6; gaps are not reused.
                    dr["VRD_SER_NO"] = Convert.ToInt32(_dsData.Tables["GL_VCHRREFDOC"].Compute("MAX(VRD_SER_NO)", "")) + 1;

                }
                else
                {
                    dr["VRD_SER_NO"] = 1;
                }

                dr["RowState"] = 1;


                _dsData.Tables["GL_VCHRREFDOC"].Rows.Add(dr);

                // Writing the DataSet back to ViewState lets the next postback see the new row.
                ViewState["CurrentFormDataStore"] = _dsData;
                //Load Data to Grid

                GridView1.DataSource = _dsData.Tables["GL_VCHRREFDOC"];
                GridView1.DataBind();
            }
        }

        protected void DownloadFile(object sender, EventArgs e)
        {
            #region DocDownload
            string file_name = (sender as LinkButton).CommandArgument;
            string file_path = UploadPath(file_name);
            file_name = "~/Uploads/" + file_name;

            Response.ContentType = ContentType;
            Response.AddHeader("Content-Disposition", "attachment;filename=\"" + file_name + "\"");
            // The file is streamed from the path that UploadPath checked, not from the name in the
            // header.
            Response.TransmitFile(file_path);
            // Ends the response so no page markup is appended after the file bytes.
            Response.End();
            #endregion
        }

        /// <summary>
        /// Resolves a name against the uploads folder: "a.pdf" gives the folder plus a.pdf, while
        /// "..\web.config" resolves outside it and raises HTTP 400, as do null and "", which
        /// resolve to the folder itself.
        /// </summary>
        private string UploadPath(string fileName)
        {
            string baseDir = Path.GetFullPath(Server.MapPath("~/Uploads/"));
            // The trailing separator stops a sibling folder such as "UploadsX" from passing the
            // prefix check.
            if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                baseDir += Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(Path.Combine(baseDir, fileName ?? ""));
            if (!fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase) || fullPath.Length == baseDir.Length)
                throw new HttpException(400, "Invalid file name.");
            return fullPath;
        }

        protected void DeleteFile(object sender, EventArgs e)
        {
            _dsData = (DataSet)ViewState["CurrentFormDataStore"];


            DataTable dt = new DataTable();


            // The _tblDelete table is created once as an empty copy with the same columns, then
            // reused by later deletes because it travels in ViewState with the DataSet.
            if (_dsData.Tables.Contains("_tblDelete") == false)
            {

                dt = _dsData.Tables["GL_VCHRREFDOC"].Copy();
                dt.Clear();
                dt.TableName = "_tblDelete";
                _dsData.Tables.Add(dt);
            }
            else
            {
                dt = _dsData.Tables["_tblDelete"];
            }



            if (_dsData.Tables["GL_VCHRREFDOC"].Rows.Count > 0)
            {
                for (int i = 0; i < _dsData.Tables["GL_VCHRREFDOC"].Rows.Count; i++)
                {
                    _dsData.Tables["GL_VCHRREFDOC"].Rows[i]["VRD_DOCNAME"] = ((RadTextBox)GridView1.Rows[i].Cells[0].Controls[1]).Text;
                }

                _dsData.AcceptChanges();
            }

            #region DocDownload
            string file_name = (sender as LinkButton).CommandArgument;

            string file_name2 = file_name;
            file_name = UploadPath(file_name);

            // The file is removed from disk before its row; File.Delete does not throw when the
            // file is already gone.
            File.Delete(file_name);

           




            _dsData.Tables["GL_VCHRREFDOC"].DefaultView.RowFilter = "";
            // Apostrophes are doubled so a name like O'Neil.pdf still forms a valid filter
            // expression.
            _dsData.Tables["GL_VCHRREFDOC"].DefaultView.RowFilter = "VRD_FILENAME = '" + (file_name2 ?? "").Replace("'", "''") + "'";





            for (int i = 0; i < _dsData.Tables["GL_VCHRREFDOC"].DefaultView.Count; i++)
            {
                // ImportRow copies each matching row, with its values and row state, into
                // _tblDelete.
                dt.ImportRow(_dsData.Tables["GL_VCHRREFDOC"].DefaultView[i].Row);

            }

            // Only the first matching row is removed; the GUID prefix makes a single match the
            // usual case.
            _dsData.Tables["GL_VCHRREFDOC"].DefaultView[0].Delete();

            // The filter is cleared before committing and rebinding so the grid shows every
            // remaining row.
            _dsData.Tables["GL_VCHRREFDOC"].DefaultView.RowFilter = "";
            // Commits the deletion, so the row is dropped from the table instead of staying as
            // Deleted.
            _dsData.AcceptChanges();
            ViewState["CurrentFormDataStore"] = _dsData;
            //Load Data to Grid

            GridView1.DataSource = _dsData.Tables["GL_VCHRREFDOC"];
            GridView1.DataBind();

            #endregion

        }
        protected void btn_enter_amt_Click(Object sender)
        {
        }
        protected void vchr_drop_SelectedIndexChanged(object sender, EventArgs e)
        {
            iSherp_Core.GL.IDBVoucherEntry voucherentry = new GLSetup.VoucherEntry();
            string id = voucherentry.autonumber(vchr_drop.SelectedValue, UXUtilities.CompanyCode, UXUtilities.SiteCode).ID;

            // An autonumber ID of "0" enables manual entry of the voucher number; otherwise the
            // field is disabled, and the popup opens in both cases.
            if (id == "0")
            {
                vchr_id_mul.Enabled = true;
                ModalPopupExtender1.Show();
            }
            else
            {
                vchr_id_mul.Enabled = false;
                ModalPopupExtender1.Show();
            }
        }
        /// <summary>
        /// Binds the master entity to the envelope and then fills it; ViewState["Vchrno"] and
        /// rdpAddDate's date must be set before the call, or the reads below throw.
        /// </summary>
        private void setValuesMaster(IEnvelope _envM)
        {


            _envM.SetMaster(iSherpDbContext.GL_VCHRMASTER);
            iSherpDbContext.GL_VCHRMASTER.VM_CO_CODE = UXUtilities.CompanyCode.ToString();
            iSherpDbContext.GL_VCHRMASTER.VM_VCHR_TYPE = Txt_VouchType.Text;
            iSherpDbContext.GL_VCHRMASTER.VM_YEAR = UXUtilities.Curr_Year.ToString();
            iSherpDbContext.GL_VCHRMASTER.VM_PER = Convert.ToDecimal(UXUtilities.Curr_Per.ToString());

            iSherpDbContext.GL_VCHRMASTER.VM_NO = this.ViewState["Vchrno"].ToString();

            iSherpDbContext.GL_VCHRMASTER.VM_DT_HIJ = "";
            iSherpDbContext.GL_VCHRMASTER.VM_DESC = txtNarration.Text.ToString();
            iSherpDbContext.GL_VCHRMASTER.VM_DESC_ARB = "";
            // The Active checkbox becomes the accrual tag "1" or "0".
            if (ChkActive.Checked)
                iSherpDbContext.GL_VCHRMASTER.VM_ACCRU_TAG = "1";
            else
                iSherpDbContext.GL_VCHRMASTER.VM_ACCRU_TAG = "0";

            // New vouchers start unposted, not deleted, unverified and untransferred, with zeroed
            // packet counters.
            iSherpDbContext.GL_VCHRMASTER.VM_PST_TAG = "0";
            iSherpDbContext.GL_VCHRMASTER.VM_DELETED = "0";

            iSherpDbContext.GL_VCHRMASTER.VM_CREATEDBY = UXUtilities.User_ID;

            iSherpDbContext.GL_VCHRMASTER.VM_MODIFIEDBY = UXUtilities.User_ID;
            iSherpDbContext.GL_VCHRMASTER.VM_CREATEDWHEN = DateTime.Now;
            iSherpDbContext.GL_VCHRMASTER.VM_MODIFIEDWHEN = DateTime.Now;
            iSherpDbContext.GL_VCHRMASTER.VM_DT = rdpAddDate.SelectedDate.Value;

            iSherpDbContext.GL_VCHRMASTER.VM_VERIFIED = "0";
            iSherpDbContext.GL_VCHRMASTER.VM_DUALCURR_TAG = "0";
            iSherpDbContext.GL_VCHRMASTER.VM_TRANSFERTAG = "0";
            iSherpDbContext.GL_VCHRMASTER.VM_SITE_CODE = UXUtilities.SiteCode;
            iSherpDbContext.GL_VCHRMASTER.VM_PACKET_RECVD = 0;
            iSherpDbContext.GL_VCHRMASTER.VM_PACKET_SENT = 0;
            iSherpDbContext.GL_VCHRMASTER.VM_VERLVL_HIST = "";
            iSherpDbContext.GL_VCHRMASTER.VM_VERUSR_HIST = "";

            iSherpDbContext.GL_VCHRMASTER.VM_CREDIT_PER = 0;
            iSherpDbContext.GL_VCHRMASTER.VM_POSTDCHQ = "0";
            iSherpDbContext.GL_VCHRMASTER.VM_PAYEE = "0";
            iSherpDbContext.GL_VCHRMASTER.VM_POSTDCHQ_DATE = System.DateTime.Now;
            iSherpDbContext.GL_VCHRMASTER.VM_FIN_EFFECT = "";
            iSherpDbContext.GL_VCHRMASTER.VM_PERMNT_CREATD = "";
            iSherpDbContext.GL_VCHRMASTER.VM_POSTEDBY = UXUtilities.User_ID;
            iSherpDbContext.GL_VCHRMASTER.VM_POSTEDWHEN = DateTime.Now;
        }
    }
}
