/*
 * Lets a user view and change stored preferences through a two-level tree: program entries at the
 * root, loaded on the first request, and their properties, fetched from the Preferences business
 * layer only when a program node is first expanded. Clicking a property loads its type,
 * description and stored value, then shows either a checkbox (types C and E) or a text box (type
 * T). Editing follows an Edit, Save, Undo cycle on the shared top toolbar. Edit or changing the
 * checkbox enables the inputs. Save writes the shown value for the selected node and its parent's
 * code. Undo locks the inputs again and rebuilds the tree.
 */
using iSherp_Core;
using iSherp_Core.GL;
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using GLSetup;
using Telerik.Web.UI;
using alroRex.UserControls;

namespace alroRex.GL
{
    public partial class IPreference : System.Web.UI.Page
    {
        /// <summary>
        /// Handlers are attached during Init on every request, because each request builds a new
        /// page instance and the toolbar must have subscribers before postback events are raised.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            addEventHandlers();
        }
        /// <summary>
        /// Only Edit, Undo and Save are wired; Page_Load hides the other toolbar buttons.
        /// </summary>
        private void addEventHandlers()
        {
            TopControl.TopEditClicked += new EventHandler(TopEdit_Click);
            TopControl.TopUndoClicked += new EventHandler(TopUndo_Click);
            TopControl.TopSaveClicked += new EventHandler(TopSave_Click);
        }
        #region Top control events

