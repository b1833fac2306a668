namespace alroRex.AuthService {
    using System.Data;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class UserServiceSoapClient : System.ServiceModel.ClientBase<UserServiceSoap>, UserServiceSoap {
        
        // Clients made without arguments share one factory, and each thread uses one open channel
        // for them, taken over from a thread that has ended where there is one: under Mono every
        // new channel builds its message serializers as new assemblies, which are never freed, and
        // two threads must not build one channel's serializers at once.
        private static readonly System.ServiceModel.ChannelFactory<UserServiceSoap> sharedFactory = new System.ServiceModel.ChannelFactory<UserServiceSoap>("*");
        private static readonly System.Collections.Generic.Dictionary<System.Threading.Thread, UserServiceSoap> threadChannels = new System.Collections.Generic.Dictionary<System.Threading.Thread, UserServiceSoap>();
        
        public UserServiceSoapClient() : 
                base(sharedFactory.Endpoint) {
        }
        
        protected override UserServiceSoap CreateChannel() {
            if (this.Endpoint != sharedFactory.Endpoint)
                return base.CreateChannel();
            lock (threadChannels) {
                UserServiceSoap channel;
                if (!threadChannels.TryGetValue(System.Threading.Thread.CurrentThread, out channel)) {
                    foreach (System.Threading.Thread thread in threadChannels.Keys)
                        if (!thread.IsAlive) { channel = threadChannels[thread]; threadChannels.Remove(thread); break; }
                }
                if (channel == null || ((System.ServiceModel.ICommunicationObject)channel).State != System.ServiceModel.CommunicationState.Opened) {
                    channel = sharedFactory.CreateChannel();
                    ((System.ServiceModel.ICommunicationObject)channel).Open();
                }
                threadChannels[System.Threading.Thread.CurrentThread] = channel;
                return channel;
            }
        }
        
        public UserServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public UserServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UserServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UserServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public System.Data.DataSet GetUserTypeLoginDayAppInstsWithPaging(int PageNo, int NoOfRecord) {
            return base.Channel.GetUserTypeLoginDayAppInstsWithPaging(PageNo, NoOfRecord);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetUserTypeLoginDayAppInstsWithPagingAsync(int PageNo, int NoOfRecord) {
            return base.Channel.GetUserTypeLoginDayAppInstsWithPagingAsync(PageNo, NoOfRecord);
        }
        
        public System.Data.DataSet GetSearchedUserTypeLoginDayAppInstWithPaging(string Expression, int PageNo, int NoOfRecord) {
            return base.Channel.GetSearchedUserTypeLoginDayAppInstWithPaging(Expression, PageNo, NoOfRecord);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetSearchedUserTypeLoginDayAppInstWithPagingAsync(string Expression, int PageNo, int NoOfRecord) {
            return base.Channel.GetSearchedUserTypeLoginDayAppInstWithPagingAsync(Expression, PageNo, NoOfRecord);
        }
        
        public System.Data.DataSet GetSearchedUserTypeLoginDayAppInstNoPaging(string Expression) {
            return base.Channel.GetSearchedUserTypeLoginDayAppInstNoPaging(Expression);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetSearchedUserTypeLoginDayAppInstNoPagingAsync(string Expression) {
            return base.Channel.GetSearchedUserTypeLoginDayAppInstNoPagingAsync(Expression);
        }
        
        public SSMessage AddUserTypeLoginDays(System.Data.DataTable dtUserTypeLoginDays) {
            return base.Channel.AddUserTypeLoginDays(dtUserTypeLoginDays);
        }
        
        public System.Threading.Tasks.Task<SSMessage> AddUserTypeLoginDaysAsync(System.Data.DataTable dtUserTypeLoginDays) {
            return base.Channel.AddUserTypeLoginDaysAsync(dtUserTypeLoginDays);
        }
        
        public SSMessage UpdateUserTypeLoginDays(System.Data.DataTable dtUserTypeLoginDays) {
            return base.Channel.UpdateUserTypeLoginDays(dtUserTypeLoginDays);
        }
        
        public System.Threading.Tasks.Task<SSMessage> UpdateUserTypeLoginDaysAsync(System.Data.DataTable dtUserTypeLoginDays) {
            return base.Channel.UpdateUserTypeLoginDaysAsync(dtUserTypeLoginDays);
        }
        
        public SSMessage DeleteUserTypeLoginDays(System.Data.DataTable dtUserTypeLoginDays) {
            return base.Channel.DeleteUserTypeLoginDays(dtUserTypeLoginDays);
        }
        
        public System.Threading.Tasks.Task<SSMessage> DeleteUserTypeLoginDaysAsync(System.Data.DataTable dtUserTypeLoginDays) {
            return base.Channel.DeleteUserTypeLoginDaysAsync(dtUserTypeLoginDays);
        }
        
        public System.Data.DataSet GetAllUserTypeLoginDays() {
            return base.Channel.GetAllUserTypeLoginDays();
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetAllUserTypeLoginDaysAsync() {
            return base.Channel.GetAllUserTypeLoginDaysAsync();
        }
        
        public System.Data.DataTable GetUserTypeLoginDaysById(string ID) {
            return base.Channel.GetUserTypeLoginDaysById(ID);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> GetUserTypeLoginDaysByIdAsync(string ID) {
            return base.Channel.GetUserTypeLoginDaysByIdAsync(ID);
        }
        
        public System.Data.DataSet GetUserTypeLoginDayssWithPaging(int PageNo, int NoOfRecord) {
            return base.Channel.GetUserTypeLoginDayssWithPaging(PageNo, NoOfRecord);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetUserTypeLoginDayssWithPagingAsync(int PageNo, int NoOfRecord) {
            return base.Channel.GetUserTypeLoginDayssWithPagingAsync(PageNo, NoOfRecord);
        }
        
        public System.Data.DataSet GetSearchedUserTypeLoginDaysNoPaging(string SearchExpression) {
            return base.Channel.GetSearchedUserTypeLoginDaysNoPaging(SearchExpression);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetSearchedUserTypeLoginDaysNoPagingAsync(string SearchExpression) {
            return base.Channel.GetSearchedUserTypeLoginDaysNoPagingAsync(SearchExpression);
        }
        
        public System.Data.DataSet GetSearchedUserTypeLoginDaysWithPaging(string SearchExpression, int PageNo, int NoOfRecord) {
            return base.Channel.GetSearchedUserTypeLoginDaysWithPaging(SearchExpression, PageNo, NoOfRecord);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetSearchedUserTypeLoginDaysWithPagingAsync(string SearchExpression, int PageNo, int NoOfRecord) {
            return base.Channel.GetSearchedUserTypeLoginDaysWithPagingAsync(SearchExpression, PageNo, NoOfRecord);
        }
        
        public SSMessage AddUserTypeMenu(System.Data.DataTable dtUserTypeMenu) {
            return base.Channel.AddUserTypeMenu(dtUserTypeMenu);
        }
        
        public System.Threading.Tasks.Task<SSMessage> AddUserTypeMenuAsync(System.Data.DataTable dtUserTypeMenu) {
            return base.Channel.AddUserTypeMenuAsync(dtUserTypeMenu);
        }
        
        public SSMessage UpdateUserTypeMenu(System.Data.DataTable dtUserTypeMenu) {
            return base.Channel.UpdateUserTypeMenu(dtUserTypeMenu);
        }
        
        public System.Threading.Tasks.Task<SSMessage> UpdateUserTypeMenuAsync(System.Data.DataTable dtUserTypeMenu) {
            return base.Channel.UpdateUserTypeMenuAsync(dtUserTypeMenu);
        }
        
        public SSMessage DeleteUserTypeMenu(System.Data.DataTable dtUserTypeMenu) {
            return base.Channel.DeleteUserTypeMenu(dtUserTypeMenu);
        }
        
        public System.Threading.Tasks.Task<SSMessage> DeleteUserTypeMenuAsync(System.Data.DataTable dtUserTypeMenu) {
            return base.Channel.DeleteUserTypeMenuAsync(dtUserTypeMenu);
        }
        
        public System.Data.DataSet GetAllUserTypeMenu() {
            return base.Channel.GetAllUserTypeMenu();
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetAllUserTypeMenuAsync() {
            return base.Channel.GetAllUserTypeMenuAsync();
        }
        
        public System.Data.DataTable GetUserTypeMenuById(string ID) {
            return base.Channel.GetUserTypeMenuById(ID);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> GetUserTypeMenuByIdAsync(string ID) {
            return base.Channel.GetUserTypeMenuByIdAsync(ID);
        }

        public System.Data.DataSet GetUserTypeMenuByParentsId(string ID) {
            return base.Channel.GetUserTypeMenuByParentsId(ID);
        }

        public System.Threading.Tasks.Task<System.Data.DataSet> GetUserTypeMenuByParentsIdAsync(string ID) {
            return base.Channel.GetUserTypeMenuByParentsIdAsync(ID);
        }

        public System.Data.DataSet GetUserTypeMenusWithPaging(int PageNo, int NoOfRecord) {
            return base.Channel.GetUserTypeMenusWithPaging(PageNo, NoOfRecord);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetUserTypeMenusWithPagingAsync(int PageNo, int NoOfRecord) {
            return base.Channel.GetUserTypeMenusWithPagingAsync(PageNo, NoOfRecord);
        }
        
        public System.Data.DataSet GetSearchedUserTypeMenusWithPaging(string Expression, int PageNo, int NoOfRecord) {
            return base.Channel.GetSearchedUserTypeMenusWithPaging(Expression, PageNo, NoOfRecord);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetSearchedUserTypeMenusWithPagingAsync(string Expression, int PageNo, int NoOfRecord) {
            return base.Channel.GetSearchedUserTypeMenusWithPagingAsync(Expression, PageNo, NoOfRecord);
        }
        
        public System.Data.DataSet GetSearchedUserTypeMenusNoPaging(string Expression) {
            return base.Channel.GetSearchedUserTypeMenusNoPaging(Expression);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetSearchedUserTypeMenusNoPagingAsync(string Expression) {
            return base.Channel.GetSearchedUserTypeMenusNoPagingAsync(Expression);
        }
        
        public System.Data.DataSet GetAllUserMenuPrviliges(string Expression) {
            return base.Channel.GetAllUserMenuPrviliges(Expression);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetAllUserMenuPrviligesAsync(string Expression) {
            return base.Channel.GetAllUserMenuPrviligesAsync(Expression);
        }
        
        public System.Data.DataSet GetAllUserDialoguePrviliges(string Expression) {
            return base.Channel.GetAllUserDialoguePrviliges(Expression);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetAllUserDialoguePrviligesAsync(string Expression) {
            return base.Channel.GetAllUserDialoguePrviligesAsync(Expression);
        }
        
        public System.Data.DataSet GetSearchUserPrviliges(string Expression) {
            return base.Channel.GetSearchUserPrviliges(Expression);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetSearchUserPrviligesAsync(string Expression) {
            return base.Channel.GetSearchUserPrviligesAsync(Expression);
        }
        
        public SSMessage AddUserDialogAction(System.Data.DataTable dtUserDialogAction) {
            return base.Channel.AddUserDialogAction(dtUserDialogAction);
        }
        
        public System.Threading.Tasks.Task<SSMessage> AddUserDialogActionAsync(System.Data.DataTable dtUserDialogAction) {
            return base.Channel.AddUserDialogActionAsync(dtUserDialogAction);
        }
        
        public SSMessage UpdateUserDialogAction(System.Data.DataTable dtUserDialogAction) {
            return base.Channel.UpdateUserDialogAction(dtUserDialogAction);
        }
        
        public System.Threading.Tasks.Task<SSMessage> UpdateUserDialogActionAsync(System.Data.DataTable dtUserDialogAction) {
            return base.Channel.UpdateUserDialogActionAsync(dtUserDialogAction);
        }
        
        public SSMessage DeleteUserDialogAction(System.Data.DataTable dtUserDialogAction) {
            return base.Channel.DeleteUserDialogAction(dtUserDialogAction);
        }
        
        public System.Threading.Tasks.Task<SSMessage> DeleteUserDialogActionAsync(System.Data.DataTable dtUserDialogAction) {
            return base.Channel.DeleteUserDialogActionAsync(dtUserDialogAction);
        }
        
        public System.Data.DataSet GetAllUserDialogActions() {
            return base.Channel.GetAllUserDialogActions();
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetAllUserDialogActionsAsync() {
            return base.Channel.GetAllUserDialogActionsAsync();
        }
        
        public System.Data.DataTable GetUserDialogActionById(string ID) {
            return base.Channel.GetUserDialogActionById(ID);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> GetUserDialogActionByIdAsync(string ID) {
            return base.Channel.GetUserDialogActionByIdAsync(ID);
        }

        public System.Data.DataSet GetUserDialogActionsWithPaging(int PageNo, int NoOfRecord) {
            return base.Channel.GetUserDialogActionsWithPaging(PageNo, NoOfRecord);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetUserDialogActionsWithPagingAsync(int PageNo, int NoOfRecord) {
            return base.Channel.GetUserDialogActionsWithPagingAsync(PageNo, NoOfRecord);
        }
        
        public System.Data.DataSet GetSearchedUserDialogActionsWithPaging(string Expression, int PageNo, int NoOfRecord) {
            return base.Channel.GetSearchedUserDialogActionsWithPaging(Expression, PageNo, NoOfRecord);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetSearchedUserDialogActionsWithPagingAsync(string Expression, int PageNo, int NoOfRecord) {
            return base.Channel.GetSearchedUserDialogActionsWithPagingAsync(Expression, PageNo, NoOfRecord);
        }
        
        public System.Data.DataSet GetSearchedUserDialogActionsNoPaging(string Expression) {
            return base.Channel.GetSearchedUserDialogActionsNoPaging(Expression);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetSearchedUserDialogActionsNoPagingAsync(string Expression) {
            return base.Channel.GetSearchedUserDialogActionsNoPagingAsync(Expression);
        }
        
        public SSMessage AddUserTypePolicy(System.Data.DataTable dtUserTypePolicy) {
            return base.Channel.AddUserTypePolicy(dtUserTypePolicy);
        }
        
        public System.Threading.Tasks.Task<SSMessage> AddUserTypePolicyAsync(System.Data.DataTable dtUserTypePolicy) {
            return base.Channel.AddUserTypePolicyAsync(dtUserTypePolicy);
        }
        
        public SSMessage UpdateUserTypePolicy(System.Data.DataTable dtUserTypePolicy) {
            return base.Channel.UpdateUserTypePolicy(dtUserTypePolicy);
        }
        
        public System.Threading.Tasks.Task<SSMessage> UpdateUserTypePolicyAsync(System.Data.DataTable dtUserTypePolicy) {
            return base.Channel.UpdateUserTypePolicyAsync(dtUserTypePolicy);
        }
        
        public SSMessage DeleteUserTypePolicy(System.Data.DataTable dtUserTypePolicy) {
            return base.Channel.DeleteUserTypePolicy(dtUserTypePolicy);
        }
        
        public System.Threading.Tasks.Task<SSMessage> DeleteUserTypePolicyAsync(System.Data.DataTable dtUserTypePolicy) {
            return base.Channel.DeleteUserTypePolicyAsync(dtUserTypePolicy);
        }
        
        public System.Data.DataSet GetAllUserTypePolicy() {
            return base.Channel.GetAllUserTypePolicy();
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetAllUserTypePolicyAsync() {
            return base.Channel.GetAllUserTypePolicyAsync();
        }
        
        public System.Data.DataTable GetUserTypePolicyById(string ID) {
            return base.Channel.GetUserTypePolicyById(ID);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> GetUserTypePolicyByIdAsync(string ID) {
            return base.Channel.GetUserTypePolicyByIdAsync(ID);
        }
        
        public System.Data.DataSet GetUserTypePolicysWithPaging(int PageNo, int NoOfRecord) {
            return base.Channel.GetUserTypePolicysWithPaging(PageNo, NoOfRecord);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetUserTypePolicysWithPagingAsync(int PageNo, int NoOfRecord) {
            return base.Channel.GetUserTypePolicysWithPagingAsync(PageNo, NoOfRecord);
        }
        
        public System.Data.DataSet GetErrorLogWithPaging(int PageNo, int NoOfRecord) {
            return base.Channel.GetErrorLogWithPaging(PageNo, NoOfRecord);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetErrorLogWithPagingAsync(int PageNo, int NoOfRecord) {
            return base.Channel.GetErrorLogWithPagingAsync(PageNo, NoOfRecord);
        }
        
        public System.Data.DataSet GetErrorLog(string Expression) {
            return base.Channel.GetErrorLog(Expression);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetErrorLogAsync(string Expression) {
            return base.Channel.GetErrorLogAsync(Expression);
        }
        
        public System.Data.DataSet GetSearchedErrorLogWithPaging(string Expression, int PageNo, int NoOfRecord) {
            return base.Channel.GetSearchedErrorLogWithPaging(Expression, PageNo, NoOfRecord);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetSearchedErrorLogWithPagingAsync(string Expression, int PageNo, int NoOfRecord) {
            return base.Channel.GetSearchedErrorLogWithPagingAsync(Expression, PageNo, NoOfRecord);
        }
        
        public System.Data.DataSet GetAllErrorLog() {
            return base.Channel.GetAllErrorLog();
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetAllErrorLogAsync() {
            return base.Channel.GetAllErrorLogAsync();
        }
        
        public System.Data.DataSet GetAllEmailLogWithPaging(int PageNo, int NoOfRecords) {
            return base.Channel.GetAllEmailLogWithPaging(PageNo, NoOfRecords);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetAllEmailLogWithPagingAsync(int PageNo, int NoOfRecords) {
            return base.Channel.GetAllEmailLogWithPagingAsync(PageNo, NoOfRecords);
        }
        
        public System.Data.DataSet GetAllEmailLogSearchAndPaging(int PageNo, int NoOfRecords, string subject, string email, string body) {
            return base.Channel.GetAllEmailLogSearchAndPaging(PageNo, NoOfRecords, subject, email, body);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetAllEmailLogSearchAndPagingAsync(int PageNo, int NoOfRecords, string subject, string email, string body) {
            return base.Channel.GetAllEmailLogSearchAndPagingAsync(PageNo, NoOfRecords, subject, email, body);
        }
        
        public bool RemoveAllErrorLog() {
            return base.Channel.RemoveAllErrorLog();
        }
        
        public System.Threading.Tasks.Task<bool> RemoveAllErrorLogAsync() {
            return base.Channel.RemoveAllErrorLogAsync();
        }
        
        public bool RemoveErrorLog(string expression) {
            return base.Channel.RemoveErrorLog(expression);
        }
        
        public System.Threading.Tasks.Task<bool> RemoveErrorLogAsync(string expression) {
            return base.Channel.RemoveErrorLogAsync(expression);
        }
        
        public SSMessage AddEmailLog(System.Data.DataSet dsUsers) {
            return base.Channel.AddEmailLog(dsUsers);
        }
        
        public System.Threading.Tasks.Task<SSMessage> AddEmailLogAsync(System.Data.DataSet dsUsers) {
            return base.Channel.AddEmailLogAsync(dsUsers);
        }
        
        public SSMessage UpdateEmailLog(System.Data.DataSet dsUsers) {
            return base.Channel.UpdateEmailLog(dsUsers);
        }
        
        public System.Threading.Tasks.Task<SSMessage> UpdateEmailLogAsync(System.Data.DataSet dsUsers) {
            return base.Channel.UpdateEmailLogAsync(dsUsers);
        }
        
        public SSMessage DeleteEmailLog(System.Data.DataSet dsUsers) {
            return base.Channel.DeleteEmailLog(dsUsers);
        }
        
        public System.Threading.Tasks.Task<SSMessage> DeleteEmailLogAsync(System.Data.DataSet dsUsers) {
            return base.Channel.DeleteEmailLogAsync(dsUsers);
        }
        
        public bool DeleteByID(int id) {
            return base.Channel.DeleteByID(id);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteByIDAsync(int id) {
            return base.Channel.DeleteByIDAsync(id);
        }
        
        public System.Data.DataSet GetAllEmailLog() {
            return base.Channel.GetAllEmailLog();
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetAllEmailLogAsync() {
            return base.Channel.GetAllEmailLogAsync();
        }
        
        public System.Data.DataTable GetEmailLogByParentId(int Id) {
            return base.Channel.GetEmailLogByParentId(Id);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> GetEmailLogByParentIdAsync(int Id) {
            return base.Channel.GetEmailLogByParentIdAsync(Id);
        }
        
        public System.Data.DataSet GetEmailLogSearch(string subject, string email, string body) {
            return base.Channel.GetEmailLogSearch(subject, email, body);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetEmailLogSearchAsync(string subject, string email, string body) {
            return base.Channel.GetEmailLogSearchAsync(subject, email, body);
        }
        
        public System.Data.DataSet GetUserLogWithPaging(int PageNo, int NoOfRecord) {
            return base.Channel.GetUserLogWithPaging(PageNo, NoOfRecord);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetUserLogWithPagingAsync(int PageNo, int NoOfRecord) {
            return base.Channel.GetUserLogWithPagingAsync(PageNo, NoOfRecord);
        }
        
        public System.Data.DataSet GetSearchedUserLogWithPaging(string Expression, int PageNo, int NoOfRecord) {
            return base.Channel.GetSearchedUserLogWithPaging(Expression, PageNo, NoOfRecord);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetSearchedUserLogWithPagingAsync(string Expression, int PageNo, int NoOfRecord) {
            return base.Channel.GetSearchedUserLogWithPagingAsync(Expression, PageNo, NoOfRecord);
        }
        
        public System.Data.DataSet GetUserLog(string expression) {
            return base.Channel.GetUserLog(expression);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetUserLogAsync(string expression) {
            return base.Channel.GetUserLogAsync(expression);
        }
        
        public System.Data.DataSet GetAllUserLog() {
            return base.Channel.GetAllUserLog();
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetAllUserLogAsync() {
            return base.Channel.GetAllUserLogAsync();
        }
        
        public bool RemoveAllUserLog() {
            return base.Channel.RemoveAllUserLog();
        }
        
        public System.Threading.Tasks.Task<bool> RemoveAllUserLogAsync() {
            return base.Channel.RemoveAllUserLogAsync();
        }
        
        public bool RemoveUserLog(string expression) {
            return base.Channel.RemoveUserLog(expression);
        }
        
        public System.Threading.Tasks.Task<bool> RemoveUserLogAsync(string expression) {
            return base.Channel.RemoveUserLogAsync(expression);
        }
        
        public bool SignOutForceFully(string token) {
            return base.Channel.SignOutForceFully(token);
        }
        
        public System.Threading.Tasks.Task<bool> SignOutForceFullyAsync(string token) {
            return base.Channel.SignOutForceFullyAsync(token);
        }
        
        public System.Data.DataSet GetAuditLogWithPaging(int pageNo, int noOfRecord) {
            return base.Channel.GetAuditLogWithPaging(pageNo, noOfRecord);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetAuditLogWithPagingAsync(int pageNo, int noOfRecord) {
            return base.Channel.GetAuditLogWithPagingAsync(pageNo, noOfRecord);
        }
        
        public System.Data.DataSet GetAuditLog(string expression) {
            return base.Channel.GetAuditLog(expression);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetAuditLogAsync(string expression) {
            return base.Channel.GetAuditLogAsync(expression);
        }
        
        public System.Data.DataSet GetAllAuditLog() {
            return base.Channel.GetAllAuditLog();
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetAllAuditLogAsync() {
            return base.Channel.GetAllAuditLogAsync();
        }
        
        public System.Data.DataSet GetSearchAuditLogWithPaging(string expression, int pageNo, int noOfRecord) {
            return base.Channel.GetSearchAuditLogWithPaging(expression, pageNo, noOfRecord);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetSearchAuditLogWithPagingAsync(string expression, int pageNo, int noOfRecord) {
            return base.Channel.GetSearchAuditLogWithPagingAsync(expression, pageNo, noOfRecord);
        }
        
        public System.Data.DataSet GetAllAuditLogWithDetail() {
            return base.Channel.GetAllAuditLogWithDetail();
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetAllAuditLogWithDetailAsync() {
            return base.Channel.GetAllAuditLogWithDetailAsync();
        }
        
        public System.Data.DataSet GetAllAuditLogDetailWithPaging(int pageNo, int noOfRecord) {
            return base.Channel.GetAllAuditLogDetailWithPaging(pageNo, noOfRecord);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetAllAuditLogDetailWithPagingAsync(int pageNo, int noOfRecord) {
            return base.Channel.GetAllAuditLogDetailWithPagingAsync(pageNo, noOfRecord);
        }
        
        public System.Data.DataSet GetSearchAuditLogDetailWithPaging(string expression, int pageNo, int noOfRecord) {
            return base.Channel.GetSearchAuditLogDetailWithPaging(expression, pageNo, noOfRecord);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetSearchAuditLogDetailWithPagingAsync(string expression, int pageNo, int noOfRecord) {
            return base.Channel.GetSearchAuditLogDetailWithPagingAsync(expression, pageNo, noOfRecord);
        }
        
        public bool RemoveAuditLog(string expression) {
            return base.Channel.RemoveAuditLog(expression);
        }
        
        public System.Threading.Tasks.Task<bool> RemoveAuditLogAsync(string expression) {
            return base.Channel.RemoveAuditLogAsync(expression);
        }
        
        public System.Data.DataSet GetAllActiveDirectoryUsers(string domainName, string userId, string password) {
            return base.Channel.GetAllActiveDirectoryUsers(domainName, userId, password);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetAllActiveDirectoryUsersAsync(string domainName, string userId, string password) {
            return base.Channel.GetAllActiveDirectoryUsersAsync(domainName, userId, password);
        }
        
        public bool AuthenticateFromActiveDirectory(string domain, string userId, string password) {
            return base.Channel.AuthenticateFromActiveDirectory(domain, userId, password);
        }
        
        public System.Threading.Tasks.Task<bool> AuthenticateFromActiveDirectoryAsync(string domain, string userId, string password) {
            return base.Channel.AuthenticateFromActiveDirectoryAsync(domain, userId, password);
        }
        
        public string GetLoginUserFromActiveDirectory(string domainName) {
            return base.Channel.GetLoginUserFromActiveDirectory(domainName);
        }
        
        public System.Threading.Tasks.Task<string> GetLoginUserFromActiveDirectoryAsync(string domainName) {
            return base.Channel.GetLoginUserFromActiveDirectoryAsync(domainName);
        }
        
        public string ChangePassword(string UserId, string pNewPassword, string pOldPass) {
            return base.Channel.ChangePassword(UserId, pNewPassword, pOldPass);
        }
        
        public System.Threading.Tasks.Task<string> ChangePasswordAsync(string UserId, string pNewPassword, string pOldPass) {
            return base.Channel.ChangePasswordAsync(UserId, pNewPassword, pOldPass);
        }
        
        public string ChangePasswordWithCompanyId(int companyId, string UserId, string pNewPassword, string pOldPass) {
            return base.Channel.ChangePasswordWithCompanyId(companyId, UserId, pNewPassword, pOldPass);
        }
        
        public System.Threading.Tasks.Task<string> ChangePasswordWithCompanyIdAsync(int companyId, string UserId, string pNewPassword, string pOldPass) {
            return base.Channel.ChangePasswordWithCompanyIdAsync(companyId, UserId, pNewPassword, pOldPass);
        }
        
        public string GetPolicyDescription() {
            return base.Channel.GetPolicyDescription();
        }
        
        public System.Threading.Tasks.Task<string> GetPolicyDescriptionAsync() {
            return base.Channel.GetPolicyDescriptionAsync();
        }
        
        public string GetCompanyPasswordPolicy(int companyId) {
            return base.Channel.GetCompanyPasswordPolicy(companyId);
        }
        
        public System.Threading.Tasks.Task<string> GetCompanyPasswordPolicyAsync(int companyId) {
            return base.Channel.GetCompanyPasswordPolicyAsync(companyId);
        }
        
        public SSMessage AddApplicationLicense(System.Data.DataTable dtAppLic) {
            return base.Channel.AddApplicationLicense(dtAppLic);
        }
        
        public System.Threading.Tasks.Task<SSMessage> AddApplicationLicenseAsync(System.Data.DataTable dtAppLic) {
            return base.Channel.AddApplicationLicenseAsync(dtAppLic);
        }
        
        public System.Data.DataSet GetAllEntLicData() {
            return base.Channel.GetAllEntLicData();
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetAllEntLicDataAsync() {
            return base.Channel.GetAllEntLicDataAsync();
        }
        
        public SSMessage AddCompanyUser(System.Data.DataTable dtCompanyUser) {
            return base.Channel.AddCompanyUser(dtCompanyUser);
        }
        
        public System.Threading.Tasks.Task<SSMessage> AddCompanyUserAsync(System.Data.DataTable dtCompanyUser) {
            return base.Channel.AddCompanyUserAsync(dtCompanyUser);
        }
        
        public SSMessage UpdateCompanyUser(System.Data.DataTable dtCompanyUser) {
            return base.Channel.UpdateCompanyUser(dtCompanyUser);
        }
        
        public System.Threading.Tasks.Task<SSMessage> UpdateCompanyUserAsync(System.Data.DataTable dtCompanyUser) {
            return base.Channel.UpdateCompanyUserAsync(dtCompanyUser);
        }
        
        public SSMessage DeleteCompanyUser(System.Data.DataTable dtCompanyUser) {
            return base.Channel.DeleteCompanyUser(dtCompanyUser);
        }
        
        public System.Threading.Tasks.Task<SSMessage> DeleteCompanyUserAsync(System.Data.DataTable dtCompanyUser) {
            return base.Channel.DeleteCompanyUserAsync(dtCompanyUser);
        }
        
        public System.Data.DataSet GetAllCompanyUsers() {
            return base.Channel.GetAllCompanyUsers();
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetAllCompanyUsersAsync() {
            return base.Channel.GetAllCompanyUsersAsync();
        }
        
        public System.Data.DataTable GetCompanyUserById(string ID) {
            return base.Channel.GetCompanyUserById(ID);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> GetCompanyUserByIdAsync(string ID) {
            return base.Channel.GetCompanyUserByIdAsync(ID);
        }
        
        public System.Data.DataSet GetCompanyByUserTypeId(string UserTypeID) {
            return base.Channel.GetCompanyByUserTypeId(UserTypeID);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetCompanyByUserTypeIdAsync(string UserTypeID) {
            return base.Channel.GetCompanyByUserTypeIdAsync(UserTypeID);
        }
        
        public System.Data.DataSet GetCompanyUsersWithPaging(int PageNo, int NoOfRecord) {
            return base.Channel.GetCompanyUsersWithPaging(PageNo, NoOfRecord);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetCompanyUsersWithPagingAsync(int PageNo, int NoOfRecord) {
            return base.Channel.GetCompanyUsersWithPagingAsync(PageNo, NoOfRecord);
        }
        
        public System.Data.DataSet GetSearchedCompanyUsersNoPaging(string SearchExpression) {
            return base.Channel.GetSearchedCompanyUsersNoPaging(SearchExpression);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetSearchedCompanyUsersNoPagingAsync(string SearchExpression) {
            return base.Channel.GetSearchedCompanyUsersNoPagingAsync(SearchExpression);
        }
        
        public System.Data.DataSet GetSearchedCompanyUsersWithPaging(string SearchExpression, int PageNo, int NoOfRecord) {
            return base.Channel.GetSearchedCompanyUsersWithPaging(SearchExpression, PageNo, NoOfRecord);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetSearchedCompanyUsersWithPagingAsync(string SearchExpression, int PageNo, int NoOfRecord) {
            return base.Channel.GetSearchedCompanyUsersWithPagingAsync(SearchExpression, PageNo, NoOfRecord);
        }
        
        public SSMessage AddGroup(System.Data.DataSet dsGroup) {
            return base.Channel.AddGroup(dsGroup);
        }
        
        public System.Threading.Tasks.Task<SSMessage> AddGroupAsync(System.Data.DataSet dsGroup) {
            return base.Channel.AddGroupAsync(dsGroup);
        }
        
        public SSMessage UpdateGroup(System.Data.DataSet dsGroup) {
            return base.Channel.UpdateGroup(dsGroup);
        }
        
        public System.Threading.Tasks.Task<SSMessage> UpdateGroupAsync(System.Data.DataSet dsGroup) {
            return base.Channel.UpdateGroupAsync(dsGroup);
        }
        
        public SSMessage DeleteGroup(System.Data.DataSet dsGroup) {
            return base.Channel.DeleteGroup(dsGroup);
        }
        
        public System.Threading.Tasks.Task<SSMessage> DeleteGroupAsync(System.Data.DataSet dsGroup) {
            return base.Channel.DeleteGroupAsync(dsGroup);
        }
        
        public System.Data.DataSet GetAllGroups() {
            return base.Channel.GetAllGroups();
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetAllGroupsAsync() {
            return base.Channel.GetAllGroupsAsync();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetSingleGroup1 UserServiceSoap.GetGroupById(GetSingleGroup request) {
            return base.Channel.GetGroupById(request);
        }
        
        public System.Data.DataTable GetGroupById(string ID) {
            GetSingleGroup inValue = new GetSingleGroup();
            inValue.ID = ID;
            GetSingleGroup1 retVal = ((UserServiceSoap)(this)).GetGroupById(inValue);
            return retVal.GetSingleGroupResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetSingleGroup1> UserServiceSoap.GetGroupByIdAsync(GetSingleGroup request) {
            return base.Channel.GetGroupByIdAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetSingleGroup1> GetGroupByIdAsync(string ID) {
            GetSingleGroup inValue = new GetSingleGroup();
            inValue.ID = ID;
            return ((UserServiceSoap)(this)).GetGroupByIdAsync(inValue);
        }
        
        public System.Data.DataSet GetAllCompanyGroups(int CompanyID) {
            return base.Channel.GetAllCompanyGroups(CompanyID);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetAllCompanyGroupsAsync(int CompanyID) {
            return base.Channel.GetAllCompanyGroupsAsync(CompanyID);
        }
        
        public System.Data.DataSet GetGroupsByCompanyWithPaging(int CompanyID, int PageNo, int NoOfRecord) {
            return base.Channel.GetGroupsByCompanyWithPaging(CompanyID, PageNo, NoOfRecord);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetGroupsByCompanyWithPagingAsync(int CompanyID, int PageNo, int NoOfRecord) {
            return base.Channel.GetGroupsByCompanyWithPagingAsync(CompanyID, PageNo, NoOfRecord);
        }
        
        public System.Data.DataSet GetGroupsWithPaging(int PageNo, int NoOfRecord) {
            return base.Channel.GetGroupsWithPaging(PageNo, NoOfRecord);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetGroupsWithPagingAsync(int PageNo, int NoOfRecord) {
            return base.Channel.GetGroupsWithPagingAsync(PageNo, NoOfRecord);
        }
        
        public System.Data.DataSet GetGroupWithParent(string Id) {
            return base.Channel.GetGroupWithParent(Id);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetGroupWithParentAsync(string Id) {
            return base.Channel.GetGroupWithParentAsync(Id);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetGroupByIDResponse UserServiceSoap.GetGroupByID1(GetGroupByIDRequest request) {
            return base.Channel.GetGroupByID1(request);
        }
        
        public System.Data.DataSet GetGroupByID1(string Id) {
            GetGroupByIDRequest inValue = new GetGroupByIDRequest();
            inValue.Id = Id;
            GetGroupByIDResponse retVal = ((UserServiceSoap)(this)).GetGroupByID1(inValue);
            return retVal.GetGroupByIDResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetGroupByIDResponse> UserServiceSoap.GetGroupByID1Async(GetGroupByIDRequest request) {
            return base.Channel.GetGroupByID1Async(request);
        }
        
        public System.Threading.Tasks.Task<GetGroupByIDResponse> GetGroupByID1Async(string Id) {
            GetGroupByIDRequest inValue = new GetGroupByIDRequest();
            inValue.Id = Id;
            return ((UserServiceSoap)(this)).GetGroupByID1Async(inValue);
        }
        
        public System.Data.DataSet GetGroupByType(string Id) {
            return base.Channel.GetGroupByType(Id);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetGroupByTypeAsync(string Id) {
            return base.Channel.GetGroupByTypeAsync(Id);
        }
        
        public System.Data.DataSet GetSearchGroupWithNoPaging(string expression) {
            return base.Channel.GetSearchGroupWithNoPaging(expression);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetSearchGroupWithNoPagingAsync(string expression) {
            return base.Channel.GetSearchGroupWithNoPagingAsync(expression);
        }
        
        public SSMessage AddSystemRole(System.Data.DataTable dtSystemRole) {
            return base.Channel.AddSystemRole(dtSystemRole);
        }
        
        public System.Threading.Tasks.Task<SSMessage> AddSystemRoleAsync(System.Data.DataTable dtSystemRole) {
            return base.Channel.AddSystemRoleAsync(dtSystemRole);
        }
        
        public SSMessage UpdateSystemRole(System.Data.DataTable dtSystemRole) {
            return base.Channel.UpdateSystemRole(dtSystemRole);
        }
        
        public System.Threading.Tasks.Task<SSMessage> UpdateSystemRoleAsync(System.Data.DataTable dtSystemRole) {
            return base.Channel.UpdateSystemRoleAsync(dtSystemRole);
        }
        
        public SSMessage DeleteSystemRole(System.Data.DataTable dtSystemRole) {
            return base.Channel.DeleteSystemRole(dtSystemRole);
        }
        
        public System.Threading.Tasks.Task<SSMessage> DeleteSystemRoleAsync(System.Data.DataTable dtSystemRole) {
            return base.Channel.DeleteSystemRoleAsync(dtSystemRole);
        }
        
        public System.Data.DataSet GetAllSystemRoles() {
            return base.Channel.GetAllSystemRoles();
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetAllSystemRolesAsync() {
            return base.Channel.GetAllSystemRolesAsync();
        }
        
        public System.Data.DataTable GetSystemRoleById(string ID) {
            return base.Channel.GetSystemRoleById(ID);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> GetSystemRoleByIdAsync(string ID) {
            return base.Channel.GetSystemRoleByIdAsync(ID);
        }
        
        public System.Data.DataSet GetSystemRolesWithPaging(int PageNo, int NoOfRecord) {
            return base.Channel.GetSystemRolesWithPaging(PageNo, NoOfRecord);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetSystemRolesWithPagingAsync(int PageNo, int NoOfRecord) {
            return base.Channel.GetSystemRolesWithPagingAsync(PageNo, NoOfRecord);
        }
        
        public SSMessage AddUsers(System.Data.DataSet dsUsers) {
            return base.Channel.AddUsers(dsUsers);
        }
        
        public System.Threading.Tasks.Task<SSMessage> AddUsersAsync(System.Data.DataSet dsUsers) {
            return base.Channel.AddUsersAsync(dsUsers);
        }
        
        public SSMessage AddNewUsers(System.Data.DataSet dsUsers) {
            return base.Channel.AddNewUsers(dsUsers);
        }
        
        public System.Threading.Tasks.Task<SSMessage> AddNewUsersAsync(System.Data.DataSet dsUsers) {
            return base.Channel.AddNewUsersAsync(dsUsers);
        }
        
        public SSMessage UpdateUsers(System.Data.DataSet dsUsers) {
            return base.Channel.UpdateUsers(dsUsers);
        }
        
        public System.Threading.Tasks.Task<SSMessage> UpdateUsersAsync(System.Data.DataSet dsUsers) {
            return base.Channel.UpdateUsersAsync(dsUsers);
        }
        
        public SSMessage UpdateNewUsers(System.Data.DataSet dsUsers) {
            return base.Channel.UpdateNewUsers(dsUsers);
        }
        
        public System.Threading.Tasks.Task<SSMessage> UpdateNewUsersAsync(System.Data.DataSet dsUsers) {
            return base.Channel.UpdateNewUsersAsync(dsUsers);
        }
        
        public SSMessage UpdateOnlineUser(System.Data.DataSet dsUsers) {
            return base.Channel.UpdateOnlineUser(dsUsers);
        }
        
        public System.Threading.Tasks.Task<SSMessage> UpdateOnlineUserAsync(System.Data.DataSet dsUsers) {
            return base.Channel.UpdateOnlineUserAsync(dsUsers);
        }
        
        public SSMessage UpdateNewUsersForUser(System.Data.DataSet dsUsers) {
            return base.Channel.UpdateNewUsersForUser(dsUsers);
        }
        
        public System.Threading.Tasks.Task<SSMessage> UpdateNewUsersForUserAsync(System.Data.DataSet dsUsers) {
            return base.Channel.UpdateNewUsersForUserAsync(dsUsers);
        }
        
        public SSMessage UpdateNewUsersForUserCredential(System.Data.DataSet dsUsers) {
            return base.Channel.UpdateNewUsersForUserCredential(dsUsers);
        }
        
        public System.Threading.Tasks.Task<SSMessage> UpdateNewUsersForUserCredentialAsync(System.Data.DataSet dsUsers) {
            return base.Channel.UpdateNewUsersForUserCredentialAsync(dsUsers);
        }
        
        public SSMessage UpdatePassword(System.Data.DataSet dsUser) {
            return base.Channel.UpdatePassword(dsUser);
        }
        
        public System.Threading.Tasks.Task<SSMessage> UpdatePasswordAsync(System.Data.DataSet dsUser) {
            return base.Channel.UpdatePasswordAsync(dsUser);
        }
        
        public bool SetActiveUser(string UserID, bool UMA_DEFAULT) {
            return base.Channel.SetActiveUser(UserID, UMA_DEFAULT);
        }
        
        public System.Threading.Tasks.Task<bool> SetActiveUserAsync(string UserID, bool UMA_DEFAULT) {
            return base.Channel.SetActiveUserAsync(UserID, UMA_DEFAULT);
        }
        
        public SSMessage ResetPassword(System.Data.DataSet dsUser) {
            return base.Channel.ResetPassword(dsUser);
        }
        
        public System.Threading.Tasks.Task<SSMessage> ResetPasswordAsync(System.Data.DataSet dsUser) {
            return base.Channel.ResetPasswordAsync(dsUser);
        }
        
        public SSMessage DeleteUsers(System.Data.DataSet dsUsers) {
            return base.Channel.DeleteUsers(dsUsers);
        }
        
        public System.Threading.Tasks.Task<SSMessage> DeleteUsersAsync(System.Data.DataSet dsUsers) {
            return base.Channel.DeleteUsersAsync(dsUsers);
        }
        
        public SSMessage DeleteNewUsers(System.Data.DataSet dsUsers) {
            return base.Channel.DeleteNewUsers(dsUsers);
        }
        
        public System.Threading.Tasks.Task<SSMessage> DeleteNewUsersAsync(System.Data.DataSet dsUsers) {
            return base.Channel.DeleteNewUsersAsync(dsUsers);
        }
        
        public string AddUser(string fullName, string loginId, string email, string password, int companyId, int userTypeId) {
            return base.Channel.AddUser(fullName, loginId, email, password, companyId, userTypeId);
        }
        
        public System.Threading.Tasks.Task<string> AddUserAsync(string fullName, string loginId, string email, string password, int companyId, int userTypeId) {
            return base.Channel.AddUserAsync(fullName, loginId, email, password, companyId, userTypeId);
        }
        
        public string ActivateUser(string userName, int companyId) {
            return base.Channel.ActivateUser(userName, companyId);
        }
        
        public System.Threading.Tasks.Task<string> ActivateUserAsync(string userName, int companyId) {
            return base.Channel.ActivateUserAsync(userName, companyId);
        }
        
        public string ActivateUsers(System.Data.DataSet dsUsers) {
            return base.Channel.ActivateUsers(dsUsers);
        }
        
        public System.Threading.Tasks.Task<string> ActivateUsersAsync(System.Data.DataSet dsUsers) {
            return base.Channel.ActivateUsersAsync(dsUsers);
        }

        public System.Data.DataSet GetUser(string expression) {
            return base.Channel.GetUser(expression);
        }

        public System.Threading.Tasks.Task<System.Data.DataSet> GetUserAsync(string expression) {
            return base.Channel.GetUserAsync(expression);
        }

        public System.Data.DataSet GetAllUsers() {
            return base.Channel.GetAllUsers();
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetAllUsersAsync() {
            return base.Channel.GetAllUsersAsync();
        }
        
        public System.Data.DataTable GetUserById(string ID) {
            return base.Channel.GetUserById(ID);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> GetUserByIdAsync(string ID) {
            return base.Channel.GetUserByIdAsync(ID);
        }
        
        public System.Data.DataSet GetUserByUserId(string userId) {
            return base.Channel.GetUserByUserId(userId);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetUserByUserIdAsync(string userId) {
            return base.Channel.GetUserByUserIdAsync(userId);
        }
        
        public System.Data.DataSet GetUsersWithPaging(int PageNo, int NoOfRecord) {
            return base.Channel.GetUsersWithPaging(PageNo, NoOfRecord);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetUsersWithPagingAsync(int PageNo, int NoOfRecord) {
            return base.Channel.GetUsersWithPagingAsync(PageNo, NoOfRecord);
        }
        
        public System.Data.DataSet GetUsersWithPagingbyUser(int PageNo, int NoOfRecord, string grpid) {
            return base.Channel.GetUsersWithPagingbyUser(PageNo, NoOfRecord, grpid);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetUsersWithPagingbyUserAsync(int PageNo, int NoOfRecord, string grpid) {
            return base.Channel.GetUsersWithPagingbyUserAsync(PageNo, NoOfRecord, grpid);
        }
        
        public System.Data.DataSet GetSearchedUsersWithPaging(string SearchExpression, int PageNo, int NoOfRecord) {
            return base.Channel.GetSearchedUsersWithPaging(SearchExpression, PageNo, NoOfRecord);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetSearchedUsersWithPagingAsync(string SearchExpression, int PageNo, int NoOfRecord) {
            return base.Channel.GetSearchedUsersWithPagingAsync(SearchExpression, PageNo, NoOfRecord);
        }
        
        public System.Data.DataSet GetSearchedUsersnNoPaging(string SearchExpression) {
            return base.Channel.GetSearchedUsersnNoPaging(SearchExpression);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetSearchedUsersnNoPagingAsync(string SearchExpression) {
            return base.Channel.GetSearchedUsersnNoPagingAsync(SearchExpression);
        }
        
        public System.Data.DataSet GetUsersByCompanyWithPaging(string SearchExpression, int PageNo, int NoOfRecord) {
            return base.Channel.GetUsersByCompanyWithPaging(SearchExpression, PageNo, NoOfRecord);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetUsersByCompanyWithPagingAsync(string SearchExpression, int PageNo, int NoOfRecord) {
            return base.Channel.GetUsersByCompanyWithPagingAsync(SearchExpression, PageNo, NoOfRecord);
        }
        
        public System.Data.DataSet GetUsersByCompanyWithNoPaging(string SearchExpression) {
            return base.Channel.GetUsersByCompanyWithNoPaging(SearchExpression);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetUsersByCompanyWithNoPagingAsync(string SearchExpression) {
            return base.Channel.GetUsersByCompanyWithNoPagingAsync(SearchExpression);
        }
        
        public System.Data.DataSet GetUserWithParent(string Id) {
            return base.Channel.GetUserWithParent(Id);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetUserWithParentAsync(string Id) {
            return base.Channel.GetUserWithParentAsync(Id);
        }
        
        public System.Data.DataSet GetAllLoginUsersWithPageing(int PageNo, int NoOfRecord) {
            return base.Channel.GetAllLoginUsersWithPageing(PageNo, NoOfRecord);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetAllLoginUsersWithPageingAsync(int PageNo, int NoOfRecord) {
            return base.Channel.GetAllLoginUsersWithPageingAsync(PageNo, NoOfRecord);
        }
        
        public System.Data.DataSet GetUserProfile(string Expresssion) {
            return base.Channel.GetUserProfile(Expresssion);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetUserProfileAsync(string Expresssion) {
            return base.Channel.GetUserProfileAsync(Expresssion);
        }
        
        public System.Data.DataSet GetUserByType(string Id) {
            return base.Channel.GetUserByType(Id);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetUserByTypeAsync(string Id) {
            return base.Channel.GetUserByTypeAsync(Id);
        }
        
        public System.Data.DataTable GetAllDepartments(int CompanyId, string Prefix) {
            return base.Channel.GetAllDepartments(CompanyId, Prefix);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> GetAllDepartmentsAsync(int CompanyId, string Prefix) {
            return base.Channel.GetAllDepartmentsAsync(CompanyId, Prefix);
        }
        
        public System.Data.DataTable GetAllDesignations(int CompanyId, string Prefix) {
            return base.Channel.GetAllDesignations(CompanyId, Prefix);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> GetAllDesignationsAsync(int CompanyId, string Prefix) {
            return base.Channel.GetAllDesignationsAsync(CompanyId, Prefix);
        }
        
        public void ForgetPassword(string UserId) {
            base.Channel.ForgetPassword(UserId);
        }
        
        public System.Threading.Tasks.Task ForgetPasswordAsync(string UserId) {
            return base.Channel.ForgetPasswordAsync(UserId);
        }
        
        public void GetAndSendPassword(int CompanyId, string ApplicationCode, string UserId, string EmailId, int TimeOffSet) {
            base.Channel.GetAndSendPassword(CompanyId, ApplicationCode, UserId, EmailId, TimeOffSet);
        }
        
        public System.Threading.Tasks.Task GetAndSendPasswordAsync(int CompanyId, string ApplicationCode, string UserId, string EmailId, int TimeOffSet) {
            return base.Channel.GetAndSendPasswordAsync(CompanyId, ApplicationCode, UserId, EmailId, TimeOffSet);
        }
        
        public SSMessage AddUserGroup(System.Data.DataTable dtUserGroup) {
            return base.Channel.AddUserGroup(dtUserGroup);
        }
        
        public System.Threading.Tasks.Task<SSMessage> AddUserGroupAsync(System.Data.DataTable dtUserGroup) {
            return base.Channel.AddUserGroupAsync(dtUserGroup);
        }
        
        public SSMessage UpdateUserOnline(System.Data.DataTable dtUserGroup) {
            return base.Channel.UpdateUserOnline(dtUserGroup);
        }
        
        public System.Threading.Tasks.Task<SSMessage> UpdateUserOnlineAsync(System.Data.DataTable dtUserGroup) {
            return base.Channel.UpdateUserOnlineAsync(dtUserGroup);
        }
        
        public SSMessage UpdateUserGroup(System.Data.DataTable dtUserGroup) {
            return base.Channel.UpdateUserGroup(dtUserGroup);
        }
        
        public System.Threading.Tasks.Task<SSMessage> UpdateUserGroupAsync(System.Data.DataTable dtUserGroup) {
            return base.Channel.UpdateUserGroupAsync(dtUserGroup);
        }
        
        public SSMessage DeleteUserGroup(System.Data.DataTable dtUserGroup) {
            return base.Channel.DeleteUserGroup(dtUserGroup);
        }
        
        public System.Threading.Tasks.Task<SSMessage> DeleteUserGroupAsync(System.Data.DataTable dtUserGroup) {
            return base.Channel.DeleteUserGroupAsync(dtUserGroup);
        }
        
        public System.Data.DataSet GetAllUserGroups() {
            return base.Channel.GetAllUserGroups();
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetAllUserGroupsAsync() {
            return base.Channel.GetAllUserGroupsAsync();
        }
        
        public System.Data.DataTable GetUserGroupsById(string ID) {
            return base.Channel.GetUserGroupsById(ID);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> GetUserGroupsByIdAsync(string ID) {
            return base.Channel.GetUserGroupsByIdAsync(ID);
        }
        
        public System.Data.DataSet GetUserGroupsWithPaging(int PageNo, int NoOfRecord) {
            return base.Channel.GetUserGroupsWithPaging(PageNo, NoOfRecord);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetUserGroupsWithPagingAsync(int PageNo, int NoOfRecord) {
            return base.Channel.GetUserGroupsWithPagingAsync(PageNo, NoOfRecord);
        }
        
        public System.Data.DataSet GetUserGroupsByParentId(string Id) {
            return base.Channel.GetUserGroupsByParentId(Id);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetUserGroupsByParentIdAsync(string Id) {
            return base.Channel.GetUserGroupsByParentIdAsync(Id);
        }
        
        public System.Data.DataSet GetUserGroups(string Id) {
            return base.Channel.GetUserGroups(Id);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetUserGroupsAsync(string Id) {
            return base.Channel.GetUserGroupsAsync(Id);
        }
        
        public System.Data.DataSet GetGroupUsers(string Id) {
            return base.Channel.GetGroupUsers(Id);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetGroupUsersAsync(string Id) {
            return base.Channel.GetGroupUsersAsync(Id);
        }
        
        public System.Data.DataSet GetSelectedGroupUsers(string USERID) {
            return base.Channel.GetSelectedGroupUsers(USERID);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetSelectedGroupUsersAsync(string USERID) {
            return base.Channel.GetSelectedGroupUsersAsync(USERID);
        }
        
        public System.Data.DataSet GetSearchUserGroupsWithPaging(string Expression, int PageNo, int NoOfRecord) {
            return base.Channel.GetSearchUserGroupsWithPaging(Expression, PageNo, NoOfRecord);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetSearchUserGroupsWithPagingAsync(string Expression, int PageNo, int NoOfRecord) {
            return base.Channel.GetSearchUserGroupsWithPagingAsync(Expression, PageNo, NoOfRecord);
        }
        
        public System.Data.DataSet GetSearchUserGroupsWithNoPaging(string Expression) {
            return base.Channel.GetSearchUserGroupsWithNoPaging(Expression);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetSearchUserGroupsWithNoPagingAsync(string Expression) {
            return base.Channel.GetSearchUserGroupsWithNoPagingAsync(Expression);
        }
        
        public int GetUserGroupsCountByUserId(string userID) {
            return base.Channel.GetUserGroupsCountByUserId(userID);
        }
        
        public System.Threading.Tasks.Task<int> GetUserGroupsCountByUserIdAsync(string userID) {
            return base.Channel.GetUserGroupsCountByUserIdAsync(userID);
        }
        
        public SSMessage AddUserType(System.Data.DataTable dtUserType) {
            return base.Channel.AddUserType(dtUserType);
        }
        
        public System.Threading.Tasks.Task<SSMessage> AddUserTypeAsync(System.Data.DataTable dtUserType) {
            return base.Channel.AddUserTypeAsync(dtUserType);
        }
        
        public SSMessage UpdateUserType(System.Data.DataTable dtUserType) {
            return base.Channel.UpdateUserType(dtUserType);
        }
        
        public System.Threading.Tasks.Task<SSMessage> UpdateUserTypeAsync(System.Data.DataTable dtUserType) {
            return base.Channel.UpdateUserTypeAsync(dtUserType);
        }
        
        public SSMessage DeleteUserType(System.Data.DataTable dtUserType) {
            return base.Channel.DeleteUserType(dtUserType);
        }
        
        public System.Threading.Tasks.Task<SSMessage> DeleteUserTypeAsync(System.Data.DataTable dtUserType) {
            return base.Channel.DeleteUserTypeAsync(dtUserType);
        }
        
        public System.Data.DataSet GetAllUserTypes() {
            return base.Channel.GetAllUserTypes();
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetAllUserTypesAsync() {
            return base.Channel.GetAllUserTypesAsync();
        }
        
        public System.Data.DataTable GetUserTypeById(string ID) {
            return base.Channel.GetUserTypeById(ID);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> GetUserTypeByIdAsync(string ID) {
            return base.Channel.GetUserTypeByIdAsync(ID);
        }
        
        public System.Data.DataSet GetUserTypeWithPaging(int PageNo, int NoOfRecord) {
            return base.Channel.GetUserTypeWithPaging(PageNo, NoOfRecord);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetUserTypeWithPagingAsync(int PageNo, int NoOfRecord) {
            return base.Channel.GetUserTypeWithPagingAsync(PageNo, NoOfRecord);
        }
        
        public System.Data.DataSet GetSearchedUserTypeWithPaging(string SearchExpression, int PageNo, int NoOfRecord) {
            return base.Channel.GetSearchedUserTypeWithPaging(SearchExpression, PageNo, NoOfRecord);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetSearchedUserTypeWithPagingAsync(string SearchExpression, int PageNo, int NoOfRecord) {
            return base.Channel.GetSearchedUserTypeWithPagingAsync(SearchExpression, PageNo, NoOfRecord);
        }
        
        public System.Data.DataSet GetSearchedUserTypeNoPaging(string SearchExpression) {
            return base.Channel.GetSearchedUserTypeNoPaging(SearchExpression);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetSearchedUserTypeNoPagingAsync(string SearchExpression) {
            return base.Channel.GetSearchedUserTypeNoPagingAsync(SearchExpression);
        }
        
        public object[] Authenticate(string appCode, string userName, string password, string ipAddress, string macAddress, string clientName, int timeoffSet) {
            return base.Channel.Authenticate(appCode, userName, password, ipAddress, macAddress, clientName, timeoffSet);
        }
        
        public System.Threading.Tasks.Task<object[]> AuthenticateAsync(string appCode, string userName, string password, string ipAddress, string macAddress, string clientName, int timeoffSet) {
            return base.Channel.AuthenticateAsync(appCode, userName, password, ipAddress, macAddress, clientName, timeoffSet);
        }
        
        public object[] AuthenticateUser(string appCode, string userName, string password, string ipAddress, string macAddress, string clientName, int timeoffSet) {
            return base.Channel.AuthenticateUser(appCode, userName, password, ipAddress, macAddress, clientName, timeoffSet);
        }
        
        public System.Threading.Tasks.Task<object[]> AuthenticateUserAsync(string appCode, string userName, string password, string ipAddress, string macAddress, string clientName, int timeoffSet) {
            return base.Channel.AuthenticateUserAsync(appCode, userName, password, ipAddress, macAddress, clientName, timeoffSet);
        }
        
        public object[] AuthenticateByPattern(string appCode, string userName, int[] pIndices, char[] password, string ipAddress, string macAddress, string clientName, int timeoffSet) {
            return base.Channel.AuthenticateByPattern(appCode, userName, pIndices, password, ipAddress, macAddress, clientName, timeoffSet);
        }
        
        public System.Threading.Tasks.Task<object[]> AuthenticateByPatternAsync(string appCode, string userName, int[] pIndices, char[] password, string ipAddress, string macAddress, string clientName, int timeoffSet) {
            return base.Channel.AuthenticateByPatternAsync(appCode, userName, pIndices, password, ipAddress, macAddress, clientName, timeoffSet);
        }
        
        public System.Data.DataSet GetAuthorizedMenus(string appCode, string token, string ipAddress, string macAddress, int timeoffSet) {
            return base.Channel.GetAuthorizedMenus(appCode, token, ipAddress, macAddress, timeoffSet);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetAuthorizedMenusAsync(string appCode, string token, string ipAddress, string macAddress, int timeoffSet) {
            return base.Channel.GetAuthorizedMenusAsync(appCode, token, ipAddress, macAddress, timeoffSet);
        }
        
        public System.Data.DataSet IsAuthorizedMenu(string appCode, int mnuId, string token, string ipAddress, string macAddress, int timeoffSet) {
            return base.Channel.IsAuthorizedMenu(appCode, mnuId, token, ipAddress, macAddress, timeoffSet);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> IsAuthorizedMenuAsync(string appCode, int mnuId, string token, string ipAddress, string macAddress, int timeoffSet) {
            return base.Channel.IsAuthorizedMenuAsync(appCode, mnuId, token, ipAddress, macAddress, timeoffSet);
        }
        
        public System.Data.DataSet IsAuthorizedAction(string appCode, string token, string dlgActionId, string ipAddress, string macAddress, int timeoffSet) {
            return base.Channel.IsAuthorizedAction(appCode, token, dlgActionId, ipAddress, macAddress, timeoffSet);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> IsAuthorizedActionAsync(string appCode, string token, string dlgActionId, string ipAddress, string macAddress, int timeoffSet) {
            return base.Channel.IsAuthorizedActionAsync(appCode, token, dlgActionId, ipAddress, macAddress, timeoffSet);
        }
        
        public System.Data.DataSet IsAuthorizeAction(string appCode, string token, string dlgActionId, string ipAddress, string macAddress, int timeoffSet, System.Data.DataSet dsData) {
            return base.Channel.IsAuthorizeAction(appCode, token, dlgActionId, ipAddress, macAddress, timeoffSet, dsData);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> IsAuthorizeActionAsync(string appCode, string token, string dlgActionId, string ipAddress, string macAddress, int timeoffSet, System.Data.DataSet dsData) {
            return base.Channel.IsAuthorizeActionAsync(appCode, token, dlgActionId, ipAddress, macAddress, timeoffSet, dsData);
        }
        
        public string GetMailByUserId(string userId) {
            return base.Channel.GetMailByUserId(userId);
        }
        
        public System.Threading.Tasks.Task<string> GetMailByUserIdAsync(string userId) {
            return base.Channel.GetMailByUserIdAsync(userId);
        }
        
        public bool SignOut(string token, string ipAddress, string macAddress, string sysName) {
            return base.Channel.SignOut(token, ipAddress, macAddress, sysName);
        }
        
        public System.Threading.Tasks.Task<bool> SignOutAsync(string token, string ipAddress, string macAddress, string sysName) {
            return base.Channel.SignOutAsync(token, ipAddress, macAddress, sysName);
        }
        
        public bool SignOutUser(int companyId, string userId, string ipAddress, string macAddress, string sysName) {
            return base.Channel.SignOutUser(companyId, userId, ipAddress, macAddress, sysName);
        }
        
        public System.Threading.Tasks.Task<bool> SignOutUserAsync(int companyId, string userId, string ipAddress, string macAddress, string sysName) {
            return base.Channel.SignOutUserAsync(companyId, userId, ipAddress, macAddress, sysName);
        }
        
        public bool SignOutAll(string apiCode) {
            return base.Channel.SignOutAll(apiCode);
        }
        
        public System.Threading.Tasks.Task<bool> SignOutAllAsync(string apiCode) {
            return base.Channel.SignOutAllAsync(apiCode);
        }
        
        public System.Data.DataSet GetAuthorizeDialogueActions(string appCode, string token, string dlgActionId, string ipAddress, int timeoffSet) {
            return base.Channel.GetAuthorizeDialogueActions(appCode, token, dlgActionId, ipAddress, timeoffSet);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetAuthorizeDialogueActionsAsync(string appCode, string token, string dlgActionId, string ipAddress, int timeoffSet) {
            return base.Channel.GetAuthorizeDialogueActionsAsync(appCode, token, dlgActionId, ipAddress, timeoffSet);
        }
        
        public System.Data.DataSet GetAuthorizedMenusByMenuCode(string appCode, string token, string menuCode, string ipAddress, int timeoffSet) {
            return base.Channel.GetAuthorizedMenusByMenuCode(appCode, token, menuCode, ipAddress, timeoffSet);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetAuthorizedMenusByMenuCodeAsync(string appCode, string token, string menuCode, string ipAddress, int timeoffSet) {
            return base.Channel.GetAuthorizedMenusByMenuCodeAsync(appCode, token, menuCode, ipAddress, timeoffSet);
        }
        
        public SSMessage AddUserDenyAccess(System.Data.DataTable dtUserADenyAccess) {
            return base.Channel.AddUserDenyAccess(dtUserADenyAccess);
        }
        
        public System.Threading.Tasks.Task<SSMessage> AddUserDenyAccessAsync(System.Data.DataTable dtUserADenyAccess) {
            return base.Channel.AddUserDenyAccessAsync(dtUserADenyAccess);
        }
        
        public SSMessage DeleteUserDenyAccess(System.Data.DataTable dtUserADenyAccess) {
            return base.Channel.DeleteUserDenyAccess(dtUserADenyAccess);
        }
        
        public System.Threading.Tasks.Task<SSMessage> DeleteUserDenyAccessAsync(System.Data.DataTable dtUserADenyAccess) {
            return base.Channel.DeleteUserDenyAccessAsync(dtUserADenyAccess);
        }
        
        public bool DeleteDenyAcessByUserAndSelectedNode(string UserID, int CompanyID, int ApplicationInstanceID, string CurrentSelectedNodeValue) {
            return base.Channel.DeleteDenyAcessByUserAndSelectedNode(UserID, CompanyID, ApplicationInstanceID, CurrentSelectedNodeValue);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteDenyAcessByUserAndSelectedNodeAsync(string UserID, int CompanyID, int ApplicationInstanceID, string CurrentSelectedNodeValue) {
            return base.Channel.DeleteDenyAcessByUserAndSelectedNodeAsync(UserID, CompanyID, ApplicationInstanceID, CurrentSelectedNodeValue);
        }
        
        public System.Data.DataSet GetUserDenyActionByExpression(string expression) {
            return base.Channel.GetUserDenyActionByExpression(expression);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetUserDenyActionByExpressionAsync(string expression) {
            return base.Channel.GetUserDenyActionByExpressionAsync(expression);
        }
        
        public SSMessage AddUserTypeApplicationInstance(System.Data.DataTable dtUserTypeApplicationInstance) {
            return base.Channel.AddUserTypeApplicationInstance(dtUserTypeApplicationInstance);
        }
        
        public System.Threading.Tasks.Task<SSMessage> AddUserTypeApplicationInstanceAsync(System.Data.DataTable dtUserTypeApplicationInstance) {
            return base.Channel.AddUserTypeApplicationInstanceAsync(dtUserTypeApplicationInstance);
        }
        
        public SSMessage UpdateUserTypeApplicationInstance(System.Data.DataTable dtUserTypeApplicationInstance) {
            return base.Channel.UpdateUserTypeApplicationInstance(dtUserTypeApplicationInstance);
        }
        
        public System.Threading.Tasks.Task<SSMessage> UpdateUserTypeApplicationInstanceAsync(System.Data.DataTable dtUserTypeApplicationInstance) {
            return base.Channel.UpdateUserTypeApplicationInstanceAsync(dtUserTypeApplicationInstance);
        }
        
        public SSMessage DeleteUserTypeApplicationInstance(System.Data.DataTable dtUserTypeApplicationInstance) {
            return base.Channel.DeleteUserTypeApplicationInstance(dtUserTypeApplicationInstance);
        }
        
        public System.Threading.Tasks.Task<SSMessage> DeleteUserTypeApplicationInstanceAsync(System.Data.DataTable dtUserTypeApplicationInstance) {
            return base.Channel.DeleteUserTypeApplicationInstanceAsync(dtUserTypeApplicationInstance);
        }
        
        public System.Data.DataSet GetAllUserTypeApplicationInstances() {
            return base.Channel.GetAllUserTypeApplicationInstances();
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetAllUserTypeApplicationInstancesAsync() {
            return base.Channel.GetAllUserTypeApplicationInstancesAsync();
        }
        
        public System.Data.DataTable GetUserTypeApplicationInstanceById(string ID) {
            return base.Channel.GetUserTypeApplicationInstanceById(ID);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> GetUserTypeApplicationInstanceByIdAsync(string ID) {
            return base.Channel.GetUserTypeApplicationInstanceByIdAsync(ID);
        }
        
        public System.Data.DataSet GetUserTypeApplicationInstancesWithPaging(int PageNo, int NoOfRecord) {
            return base.Channel.GetUserTypeApplicationInstancesWithPaging(PageNo, NoOfRecord);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetUserTypeApplicationInstancesWithPagingAsync(int PageNo, int NoOfRecord) {
            return base.Channel.GetUserTypeApplicationInstancesWithPagingAsync(PageNo, NoOfRecord);
        }
        
        public System.Data.DataSet GetSearchedUserTypeApplicationInstancesWithPaging(string Expression, int PageNo, int NoOfRecord) {
            return base.Channel.GetSearchedUserTypeApplicationInstancesWithPaging(Expression, PageNo, NoOfRecord);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetSearchedUserTypeApplicationInstancesWithPagingAsync(string Expression, int PageNo, int NoOfRecord) {
            return base.Channel.GetSearchedUserTypeApplicationInstancesWithPagingAsync(Expression, PageNo, NoOfRecord);
        }
        
        public System.Data.DataSet GetSearchedUserTypeApplicationInstancesNoPaging(string Expression) {
            return base.Channel.GetSearchedUserTypeApplicationInstancesNoPaging(Expression);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetSearchedUserTypeApplicationInstancesNoPagingAsync(string Expression) {
            return base.Channel.GetSearchedUserTypeApplicationInstancesNoPagingAsync(Expression);
        }
        
        public SSMessage AddUserTypeLoginDate(System.Data.DataTable dtUserTypeLoginDate) {
            return base.Channel.AddUserTypeLoginDate(dtUserTypeLoginDate);
        }
        
        public System.Threading.Tasks.Task<SSMessage> AddUserTypeLoginDateAsync(System.Data.DataTable dtUserTypeLoginDate) {
            return base.Channel.AddUserTypeLoginDateAsync(dtUserTypeLoginDate);
        }
        
        public SSMessage UpdateUserTypeLoginDate(System.Data.DataTable dtUserTypeLoginDate) {
            return base.Channel.UpdateUserTypeLoginDate(dtUserTypeLoginDate);
        }
        
        public System.Threading.Tasks.Task<SSMessage> UpdateUserTypeLoginDateAsync(System.Data.DataTable dtUserTypeLoginDate) {
            return base.Channel.UpdateUserTypeLoginDateAsync(dtUserTypeLoginDate);
        }
        
        public SSMessage DeleteUserTypeLoginDate(System.Data.DataTable dtUserTypeLoginDate) {
            return base.Channel.DeleteUserTypeLoginDate(dtUserTypeLoginDate);
        }
        
        public System.Threading.Tasks.Task<SSMessage> DeleteUserTypeLoginDateAsync(System.Data.DataTable dtUserTypeLoginDate) {
            return base.Channel.DeleteUserTypeLoginDateAsync(dtUserTypeLoginDate);
        }
        
        public System.Data.DataSet GetAllUserTypeLoginDates() {
            return base.Channel.GetAllUserTypeLoginDates();
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetAllUserTypeLoginDatesAsync() {
            return base.Channel.GetAllUserTypeLoginDatesAsync();
        }
        
        public System.Data.DataTable GetUserTypeLoginDateById(string ID) {
            return base.Channel.GetUserTypeLoginDateById(ID);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> GetUserTypeLoginDateByIdAsync(string ID) {
            return base.Channel.GetUserTypeLoginDateByIdAsync(ID);
        }
        
        public System.Data.DataSet GetUserTypeLoginDatesWithPaging(int PageNo, int NoOfRecord) {
            return base.Channel.GetUserTypeLoginDatesWithPaging(PageNo, NoOfRecord);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetUserTypeLoginDatesWithPagingAsync(int PageNo, int NoOfRecord) {
            return base.Channel.GetUserTypeLoginDatesWithPagingAsync(PageNo, NoOfRecord);
        }
        
        public System.Data.DataSet GetSearchedUserTypeLoginDatesWithPaging(string Expression, int PageNo, int NoOfRecord) {
            return base.Channel.GetSearchedUserTypeLoginDatesWithPaging(Expression, PageNo, NoOfRecord);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetSearchedUserTypeLoginDatesWithPagingAsync(string Expression, int PageNo, int NoOfRecord) {
            return base.Channel.GetSearchedUserTypeLoginDatesWithPagingAsync(Expression, PageNo, NoOfRecord);
        }
        
        public System.Data.DataSet GetSearchedUserTypeLoginDatesNoPaging(string Expression) {
            return base.Channel.GetSearchedUserTypeLoginDatesNoPaging(Expression);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetSearchedUserTypeLoginDatesNoPagingAsync(string Expression) {
            return base.Channel.GetSearchedUserTypeLoginDatesNoPagingAsync(Expression);
        }
        
        public SSMessage AddUserTypeLoginDateAppInst(System.Data.DataTable dtUserTypeLoginDateAppInst) {
            return base.Channel.AddUserTypeLoginDateAppInst(dtUserTypeLoginDateAppInst);
        }
        
        public System.Threading.Tasks.Task<SSMessage> AddUserTypeLoginDateAppInstAsync(System.Data.DataTable dtUserTypeLoginDateAppInst) {
            return base.Channel.AddUserTypeLoginDateAppInstAsync(dtUserTypeLoginDateAppInst);
        }
        
        public SSMessage UpdateUserTypeLoginDateAppInst(System.Data.DataTable dtUserTypeLoginDateAppInst) {
            return base.Channel.UpdateUserTypeLoginDateAppInst(dtUserTypeLoginDateAppInst);
        }
        
        public System.Threading.Tasks.Task<SSMessage> UpdateUserTypeLoginDateAppInstAsync(System.Data.DataTable dtUserTypeLoginDateAppInst) {
            return base.Channel.UpdateUserTypeLoginDateAppInstAsync(dtUserTypeLoginDateAppInst);
        }
        
        public SSMessage DeleteUserTypeLoginDateAppInst(System.Data.DataTable dtUserTypeLoginDateAppInst) {
            return base.Channel.DeleteUserTypeLoginDateAppInst(dtUserTypeLoginDateAppInst);
        }
        
        public System.Threading.Tasks.Task<SSMessage> DeleteUserTypeLoginDateAppInstAsync(System.Data.DataTable dtUserTypeLoginDateAppInst) {
            return base.Channel.DeleteUserTypeLoginDateAppInstAsync(dtUserTypeLoginDateAppInst);
        }
        
        public System.Data.DataSet GetAllUserTypeLoginDateAppInsts() {
            return base.Channel.GetAllUserTypeLoginDateAppInsts();
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetAllUserTypeLoginDateAppInstsAsync() {
            return base.Channel.GetAllUserTypeLoginDateAppInstsAsync();
        }
        
        public System.Data.DataTable GetUserTypeLoginDateAppInstById(string ID) {
            return base.Channel.GetUserTypeLoginDateAppInstById(ID);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> GetUserTypeLoginDateAppInstByIdAsync(string ID) {
            return base.Channel.GetUserTypeLoginDateAppInstByIdAsync(ID);
        }
        
        public System.Data.DataSet GetUserTypeLoginDateAppInstsWithPaging(int PageNo, int NoOfRecord) {
            return base.Channel.GetUserTypeLoginDateAppInstsWithPaging(PageNo, NoOfRecord);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetUserTypeLoginDateAppInstsWithPagingAsync(int PageNo, int NoOfRecord) {
            return base.Channel.GetUserTypeLoginDateAppInstsWithPagingAsync(PageNo, NoOfRecord);
        }
        
        public System.Data.DataSet GetSearchedUserTypeLoginDateAppInstsWithPaging(string Expression, int PageNo, int NoOfRecord) {
            return base.Channel.GetSearchedUserTypeLoginDateAppInstsWithPaging(Expression, PageNo, NoOfRecord);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetSearchedUserTypeLoginDateAppInstsWithPagingAsync(string Expression, int PageNo, int NoOfRecord) {
            return base.Channel.GetSearchedUserTypeLoginDateAppInstsWithPagingAsync(Expression, PageNo, NoOfRecord);
        }
        
        public System.Data.DataSet GetSearchedUserTypeLoginDateAppInstNoPaging(string Expression) {
            return base.Channel.GetSearchedUserTypeLoginDateAppInstNoPaging(Expression);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetSearchedUserTypeLoginDateAppInstNoPagingAsync(string Expression) {
            return base.Channel.GetSearchedUserTypeLoginDateAppInstNoPagingAsync(Expression);
        }
        
        public SSMessage AddUserTypeLoginDayAppInst(System.Data.DataTable dtUserTypeLoginDayAppInst) {
            return base.Channel.AddUserTypeLoginDayAppInst(dtUserTypeLoginDayAppInst);
        }
        
        public System.Threading.Tasks.Task<SSMessage> AddUserTypeLoginDayAppInstAsync(System.Data.DataTable dtUserTypeLoginDayAppInst) {
            return base.Channel.AddUserTypeLoginDayAppInstAsync(dtUserTypeLoginDayAppInst);
        }
        
        public SSMessage UpdateUserTypeLoginDayAppInst(System.Data.DataTable dtUserTypeLoginDayAppInst) {
            return base.Channel.UpdateUserTypeLoginDayAppInst(dtUserTypeLoginDayAppInst);
        }
        
        public System.Threading.Tasks.Task<SSMessage> UpdateUserTypeLoginDayAppInstAsync(System.Data.DataTable dtUserTypeLoginDayAppInst) {
            return base.Channel.UpdateUserTypeLoginDayAppInstAsync(dtUserTypeLoginDayAppInst);
        }
        
        public SSMessage DeleteUserTypeLoginDayAppInst(System.Data.DataTable dtUserTypeLoginDayAppInst) {
            return base.Channel.DeleteUserTypeLoginDayAppInst(dtUserTypeLoginDayAppInst);
        }
        
        public System.Threading.Tasks.Task<SSMessage> DeleteUserTypeLoginDayAppInstAsync(System.Data.DataTable dtUserTypeLoginDayAppInst) {
            return base.Channel.DeleteUserTypeLoginDayAppInstAsync(dtUserTypeLoginDayAppInst);
        }
        
        public System.Data.DataSet GetAllUserTypeLoginDayAppInsts() {
            return base.Channel.GetAllUserTypeLoginDayAppInsts();
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetAllUserTypeLoginDayAppInstsAsync() {
            return base.Channel.GetAllUserTypeLoginDayAppInstsAsync();
        }
        
        public System.Data.DataTable GetUserTypeLoginDayAppInstById(string ID) {
            return base.Channel.GetUserTypeLoginDayAppInstById(ID);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> GetUserTypeLoginDayAppInstByIdAsync(string ID) {
            return base.Channel.GetUserTypeLoginDayAppInstByIdAsync(ID);
        }
    }
}
