/*
 * Lets a user pick a source and a target chart-of-account code and copy the source's sub-levels
 * under the target. Two check-list controls raise setvalue events whose handlers store each
 * selection in ViewState, so the choices survive the postbacks between picking and pressing OK.
 * btn_ok_Click checks the pair and then either calls GetSubLevelsAccounts at once or, when the
 * natures differ, shows a confirmation panel. The copy then runs only from Top_Delete_Yes_Click. A
 * result of 1 is shown as success and any other value as failure.
 */
using GLSetup;
using iSherp_Core;
using System;
using Telerik.Web.UI;

namespace alroRex.GL
{
    public partial class ICopyChartOfAccount : System.Web.UI.Page
    {
        /// <summary>
        /// Each selection lives in ViewState because a new page instance is built on every request,
        /// so plain fields would be lost. A getter returns null until its value is set.
        /// </summary>
        private string src_cd { get { return ViewState["src_cd"] as string; } set { ViewState["src_cd"] = value; } }
        private string src_title { get { return ViewState["src_title"] as string; } set { ViewState["src_title"] = value; } }
        private string src_nature { get { return ViewState["src_nature"] as string; } set { ViewState["src_nature"] = value; } }
        private string sourceMask { get { return ViewState["sourceMask"] as string; } set { ViewState["sourceMask"] = value; } }
        string TrgMask { get { return ViewState["TrgMask"] as string; } set { ViewState["TrgMask"] = value; } }
        private string trgt_cd { get { return ViewState["trgt_cd"] as string; } set { ViewState["trgt_cd"] = value; } }
        private string trgt_title { get { return ViewState["trgt_title"] as string; } set { ViewState["trgt_title"] = value; } }
        private string trgt_nature { get { return ViewState["trgt_nature"] as string; } set { ViewState["trgt_nature"] = value; } }
        private string trgt_acc_type { get { return ViewState["trgt_acc_type"] as string; } set { ViewState["trgt_acc_type"] = value; } }
        private System.Data.DataSet _DsAccountCode;
        /// <summary>
        /// A new instance is created in each handler just before it is used, so nothing carries
        /// over between requests through this field.
        /// </summary>
        iSherp_Core.GL.IBLChartOfAccount COA_BL;

        private int[] levelWidth = new int[31];

        /// <summary>
        /// Handlers are attached on every request because event subscriptions are not kept across
        /// postbacks, and they must exist before the controls raise their events.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            addEventHandlers();
        }

        private void addEventHandlers()
        {
            UserControls.CheckLists.ChartOfAccountCheckList src_Coa_code_Var = this.FindControl("ChartOfAccountCheckList") as  UserControls.CheckLists.ChartOfAccountCheckList;
            UserControls.CheckLists.ChartOfAccountCheckList trgt_Coa_code_Var = this.FindControl("ChartOfAccountCheckList1") as UserControls.CheckLists.ChartOfAccountCheckList;

            // The first control feeds the source handler and the second feeds the target handler,
            // so the two controls must not be swapped.
            ChartOfAccountCheckList.setvalue += new EventHandler(VD_CODE_TextChanged);
            ChartOfAccountCheckList1.setvalue += new EventHandler(VD_CODE1_TextChanged);
        }

        protected void VD_CODE_TextChanged(object sender, EventArgs e)
        {
            UserControls.CheckLists.ChartOfAccountCheckList v = sender as UserControls.CheckLists.ChartOfAccountCheckList;
            v = sender as UserControls.CheckLists.ChartOfAccountCheckList;
            // The mask-free code is used in the equality and length checks, while the masked code
            // is passed separately to the copy.
            src_cd = v.Coa_Maskfree;
            this.src_desc.Text = v.Coa_title;
            sourceMask = v.Coa_code;
            src_nature = v.Nature;



        }


        protected void VD_CODE1_TextChanged(object sender, EventArgs e)
        {
            UserControls.CheckLists.ChartOfAccountCheckList c = sender as UserControls.CheckLists.ChartOfAccountCheckList;
            c = sender as UserControls.CheckLists.ChartOfAccountCheckList;
            trgt_cd = c.Coa_Maskfree;
            this.trgt_desc.Text = c.Coa_title;
            trgt_nature = c.Nature;
            // The account type is recorded only for the target, because btn_ok_Click rejects a
            // target of type "2".
            trgt_acc_type = c.Coa_type;
            TrgMask = c.Coa_code;

        }

