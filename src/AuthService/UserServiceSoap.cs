#pragma warning disable 1591

namespace alroRex.AuthService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="AuthService.UserServiceSoap")]
    public interface UserServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserTypeLoginDayAppInstsWithPaging", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetUserTypeLoginDayAppInstsWithPaging(int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserTypeLoginDayAppInstsWithPaging", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetUserTypeLoginDayAppInstsWithPagingAsync(int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSearchedUserTypeLoginDayAppInstWithPaging", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetSearchedUserTypeLoginDayAppInstWithPaging(string Expression, int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSearchedUserTypeLoginDayAppInstWithPaging", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetSearchedUserTypeLoginDayAppInstWithPagingAsync(string Expression, int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSearchedUserTypeLoginDayAppInstNoPaging", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetSearchedUserTypeLoginDayAppInstNoPaging(string Expression);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSearchedUserTypeLoginDayAppInstNoPaging", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetSearchedUserTypeLoginDayAppInstNoPagingAsync(string Expression);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AddUserTypeLoginDays", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        SSMessage AddUserTypeLoginDays(System.Data.DataTable dtUserTypeLoginDays);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AddUserTypeLoginDays", ReplyAction="*")]
        System.Threading.Tasks.Task<SSMessage> AddUserTypeLoginDaysAsync(System.Data.DataTable dtUserTypeLoginDays);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateUserTypeLoginDays", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        SSMessage UpdateUserTypeLoginDays(System.Data.DataTable dtUserTypeLoginDays);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateUserTypeLoginDays", ReplyAction="*")]
        System.Threading.Tasks.Task<SSMessage> UpdateUserTypeLoginDaysAsync(System.Data.DataTable dtUserTypeLoginDays);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DeleteUserTypeLoginDays", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        SSMessage DeleteUserTypeLoginDays(System.Data.DataTable dtUserTypeLoginDays);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DeleteUserTypeLoginDays", ReplyAction="*")]
        System.Threading.Tasks.Task<SSMessage> DeleteUserTypeLoginDaysAsync(System.Data.DataTable dtUserTypeLoginDays);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllUserTypeLoginDays", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetAllUserTypeLoginDays();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllUserTypeLoginDays", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetAllUserTypeLoginDaysAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserTypeLoginDaysById", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataTable GetUserTypeLoginDaysById(string ID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserTypeLoginDaysById", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetUserTypeLoginDaysByIdAsync(string ID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserTypeLoginDayssWithPaging", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetUserTypeLoginDayssWithPaging(int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserTypeLoginDayssWithPaging", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetUserTypeLoginDayssWithPagingAsync(int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSearchedUserTypeLoginDaysNoPaging", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetSearchedUserTypeLoginDaysNoPaging(string SearchExpression);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSearchedUserTypeLoginDaysNoPaging", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetSearchedUserTypeLoginDaysNoPagingAsync(string SearchExpression);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSearchedUserTypeLoginDaysWithPaging", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetSearchedUserTypeLoginDaysWithPaging(string SearchExpression, int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSearchedUserTypeLoginDaysWithPaging", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetSearchedUserTypeLoginDaysWithPagingAsync(string SearchExpression, int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AddUserTypeMenu", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        SSMessage AddUserTypeMenu(System.Data.DataTable dtUserTypeMenu);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AddUserTypeMenu", ReplyAction="*")]
        System.Threading.Tasks.Task<SSMessage> AddUserTypeMenuAsync(System.Data.DataTable dtUserTypeMenu);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateUserTypeMenu", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        SSMessage UpdateUserTypeMenu(System.Data.DataTable dtUserTypeMenu);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateUserTypeMenu", ReplyAction="*")]
        System.Threading.Tasks.Task<SSMessage> UpdateUserTypeMenuAsync(System.Data.DataTable dtUserTypeMenu);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DeleteUserTypeMenu", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        SSMessage DeleteUserTypeMenu(System.Data.DataTable dtUserTypeMenu);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DeleteUserTypeMenu", ReplyAction="*")]
        System.Threading.Tasks.Task<SSMessage> DeleteUserTypeMenuAsync(System.Data.DataTable dtUserTypeMenu);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllUserTypeMenu", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetAllUserTypeMenu();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllUserTypeMenu", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetAllUserTypeMenuAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserTypeMenuById", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataTable GetUserTypeMenuById(string ID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserTypeMenuById", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetUserTypeMenuByIdAsync(string ID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserTypeMenuByParentsId", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetUserTypeMenuByParentsId(string ID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserTypeMenuByParentsId", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetUserTypeMenuByParentsIdAsync(string ID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserTypeMenusWithPaging", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetUserTypeMenusWithPaging(int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserTypeMenusWithPaging", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetUserTypeMenusWithPagingAsync(int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSearchedUserTypeMenusWithPaging", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetSearchedUserTypeMenusWithPaging(string Expression, int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSearchedUserTypeMenusWithPaging", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetSearchedUserTypeMenusWithPagingAsync(string Expression, int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSearchedUserTypeMenusNoPaging", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetSearchedUserTypeMenusNoPaging(string Expression);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSearchedUserTypeMenusNoPaging", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetSearchedUserTypeMenusNoPagingAsync(string Expression);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllUserMenuPrviliges", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetAllUserMenuPrviliges(string Expression);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllUserMenuPrviliges", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetAllUserMenuPrviligesAsync(string Expression);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllUserDialoguePrviliges", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetAllUserDialoguePrviliges(string Expression);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllUserDialoguePrviliges", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetAllUserDialoguePrviligesAsync(string Expression);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSearchUserPrviliges", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetSearchUserPrviliges(string Expression);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSearchUserPrviliges", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetSearchUserPrviligesAsync(string Expression);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AddUserDialogAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        SSMessage AddUserDialogAction(System.Data.DataTable dtUserDialogAction);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AddUserDialogAction", ReplyAction="*")]
        System.Threading.Tasks.Task<SSMessage> AddUserDialogActionAsync(System.Data.DataTable dtUserDialogAction);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateUserDialogAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        SSMessage UpdateUserDialogAction(System.Data.DataTable dtUserDialogAction);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateUserDialogAction", ReplyAction="*")]
        System.Threading.Tasks.Task<SSMessage> UpdateUserDialogActionAsync(System.Data.DataTable dtUserDialogAction);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DeleteUserDialogAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        SSMessage DeleteUserDialogAction(System.Data.DataTable dtUserDialogAction);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DeleteUserDialogAction", ReplyAction="*")]
        System.Threading.Tasks.Task<SSMessage> DeleteUserDialogActionAsync(System.Data.DataTable dtUserDialogAction);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllUserDialogActions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetAllUserDialogActions();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllUserDialogActions", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetAllUserDialogActionsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserDialogActionById", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataTable GetUserDialogActionById(string ID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserDialogActionById", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetUserDialogActionByIdAsync(string ID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserDialogActionsWithPaging", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetUserDialogActionsWithPaging(int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserDialogActionsWithPaging", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetUserDialogActionsWithPagingAsync(int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSearchedUserDialogActionsWithPaging", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetSearchedUserDialogActionsWithPaging(string Expression, int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSearchedUserDialogActionsWithPaging", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetSearchedUserDialogActionsWithPagingAsync(string Expression, int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSearchedUserDialogActionsNoPaging", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetSearchedUserDialogActionsNoPaging(string Expression);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSearchedUserDialogActionsNoPaging", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetSearchedUserDialogActionsNoPagingAsync(string Expression);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AddUserTypePolicy", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        SSMessage AddUserTypePolicy(System.Data.DataTable dtUserTypePolicy);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AddUserTypePolicy", ReplyAction="*")]
        System.Threading.Tasks.Task<SSMessage> AddUserTypePolicyAsync(System.Data.DataTable dtUserTypePolicy);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateUserTypePolicy", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        SSMessage UpdateUserTypePolicy(System.Data.DataTable dtUserTypePolicy);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateUserTypePolicy", ReplyAction="*")]
        System.Threading.Tasks.Task<SSMessage> UpdateUserTypePolicyAsync(System.Data.DataTable dtUserTypePolicy);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DeleteUserTypePolicy", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        SSMessage DeleteUserTypePolicy(System.Data.DataTable dtUserTypePolicy);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DeleteUserTypePolicy", ReplyAction="*")]
        System.Threading.Tasks.Task<SSMessage> DeleteUserTypePolicyAsync(System.Data.DataTable dtUserTypePolicy);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllUserTypePolicy", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetAllUserTypePolicy();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllUserTypePolicy", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetAllUserTypePolicyAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserTypePolicyById", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataTable GetUserTypePolicyById(string ID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserTypePolicyById", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetUserTypePolicyByIdAsync(string ID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserTypePolicysWithPaging", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetUserTypePolicysWithPaging(int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserTypePolicysWithPaging", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetUserTypePolicysWithPagingAsync(int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetErrorLogWithPaging", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetErrorLogWithPaging(int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetErrorLogWithPaging", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetErrorLogWithPagingAsync(int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetErrorLog", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetErrorLog(string Expression);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetErrorLog", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetErrorLogAsync(string Expression);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSearchedErrorLogWithPaging", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetSearchedErrorLogWithPaging(string Expression, int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSearchedErrorLogWithPaging", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetSearchedErrorLogWithPagingAsync(string Expression, int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllErrorLog", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetAllErrorLog();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllErrorLog", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetAllErrorLogAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllEmailLogWithPaging", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetAllEmailLogWithPaging(int PageNo, int NoOfRecords);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllEmailLogWithPaging", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetAllEmailLogWithPagingAsync(int PageNo, int NoOfRecords);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllEmailLogSearchAndPaging", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetAllEmailLogSearchAndPaging(int PageNo, int NoOfRecords, string subject, string email, string body);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllEmailLogSearchAndPaging", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetAllEmailLogSearchAndPagingAsync(int PageNo, int NoOfRecords, string subject, string email, string body);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RemoveAllErrorLog", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        bool RemoveAllErrorLog();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RemoveAllErrorLog", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> RemoveAllErrorLogAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RemoveErrorLog", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        bool RemoveErrorLog(string expression);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RemoveErrorLog", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> RemoveErrorLogAsync(string expression);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AddEmailLog", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        SSMessage AddEmailLog(System.Data.DataSet dsUsers);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AddEmailLog", ReplyAction="*")]
        System.Threading.Tasks.Task<SSMessage> AddEmailLogAsync(System.Data.DataSet dsUsers);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateEmailLog", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        SSMessage UpdateEmailLog(System.Data.DataSet dsUsers);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateEmailLog", ReplyAction="*")]
        System.Threading.Tasks.Task<SSMessage> UpdateEmailLogAsync(System.Data.DataSet dsUsers);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DeleteEmailLog", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        SSMessage DeleteEmailLog(System.Data.DataSet dsUsers);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DeleteEmailLog", ReplyAction="*")]
        System.Threading.Tasks.Task<SSMessage> DeleteEmailLogAsync(System.Data.DataSet dsUsers);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DeleteByID", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        bool DeleteByID(int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DeleteByID", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> DeleteByIDAsync(int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllEmailLog", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetAllEmailLog();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllEmailLog", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetAllEmailLogAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetEmailLogByParentId", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataTable GetEmailLogByParentId(int Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetEmailLogByParentId", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetEmailLogByParentIdAsync(int Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetEmailLogSearch", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetEmailLogSearch(string subject, string email, string body);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetEmailLogSearch", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetEmailLogSearchAsync(string subject, string email, string body);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserLogWithPaging", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetUserLogWithPaging(int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserLogWithPaging", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetUserLogWithPagingAsync(int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSearchedUserLogWithPaging", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetSearchedUserLogWithPaging(string Expression, int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSearchedUserLogWithPaging", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetSearchedUserLogWithPagingAsync(string Expression, int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserLog", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetUserLog(string expression);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserLog", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetUserLogAsync(string expression);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllUserLog", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetAllUserLog();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllUserLog", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetAllUserLogAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RemoveAllUserLog", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        bool RemoveAllUserLog();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RemoveAllUserLog", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> RemoveAllUserLogAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RemoveUserLog", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        bool RemoveUserLog(string expression);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RemoveUserLog", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> RemoveUserLogAsync(string expression);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SignOutForceFully", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        bool SignOutForceFully(string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SignOutForceFully", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> SignOutForceFullyAsync(string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAuditLogWithPaging", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetAuditLogWithPaging(int pageNo, int noOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAuditLogWithPaging", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetAuditLogWithPagingAsync(int pageNo, int noOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAuditLog", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetAuditLog(string expression);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAuditLog", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetAuditLogAsync(string expression);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllAuditLog", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetAllAuditLog();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllAuditLog", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetAllAuditLogAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSearchAuditLogWithPaging", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetSearchAuditLogWithPaging(string expression, int pageNo, int noOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSearchAuditLogWithPaging", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetSearchAuditLogWithPagingAsync(string expression, int pageNo, int noOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllAuditLogWithDetail", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetAllAuditLogWithDetail();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllAuditLogWithDetail", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetAllAuditLogWithDetailAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllAuditLogDetailWithPaging", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetAllAuditLogDetailWithPaging(int pageNo, int noOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllAuditLogDetailWithPaging", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetAllAuditLogDetailWithPagingAsync(int pageNo, int noOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSearchAuditLogDetailWithPaging", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetSearchAuditLogDetailWithPaging(string expression, int pageNo, int noOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSearchAuditLogDetailWithPaging", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetSearchAuditLogDetailWithPagingAsync(string expression, int pageNo, int noOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RemoveAuditLog", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        bool RemoveAuditLog(string expression);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RemoveAuditLog", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> RemoveAuditLogAsync(string expression);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllActiveDirectoryUsers", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetAllActiveDirectoryUsers(string domainName, string userId, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllActiveDirectoryUsers", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetAllActiveDirectoryUsersAsync(string domainName, string userId, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AuthenticateFromActiveDirectory", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        bool AuthenticateFromActiveDirectory(string domain, string userId, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AuthenticateFromActiveDirectory", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> AuthenticateFromActiveDirectoryAsync(string domain, string userId, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetLoginUserFromActiveDirectory", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        string GetLoginUserFromActiveDirectory(string domainName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetLoginUserFromActiveDirectory", ReplyAction="*")]
        System.Threading.Tasks.Task<string> GetLoginUserFromActiveDirectoryAsync(string domainName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ChangePassword", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        string ChangePassword(string UserId, string pNewPassword, string pOldPass);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ChangePassword", ReplyAction="*")]
        System.Threading.Tasks.Task<string> ChangePasswordAsync(string UserId, string pNewPassword, string pOldPass);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ChangePasswordWithCompanyId", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        string ChangePasswordWithCompanyId(int companyId, string UserId, string pNewPassword, string pOldPass);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ChangePasswordWithCompanyId", ReplyAction="*")]
        System.Threading.Tasks.Task<string> ChangePasswordWithCompanyIdAsync(int companyId, string UserId, string pNewPassword, string pOldPass);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetPolicyDescription", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        string GetPolicyDescription();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetPolicyDescription", ReplyAction="*")]
        System.Threading.Tasks.Task<string> GetPolicyDescriptionAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetCompanyPasswordPolicy", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        string GetCompanyPasswordPolicy(int companyId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetCompanyPasswordPolicy", ReplyAction="*")]
        System.Threading.Tasks.Task<string> GetCompanyPasswordPolicyAsync(int companyId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AddApplicationLicense", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        SSMessage AddApplicationLicense(System.Data.DataTable dtAppLic);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AddApplicationLicense", ReplyAction="*")]
        System.Threading.Tasks.Task<SSMessage> AddApplicationLicenseAsync(System.Data.DataTable dtAppLic);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllEntLicData", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetAllEntLicData();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllEntLicData", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetAllEntLicDataAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AddCompanyUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        SSMessage AddCompanyUser(System.Data.DataTable dtCompanyUser);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AddCompanyUser", ReplyAction="*")]
        System.Threading.Tasks.Task<SSMessage> AddCompanyUserAsync(System.Data.DataTable dtCompanyUser);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateCompanyUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        SSMessage UpdateCompanyUser(System.Data.DataTable dtCompanyUser);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateCompanyUser", ReplyAction="*")]
        System.Threading.Tasks.Task<SSMessage> UpdateCompanyUserAsync(System.Data.DataTable dtCompanyUser);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DeleteCompanyUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        SSMessage DeleteCompanyUser(System.Data.DataTable dtCompanyUser);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DeleteCompanyUser", ReplyAction="*")]
        System.Threading.Tasks.Task<SSMessage> DeleteCompanyUserAsync(System.Data.DataTable dtCompanyUser);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllCompanyUsers", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetAllCompanyUsers();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllCompanyUsers", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetAllCompanyUsersAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetCompanyUserById", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataTable GetCompanyUserById(string ID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetCompanyUserById", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetCompanyUserByIdAsync(string ID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetCompanyByUserTypeId", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetCompanyByUserTypeId(string UserTypeID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetCompanyByUserTypeId", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetCompanyByUserTypeIdAsync(string UserTypeID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetCompanyUsersWithPaging", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetCompanyUsersWithPaging(int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetCompanyUsersWithPaging", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetCompanyUsersWithPagingAsync(int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSearchedCompanyUsersNoPaging", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetSearchedCompanyUsersNoPaging(string SearchExpression);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSearchedCompanyUsersNoPaging", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetSearchedCompanyUsersNoPagingAsync(string SearchExpression);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSearchedCompanyUsersWithPaging", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetSearchedCompanyUsersWithPaging(string SearchExpression, int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSearchedCompanyUsersWithPaging", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetSearchedCompanyUsersWithPagingAsync(string SearchExpression, int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AddGroup", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        SSMessage AddGroup(System.Data.DataSet dsGroup);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AddGroup", ReplyAction="*")]
        System.Threading.Tasks.Task<SSMessage> AddGroupAsync(System.Data.DataSet dsGroup);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateGroup", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        SSMessage UpdateGroup(System.Data.DataSet dsGroup);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateGroup", ReplyAction="*")]
        System.Threading.Tasks.Task<SSMessage> UpdateGroupAsync(System.Data.DataSet dsGroup);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DeleteGroup", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        SSMessage DeleteGroup(System.Data.DataSet dsGroup);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DeleteGroup", ReplyAction="*")]
        System.Threading.Tasks.Task<SSMessage> DeleteGroupAsync(System.Data.DataSet dsGroup);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllGroups", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetAllGroups();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllGroups", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetAllGroupsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSingleGroup", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        GetSingleGroup1 GetGroupById(GetSingleGroup request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSingleGroup", ReplyAction="*")]
        System.Threading.Tasks.Task<GetSingleGroup1> GetGroupByIdAsync(GetSingleGroup request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllCompanyGroups", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetAllCompanyGroups(int CompanyID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllCompanyGroups", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetAllCompanyGroupsAsync(int CompanyID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetGroupsByCompanyWithPaging", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetGroupsByCompanyWithPaging(int CompanyID, int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetGroupsByCompanyWithPaging", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetGroupsByCompanyWithPagingAsync(int CompanyID, int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetGroupsWithPaging", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetGroupsWithPaging(int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetGroupsWithPaging", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetGroupsWithPagingAsync(int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetGroupWithParent", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetGroupWithParent(string Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetGroupWithParent", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetGroupWithParentAsync(string Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetGroupByID", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        GetGroupByIDResponse GetGroupByID1(GetGroupByIDRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetGroupByID", ReplyAction="*")]
        System.Threading.Tasks.Task<GetGroupByIDResponse> GetGroupByID1Async(GetGroupByIDRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetGroupByType", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetGroupByType(string Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetGroupByType", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetGroupByTypeAsync(string Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSearchGroupWithNoPaging", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetSearchGroupWithNoPaging(string expression);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSearchGroupWithNoPaging", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetSearchGroupWithNoPagingAsync(string expression);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AddSystemRole", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        SSMessage AddSystemRole(System.Data.DataTable dtSystemRole);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AddSystemRole", ReplyAction="*")]
        System.Threading.Tasks.Task<SSMessage> AddSystemRoleAsync(System.Data.DataTable dtSystemRole);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateSystemRole", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        SSMessage UpdateSystemRole(System.Data.DataTable dtSystemRole);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateSystemRole", ReplyAction="*")]
        System.Threading.Tasks.Task<SSMessage> UpdateSystemRoleAsync(System.Data.DataTable dtSystemRole);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DeleteSystemRole", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        SSMessage DeleteSystemRole(System.Data.DataTable dtSystemRole);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DeleteSystemRole", ReplyAction="*")]
        System.Threading.Tasks.Task<SSMessage> DeleteSystemRoleAsync(System.Data.DataTable dtSystemRole);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllSystemRoles", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetAllSystemRoles();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllSystemRoles", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetAllSystemRolesAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSystemRoleById", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataTable GetSystemRoleById(string ID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSystemRoleById", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetSystemRoleByIdAsync(string ID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSystemRolesWithPaging", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetSystemRolesWithPaging(int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSystemRolesWithPaging", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetSystemRolesWithPagingAsync(int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AddUsers", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        SSMessage AddUsers(System.Data.DataSet dsUsers);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AddUsers", ReplyAction="*")]
        System.Threading.Tasks.Task<SSMessage> AddUsersAsync(System.Data.DataSet dsUsers);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AddNewUsers", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        SSMessage AddNewUsers(System.Data.DataSet dsUsers);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AddNewUsers", ReplyAction="*")]
        System.Threading.Tasks.Task<SSMessage> AddNewUsersAsync(System.Data.DataSet dsUsers);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateUsers", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        SSMessage UpdateUsers(System.Data.DataSet dsUsers);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateUsers", ReplyAction="*")]
        System.Threading.Tasks.Task<SSMessage> UpdateUsersAsync(System.Data.DataSet dsUsers);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateNewUsers", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        SSMessage UpdateNewUsers(System.Data.DataSet dsUsers);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateNewUsers", ReplyAction="*")]
        System.Threading.Tasks.Task<SSMessage> UpdateNewUsersAsync(System.Data.DataSet dsUsers);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateOnlineUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        SSMessage UpdateOnlineUser(System.Data.DataSet dsUsers);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateOnlineUser", ReplyAction="*")]
        System.Threading.Tasks.Task<SSMessage> UpdateOnlineUserAsync(System.Data.DataSet dsUsers);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateNewUsersForUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        SSMessage UpdateNewUsersForUser(System.Data.DataSet dsUsers);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateNewUsersForUser", ReplyAction="*")]
        System.Threading.Tasks.Task<SSMessage> UpdateNewUsersForUserAsync(System.Data.DataSet dsUsers);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateNewUsersForUserCredential", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        SSMessage UpdateNewUsersForUserCredential(System.Data.DataSet dsUsers);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateNewUsersForUserCredential", ReplyAction="*")]
        System.Threading.Tasks.Task<SSMessage> UpdateNewUsersForUserCredentialAsync(System.Data.DataSet dsUsers);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdatePassword", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        SSMessage UpdatePassword(System.Data.DataSet dsUser);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdatePassword", ReplyAction="*")]
        System.Threading.Tasks.Task<SSMessage> UpdatePasswordAsync(System.Data.DataSet dsUser);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SetActiveUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        bool SetActiveUser(string UserID, bool UMA_DEFAULT);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SetActiveUser", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> SetActiveUserAsync(string UserID, bool UMA_DEFAULT);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ResetPassword", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        SSMessage ResetPassword(System.Data.DataSet dsUser);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ResetPassword", ReplyAction="*")]
        System.Threading.Tasks.Task<SSMessage> ResetPasswordAsync(System.Data.DataSet dsUser);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DeleteUsers", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        SSMessage DeleteUsers(System.Data.DataSet dsUsers);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DeleteUsers", ReplyAction="*")]
        System.Threading.Tasks.Task<SSMessage> DeleteUsersAsync(System.Data.DataSet dsUsers);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DeleteNewUsers", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        SSMessage DeleteNewUsers(System.Data.DataSet dsUsers);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DeleteNewUsers", ReplyAction="*")]
        System.Threading.Tasks.Task<SSMessage> DeleteNewUsersAsync(System.Data.DataSet dsUsers);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AddUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        string AddUser(string fullName, string loginId, string email, string password, int companyId, int userTypeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AddUser", ReplyAction="*")]
        System.Threading.Tasks.Task<string> AddUserAsync(string fullName, string loginId, string email, string password, int companyId, int userTypeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ActivateUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        string ActivateUser(string userName, int companyId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ActivateUser", ReplyAction="*")]
        System.Threading.Tasks.Task<string> ActivateUserAsync(string userName, int companyId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ActivateUsers", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        string ActivateUsers(System.Data.DataSet dsUsers);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ActivateUsers", ReplyAction="*")]
        System.Threading.Tasks.Task<string> ActivateUsersAsync(System.Data.DataSet dsUsers);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetUser(string expression);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUser", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetUserAsync(string expression);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllUsers", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetAllUsers();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllUsers", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetAllUsersAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserById", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataTable GetUserById(string ID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserById", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetUserByIdAsync(string ID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserByUserId", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetUserByUserId(string userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserByUserId", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetUserByUserIdAsync(string userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUsersWithPaging", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetUsersWithPaging(int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUsersWithPaging", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetUsersWithPagingAsync(int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUsersWithPagingbyUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetUsersWithPagingbyUser(int PageNo, int NoOfRecord, string grpid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUsersWithPagingbyUser", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetUsersWithPagingbyUserAsync(int PageNo, int NoOfRecord, string grpid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSearchedUsersWithPaging", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetSearchedUsersWithPaging(string SearchExpression, int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSearchedUsersWithPaging", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetSearchedUsersWithPagingAsync(string SearchExpression, int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSearchedUsersnNoPaging", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetSearchedUsersnNoPaging(string SearchExpression);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSearchedUsersnNoPaging", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetSearchedUsersnNoPagingAsync(string SearchExpression);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUsersByCompanyWithPaging", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetUsersByCompanyWithPaging(string SearchExpression, int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUsersByCompanyWithPaging", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetUsersByCompanyWithPagingAsync(string SearchExpression, int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUsersByCompanyWithNoPaging", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetUsersByCompanyWithNoPaging(string SearchExpression);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUsersByCompanyWithNoPaging", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetUsersByCompanyWithNoPagingAsync(string SearchExpression);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserWithParent", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetUserWithParent(string Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserWithParent", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetUserWithParentAsync(string Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllLoginUsersWithPageing", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetAllLoginUsersWithPageing(int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllLoginUsersWithPageing", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetAllLoginUsersWithPageingAsync(int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserProfile", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetUserProfile(string Expresssion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserProfile", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetUserProfileAsync(string Expresssion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserByType", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetUserByType(string Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserByType", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetUserByTypeAsync(string Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllDepartments", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataTable GetAllDepartments(int CompanyId, string Prefix);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllDepartments", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetAllDepartmentsAsync(int CompanyId, string Prefix);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllDesignations", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataTable GetAllDesignations(int CompanyId, string Prefix);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllDesignations", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetAllDesignationsAsync(int CompanyId, string Prefix);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ForgetPassword", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        void ForgetPassword(string UserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ForgetPassword", ReplyAction="*")]
        System.Threading.Tasks.Task ForgetPasswordAsync(string UserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAndSendPassword", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        void GetAndSendPassword(int CompanyId, string ApplicationCode, string UserId, string EmailId, int TimeOffSet);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAndSendPassword", ReplyAction="*")]
        System.Threading.Tasks.Task GetAndSendPasswordAsync(int CompanyId, string ApplicationCode, string UserId, string EmailId, int TimeOffSet);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AddUserGroup", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        SSMessage AddUserGroup(System.Data.DataTable dtUserGroup);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AddUserGroup", ReplyAction="*")]
        System.Threading.Tasks.Task<SSMessage> AddUserGroupAsync(System.Data.DataTable dtUserGroup);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateUserOnline", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        SSMessage UpdateUserOnline(System.Data.DataTable dtUserGroup);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateUserOnline", ReplyAction="*")]
        System.Threading.Tasks.Task<SSMessage> UpdateUserOnlineAsync(System.Data.DataTable dtUserGroup);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateUserGroup", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        SSMessage UpdateUserGroup(System.Data.DataTable dtUserGroup);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateUserGroup", ReplyAction="*")]
        System.Threading.Tasks.Task<SSMessage> UpdateUserGroupAsync(System.Data.DataTable dtUserGroup);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DeleteUserGroup", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        SSMessage DeleteUserGroup(System.Data.DataTable dtUserGroup);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DeleteUserGroup", ReplyAction="*")]
        System.Threading.Tasks.Task<SSMessage> DeleteUserGroupAsync(System.Data.DataTable dtUserGroup);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllUserGroups", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetAllUserGroups();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllUserGroups", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetAllUserGroupsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserGroupsById", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataTable GetUserGroupsById(string ID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserGroupsById", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetUserGroupsByIdAsync(string ID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserGroupsWithPaging", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetUserGroupsWithPaging(int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserGroupsWithPaging", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetUserGroupsWithPagingAsync(int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserGroupsByParentId", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetUserGroupsByParentId(string Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserGroupsByParentId", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetUserGroupsByParentIdAsync(string Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserGroups", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetUserGroups(string Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserGroups", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetUserGroupsAsync(string Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetGroupUsers", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetGroupUsers(string Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetGroupUsers", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetGroupUsersAsync(string Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSelectedGroupUsers", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetSelectedGroupUsers(string USERID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSelectedGroupUsers", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetSelectedGroupUsersAsync(string USERID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSearchUserGroupsWithPaging", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetSearchUserGroupsWithPaging(string Expression, int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSearchUserGroupsWithPaging", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetSearchUserGroupsWithPagingAsync(string Expression, int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSearchUserGroupsWithNoPaging", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetSearchUserGroupsWithNoPaging(string Expression);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSearchUserGroupsWithNoPaging", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetSearchUserGroupsWithNoPagingAsync(string Expression);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserGroupsCountByUserId", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        int GetUserGroupsCountByUserId(string userID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserGroupsCountByUserId", ReplyAction="*")]
        System.Threading.Tasks.Task<int> GetUserGroupsCountByUserIdAsync(string userID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AddUserType", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        SSMessage AddUserType(System.Data.DataTable dtUserType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AddUserType", ReplyAction="*")]
        System.Threading.Tasks.Task<SSMessage> AddUserTypeAsync(System.Data.DataTable dtUserType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateUserType", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        SSMessage UpdateUserType(System.Data.DataTable dtUserType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateUserType", ReplyAction="*")]
        System.Threading.Tasks.Task<SSMessage> UpdateUserTypeAsync(System.Data.DataTable dtUserType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DeleteUserType", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        SSMessage DeleteUserType(System.Data.DataTable dtUserType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DeleteUserType", ReplyAction="*")]
        System.Threading.Tasks.Task<SSMessage> DeleteUserTypeAsync(System.Data.DataTable dtUserType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllUserTypes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetAllUserTypes();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllUserTypes", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetAllUserTypesAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserTypeById", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataTable GetUserTypeById(string ID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserTypeById", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetUserTypeByIdAsync(string ID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserTypeWithPaging", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetUserTypeWithPaging(int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserTypeWithPaging", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetUserTypeWithPagingAsync(int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSearchedUserTypeWithPaging", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetSearchedUserTypeWithPaging(string SearchExpression, int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSearchedUserTypeWithPaging", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetSearchedUserTypeWithPagingAsync(string SearchExpression, int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSearchedUserTypeNoPaging", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetSearchedUserTypeNoPaging(string SearchExpression);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSearchedUserTypeNoPaging", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetSearchedUserTypeNoPagingAsync(string SearchExpression);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Authenticate", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        object[] Authenticate(string appCode, string userName, string password, string ipAddress, string macAddress, string clientName, int timeoffSet);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Authenticate", ReplyAction="*")]
        System.Threading.Tasks.Task<object[]> AuthenticateAsync(string appCode, string userName, string password, string ipAddress, string macAddress, string clientName, int timeoffSet);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AuthenticateUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        object[] AuthenticateUser(string appCode, string userName, string password, string ipAddress, string macAddress, string clientName, int timeoffSet);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AuthenticateUser", ReplyAction="*")]
        System.Threading.Tasks.Task<object[]> AuthenticateUserAsync(string appCode, string userName, string password, string ipAddress, string macAddress, string clientName, int timeoffSet);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AuthenticateByPattern", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        object[] AuthenticateByPattern(string appCode, string userName, int[] pIndices, char[] password, string ipAddress, string macAddress, string clientName, int timeoffSet);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AuthenticateByPattern", ReplyAction="*")]
        System.Threading.Tasks.Task<object[]> AuthenticateByPatternAsync(string appCode, string userName, int[] pIndices, char[] password, string ipAddress, string macAddress, string clientName, int timeoffSet);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAuthorizedMenus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetAuthorizedMenus(string appCode, string token, string ipAddress, string macAddress, int timeoffSet);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAuthorizedMenus", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetAuthorizedMenusAsync(string appCode, string token, string ipAddress, string macAddress, int timeoffSet);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IsAuthorizedMenu", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet IsAuthorizedMenu(string appCode, int mnuId, string token, string ipAddress, string macAddress, int timeoffSet);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IsAuthorizedMenu", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> IsAuthorizedMenuAsync(string appCode, int mnuId, string token, string ipAddress, string macAddress, int timeoffSet);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IsAuthorizedAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet IsAuthorizedAction(string appCode, string token, string dlgActionId, string ipAddress, string macAddress, int timeoffSet);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IsAuthorizedAction", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> IsAuthorizedActionAsync(string appCode, string token, string dlgActionId, string ipAddress, string macAddress, int timeoffSet);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IsAuthorizeAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet IsAuthorizeAction(string appCode, string token, string dlgActionId, string ipAddress, string macAddress, int timeoffSet, System.Data.DataSet dsData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IsAuthorizeAction", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> IsAuthorizeActionAsync(string appCode, string token, string dlgActionId, string ipAddress, string macAddress, int timeoffSet, System.Data.DataSet dsData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetMailByUserId", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        string GetMailByUserId(string userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetMailByUserId", ReplyAction="*")]
        System.Threading.Tasks.Task<string> GetMailByUserIdAsync(string userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SignOut", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        bool SignOut(string token, string ipAddress, string macAddress, string sysName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SignOut", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> SignOutAsync(string token, string ipAddress, string macAddress, string sysName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SignOutUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        bool SignOutUser(int companyId, string userId, string ipAddress, string macAddress, string sysName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SignOutUser", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> SignOutUserAsync(int companyId, string userId, string ipAddress, string macAddress, string sysName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SignOutAll", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        bool SignOutAll(string apiCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SignOutAll", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> SignOutAllAsync(string apiCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAuthorizeDialogueActions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetAuthorizeDialogueActions(string appCode, string token, string dlgActionId, string ipAddress, int timeoffSet);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAuthorizeDialogueActions", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetAuthorizeDialogueActionsAsync(string appCode, string token, string dlgActionId, string ipAddress, int timeoffSet);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAuthorizedMenusByMenuCode", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetAuthorizedMenusByMenuCode(string appCode, string token, string menuCode, string ipAddress, int timeoffSet);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAuthorizedMenusByMenuCode", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetAuthorizedMenusByMenuCodeAsync(string appCode, string token, string menuCode, string ipAddress, int timeoffSet);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AddUserDenyAccess", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        SSMessage AddUserDenyAccess(System.Data.DataTable dtUserADenyAccess);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AddUserDenyAccess", ReplyAction="*")]
        System.Threading.Tasks.Task<SSMessage> AddUserDenyAccessAsync(System.Data.DataTable dtUserADenyAccess);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DeleteUserDenyAccess", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        SSMessage DeleteUserDenyAccess(System.Data.DataTable dtUserADenyAccess);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DeleteUserDenyAccess", ReplyAction="*")]
        System.Threading.Tasks.Task<SSMessage> DeleteUserDenyAccessAsync(System.Data.DataTable dtUserADenyAccess);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DeleteDenyAcessByUserAndSelectedNode", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        bool DeleteDenyAcessByUserAndSelectedNode(string UserID, int CompanyID, int ApplicationInstanceID, string CurrentSelectedNodeValue);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DeleteDenyAcessByUserAndSelectedNode", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> DeleteDenyAcessByUserAndSelectedNodeAsync(string UserID, int CompanyID, int ApplicationInstanceID, string CurrentSelectedNodeValue);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserDenyActionByExpression", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetUserDenyActionByExpression(string expression);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserDenyActionByExpression", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetUserDenyActionByExpressionAsync(string expression);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AddUserTypeApplicationInstance", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        SSMessage AddUserTypeApplicationInstance(System.Data.DataTable dtUserTypeApplicationInstance);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AddUserTypeApplicationInstance", ReplyAction="*")]
        System.Threading.Tasks.Task<SSMessage> AddUserTypeApplicationInstanceAsync(System.Data.DataTable dtUserTypeApplicationInstance);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateUserTypeApplicationInstance", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        SSMessage UpdateUserTypeApplicationInstance(System.Data.DataTable dtUserTypeApplicationInstance);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateUserTypeApplicationInstance", ReplyAction="*")]
        System.Threading.Tasks.Task<SSMessage> UpdateUserTypeApplicationInstanceAsync(System.Data.DataTable dtUserTypeApplicationInstance);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DeleteUserTypeApplicationInstance", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        SSMessage DeleteUserTypeApplicationInstance(System.Data.DataTable dtUserTypeApplicationInstance);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DeleteUserTypeApplicationInstance", ReplyAction="*")]
        System.Threading.Tasks.Task<SSMessage> DeleteUserTypeApplicationInstanceAsync(System.Data.DataTable dtUserTypeApplicationInstance);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllUserTypeApplicationInstances", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetAllUserTypeApplicationInstances();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllUserTypeApplicationInstances", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetAllUserTypeApplicationInstancesAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserTypeApplicationInstanceById", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataTable GetUserTypeApplicationInstanceById(string ID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserTypeApplicationInstanceById", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetUserTypeApplicationInstanceByIdAsync(string ID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserTypeApplicationInstancesWithPaging", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetUserTypeApplicationInstancesWithPaging(int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserTypeApplicationInstancesWithPaging", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetUserTypeApplicationInstancesWithPagingAsync(int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSearchedUserTypeApplicationInstancesWithPaging", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetSearchedUserTypeApplicationInstancesWithPaging(string Expression, int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSearchedUserTypeApplicationInstancesWithPaging", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetSearchedUserTypeApplicationInstancesWithPagingAsync(string Expression, int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSearchedUserTypeApplicationInstancesNoPaging", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetSearchedUserTypeApplicationInstancesNoPaging(string Expression);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSearchedUserTypeApplicationInstancesNoPaging", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetSearchedUserTypeApplicationInstancesNoPagingAsync(string Expression);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AddUserTypeLoginDate", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        SSMessage AddUserTypeLoginDate(System.Data.DataTable dtUserTypeLoginDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AddUserTypeLoginDate", ReplyAction="*")]
        System.Threading.Tasks.Task<SSMessage> AddUserTypeLoginDateAsync(System.Data.DataTable dtUserTypeLoginDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateUserTypeLoginDate", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        SSMessage UpdateUserTypeLoginDate(System.Data.DataTable dtUserTypeLoginDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateUserTypeLoginDate", ReplyAction="*")]
        System.Threading.Tasks.Task<SSMessage> UpdateUserTypeLoginDateAsync(System.Data.DataTable dtUserTypeLoginDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DeleteUserTypeLoginDate", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        SSMessage DeleteUserTypeLoginDate(System.Data.DataTable dtUserTypeLoginDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DeleteUserTypeLoginDate", ReplyAction="*")]
        System.Threading.Tasks.Task<SSMessage> DeleteUserTypeLoginDateAsync(System.Data.DataTable dtUserTypeLoginDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllUserTypeLoginDates", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetAllUserTypeLoginDates();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllUserTypeLoginDates", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetAllUserTypeLoginDatesAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserTypeLoginDateById", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataTable GetUserTypeLoginDateById(string ID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserTypeLoginDateById", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetUserTypeLoginDateByIdAsync(string ID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserTypeLoginDatesWithPaging", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetUserTypeLoginDatesWithPaging(int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserTypeLoginDatesWithPaging", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetUserTypeLoginDatesWithPagingAsync(int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSearchedUserTypeLoginDatesWithPaging", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetSearchedUserTypeLoginDatesWithPaging(string Expression, int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSearchedUserTypeLoginDatesWithPaging", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetSearchedUserTypeLoginDatesWithPagingAsync(string Expression, int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSearchedUserTypeLoginDatesNoPaging", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetSearchedUserTypeLoginDatesNoPaging(string Expression);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSearchedUserTypeLoginDatesNoPaging", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetSearchedUserTypeLoginDatesNoPagingAsync(string Expression);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AddUserTypeLoginDateAppInst", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        SSMessage AddUserTypeLoginDateAppInst(System.Data.DataTable dtUserTypeLoginDateAppInst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AddUserTypeLoginDateAppInst", ReplyAction="*")]
        System.Threading.Tasks.Task<SSMessage> AddUserTypeLoginDateAppInstAsync(System.Data.DataTable dtUserTypeLoginDateAppInst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateUserTypeLoginDateAppInst", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        SSMessage UpdateUserTypeLoginDateAppInst(System.Data.DataTable dtUserTypeLoginDateAppInst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateUserTypeLoginDateAppInst", ReplyAction="*")]
        System.Threading.Tasks.Task<SSMessage> UpdateUserTypeLoginDateAppInstAsync(System.Data.DataTable dtUserTypeLoginDateAppInst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DeleteUserTypeLoginDateAppInst", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        SSMessage DeleteUserTypeLoginDateAppInst(System.Data.DataTable dtUserTypeLoginDateAppInst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DeleteUserTypeLoginDateAppInst", ReplyAction="*")]
        System.Threading.Tasks.Task<SSMessage> DeleteUserTypeLoginDateAppInstAsync(System.Data.DataTable dtUserTypeLoginDateAppInst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllUserTypeLoginDateAppInsts", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetAllUserTypeLoginDateAppInsts();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllUserTypeLoginDateAppInsts", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetAllUserTypeLoginDateAppInstsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserTypeLoginDateAppInstById", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataTable GetUserTypeLoginDateAppInstById(string ID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserTypeLoginDateAppInstById", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetUserTypeLoginDateAppInstByIdAsync(string ID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserTypeLoginDateAppInstsWithPaging", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetUserTypeLoginDateAppInstsWithPaging(int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserTypeLoginDateAppInstsWithPaging", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetUserTypeLoginDateAppInstsWithPagingAsync(int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSearchedUserTypeLoginDateAppInstsWithPaging", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetSearchedUserTypeLoginDateAppInstsWithPaging(string Expression, int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSearchedUserTypeLoginDateAppInstsWithPaging", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetSearchedUserTypeLoginDateAppInstsWithPagingAsync(string Expression, int PageNo, int NoOfRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSearchedUserTypeLoginDateAppInstNoPaging", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetSearchedUserTypeLoginDateAppInstNoPaging(string Expression);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSearchedUserTypeLoginDateAppInstNoPaging", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetSearchedUserTypeLoginDateAppInstNoPagingAsync(string Expression);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AddUserTypeLoginDayAppInst", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        SSMessage AddUserTypeLoginDayAppInst(System.Data.DataTable dtUserTypeLoginDayAppInst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AddUserTypeLoginDayAppInst", ReplyAction="*")]
        System.Threading.Tasks.Task<SSMessage> AddUserTypeLoginDayAppInstAsync(System.Data.DataTable dtUserTypeLoginDayAppInst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateUserTypeLoginDayAppInst", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        SSMessage UpdateUserTypeLoginDayAppInst(System.Data.DataTable dtUserTypeLoginDayAppInst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateUserTypeLoginDayAppInst", ReplyAction="*")]
        System.Threading.Tasks.Task<SSMessage> UpdateUserTypeLoginDayAppInstAsync(System.Data.DataTable dtUserTypeLoginDayAppInst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DeleteUserTypeLoginDayAppInst", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        SSMessage DeleteUserTypeLoginDayAppInst(System.Data.DataTable dtUserTypeLoginDayAppInst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DeleteUserTypeLoginDayAppInst", ReplyAction="*")]
        System.Threading.Tasks.Task<SSMessage> DeleteUserTypeLoginDayAppInstAsync(System.Data.DataTable dtUserTypeLoginDayAppInst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllUserTypeLoginDayAppInsts", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataSet GetAllUserTypeLoginDayAppInsts();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllUserTypeLoginDayAppInsts", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetAllUserTypeLoginDayAppInstsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserTypeLoginDayAppInstById", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataTable GetUserTypeLoginDayAppInstById(string ID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserTypeLoginDayAppInstById", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetUserTypeLoginDayAppInstByIdAsync(string ID);
    }
}

#pragma warning restore 1591
