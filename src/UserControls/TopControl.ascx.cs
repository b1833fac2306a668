/*
 * Drives a toolbar of record-action buttons for the page that hosts it: new, edit, save, undo,
 * delete, verify, post, process, reverse, cancel, close and more. Most settings are properties
 * backed by ViewState, usually under a key ending in the control's ID, and each returns a default
 * when nothing is stored, so a host page can set them once and they survive postbacks. On the
 * first request Page_Load copies the visibility and enabled flags onto the buttons. Clicks handled
 * by TopPanel_General_Click are dispatched by the sender's ID: it adjusts button states and raises
 * the matching public event, so the page does the actual work. Delete and cancel first go through
 * an inline Yes/Cancel confirmation panel.
 */
namespace alroRex.UserControls
{
    using System;
    using System.Web.UI;
    using Telerik.Web.UI;

    public class TopControl : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.Panel Panel1;
        protected CustomDrivedControls.CustomButton Top_Refresh;
        protected CustomDrivedControls.CustomButton _save;
        protected CustomDrivedControls.CustomButton Top_Clear;
        protected CustomDrivedControls.CustomButton Top_AddNew;
        protected CustomDrivedControls.CustomButton Top_View;
        protected CustomDrivedControls.CustomButton Top_New;
        protected CustomDrivedControls.CustomButton Top_Edit;
        protected CustomDrivedControls.CustomButton Top_Delete;
        protected CustomDrivedControls.CustomButton Top_Save;
        protected CustomDrivedControls.CustomButton Top_Undo;
        protected CustomDrivedControls.CustomButton Top_Post;
        protected CustomDrivedControls.CustomButton Top_Close;
        protected CustomDrivedControls.CustomButton Top_Cancel;
        protected CustomDrivedControls.CustomButton Top_CancelConfirm;
        protected CustomDrivedControls.CustomButton Top_Process;
        protected CustomDrivedControls.CustomButton Top_Reverse;
        protected CustomDrivedControls.CustomButton Top_Verify;
        protected CustomDrivedControls.CustomButton Top_unVerify;
        /// <summary>
        /// Inline delete confirmation area. The Top_Delete branch shows it once validation passes,
        /// Top_Delete_Cancel and Top_Delete_Yes hide it again, and DeletionPanel can show it
        /// directly.
        /// </summary>
        protected System.Web.UI.WebControls.Panel PanelDeletion;
        /// <summary>
        /// Holds the delete prompt text. The Top_New and Top_Edit branches also write the
        /// insufficient-privilege message into it, so that message shares this element with the
        /// delete prompt.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlGenericControl lbluser;
        /// <summary>
        /// Shown together with PanelDeletion only after the delete validation step succeeds, and
        /// hidden again by either of the two delete answers.
        /// </summary>
        protected CustomDrivedControls.CustomButton Top_Delete_Yes;
        protected CustomDrivedControls.CustomButton Top_Delete_Cancel;
        /// <summary>
        /// Inline cancel confirmation area. Top_CancelConfirm opens it, and Top_Cancel_Cancel and
        /// Top_Cancel_Yes close it. CancelPanel opens it without setting the prompt text.
        /// </summary>
        protected System.Web.UI.WebControls.Panel PanelCancel;
        /// <summary>
        /// Carries the cancel prompt while PanelCancel is open; it is reset to an empty string
        /// whenever the panel closes.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblCncl;
        /// <summary>
        /// Confirms the cancel. Its click raises the same TopCancelClicked event as Top_Cancel, so
        /// a handler can tell the two apart only by the sender's ID.
        /// </summary>
        protected CustomDrivedControls.CustomButton Top_Cancel_Yes;
        protected CustomDrivedControls.CustomButton Top_Cancel_Cancel;

        /// <summary>
        /// A plain field, not stored in ViewState, so it starts as true on every request.
        /// TopPanel_General_Click resets it to true before each dispatch. A handler that sets it to
        /// false inside TopSaveClicked makes the Save branch return early. The New, Edit and Undo
        /// branches read it to choose between their two paths.
        /// </summary>
        public bool EnableGenralFuncation = true;

        #region "Property"

        /// <summary>
        /// Reads and writes the same field as EnableGenralFuncation, so both names always hold one
        /// value.
        /// </summary>
        public bool Enable_Genral_Funcation
        {
            get
            {
                return EnableGenralFuncation;
            }

            set
            {
                EnableGenralFuncation = value;
            }
        }



    

        /// <summary>
        /// String values in this region return string.Empty when their ViewState entry is missing,
        /// so callers never see null from a getter even before anything is stored.
        /// </summary>
        public string RecordVersion
        {
            get
            {
                if ((this.ViewState["TopControl_RecordVersion" + this.ID] == null))
                {
                    return string.Empty;
                }

                return ((string)(this.ViewState["TopControl_RecordVersion" + this.ID]));
            }

            set
            {
                this.ViewState["TopControl_RecordVersion" + this.ID] = value;
            }
        }

        public string CreatedBy
        {
            get
            {
                if ((this.ViewState["TopControl_CreatedBy" + this.ID] == null))
                {
                    return string.Empty;
                }

                return ((string)(this.ViewState["TopControl_CreatedBy" + this.ID]));
            }

            set
            {
                this.ViewState["TopControl_CreatedBy" + this.ID] = value;
            }
        }

        /// <summary>
        /// When nothing is stored, the getter returns DateTime.Now at the moment of the read, so
        /// two reads of an unset value can differ. A stored value must be a DateTime, or the cast
        /// throws InvalidCastException.
        /// </summary>
        public DateTime CreatedOn
        {
            get
            {
                if ((this.ViewState["TopControl_CreatedOn" + this.ID] == null))
                {
                    return DateTime.Now;
                }

                return ((DateTime)(this.ViewState["TopControl_CreatedOn" + this.ID]));
            }

            set
            {
                this.ViewState["TopControl_CreatedOn" + this.ID] = value;
            }
        }

        /// <summary>
        /// Behaves like CreatedOn: an unset value yields the current time on each read, not a fixed
        /// value.
        /// </summary>
        public DateTime ModifiedOn
        {
            get
            {
                if ((this.ViewState["TopControl_ModifiedOn" + this.ID] == null))
                {
                    return DateTime.Now;
                }

                return ((DateTime)(this.ViewState["TopControl_ModifiedOn" + this.ID]));
            }

            set
            {
                this.ViewState["TopControl_ModifiedOn" + this.ID] = value;
            }
        }

        public string ModifiedBy
        {
            get
            {
                if ((this.ViewState["TopControl_ModifiedBy" + this.ID] == null))
                {
                    return string.Empty;
                }

                return ((string)(this.ViewState["TopControl_ModifiedBy" + this.ID]));
            }

            set
            {
                this.ViewState["TopControl_ModifiedBy" + this.ID] = value;
            }
        }

        /// <summary>
        /// Defaults to true, and it is read by the Top_Delete branch right after
        /// TopDeleteValidateClicked is raised. It lives in ViewState, so a false written by a
        /// validator stays false on later postbacks, and the delete prompt stays hidden until
        /// something sets it back to true.
        /// </summary>
        public bool _isEventSucceed
        {
            get
            {
                if ((this.ViewState["TopControl_isEventSucceed" + this.ID] == null))
                {
                    return true;
                }

                return ((bool)(this.ViewState["TopControl_isEventSucceed" + this.ID]));
            }

            set
            {
                this.ViewState["TopControl_isEventSucceed" + this.ID] = value;
            }
        }