        /// <summary>
        /// This is the confirmation path for codes whose natures differ, so it runs only after
        /// btn_ok_Click has shown the panel. It hides the panel first and then copies, passing the
        /// target nature where the direct path passes an empty string.
        /// </summary>
        protected void Top_Delete_Yes_Click(object sender, EventArgs e)
        {
            PanelDeletion.Visible = false;
            Top_Delete_Cancel.Visible = false;
            Top_Delete_Yes.Visible = false;
            lbluser.InnerText = "";

            COA_BL = new GLSetup.ChartOfAccount();
            int result = COA_BL.GetSubLevelsAccounts(src_cd, trgt_cd, trgt_nature, sourceMask, TrgMask);

            if (result == 1)
            {
                Utilities.SetMessage(lblMessage, "Succeeded in Copying The Specified Code.", MessageType.Success);
                lblMessage.Visible = true;
                imgsuccess.Visible = true;
                imgerror.Visible = false;
            }
            else
            {
                Utilities.SetMessage(lblMessage, "Fail in in Copying The Specified Code", MessageType.Failure);
                lblMessage.Visible = true;
                imgsuccess.Visible = false;
                imgerror.Visible = true;
            }
        }

        /// <summary>
        /// Hides the confirmation without copying. The stored selections stay, so the user can
        /// change a code and press OK again.
        /// </summary>
        protected void Top_Delete_Cancel_Click(object sender, EventArgs e)
        {
            lbluser.InnerText = "";
            PanelDeletion.Visible = false;
            Top_Delete_Yes.Visible = false;
            Top_Delete_Cancel.Visible = false;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Clears any message from the previous postback so it does not linger on the page.
            disableMessage();

            if (!IsPostBack)
            {
                UXUtilities.COA_Screen_Status = false;

            }
        }
        protected void btn_ok_Click(object sender, EventArgs e)
        {
            disableMessage();
            string str_cd = AccountCode.Value.ToString();
            string str_title = AccountTitle.Value.ToString();
            // Validation runs in a fixed order: same code, then code length, then existing
            // children under the target, then detail type, then nature. For example, source "1010"
            // and target "101" have lengths 4 and 3, so they fail on levels before children are
            // considered.
            if (!string.IsNullOrEmpty(src_cd) && !string.IsNullOrEmpty(trgt_cd))
            {
                int src_Length = src_cd.Length;
                int trgt_length = trgt_cd.Length;
                COA_BL = new GLSetup.ChartOfAccount();
                bool childExists = COA_BL.ChildExistForCopyCOA(trgt_cd);


                // Each validation failure is thrown and caught below, which turns its text into
                // the page message. An exception from GetSubLevelsAccounts is shown the same way.
                try
                {

                    if (src_cd == trgt_cd)
                    {
                        throw new Exception("You Have Specified Same Code For Source & Destination");
                    }

                    if (src_Length != trgt_length)
                    {
                        throw new Exception("Levels Of Both Code Are Not Same");
                    }

                    if (childExists)
                    {
                        throw new Exception("Destination Code has Already Sub-Levels");

                    }
                    if (trgt_acc_type == "2")
                    {
                        throw new Exception("Taget Account Code Is Of Detail Type");

                    }

                    if (src_nature != trgt_nature)
                    {
                        // A target whose nature is "0" is refused outright. Any other mismatch is
                        // only a warning that the user must confirm.
                        if(trgt_nature == "0")throw new Exception("Taget Account Code Is Of None in Nature");

                        PanelDeletion.Visible = true;
                        lbluser.InnerText = "Nature of Both Codes Are Not Same Do you want to Continue";
                        Top_Delete_Yes.Visible = true;
                        Top_Delete_Cancel.Visible = true;


                    }
                    else
                    {
                        // The natures match here, so an empty string is passed in place of a
                        // nature.
                        int result = COA_BL.GetSubLevelsAccounts(src_cd, trgt_cd, "", sourceMask, TrgMask);

                        if (result == 1)
                        {
                            Utilities.SetMessage(lblMessage, "Succeeded in Copying The Specified Code.", MessageType.Success);
                            lblMessage.Visible = true;
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                        }
                        else
                        {
                            Utilities.SetMessage(lblMessage, "Fail in in Copying The Specified Code", MessageType.Failure);
                            lblMessage.Visible = true;
                            imgsuccess.Visible = false;
                            imgerror.Visible = true;
                        }

                    }
                }

                catch (Exception ex)
                {
                    // The success image is not touched here; it is still hidden because
                    // disableMessage ran at the start of the click.
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;

                }



            }
            else
            {
                Utilities.SetMessage(lblMessage, "Please Select Source OR Taget Code", MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        /// <summary>
        /// Clears both descriptions and the text of both check-list controls, in addition to the
        /// stored codes.
        /// </summary>
        protected void btn_Cancel_Click(object sender, EventArgs e)
        {
            disableMessage();
            this.src_desc.Text = "";
            // The codes held in ViewState are cleared as well, so a later OK asks for new codes.
            src_cd = null;
            trgt_cd = null;
            this.trgt_desc.Text = "";
            ChartOfAccountCheckList1.Text = "";
            ChartOfAccountCheckList.Text = "";
        }
        /// <summary>
        /// Resets the label to an empty Info message and hides both images. Handlers call it first,
        /// so each response shows only its own result.
        /// </summary>
        protected void disableMessage()
        {
            Utilities.SetMessage(lblMessage, "", MessageType.Info);
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            imgerror.Visible = false;
        }

        protected void btn_src_click(object sender, EventArgs e)
        {
        }
    }
}