        /// <summary>
        /// Save the items
        /// </summary>        
        private void TopSave_Click(object sender, EventArgs e)
        {
            try
            {
                DataTable Values_Ds = (DataTable)ViewState["Values_Ds"];
                // The value stays empty when neither input is visible, for example before any
                // property of type C, E or T has been shown.
                string StrValue = "";
                // A visible checkbox is saved as "1" or "0", the same encoding
                // RadTreeView2_NodeClick reads back to set Checked.
                if (chk.Visible == true)
                {
                    if (chk.Checked == true)
                    {
                        StrValue = "1";
                    }
                    else
                    {
                        StrValue = "0";
                    }
                }
                else if (txt.Visible == true)
                {
                    StrValue = txt.Text;
                }

                if (RadTreeView2.SelectedNode.Checked)
                {

                }

                IBLPreference Pre = new Preferences();
                // The selected node holds the property code and its parent holds the program code;
                // with nothing selected SelectedNode is null, and the exception goes to the catch
                // below, which reports "No Preference Selected".
                string strDefaultKey = ((ControlItem)(this.RadTreeView2.SelectedNode)).Value;
                string strprgCode = ((ControlItem)(this.RadTreeView2.SelectedNode.ParentNode)).Value;
                int res = Pre.Save(StrValue, strDefaultKey, strprgCode);
                // Only a result of 1 counts as success; any other result shows no message, because
                // Page_Load has already hidden it on this postback, and editing stays enabled.
                if (res == 1)
                {
                    iSherp_Core.Utilities.SetMessage(lblMessage, "Preference - Updated", MessageType.Error);

                    imgerror.Visible = false;
                    imgsuccess.Visible = true;
                    lblMessage.Visible = true;
                    // After a successful save the inputs and Save/Undo are locked again until Edit
                    // is clicked.
                    DisableTopControl();

                }
            }
            catch (Exception ex)
            {
                // Any exception ends here, shows the error image and leaves editing enabled so the
                // user can select a property and retry.
                iSherp_Core.Utilities.SetMessage(lblMessage, "No Preference Selected", MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                lblMessage.Visible = true;
                EnableTopControl();
            }

        }

        /// <summary>
        /// Undo the items
        /// </summary>       
        private void TopUndo_Click(object sender, EventArgs e)
        {
            DisableTopControl();
            // Clearing and reloading drops expanded children and the selection, so unsaved input
            // is abandoned and properties are fetched again on the next expand.
            RadTreeView2.Nodes.Clear();
            LoadRootNodes(RadTreeView2, TreeNodeExpandMode.ServerSide);
        }

        /// <summary>
        /// Enables the top control and disable some buttons for editing
        /// </summary>
        private void TopEdit_Click(object sender, EventArgs e)
        {
            EnableTopControl();
        }
        /// <summary>
        /// Populates the child node.
        /// </summary>
        /// <param name="e">The E.</param>
        private static void PopulateNodeOnDemand(RadTreeNodeEventArgs e, TreeNodeExpandMode expandMode)
        {
            // Each detail row of the expanded program becomes a child with the property
            // description as text and the property code as value; children get no server-side
            // expand mode, so they stay leaves.
            IBLPreference Pd = new Preferences();
            string strprgCode = ((ControlItem)(e.Node)).Value;
            DataSet ds = (DataSet)Pd.GetprefDetail(strprgCode).GetMaster();
            DataTable dt = ds.Tables[0];
            foreach (DataRow row in dt.Rows)
            {
                RadTreeNode child = new RadTreeNode();
                child.Text = row["PD_PROPERTYDESC"].ToString();
                child.Value = row["PD_PROPERTYCODE"].ToString();
                e.Node.Nodes.Add(child);
            }
            // Expanded is set so the node opens once its children have been added on the server.
            e.Node.Expanded = true;
        }

        /// <summary>
        /// Loads the root nodes.
        /// </summary>
        /// <param name="treeView">The tree view.</param>
        /// <param name="expandMode">The expand mode.</param>
        private static void LoadRootNodes(RadTreeView treeView, TreeNodeExpandMode expandMode)
        {
            // Each program row becomes a root node; the ServerSide expand mode makes expanding
            // post back so RadTreeView2_NodeExpand can fill children on demand.
            IBLPreference MasterPF = new Preferences();
            DataSet ds = (DataSet)(MasterPF.GetPrefMaster().GetMaster());
            DataTable dt = ds.Tables[0];
            foreach (DataRow row in dt.Rows)
            {
                RadTreeNode node = new RadTreeNode();
                node.Text = row["PF_PRGDESC"].ToString();
                node.Value = row["PF_PRGCODE"].ToString();
                node.ExpandMode = expandMode;
                treeView.Nodes.Add(node);
            }
        }
        #endregion

        #region Properties


        /// <summary>
        /// Kept in ViewState so it survives postbacks; the getter returns null when nothing is
        /// stored under "Values_Ds".
        /// </summary>
        public DataSet Values_Ds
        {
            get
            {
                if (this.ViewState["Values_Ds"] != null)
                    return (DataSet)this.ViewState["Values_Ds"];
                else return null;
            }
            set
            {
                this.ViewState["Values_Ds"] = value;
            }
        }

        #endregion

        #region Page Events
        protected void Page_Load(object sender, EventArgs e)
        {
            // First-request setup of title, menus, toolbar layout and root nodes; failures while
            // finding master controls are swallowed so the toolbar and tree are still set up.
            if (IsPostBack == false)
            {
                try
                {
                    HtmlGenericControl contentTitle = (HtmlGenericControl)Master.FindControl("contenttitle");
                    contentTitle.InnerText = "Preference";
                    HtmlGenericControl contntcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
                    contntcolumn.Visible = true;

                    iSherp_Core.Utilities.SetMessage(lblMessage, "", MessageType.Info);
                    imgerror.Visible = false;
                    imgsuccess.Visible = false;

                    UXUtilities.ShowMenus(Master, 0, 1, 13);
                    UXUtilities.ShowGroups(Master, 0);
                }
                catch (Exception ex)
                { }
                TopControl.TopAddNewVisible = false;
                TopControl.TopRefreshVisible = false;
                TopControl.TopSaveASVisible = false;
                TopControl.TopClearVisible = false;
                TopControl.TopVerifyVisible = false;
                TopControl.TopUnverifyVisible = false;
                TopControl.TopViewVisible = false;
                // Save and Undo start disabled, and Edit enables them.
                TopControl.TopSaveEnabled = false;
                TopControl.TopUndoEnabled = false;
                TopControl.TopDeleteVisible = false;
                TopControl.TopNewVisible = false;
                LoadRootNodes(RadTreeView2, TreeNodeExpandMode.ServerSide);
            }
            // This runs on every request and before any control event handler, so each postback
            // starts with the message hidden and it shows only if a handler sets it again.
            iSherp_Core.Utilities.SetMessage(lblMessage, "", MessageType.Error);
            imgerror.Visible = false;
            imgsuccess.Visible = false;
            lblMessage.Visible = false;
        }
        #endregion

        #region Tree View events

        protected void RadTreeView2_NodeExpand(object sender, RadTreeNodeEventArgs e)
        {
            // Only an empty node is filled, so collapsing and reopening a program does not add its
            // properties twice.
            if (e.Node.Nodes.Count == 0)
                PopulateNodeOnDemand(e, TreeNodeExpandMode.ServerSide);
        }

        protected void RadTreeView2_NodeClick(object sender, RadTreeNodeEventArgs e)
        {
            // Only level-1 nodes, the properties under a program, load a value; clicking a program
            // node does nothing here.
            if (e.Node.Level == 1)
            {
                iSherp_Core.Utilities.SetMessage(lblMessage, "", MessageType.Error);
                imgerror.Visible = false;
                imgsuccess.Visible = false;
                lblMessage.Visible = false;


                //Displaying the description of selected perference and value
                IBLPreference Pd = new Preferences();
                String strPropType = "";
                String strPropDesc = "";
                String strPropValue = "";
                string strDefaultKey = ((ControlItem)(e.Node)).Value;
                string strprgCode = ((ControlItem)(e.Node.ParentNode)).Value;
                // With an empty key or no matching row the type stays empty, no case in the switch
                // matches, and the inputs keep what the previous property showed.
                if ((strDefaultKey != null) && (strDefaultKey != ""))
                {
                    DataSet ds = (DataSet)Pd.GetDetailById(strDefaultKey, strprgCode).GetMaster();

                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        strPropType = ds.Tables[0].Rows[0]["PD_TYPE"].ToString();
                        strPropDesc = ds.Tables[0].Rows[0]["PD_PROPERTYDESC"].ToString();
                        strPropValue = ds.Tables[0].Rows[0]["PD_USERVALUE"].ToString();
                    }
                }
                // Example: a row with PD_TYPE "E" and PD_USERVALUE "1" shows the description with
                // the checkbox ticked and the text box hidden and emptied.
                switch (strPropType)
                {
                    case "C":
                    case "E":
                        lbltitle.Visible = true;
                        lbltitle.Text = strPropDesc;
                        chk.Visible = true;
                        txt.Visible = false;
                        txt.Text = "";
                        // Any value other than exactly "1", including an empty one, leaves the box
                        // unchecked.
                        if (strPropValue == "1")
                            chk.Checked = true;
                        else
                            chk.Checked = false;
                        txt.Text = "";
                        break;
                    case "T":
                        lbltitle.Visible = true;
                        lbltitle.Text = strPropDesc;
                        // A blank stored value clears the text box, so no text from the
                        // previously shown preference remains.
                        if (!String.IsNullOrWhiteSpace(strPropValue))
                        {
                            txt.Text = strPropValue;
                        }
                        else
                        {
                            txt.Text = "";
                        }
                        txt.Visible = true;
                        // Hiding and clearing the checkbox makes TopSave_Click take the text box
                        // branch.
                        chk.Visible = false;
                        chk.Checked = false;
                        break;
                }
            }
        }
        /// <summary>
        /// When Top edit button is clicked change the status of buttons
        /// </summary>
        private void EnableTopControl()
        {
            // Buttons are found by ID inside the toolbar's Panel1; if an ID is not found,
            // FindControl returns null and setting Enabled throws.
            Panel panel1 = (Panel)TopControl.FindControl("Panel1");
            RadButton Edit = (RadButton)panel1.FindControl("Top_Edit");
            RadButton Save = (RadButton)panel1.FindControl("Top_Save");
            RadButton Undo = (RadButton)panel1.FindControl("Top_Undo");
            Save.Enabled = true;
            Undo.Enabled = true;
            Edit.Enabled = false;
            chk.Enabled = true;
            lbltitle.Enabled = true;
            txt.Enabled = true;
            RadTreeView2.Enabled = true;
        }
        /// <summary>
        /// When undo clicked the changes done recently are disabled
        /// </summary>
        private void DisableTopControl()
        {
            // Reverses EnableTopControl for the buttons and inputs, leaving only Edit usable; the
            // tree's enabled state is left as it is.
            Panel panel1 = (Panel)TopControl.FindControl("Panel1");
            RadButton Edit = (RadButton)panel1.FindControl("Top_Edit");
            RadButton Save = (RadButton)panel1.FindControl("Top_Save");
            RadButton Undo = (RadButton)panel1.FindControl("Top_Undo");
            Save.Enabled = false;
            Undo.Enabled = false;
            Edit.Enabled = true;
            chk.Enabled = false;
            lbltitle.Enabled = false;
            txt.Enabled = false;
        }
        protected void RadTreeView2_NodeCollapse(object sender, RadTreeNodeEventArgs e)
        {

        }
        protected void chk_CheckedChanged(object sender, EventArgs e)
        {
            // Ticking or clearing the checkbox enters edit mode directly, enabling the same
            // buttons and inputs as EnableTopControl except the tree, and asks the user to save.
            iSherp_Core.Utilities.SetMessage(lblMessage, "Please Save first.", MessageType.Error);
            lblMessage.Visible = true;

            Panel panel1 = (Panel)TopControl.FindControl("Panel1");
            RadButton Edit = (RadButton)panel1.FindControl("Top_Edit");
            RadButton Save = (RadButton)panel1.FindControl("Top_Save");
            RadButton Undo = (RadButton)panel1.FindControl("Top_Undo");
            Save.Enabled = true;
            Undo.Enabled = true;
            Edit.Enabled = false;
            chk.Enabled = true;
            lbltitle.Enabled = true;
            txt.Enabled = true;
        }
        #endregion
    }
}