        /// <summary>
        /// Defaults to false. enableDetailMode changes button states but does not write this flag,
        /// so the two are kept in step only by callers.
        /// </summary>
        public bool inDetailMode
        {
            get
            {
                if ((this.ViewState["TopControl_inDetailMode" + this.ID] == null))
                {
                    return false;
                }

                return ((bool)(this.ViewState["TopControl_inDetailMode" + this.ID]));
            }

            set
            {
                this.ViewState["TopControl_inDetailMode" + this.ID] = value;
            }
        }

        /// <summary>
        /// Stored under its own key, TopControl_newEnabled, so it is independent of TopNewEnabled,
        /// which uses Top_New and is the value Page_Load applies to the New button.
        /// </summary>
        public bool newEnabled
        {
            get
            {
                if ((this.ViewState["TopControl_newEnabled" + this.ID] == null))
                {
                    return true;
                }

                return ((bool)(this.ViewState["TopControl_newEnabled" + this.ID]));
            }

            set
            {
                this.ViewState["TopControl_newEnabled" + this.ID] = value;
            }
        }

        /// <summary>
        /// Shares the ViewState key Top_Edit with TopEditEnabled, so setting either changes both.
        /// The shared value is the one Page_Load applies to Top_Edit.Enabled on the first request.
        /// </summary>
        public bool editEnabled
        {
            get
            {
                if ((this.ViewState["Top_Edit" + this.ID] == null))
                {
                    return true;
                }

                return ((bool)(this.ViewState["Top_Edit" + this.ID]));
            }

            set
            {
                this.ViewState["Top_Edit" + this.ID] = value;
            }
        }

        /// <summary>
        /// Shares the key Top_View with TopViewEnabled, so both names read and write one flag.
        /// </summary>
        public bool viewEnabled
        {
            get
            {
                if ((this.ViewState["Top_View" + this.ID] == null))
                {
                    return true;
                }

                return ((bool)(this.ViewState["Top_View" + this.ID]));
            }

            set
            {
                this.ViewState["Top_View" + this.ID] = value;
            }
        }

        /// <summary>
        /// Shares the key Top_Delete with TopDeleteEnabled. Page_Load applies that shared value to
        /// Top_Delete.Enabled.
        /// </summary>
        public bool deleteEnabled
        {
            get
            {
                if ((this.ViewState["Top_Delete" + this.ID] == null))
                {
                    return true;
                }

                return ((bool)(this.ViewState["Top_Delete" + this.ID]));
            }

            set
            {
                this.ViewState["Top_Delete" + this.ID] = value;
            }
        }

        /// <summary>
        /// Shares the key Top_Save with TopSaveEnabled and with the three private Shell properties.
        /// Writing any one of these five changes what the others return.
        /// </summary>
        public bool saveEnabled
        {
            get
            {
                if ((this.ViewState["Top_Save" + this.ID] == null))
                {
                    return true;
                }

                return ((bool)(this.ViewState["Top_Save" + this.ID]));
            }

            set
            {
                this.ViewState["Top_Save" + this.ID] = value;
            }
        }

        /// <summary>
        /// Shares the key Top_Undo with TopUndoEnabled, which Page_Load applies to the Undo button.
        /// </summary>
        public bool undoEnabled
        {
            get
            {
                if ((this.ViewState["Top_Undo" + this.ID] == null))
                {
                    return true;
                }

                return ((bool)(this.ViewState["Top_Undo" + this.ID]));
            }

            set
            {
                this.ViewState["Top_Undo" + this.ID] = value;
            }
        }

        /// <summary>
        /// Defaults to true when unset. Like the other bool properties here, a stored value must be
        /// a bool or the unboxing cast throws InvalidCastException.
        /// </summary>
        public bool exportEnabled
        {
            get
            {
                if ((this.ViewState["TopControl_exportEnabled" + this.ID] == null))
                {
                    return true;
                }

                return ((bool)(this.ViewState["TopControl_exportEnabled" + this.ID]));
            }

            set
            {
                this.ViewState["TopControl_exportEnabled" + this.ID] = value;
            }
        }
        /// <summary>
        /// The custom-list and custom-button flags below default to false, unlike most enabled
        /// flags in this control, so they stay off unless a page sets them.
        /// </summary>
        public bool customListEnabled
        {
            get
            {
                if ((this.ViewState["TopControl_customListEnabled" + this.ID] == null))
                {
                    return false;
                }

                return ((bool)(this.ViewState["TopControl_customListEnabled" + this.ID]));
            }

            set
            {
                this.ViewState["TopControl_customListEnabled" + this.ID] = value;
            }
        }

