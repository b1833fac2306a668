/*
 * A test page that hooks the TopControl toolbar's click events to local handlers during Init and
 * reacts to a Button1 click. Only three handlers have bodies: New empties the custom textbox, Undo
 * shows the modal popup, and Save As assigns a local string. The rest are empty. Button1_Click
 * looks up the toolbar's New button by ID inside the toolbar and disables it. It then switches off
 * the toolbar's action flags, because a click handler only runs on postback.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using alroRex.UserControls.CustomDrivedControls;
using Telerik.Web.UI;

namespace alroRex
{
    public partial class W1 : System.Web.UI.Page
    {
        /// <summary>
        /// Handlers are attached on every request, postback or not, because each request gets a new
        /// page object and subscriptions are not carried over.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            addEventHandlers();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {

            string zz = CustomAspTextbox1.Text;
            string ss = RadMaskedTextBox1.Text;

            


            ContentPlaceHolder content = (ContentPlaceHolder)Master.FindControl("ContentPlaceHolder1");

            // Panel1 is looked up in TopControl's naming container, then Top_New inside it. A
            // missing control gives null and a NullReferenceException on the next dereference, and
            // a control of another type makes the cast throw.
            Panel p = (Panel)TopControl.FindControl("Panel1");
            RadButton button = (RadButton)p.FindControl("Top_New");
            button.Enabled = false;


            Control t = new Control();

            t.FindControl("ContentPlaceHolder1_Button1");


            System.Web.UI.Control t1 = TopControl.FindControl("Panel1").FindControl("ctl00_ContentPlaceHolder1_TopControl_Top_New");
            

            // The as cast yields null when no Button has that ID, so the null check skips the
            // disable instead of throwing.
            Button button2 = TopControl.FindControl("ctl00_ContentPlaceHolder1_TopControl_Top_New") as Button;
            if (button2 != null)
            {
                button2.Enabled = false;
            }

            Button button3 = new Button();
            button3.ID = "Top_new";
            button3.Click += new EventHandler(TopNew_Click);


            // Inside a click handler IsPostBack is true, so this block runs on each click and
            // clears all ten action flags listed.
            if (this.Page.IsPostBack)
            {
                TopControl.TopSaveEnabled = false;
                TopControl.TopSaveASEnabled = false;
                TopControl.TopDeleteEnabled = false;
                TopControl.TopEditEnabled = false;
                TopControl.TopVerifyEnabled = false;
                TopControl.TopUnVerifyEnabled = false;
                TopControl.TopNewEnabled = false;
                TopControl.TopAddNewEnabled = false;
                TopControl.TopViewEnabled = false;
                TopControl.TopClearEnabled = false;
            }

        }

        /// <summary>
        /// Ties each of the twelve toolbar events to one page handler, so the handler name decides
        /// what a toolbar click does.
        /// </summary>
        private void addEventHandlers()
        {
            TopControl.TopSaveClicked += new EventHandler(Save_Click);
            TopControl.TopSaveAsClicked += new EventHandler(Save_As_Click);
            TopControl.TopClearClicked += new EventHandler(Clear_Click);
            TopControl.TopAddNewClicked += new EventHandler(AddNew_Click);
            TopControl.TopVerifyClicked += new EventHandler(Verify_Click);
            TopControl.TopUnVerifyClicked += new EventHandler(UnVerify_Click);
            TopControl.TopViewClicked += new EventHandler(TopView_Click);
            TopControl.TopNewClicked += new EventHandler(TopNew_Click);
            TopControl.TopEditClicked += new EventHandler(TopEdit_Click);
            TopControl.TopDeleteClicked += new EventHandler(TopDelete_Click);
            TopControl.TopUndoClicked += new EventHandler(TopUndo_Click);
            TopControl.TopRefreshClicked += new EventHandler(TopRefresh_Click);
        }

        private void TopRefresh_Click(object sender, EventArgs e)
        {
        }

        private void TopUndo_Click(object sender, EventArgs e)
        {
            // The popup panel is shown when this response reaches the client; undo changes nothing
            // else on the page.
            ModalPopupExtender1.Show();


        }

        private void TopDelete_Click(object sender, EventArgs e)
        {
        }

        private void TopEdit_Click(object sender, EventArgs e)
        {
        }

        private void TopNew_Click(object sender, EventArgs e)
        {
            // Only the custom textbox is reset; every other input keeps its posted value.
            CustomAspTextbox1.Text = "";
        }

        private void TopView_Click(object sender, EventArgs e)
        {
        }

        private void AddNew_Click(object sender, EventArgs e)
        {
        }

        private void Clear_Click(object sender, EventArgs e)
        {
        }

        private void Save_As_Click(object sender, EventArgs e)
        {
            string xx = "Hello";
        }

        private void Save_Click(object sender, EventArgs e)
        {
        }

        private void Verify_Click(object sender, EventArgs e)
        {
        }

        private void UnVerify_Click(object sender, EventArgs e)
        {
        }



    }
}
