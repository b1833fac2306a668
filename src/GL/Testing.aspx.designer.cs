namespace alroRex.GL
{
    public partial class Testing
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divRecruit;
        protected global::System.Web.UI.HtmlControls.HtmlTable tbRecruit;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor aRecritSeeAll;
        protected global::System.Web.UI.WebControls.Label lblNoSchedule;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divAttendence;
        protected global::System.Web.UI.HtmlControls.HtmlTable tbAttendance;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divTraining;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hStartClpId;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hEndClpId;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hCurId;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HCurYear;
        protected global::System.Web.UI.WebControls.Label lblAllocated;
        protected global::System.Web.UI.WebControls.Label lblUtilized;
        protected global::System.Web.UI.WebControls.Label lblBalance;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divEnrollment;
        protected global::System.Web.UI.WebControls.Label lblNoEmpEnroll;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divUpcommingCourse;
        protected global::System.Web.UI.WebControls.Label lblNoUpComingCrs;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divWorkspace;
        protected global::System.Web.UI.WebControls.Label lblInbox;
        protected global::System.Web.UI.WebControls.Label lblOutbox;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divCorresponding;
        protected global::System.Web.UI.WebControls.Label lblInbox1;
        protected global::System.Web.UI.WebControls.Label lblOutbox1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divAdvanceLoan;
        protected global::System.Web.UI.WebControls.Label lblAloan;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divCorrespondence;
        protected global::System.Web.UI.WebControls.Label lblAppreciation;
        protected global::System.Web.UI.WebControls.Label lblExplanation;
        protected global::System.Web.UI.WebControls.Label lblWarning;
        protected global::System.Web.UI.WebControls.Label lblGCorrespondence;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divAppraisal;
        protected global::System.Web.UI.WebControls.Label lblDueToday;
        protected global::System.Web.UI.WebControls.Label lblScheduled;
        protected global::System.Web.UI.WebControls.Label lblOverdue;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divGeneral;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trAttendance;
        protected global::System.Web.UI.WebControls.HiddenField hfIsAdminUser;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divManualTimeSheet;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divBirthday;
        protected global::System.Web.UI.WebControls.Label lblNoBirthDay;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divAnnouncements;
        protected global::System.Web.UI.WebControls.Label lblNoAnnouncement;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divEmpStatusChange;
        protected global::System.Web.UI.WebControls.Label EmpStatusChange;
        protected global::System.Web.UI.WebControls.Label Label12;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divProbationProgress;
        protected global::System.Web.UI.WebControls.Label EmpProbProgress;
        protected global::System.Web.UI.WebControls.Label Label11;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPromotionRec;
        protected global::System.Web.UI.WebControls.Label EmpProRec;
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divTrainerProfile;
        protected global::System.Web.UI.WebControls.Label lblTrainerProfile;
        protected global::System.Web.UI.WebControls.Label Label13;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPFWithdrawal;
        protected global::System.Web.UI.HtmlControls.HtmlTable Table1;
        protected global::System.Web.UI.WebControls.Label PF_WITHDRAWL_FORM;
        protected global::System.Web.UI.WebControls.Label Label14;
    }
}