        public bool customListShow
        {
            get
            {
                if ((this.ViewState["TopControl_customListShow" + this.ID] == null))
                {
                    return false;
                }

                return ((bool)(this.ViewState["TopControl_customListShow" + this.ID]));
            }

            set
            {
                this.ViewState["TopControl_customListShow" + this.ID] = value;
            }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public System.Web.UI.WebControls.Unit customListLableWidth
        {
            set
            {
                System.Web.UI.WebControls.Label lbl = null;
                if(lbl != null)
                lbl.Width = value;
            }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public string customListLableText
        {
            set
            {
                System.Web.UI.WebControls.Label lbl = null;
                if(lbl != null)
                lbl.Text = value;
            }
        }

        /// <summary>
        /// Defaults to false, and it is stored separately from customButtonShow, so enabling the
        /// custom button and showing it are two settings.
        /// </summary>
        public bool customButtonEnabled
        {
            get
            {
                if ((this.ViewState["TopControl_customButtonEnabled" + this.ID] == null))
                {
                    return false;
                }

                return ((bool)(this.ViewState["TopControl_customButtonEnabled" + this.ID]));
            }

            set
            {
                this.ViewState["TopControl_customButtonEnabled" + this.ID] = value;
            }
        }

        public bool customButtonShow
        {
            get
            {
                if ((this.ViewState["TopControl_customButtonShow" + this.ID] == null))
                {
                    return false;
                }

                return ((bool)(this.ViewState["TopControl_customButtonShow" + this.ID]));
            }

            set
            {
                this.ViewState["TopControl_customButtonShow" + this.ID] = value;
            }
        }

        /// <summary>
        /// A static field, so there is one value for every instance of this control and every
        /// request in the application domain. It is neither per page nor kept in ViewState.
        /// </summary>
        public static bool  _isvalid =  true;

        /// <summary>
        /// An ordinary instance field behind IsValid. It is not persisted, so it starts as true
        /// again on each request.
        /// </summary>
        private bool isValidState = true;

        public bool IsValid
        {

            get { return isValidState; }

            set
            {

                isValidState = value;

            }

        }


        /// <summary>
        /// Returns string.Empty until a page stores text under this control's ID-suffixed key.
        /// </summary>
        public string customButtonText
        {
            get
            {
                if ((this.ViewState["TopControl_customButtonText" + this.ID] == null))
                {
                    return string.Empty;
                }

                return ((string)(this.ViewState["TopControl_customButtonText" + this.ID]));
            }

            set
            {
                this.ViewState["TopControl_customButtonText" + this.ID] = value;
            }
        }


        /// <summary>
        /// The save-and-new, save-and-close, clear and close flags all default to true when their
        /// ViewState entries are missing.
        /// </summary>
        public bool saveAndNewEnabled
        {
            get
            {
                if ((this.ViewState["TopControl_saveAndNewEnabled" + this.ID] == null))
                {
                    return true;
                }

                return ((bool)(this.ViewState["TopControl_saveAndNewEnabled" + this.ID]));
            }

            set
            {
                this.ViewState["TopControl_saveAndNewEnabled" + this.ID] = value;
            }
        }

        public bool saveAndCloseEnabled
        {
            get
            {
                if ((this.ViewState["TopControl_saveAndCloseEnabled" + this.ID] == null))
                {
                    return true;
                }

                return ((bool)(this.ViewState["TopControl_saveAndCloseEnabled" + this.ID]));
            }

            set
            {
                this.ViewState["TopControl_saveAndCloseEnabled" + this.ID] = value;
            }
        }

        public bool clearEnabled
        {
            get
            {
                if ((this.ViewState["TopControl_clearEnabled" + this.ID] == null))
                {
                    return true;
                }

                return ((bool)(this.ViewState["TopControl_clearEnabled" + this.ID]));
            }

            set
            {
                this.ViewState["TopControl_clearEnabled" + this.ID] = value;
            }
        }

        public bool closeEnabled
        {
            get
            {
                if ((this.ViewState["TopControl_closeEnabled" + this.ID] == null))
                {
                    return true;
                }

                return ((bool)(this.ViewState["TopControl_closeEnabled" + this.ID]));
            }

            set
            {
                this.ViewState["TopControl_closeEnabled" + this.ID] = value;
            }
        }


     
        /// <summary>
        /// The next flags default to false, so the next action is hidden and disabled unless a page
        /// turns it on.
        /// </summary>
        public bool nextEnabled
        {
            get
            {
                if ((this.ViewState["TopControl_nextEnabled" + this.ID] == null))
                {
                    return false;
                }

                return ((bool)(this.ViewState["TopControl_nextEnabled" + this.ID]));
            }

            set
            {
                this.ViewState["TopControl_nextEnabled" + this.ID] = value;
            }
        }

        public bool nextVisible
        {
            get
            {
                if ((this.ViewState["TopControl_nextVisible" + this.ID] == null))
                {
                    return false;
                }

                return ((bool)(this.ViewState["TopControl_nextVisible" + this.ID]));
            }

            set
            {
                this.ViewState["TopControl_nextVisible" + this.ID] = value;
            }
        }

        #region Authorised Privilages      
        /// <summary>
        /// Privilege flags are private and default to false, so a missing entry reads as not
        /// allowed. Only code inside this class can set them.
        /// </summary>
        private bool NewAllowed
        {
            get
            {
                if ((this.ViewState["TopControl_newAllowed" + this.ID] == null))
                {
                    return false;
                }

                return ((bool)(this.ViewState["TopControl_newAllowed" + this.ID]));
            }

            set
            {
                this.ViewState["TopControl_newAllowed" + this.ID] = value;
            }
        }

        private bool EditAllowed
        {
            get
            {
                if ((this.ViewState["TopControl_editAllowed" + this.ID] == null))
                {
                    return false;
                }

                return ((bool)(this.ViewState["TopControl_editAllowed" + this.ID]));
            }

            set
            {
                this.ViewState["TopControl_editAllowed" + this.ID] = value;
            }
        }

        private bool DeleteAllowed
        {
            get
            {
                if ((this.ViewState["TopControl_DeleteAllowed" + this.ID] == null))
                {
                    return false;
                }

                return ((bool)(this.ViewState["TopControl_DeleteAllowed" + this.ID]));
            }

            set
            {
                this.ViewState["TopControl_DeleteAllowed" + this.ID] = value;
            }
        }

        private bool ViewAllowed
        {
            get
            {
                if ((this.ViewState["TopControl_ViewAllowed" + this.ID] == null))
                {
                    return false;
                }

                return ((bool)(this.ViewState["TopControl_ViewAllowed" + this.ID]));
            }

            set
            {
                this.ViewState["TopControl_ViewAllowed" + this.ID] = value;
            }
        }
        #endregion


        /// <summary>
        /// Unlike most properties here, the navigation values below use fixed keys without the
        /// control's ID suffix. They return string.Empty when unset.
        /// </summary>
        protected string listIndex
        {
            get
            {
                if ((this.ViewState["TopControl_listIndex"] == null))
                {
                    return string.Empty;
                }

                return ((string)(this.ViewState["TopControl_listIndex"]));
            }

            set
            {
                this.ViewState["TopControl_listIndex"] = value;
            }
        }

        protected string menuIndex
        {
            get
            {
                if ((this.ViewState["TopControl_menuIndex"] == null))
                {
                    return string.Empty;
                }

                return ((string)(this.ViewState["TopControl_menuIndex"]));
            }

            set
            {
                this.ViewState["TopControl_menuIndex"] = value;
            }
        }

        protected string mainPage
        {
            get
            {
                if ((this.ViewState["TopControl_mainPage"] == null))
                {
                    return string.Empty;
                }

                return ((string)(this.ViewState["TopControl_mainPage"]));
            }

            set
            {
                this.ViewState["TopControl_mainPage"] = value;
            }
        }

        protected string listIndexPage
        {
            get
            {
                if ((this.ViewState["TopControl_listIndexPage"] == null))
                {
                    return string.Empty;
                }

                return ((string)(this.ViewState["TopControl_listIndexPage"]));
            }

            set
            {
                this.ViewState["TopControl_listIndexPage"] = value;
            }
        }

     
        protected string menuIndexPage
        {
            get
            {
                if ((this.ViewState["TopControl_menuIndexPage"] == null))
                {
                    return string.Empty;
                }

                return ((string)(this.ViewState["TopControl_menuIndexPage"]));
            }

            set
            {
                this.ViewState["TopControl_menuIndexPage"] = value;
            }
        }

    
        protected string mainPageName
        {
            get
            {
                if ((this.ViewState["TopControl_mainPageName"] == null))
                {
                    return string.Empty;
                }

                return ((string)(this.ViewState["TopControl_mainPageName"]));
            }

            set
            {
                this.ViewState["TopControl_mainPageName"] = value;
            }
        }

        /// <summary>
        /// Page_Load overwrites this on every request, postbacks included, with the MnuCode
        /// query-string value. Any value a page set on an earlier request is therefore replaced,
        /// and the getter returns string.Empty when the query string has no MnuCode.
        /// </summary>
        public string CurrentUserMenuCode
        {
            get
            {
                if ((this.ViewState["TopControl_CurrentUserMenuCode" + this.ID] == null))
                {
                    return string.Empty;
                }

                return ((string)(this.ViewState["TopControl_CurrentUserMenuCode" + this.ID]));
            }

            set
            {
                this.ViewState["TopControl_CurrentUserMenuCode" + this.ID] = value;
            }
        }
        #endregion

    

        #region Events
        
        public event EventHandler TopSaveAsClicked;

        public event EventHandler TopClearClicked;

        public event EventHandler TopAddNewClicked;

        public event EventHandler TopVerifyClicked;

        public event EventHandler TopUnVerifyClicked;

        public event EventHandler SaveNewClicked;

     
        public event EventHandler TopPostClicked;

      
        public event EventHandler TopProcessClicked;

        public event EventHandler TopReverseClicked;
      
        /// <summary>
        /// Raised by the Top_Delete branch only when a handler is attached. The handler can write
        /// false to _isEventSucceed to stop the confirmation prompt from appearing.
        /// </summary>
        public event EventHandler TopDeleteValidateClicked;

        public event EventHandler _saveClicked;

    

        public event EventHandler TopViewClicked;

        public event EventHandler TopNewClicked;

        public event EventHandler TopEditClicked;

        /// <summary>
        /// Raised only from the Top_Delete_Yes branch, after the user confirms in PanelDeletion,
        /// and only when a handler is attached.
        /// </summary>
        public event EventHandler TopDeleteClicked;

        public event EventHandler TopSaveClicked;

        public event EventHandler TopUndoClicked;

        public event EventHandler TopRefreshClicked;

        public event EventHandler TopCloseClicked;

        /// <summary>
        /// Raised both by a direct Top_Cancel click and by Top_Cancel_Yes after the confirmation
        /// panel.
        /// </summary>
        public event EventHandler TopCancelClicked;

        public event EventHandler TopDeleteConfirmClicked;

        public event EventHandler TopYesClicked;

        public event EventHandler TopCancelConfirmClicked;




        #endregion

        #region "Events Handlers"
        /// <summary>
        /// Runs on every request. The button states it sets are applied only on the first request;
        /// after that the buttons carry their own state across postbacks, and
        /// TopPanel_General_Click changes them per click.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // This read happens before the postback check, so the menu code is refreshed from the
            // query string on every request.
            CurrentUserMenuCode = Request.QueryString["MnuCode"];
            // On postbacks the method stops here, so changing a Visible or Enabled property
            // afterwards has no effect on the buttons until code applies it explicitly.
            if (this.IsPostBack)
                return;

            //set visible
            this.Top_View.Visible = this.TopViewVisible;
            // This assignment to Top_CancelConfirm.Visible is replaced by the later one from
            // TopCancelConfirmVisible, so after Page_Load the button's visibility follows
            // TopCancelConfirmVisible.
            this.Top_CancelConfirm.Visible = this.TopSaveASVisible;
            this.Top_Clear.Visible = this.TopClearVisible;
            this.Top_AddNew.Visible = this.TopAddNewVisible;
            this.Top_Refresh.Visible = this.TopRefreshVisible;
            // _saveVisable defaults to false, so the _save button is hidden unless a page stores
            // true before the first request finishes loading.
            this._save.Visible = this._saveVisable;
            

            this.Top_New.Visible = this.TopNewVisible;
            this.Top_Edit.Visible = this.TopEditVisible;
            this.Top_Delete.Visible = this.TopDeleteVisible;
            this.Top_Save.Visible = this.TopSaveVisible;
            this.Top_Undo.Visible = this.TopUndoVisible;
            this.Top_Verify.Visible = this.TopVerifyVisible;
            this.Top_unVerify.Visible = this.TopUnverifyVisible;
            this.Top_CancelConfirm.Visible = this.TopCancelConfirmVisible;
            // Post, Process, Reverse, Close and Cancel default to hidden because their visibility
            // properties return false when unset.
            this.Top_Post.Visible = this.TopPostVisible;
            this.Top_Process.Visible = this.TopProcessVisible;
            this.Top_Reverse.Visible = this.TopReverseVisible;
            this.Top_Close.Visible = this.TopCloseVisible;
            this.Top_Cancel.Visible = this.TopCancelVisible;

            // Runs after visibility is applied and before the Enabled flags below. Any Enabled
            // value it sets on these buttons is then replaced by the assignments that follow.
            UXUtilities.ActionControl(this);


            this.Top_Save.Enabled = this.TopSaveEnabled;
            this.Top_Undo.Enabled = this.TopUndoEnabled;
            // Top_CancelConfirm takes its enabled state from TopCancelEnabled, the same flag used
            // for Top_Cancel below, so one setting controls both buttons.
            this.Top_CancelConfirm.Enabled = this.TopCancelEnabled;
            this.Top_Clear.Enabled = this.TopClearEnabled;
            this.Top_AddNew.Enabled = this.TopAddNewEnabled;
            this.Top_Delete.Enabled = this.TopDeleteEnabled;
            this.Top_Verify.Enabled = this.TopVerifyEnabled;
            this.Top_unVerify.Enabled = this.TopUnVerifyEnabled;
            this.Top_New.Enabled = this.TopNewEnabled;
            this.Top_Edit.Enabled = this.TopEditEnabled;
            this.Top_View.Enabled = this.Top_View.Enabled;
            this.Top_Post.Enabled = this.TopPostEnabled;
            // _saveEnabled uses the key TopControl_saveEnabled, which is separate from the
            // Top_Save key behind TopSaveEnabled.
            this._save.Enabled = this._saveEnabled;
            this.Top_Reverse.Enabled = this.Top_ReverseEnable;
            this.Top_Cancel.Enabled = this.TopCancelEnabled;
            this.Top_Close.Enabled = this.TopCloseEnabled;
        
        }

        /// <summary>
        /// The visibility properties below have one of two defaults when unset. Save, Save As,
        /// Clear, AddNew, View, New, Edit, Delete, Undo, Refresh, Verify, Unverify and save-new
        /// default to true. DeleteConfirm, CancelConfirm, _save, Post, Process, Reverse, Cancel and
        /// Close default to false.
        /// </summary>
        public bool TopSaveVisible
        {
            get { if ((this.ViewState["TopControl_TopSaveVisible" + this.ID] == null)) { return true; } return ((bool)(this.ViewState["TopControl_TopSaveVisible" + this.ID])); }
            set { this.ViewState["TopControl_TopSaveVisible" + this.ID] = value; }
        }

       
        public bool TopSaveASVisible
        {
            get { if ((this.ViewState["TopControl_TopSaveASVisible" + this.ID] == null)) { return true; } return ((bool)(this.ViewState["TopControl_TopSaveASVisible" + this.ID])); }
            set { this.ViewState["TopControl_TopSaveASVisible" + this.ID] = value; }
        }


        public bool TopClearVisible
        {
            get { if ((this.ViewState["TopControl_TopClearVisible" + this.ID] == null)) { return true; } return ((bool)(this.ViewState["TopControl_TopClearVisible" + this.ID])); }
            set { this.ViewState["TopControl_TopClearVisible" + this.ID] = value; }
        }

        public bool TopAddNewVisible
        {
            get { if ((this.ViewState["TopControl_TopAddNewVisible" + this.ID] == null)) { return true; } return ((bool)(this.ViewState["TopControl_TopAddNewVisible" + this.ID])); }
            set { this.ViewState["TopControl_TopAddNewVisible" + this.ID] = value; }
        }

        public bool TopViewVisible
        {
            get { if ((this.ViewState["TopControl_TopViewVisible" + this.ID] == null)) { return true; } return ((bool)(this.ViewState["TopControl_TopViewVisible" + this.ID])); }
            set { this.ViewState["TopControl_TopViewVisible" + this.ID] = value; }
        }

        public bool TopNewVisible
        {
            get { if ((this.ViewState["TopControl_TopNewVisible" + this.ID] == null)) { return true; } return ((bool)(this.ViewState["TopControl_TopNewVisible" + this.ID])); }
            set { this.ViewState["TopControl_TopNewVisible" + this.ID] = value; }
        }

        public bool TopEditVisible
        {
            get { if ((this.ViewState["TopControl_TopEditVisible" + this.ID] == null)) { return true; } return ((bool)(this.ViewState["TopControl_TopEditVisible" + this.ID])); }
            set { this.ViewState["TopControl_TopEditVisible" + this.ID] = value; }
        }

        public bool TopDeleteVisible
        {
            get { if ((this.ViewState["TopControl_TopDeleteVisible" + this.ID] == null)) { return true; } return ((bool)(this.ViewState["TopControl_TopDeleteVisible" + this.ID])); }
            set { this.ViewState["TopControl_TopDeleteVisible" + this.ID] = value; }
        }

        /// <summary>
        /// Stored under the key TopControl_TopSubmitVisible rather than a key naming Undo. Code
        /// that touches ViewState directly must use that key.
        /// </summary>
        public bool TopUndoVisible
        {
            get { if ((this.ViewState["TopControl_TopSubmitVisible" + this.ID] == null)) { return true; } return ((bool)(this.ViewState["TopControl_TopSubmitVisible" + this.ID])); }
            set { this.ViewState["TopControl_TopSubmitVisible" + this.ID] = value; }
        }

        public bool TopRefreshVisible
        {
            get { if ((this.ViewState["TopControl_TopRefreshVisible" + this.ID] == null)) { return true; } return ((bool)(this.ViewState["TopControl_TopRefreshVisible" + this.ID])); }
            set { this.ViewState["TopControl_TopRefreshVisible" + this.ID] = value; }
        }

        public bool TopVerifyVisible
        {
            get { if ((this.ViewState["TopControl_TopVerifyVisible" + this.ID] == null)) { return true; } return ((bool)(this.ViewState["TopControl_TopVerifyVisible" + this.ID])); }
            set { this.ViewState["TopControl_TopVerifyVisible" + this.ID] = value; }
        }

        public bool TopUnverifyVisible
        {
            get { if ((this.ViewState["TopControl_TopUnverifyVisible" + this.ID] == null)) { return true; } return ((bool)(this.ViewState["TopControl_TopUnverifyVisible" + this.ID])); }
            set { this.ViewState["TopControl_TopUnverifyVisible" + this.ID] = value; }
        }

        public bool TopsavenewVisible
        {
            get { if ((this.ViewState["TopControl_TopsavenewVisible" + this.ID] == null)) { return true; } return ((bool)(this.ViewState["TopControl_TopsavenewVisible" + this.ID])); }
            set { this.ViewState["TopControl_TopsavenewVisible" + this.ID] = value; }
        }

        public bool TopDeleteConfirmVisible
        {
            get { if ((this.ViewState["TopControl_TopDeleteConfirmVisible" + this.ID] == null)) { return false; } return ((bool)(this.ViewState["TopControl_TopDeleteConfirmVisible" + this.ID])); }
            set { this.ViewState["TopControl_TopDeleteConfirmVisible" + this.ID] = value; }
        }

        public bool TopCancelConfirmVisible
        {
            get { if ((this.ViewState["TopControl_TopCancelConfirmVisible" + this.ID] == null)) { return false; } return ((bool)(this.ViewState["TopControl_TopCancelConfirmVisible" + this.ID])); }
            set { this.ViewState["TopControl_TopCancelConfirmVisible" + this.ID] = value; }
        }
        /// <summary>
        /// Stored under TopControl_saveVisible and false by default, which keeps the _save button
        /// hidden on the first request unless a page opts in.
        /// </summary>
        public bool _saveVisable
        {
            get { if ((this.ViewState["TopControl_saveVisible" + this.ID] == null)) { return false; } return ((bool)(this.ViewState["TopControl_saveVisible" + this.ID])); }
            set { this.ViewState["TopControl_saveVisible" + this.ID] = value; }
        }
        public bool TopPostVisible
        {
            get { if ((this.ViewState["TopControl_TopPostVisible" + this.ID] == null)) { return false; } return ((bool)(this.ViewState["TopControl_TopPostVisible" + this.ID])); }
            set { this.ViewState["TopControl_TopPostVisible" + this.ID] = value; }
        }

        public bool TopProcessVisible
        {
            get { if ((this.ViewState["TopControl_TopProcessVisible" + this.ID] == null)) { return false; } return ((bool)(this.ViewState["TopControl_TopProcessVisible" + this.ID])); }
            set { this.ViewState["TopControl_TopProcessVisible" + this.ID] = value; }
        }

        public bool TopReverseVisible
        {
            get { if ((this.ViewState["TopControl_TopReverseVisible" + this.ID] == null)) { return false; } return ((bool)(this.ViewState["TopControl_TopReverseVisible" + this.ID])); }
            set { this.ViewState["TopControl_TopReverseVisible" + this.ID] = value; }
        }

        public bool TopCancelVisible
        {
            get { if ((this.ViewState["TopControl_TopCancelVisible" + this.ID] == null)) { return false; } return ((bool)(this.ViewState["TopControl_TopCancelVisible" + this.ID])); }
            set { this.ViewState["TopControl_TopCancelVisible" + this.ID] = value; }
        }

        public bool TopCloseVisible
        {
            get { if ((this.ViewState["TopControl_TopCloseVisible" + this.ID] == null)) { return false; } return ((bool)(this.ViewState["TopControl_TopCloseVisible" + this.ID])); }
            set { this.ViewState["TopControl_TopCloseVisible" + this.ID] = value; }
        }

        /// <summary>
        /// All three Shell properties use the key Top_Save. Each of them is therefore the same flag
        /// as TopSaveEnabled and saveEnabled, not a separate New, Edit or Delete setting.
        /// </summary>
        private bool ShellTopNewEnabled
        {
            get { if ((this.ViewState["Top_Save" + this.ID] == null)) { return true; } return ((bool)(this.ViewState["Top_Save" + this.ID])); }
            set { this.ViewState["Top_Save" + this.ID] = value; }
        }

        private bool ShellTopEditEnabled
        {
            get { if ((this.ViewState["Top_Save" + this.ID] == null)) { return true; } return ((bool)(this.ViewState["Top_Save" + this.ID])); }
            set { this.ViewState["Top_Save" + this.ID] = value; }
        }

        private bool ShellTopDeleteEnabled
        {
            get { if ((this.ViewState["Top_Save" + this.ID] == null)) { return true; } return ((bool)(this.ViewState["Top_Save" + this.ID])); }
            set { this.ViewState["Top_Save" + this.ID] = value; }
        }

        /// <summary>
        /// Shared Top_Save flag, defaulting to true. Page_Load applies it to Top_Save.Enabled on
        /// the first request.
        /// </summary>
        public bool TopSaveEnabled
        {
            get { if ((this.ViewState["Top_Save" + this.ID] == null)) { return true; } return ((bool)(this.ViewState["Top_Save" + this.ID])); }
            set { this.ViewState["Top_Save" + this.ID] = value; }
        }

        /// <summary>
        /// Stored under Top_Reverse and true by default. Page_Load applies it to the Reverse
        /// button, which itself defaults to hidden.
        /// </summary>
        public bool Top_ReverseEnable
        {
            get { if ((this.ViewState["Top_Reverse" + this.ID] == null)) { return true; } return ((bool)(this.ViewState["Top_Reverse" + this.ID])); }
            set { this.ViewState["Top_Reverse" + this.ID] = value; }
        }

        public bool TopSavenewEnabled
        {
            get { if ((this.ViewState["save_new" + this.ID] == null)) { return true; } return ((bool)(this.ViewState["save_new" + this.ID])); }
            set { this.ViewState["save_new" + this.ID] = value; }
        }


        public bool TopSaveASEnabled
        {
            get { if ((this.ViewState["Top_Save_As" + this.ID] == null)) { return true; } return ((bool)(this.ViewState["Top_Save_As" + this.ID])); }
            set { this.ViewState["Top_Save_As" + this.ID] = value; }
        }


        public bool TopClearEnabled
        {
            get { if ((this.ViewState["Top_Clear" + this.ID] == null)) { return true; } return ((bool)(this.ViewState["Top_Clear" + this.ID])); }
            set { this.ViewState["Top_Clear" + this.ID] = value; }
        }

        public bool TopAddNewEnabled
        {
            get { if ((this.ViewState["Top_AddNew" + this.ID] == null)) { return true; } return ((bool)(this.ViewState["Top_AddNew" + this.ID])); }
            set { this.ViewState["Top_AddNew" + this.ID] = value; }
        }

        /// <summary>
        /// Shares the key Top_View with viewEnabled.
        /// </summary>
        public bool TopViewEnabled
        {
            get { if ((this.ViewState["Top_View" + this.ID] == null)) { return true; } return ((bool)(this.ViewState["Top_View" + this.ID])); }
            set { this.ViewState["Top_View" + this.ID] = value; }
        }

        public bool TopNewEnabled
        {
            get { if ((this.ViewState["Top_New" + this.ID] == null)) { return true; } return ((bool)(this.ViewState["Top_New" + this.ID])); }
            set { this.ViewState["Top_New" + this.ID] = value; }
        }

        public bool TopEditEnabled
        {
            get { if ((this.ViewState["Top_Edit" + this.ID] == null)) { return true; } return ((bool)(this.ViewState["Top_Edit" + this.ID])); }
            set { this.ViewState["Top_Edit" + this.ID] = value; }
        }

        public bool TopDeleteEnabled
        {
            get { if ((this.ViewState["Top_Delete" + this.ID] == null)) { return true; } return ((bool)(this.ViewState["Top_Delete" + this.ID])); }
            set { this.ViewState["Top_Delete" + this.ID] = value; }
        }

        public bool TopUndoEnabled
        {
            get { if ((this.ViewState["Top_Undo" + this.ID] == null)) { return true; } return ((bool)(this.ViewState["Top_Undo" + this.ID])); }
            set { this.ViewState["Top_Undo" + this.ID] = value; }
        }
      
        public bool TopVerifyEnabled
        {
            get { if ((this.ViewState["Top_Verify" + this.ID] == null)) { return true; } return ((bool)(this.ViewState["Top_Verify" + this.ID])); }
            set { this.ViewState["Top_Verify" + this.ID] = value; }
        }

        /// <summary>
        /// Stored under Top_unVerify, and this is the flag Page_Load uses for the unverify button.
        /// TopUnverifyEnabled below, spelled with a lower-case v, uses a different key, so setting
        /// it does not affect the button on load.
        /// </summary>
        public bool TopUnVerifyEnabled
        {
            get { if ((this.ViewState["Top_unVerify" + this.ID] == null)) { return true; } return ((bool)(this.ViewState["Top_unVerify" + this.ID])); }
            set { this.ViewState["Top_unVerify" + this.ID] = value; }
        }

        public bool TopUnverifyEnabled
        {
            get { if ((this.ViewState["TopControl_TopUnverifyEnabled" + this.ID] == null)) { return true; } return ((bool)(this.ViewState["TopControl_TopUnverifyEnabled" + this.ID])); }
            set { this.ViewState["TopControl_TopUnverifyEnabled" + this.ID] = value; }
        }

        public bool TopPostEnabled
        {
            get { if ((this.ViewState["TopControl_TopPostEnabled" + this.ID] == null)) { return true; } return ((bool)(this.ViewState["TopControl_TopPostEnabled" + this.ID])); }
            set { this.ViewState["TopControl_TopPostEnabled" + this.ID] = value; }
        }

        public bool _saveEnabled
        {
            get { if ((this.ViewState["TopControl_saveEnabled" + this.ID] == null)) { return true; } return ((bool)(this.ViewState["TopControl_saveEnabled" + this.ID])); }
            set { this.ViewState["TopControl_saveEnabled" + this.ID] = value; }
        }

        /// <summary>
        /// Used by Page_Load for both Top_CancelConfirm and Top_Cancel. The Top_Cancel branch
        /// reapplies it after TopCancelClicked, so a handler can change it and see the effect in
        /// the same response.
        /// </summary>
        public bool TopCancelEnabled
        {
            get { if ((this.ViewState["TopControl_TopCancelEnabled" + this.ID] == null)) { return true; } return ((bool)(this.ViewState["TopControl_TopCancelEnabled" + this.ID])); }
            set { this.ViewState["TopControl_TopCancelEnabled" + this.ID] = value; }
        }

        public bool TopCloseEnabled
        {
            get { if ((this.ViewState["TopControl_TopCloseEnabled" + this.ID] == null)) { return true; } return ((bool)(this.ViewState["TopControl_TopCloseEnabled" + this.ID])); }
            set { this.ViewState["TopControl_TopCloseEnabled" + this.ID] = value; }
        }
        #endregion

        #region "Button Click Events"
        /// <summary>
        /// Acts as the shared click handler: the branch it takes depends only on the clicking
        /// button's ID. The branches are separate if statements, not else-ifs, but each compares
        /// the ID against a different literal, so at most one runs per click.
        /// </summary>
        public void TopPanel_General_Click(object sender, EventArgs e)
        {

            // On a non-postback call the method does nothing at all, not even the script
            // registrations.
            if (this.IsPostBack)
            {
                // The sender must be a RadButton or a subclass of it; any other sender makes this
                // cast throw InvalidCastException before any branch runs.
                RadButton btn = (RadButton)sender;
                // The ID is the only dispatch key. A button whose ID matches no branch still gets
                // both startup scripts registered, with no other effect.
                string c = btn.ID;
                // Reset on every click so a false left by an earlier handler in the same request
                // cannot carry over into this dispatch.
                Enable_Genral_Funcation = true;

                //To Call the jQuery method that will cause the refreshing of javascript on the page
                ScriptManager.RegisterStartupScript(this, this.GetType(), "PostTopPanel_General_ClickScript", "verticalTextColor();", true);

                #region handling toppanel click events
    
                if (c != null)
                {
                        
                    if (c == "Top_Save")
                    {
                        // The event is raised first. After it returns, the five buttons' Visible
                        // values are re-read from their ViewState flags, so a handler can change
                        // TopSaveVisible and the other flags and have them applied in this same
                        // response.
                        TopSaveClicked(btn, e);
                        // An early return here also skips the closing ShowsProgress script
                        // registration at the end of the method.
                        if (!Enable_Genral_Funcation) return;
                        this.Top_Save.Visible = this.TopSaveVisible;
                        this.Top_Undo.Visible = this.TopUndoVisible;
                        this.Top_New.Visible = this.TopNewVisible;
                        this.Top_Edit.Visible = this.TopEditVisible;
                        this.Top_Delete.Visible = this.TopDeleteVisible;
                    }
                   
                }

                // Raises TopSaveAsClicked and changes no button state.
                if (c == "Top_Save_As")
                {
                    
                    TopSaveAsClicked(btn, e);
                    
                }

                if (c == "Top_Clear")
                {
                   
                    TopClearClicked(btn, e);
                    
                }

                if (c == "Top_AddNew")
                {
                    
                    TopAddNewClicked(btn, e);
                    
                }

                // Top_Post is forced visible before its event fires, whatever TopPostVisible
                // holds, so a handler that hides it must do so itself.
                if (c == "Top_Post")
                {
                    this.Top_Post.Visible = true;
                    TopPostClicked(btn, e);
                    
                }

                if (c == "Top_Process")
                {
                    TopProcessClicked(btn, e);
                    
                }

                if (c == "Top_Reverse")
                {
                   
                    TopReverseClicked(btn, e);
                    
                }

                // After the handler runs, Enabled and Visible are re-read from TopCancelEnabled
                // and TopCancelVisible, so the handler can set those properties to change the
                // button in the same response.
                if (c == "Top_Cancel")
                {
                    
                    TopCancelClicked(btn, e);
                    this.Top_Cancel.Enabled = TopCancelEnabled;
                    this.Top_Cancel.Visible = TopCancelVisible;   
                }

                // Close follows the same pattern as Cancel: the event runs first, then the
                // button's state is reloaded from TopCloseEnabled and TopCloseVisible.
                if (c == "Top_Close")
                {
                    
                    TopCloseClicked(btn, e); 
                    this.Top_Close.Enabled = TopCloseEnabled;
                    this.Top_Close.Visible = TopCloseVisible;
                  
                }

                // Step one of cancel confirmation: the trigger button hides itself and PanelCancel
                // appears with the prompt and Yes/Cancel buttons. No event is raised yet.
                if (c == "Top_CancelConfirm")
                {
                    this.Top_CancelConfirm.Visible = false;
                    PanelCancel.Visible = true;
                    lblCncl.InnerText = "Are You Sure You Want To Cancel?";
                    this.Top_Cancel_Yes.Visible = true;
                    this.Top_Cancel_Cancel.Visible = true;
                }

                // Backs out of the cancel confirmation. It clears the prompt, hides the panel and
                // its buttons, and brings back Top_CancelConfirm, with no event raised.
                if (c == "Top_Cancel_Cancel")
                {
                    lblCncl.InnerText = "";
                    PanelCancel.Visible = false;
                    this.Top_Cancel_Yes.Visible = false;
                    this.Top_Cancel_Cancel.Visible = false;
                    this.Top_CancelConfirm.Visible = true;
                }

                // The confirmed cancel. The event is raised before the panel is closed and the
                // trigger button restored, so handlers run while the confirmation UI is still in
                // its open state.
                if (c == "Top_Cancel_Yes")
                {
                    
                    TopCancelClicked(btn, e);
                    PanelCancel.Visible = false;
                    this.Top_Cancel_Cancel.Visible = false;
                    this.Top_Cancel_Yes.Visible = false;
                    lblCncl.InnerText = "";
                    this.Top_CancelConfirm.Visible = true;
                }
                
                
                // Step one of deletion: an optional validation event runs first, and the
                // confirmation panel is shown only if _isEventSucceed is still true afterwards.
                if (c == "Top_Delete")
                {

                    // Passes the original sender, which is the same object as btn, and skips the
                    // raise when no handler is attached.
                    if (TopDeleteValidateClicked != null) TopDeleteValidateClicked(sender, e);
                    // Reads the flag from ViewState. With no validator attached it is true by
                    // default and the prompt always appears, but a false stored on an earlier
                    // postback also blocks it here.
                    if (_isEventSucceed) 
                    { 

                        PanelDeletion.Visible = true;
                        lbluser.InnerText = "Are You Sure You Want To Delete?";
                        this.Top_Delete_Yes.Visible = true;
                        this.Top_Delete_Cancel.Visible = true;
                    
                    }
                }
   
                // Backs out of deletion by clearing the prompt and hiding the panel and both
                // answer buttons, with no event raised.
                if (c == "Top_Delete_Cancel")
                {
                    lbluser.InnerText = "";
                    PanelDeletion.Visible = false;
                    this.Top_Delete_Yes.Visible = false;
                    this.Top_Delete_Cancel.Visible = false;
                }

                // The confirmed delete. TopDeleteClicked is raised only when a handler is
                // attached; the confirmation UI is then hidden and cleared either way.
                if (c == "Top_Delete_Yes")
                {
                    if (TopDeleteClicked != null) TopDeleteClicked(btn, e);
                    PanelDeletion.Visible = false;
                    this.Top_Delete_Cancel.Visible = false;
                    this.Top_Delete_Yes.Visible = false;
                    lbluser.InnerText = "";

                }

                if (c == "_save")
                {

                    _saveClicked(btn, e);
                }

                if (c == "Top_View")
                {
                    TopViewClicked(btn, e);
                }

                // New passes through an optional privilege check, then either sets the edit-mode
                // button states itself or lets the handler drive them, depending on
                // Enable_Genral_Funcation.
                if (c == "Top_New")
                {
                    // The privilege check runs only when the page URL carries MnuCode; without it,
                    // New proceeds unchecked.
                    if (Request.QueryString["MnuCode"] != null)
                    {
                        // The code is parsed to int and back to string, which turns, for example,
                        // 007 into 7. A non-numeric value throws FormatException, and a number
                        // beyond the int range throws OverflowException.
                        if (!DravoliaSecurity.ValidateNew(int.Parse(Request.QueryString["MnuCode"].ToString()).ToString(), this.Page))
                        {
                            lbluser.InnerText = "You have insuficient preveliges to perform this action.";
                            // On a failed check TopNewClicked is not raised, no buttons change,
                            // and the closing ShowsProgress script is not registered.
                            return;
                        }
                    }
                    // The flag was set to true at the start of this method, so this branch is
                    // taken unless something during the privilege check changes it.
                    if (Enable_Genral_Funcation)
                    {
               

                        //Enable and disable fields

                        this.Top_New.Enabled = false;
                        // Each button in this block gets the same class string whether it is being
                        // enabled or disabled, so its look is not used to show its state.
                        this.Top_New.CssClass = "btn btn-block btn-info";


                        this.Top_Edit.Enabled = false;
                        this.Top_Edit.CssClass = "btn btn-block btn-info";


                        this.Top_Delete.Enabled = false;
                        this.Top_Delete.CssClass = "btn btn-block btn-info";


                        this.Top_Verify.Enabled = false;
                        this.Top_Verify.CssClass = "btn btn-block btn-info";


                        this.Top_unVerify.Enabled = false;
                        this.Top_unVerify.CssClass = "btn btn-block btn-info";


                        // In new mode only Save, Undo and Close are enabled, while New, Edit,
                        // Delete, Verify and unVerify are disabled above.
                        this.Top_Save.Enabled = true;
                        this.Top_Save.CssClass = "btn btn-block btn-info";

                        this.Top_Undo.Enabled = true;
                        this.Top_Undo.CssClass = "btn btn-block btn-info";

                        this.Top_Close.Enabled = true;
                        this.Top_Close.CssClass = "btn btn-block btn-info";

                        // The event is raised after the buttons are set, so anything its handler
                        // changes on these buttons takes precedence.
                        TopNewClicked(btn, e);
                    }
                    else
                    {
                        // The reverse order: the handler runs first, then visibility for the five
                        // core buttons is reloaded from their ViewState flags.
                        TopNewClicked(btn, e);
                        this.Top_Save.Visible = this.TopSaveVisible;
                        this.Top_Undo.Visible = this.TopUndoVisible;
                        this.Top_New.Visible = this.TopNewVisible;
                        this.Top_Edit.Visible = this.TopEditVisible;
                        this.Top_Delete.Visible = this.TopDeleteVisible;
                    }
                }

                // Edit mirrors New: it applies the same optional MnuCode privilege check, this
                // time through ValidateEdit, and the same two-path handling.
                if (c == "Top_Edit")
                {
                    if (Request.QueryString["MnuCode"] != null)
                    {
                        if (!DravoliaSecurity.ValidateEdit(int.Parse(Request.QueryString["MnuCode"].ToString()).ToString(), this.Page))
                        {
                            // As in the New branch, a failed check leaves every button unchanged,
                            // raises no event and skips the closing script.
                            lbluser.InnerText = "You have insuficient preveliges to perform this action.";
                            return;
                        }
                    }
                    
                    if (Enable_Genral_Funcation)
                    {
                        // Edit enables Save and Undo and disables the rest as New does, but it
                        // does not touch Top_Close, which keeps whatever state it had.
                        this.Top_Save.Enabled = true;
                        this.Top_Save.CssClass = "btn btn-block btn-info";

                        this.Top_Save.Enabled = true;
                        this.Top_Undo.Enabled = true;
                        this.Top_Undo.Enabled = true;
                        this.Top_Undo.CssClass = "btn btn-block btn-info";

                        this.Top_New.Enabled = false;
                        this.Top_New.CssClass = "btn btn-block btn-info";

                        this.Top_Edit.Enabled = false;
                        this.Top_Edit.CssClass = "btn btn-block btn-info";

                        this.Top_Delete.Enabled = false;
                        this.Top_Delete.CssClass = "btn btn-block btn-info";

                        this.Top_Verify.Enabled = false;
                        this.Top_Verify.CssClass = "btn btn-block btn-info";


                        this.Top_unVerify.Enabled = false;
                        this.Top_unVerify.CssClass = "btn btn-block btn-info";

                        // Raised after the states are set, so the handler has the last word on
                        // button state.
                        TopEditClicked(btn, e);
                    }
                    else
                    {
                        TopEditClicked(btn, e);
                        this.Top_Save.Visible = this.TopSaveVisible;
                        this.Top_Undo.Visible = this.TopUndoVisible;
                        this.Top_New.Visible = this.TopNewVisible;
                        this.Top_Edit.Visible = this.TopEditVisible;
                        this.Top_Delete.Visible = this.TopDeleteVisible;
                    }
                }

                // Undo leaves edit mode: Save and Undo are disabled and Edit is enabled again. New
                // and Delete are not re-enabled here.
                if (c == "Top_Undo") 
                {
                    if (Enable_Genral_Funcation)
                    { 
                        this.Top_Save.Enabled = false;
                        this.Top_Save.CssClass = "btn btn-block btn-info";

                        // Only Enabled changes for Edit; its CssClass is left as it was.
                        this.Top_Edit.Enabled = true;

                        this.Top_Undo.Enabled = false;
                        this.Top_Undo.CssClass = "btn btn-block btn-info";
                    
                        // Called after the three assignments and before the event, so its effects
                        // apply on top of them and the handler can still override both.
                        UXUtilities.ActionControl(this);
                        TopUndoClicked(btn, e); 
                    }
                    else
                    {
                        // In this path the handler runs before visibility is reloaded, matching
                        // the fallback used by Save, New and Edit.
                        TopUndoClicked(btn, e);
                        this.Top_Save.Visible = this.TopSaveVisible;
                        this.Top_Undo.Visible = this.TopUndoVisible;
                        this.Top_New.Visible = this.TopNewVisible;
                        this.Top_Edit.Visible = this.TopEditVisible;
                        this.Top_Delete.Visible = this.TopDeleteVisible;
                    }
     
                }

                // Refresh, Verify and unVerify only raise their events and change no buttons.
                if (c == "Top_Refresh")
                {
                    TopRefreshClicked(btn, e);
                }

                if (c == "Top_Verify")
                {
                    TopVerifyClicked(btn, e);
                }

                if (c == "Top_unVerify")
                {
                    TopUnVerifyClicked(btn, e);
                }   
                #endregion

                //To close the modal of ajax progress indicator Callback 
                ScriptManager.RegisterStartupScript(this, this.GetType(), "script", "ShowsProgress();", true);
            }
                
        }
        /// <summary>
        /// Disables Undo, Edit, Delete, Refresh and New, and sets each one's CssClass to the class
        /// string used in this method. Undo is assigned twice with the same values. Nothing is
        /// enabled here.
        /// </summary>
        protected void enabledButtons()
        {

            this.Top_Undo.Enabled = false;
            this.Top_Undo.CssClass = "btn btn-block btn - info";

            this.Top_Edit.Enabled = false;
            this.Top_Edit.CssClass = "btn btn-block btn - info";

            this.Top_Delete.Enabled = false;
            this.Top_Delete.CssClass = "btn btn-block btn - info";


            this.Top_Refresh.Enabled = false;
            this.Top_Refresh.CssClass = "btn btn-block btn - info";


            this.Top_Undo.Enabled = false;
            this.Top_Undo.CssClass = "btn btn-block btn - info";

            this.Top_New.Enabled = false;
            this.Top_New.CssClass = "btn btn-block btn - info";

        }

        /// <summary>
        /// Shows only the deletion panel. lbluser's text and the Yes/Cancel buttons keep whatever
        /// state they had, so callers that want the full prompt must set those too.
        /// </summary>
        public void DeletionPanel()
        {
            PanelDeletion.Visible = true;

        }

        /// <summary>
        /// Opens the cancel panel and hides its trigger, like the Top_CancelConfirm branch, but it
        /// leaves lblCncl and the Yes/Cancel buttons as they are.
        /// </summary>
        public void CancelPanel()
        {
            PanelCancel.Visible = true;
            this.Top_CancelConfirm.Visible = false;
        }

        /// <summary>
        /// Delegates entirely to enabledButtons, so its result is the five disabled buttons set
        /// there.
        /// </summary>
        public void refreshTopControl()
        {
            enabledButtons();
        }

        /// <summary>
        /// Puts the toolbar into the same button state as the New branch: New, Edit, Delete, Verify
        /// and unVerify are disabled, and Save and Undo are enabled. It leaves Close untouched,
        /// raises no event and does not set inDetailMode.
        /// </summary>
        public void enableDetailMode()
        {
            this.Top_New.Enabled = false;
            this.Top_New.CssClass = "btn btn-block btn-info";


            this.Top_Edit.Enabled = false;
            this.Top_Edit.CssClass = "btn btn-block btn-info";


            this.Top_Delete.Enabled = false;
            this.Top_Delete.CssClass = "btn btn-block btn-info";


            this.Top_Verify.Enabled = false;
            this.Top_Verify.CssClass = "btn btn-block btn-info";


            this.Top_unVerify.Enabled = false;
            this.Top_unVerify.CssClass = "btn btn-block btn-info";


            this.Top_Save.Enabled = true;
            this.Top_Save.CssClass = "btn btn-block btn-info";

            this.Top_Undo.Enabled = true;
            this.Top_Undo.CssClass = "btn btn-block btn-info";
        }
        #endregion
     
    }
}
