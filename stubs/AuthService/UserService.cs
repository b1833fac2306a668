// Stands in for the sign-in service: a plain SOAP 1.1 web service (document/literal, namespace
// http://tempuri.org/) answering the calls the application makes, from the users and menus of
// App_Data through UserStore.
using System;
using System.Data;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace AuthService
{
    /// <summary>
    /// Signs users in and out, changes passwords and tells which menus and dialogue actions a
    /// signed-in user may use.
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class UserService : WebService
    {
        #region Sign in and out

        /// <summary>
        /// Signs the user in. Returns "Key,Value" strings (UserId, Token, UserTypeId, ..., the
        /// eighth a Message), or null when the user id or password is wrong.
        /// </summary>
        [WebMethod]
        public object[] Authenticate(string appCode, string userName, string password, string ipAddress, string macAddress, string clientName, int timeoffSet)
        {
            UserStore.User user = UserStore.FindUser(userName, password);
            if (user == null)
                return null;

            string token = UserStore.SignIn(user);
            return new object[]
            {
                "UserId," + user.UserId,
                "Token," + token,
                "UserTypeId," + user.UserTypeId,
                "UserName," + user.UserName,
                "AppCode," + appCode,
                "IpAddress," + ipAddress,
                "LoginTime," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                "Message,User " + user.UserId + " signed in."
            };
        }

        /// <summary>
        /// Signs the token out. Returns false when the token was not signed in.
        /// </summary>
        [WebMethod]
        public bool SignOut(string token, string ipAddress, string macAddress, string sysName)
        {
            return UserStore.SignOut(token);
        }

        #endregion

        #region Passwords

        /// <summary>
        /// Answers a forgotten-password request for a known user. The stand-in sends no mail and
        /// leaves the password as it is; an unknown user is refused with a fault.
        /// </summary>
        [WebMethod]
        public void ForgetPassword(string UserId)
        {
            if (UserStore.FindUser(UserId) == null)
                throw new SoapException("User " + UserId + " does not exist.", SoapException.ClientFaultCode);
        }

        /// <summary>
        /// Changes the user's password when the old password matches. Returns the outcome as a message.
        /// </summary>
        [WebMethod]
        public string ChangePassword(string UserId, string pNewPassword, string pOldPass)
        {
            UserStore.User user = UserStore.FindUser(UserId);
            if (user == null)
                return "User " + UserId + " does not exist.";
            if (string.IsNullOrEmpty(pNewPassword))
                return "New password is empty.";
            if (!UserStore.ChangePassword(user, pOldPass, pNewPassword))
                return "Old password is incorrect.";
            return "Password changed successfully.";
        }

        #endregion

        #region Menus and actions

        /// <summary>
        /// Returns the tables Menu (the menu items the token's user may view; column 5 is the
        /// dialogue id) and Authorize (Token, HasMenu, IsValidToken).
        /// </summary>
        [WebMethod]
        public DataSet GetAuthorizedMenus(string appCode, string token, string ipAddress, string macAddress, int timeoffSet)
        {
            DataSet ds = new DataSet();
            DataTable menu = ds.Tables.Add("Menu");
            menu.Columns.Add("MNU_ID", typeof(int));
            menu.Columns.Add("MNU_NAME", typeof(string));
            menu.Columns.Add("MNU_MENUCODE", typeof(string));
            menu.Columns.Add("MNU_PARENTCODE", typeof(string));
            menu.Columns.Add("MNU_APPCODE", typeof(string));
            menu.Columns.Add("dlg_id", typeof(int));
            menu.Columns.Add("MNU_ISDIALOGUE", typeof(int));

            UserStore.User user = UserStore.UserOfToken(token);
            DataTable authorize = AuthorizeTable(ds, user == null ? null : token);
            authorize.Columns.Add("HasMenu", typeof(bool));
            authorize.Rows[0]["HasMenu"] = user != null;
            if (user == null)
                return ds;

            UserStore.UserType userType = UserStore.FindUserType(user.UserTypeId);
            int id = 0;
            foreach (UserStore.Menu m in UserStore.Menus)
            {
                id++;
                foreach (var action in UserStore.ActionsOf(userType, m.Dialogue))
                {
                    if (action.Value.Name.ToUpper() == "VIEW")
                        menu.Rows.Add(id, m.Module, m.Code, m.Code.Substring(0, 4), appCode, m.Dialogue, 1);
                }
            }
            return ds;
        }

        /// <summary>
        /// Returns the tables Authorize (Token, IsValidToken) and Table1 (DAC_ID, DLG_ID, ACT_ID,
        /// ACT_NAME: the actions the user has on the dialogue). The module pages pass the user
        /// type id in place of the token, so a user type id is taken as well.
        /// </summary>
        [WebMethod]
        public DataSet GetAuthorizeDialogueActions(string appCode, string token, string dlgActionId, string ipAddress, int timeoffSet)
        {
            DataSet ds = new DataSet();
            UserStore.User user = UserStore.UserOfToken(token);
            UserStore.UserType userType = user != null ? UserStore.FindUserType(user.UserTypeId) : UserStore.FindUserType(token);
            AuthorizeTable(ds, userType == null ? null : token);

            DataTable table = ds.Tables.Add("Table1");
            table.Columns.Add("DAC_ID", typeof(int));
            table.Columns.Add("DLG_ID", typeof(int));
            table.Columns.Add("ACT_ID", typeof(int));
            table.Columns.Add("ACT_NAME", typeof(string));
            int dialogue;
            if (userType != null && int.TryParse(dlgActionId, out dialogue))
            {
                foreach (var action in UserStore.ActionsOf(userType, dialogue))
                    table.Rows.Add(action.Key, dialogue, action.Value.Id, action.Value.Name);
            }
            return ds;
        }

        /// <summary>
        /// Returns the table Authorize (Token, IsValidToken, HasAction) telling whether the
        /// token's user has the dialogue action; for an unknown token only IsValidToken, false.
        /// </summary>
        [WebMethod]
        public DataSet IsAuthorizedAction(string appCode, string token, string dlgActionId, string ipAddress, string macAddress, int timeoffSet)
        {
            DataSet ds = new DataSet();
            UserStore.User user = UserStore.UserOfToken(token);
            DataTable authorize = AuthorizeTable(ds, user == null ? null : token);
            if (user == null)
                return ds;

            int dialogueActionId;
            authorize.Columns.Add("HasAction", typeof(bool));
            authorize.Rows[0]["HasAction"] = int.TryParse(dlgActionId, out dialogueActionId)
                && UserStore.HasAction(UserStore.FindUserType(user.UserTypeId), dialogueActionId);
            return ds;
        }

        /// <summary>
        /// Adds the Authorize table with its one row: the token and IsValidToken when there is a
        /// token, IsValidToken false (and no Token column) when there is none.
        /// </summary>
        private static DataTable AuthorizeTable(DataSet ds, string token)
        {
            DataTable authorize = ds.Tables.Add("Authorize");
            if (token != null)
                authorize.Columns.Add("Token", typeof(string));
            authorize.Columns.Add("IsValidToken", typeof(bool));
            DataRow row = authorize.NewRow();
            if (token != null)
                row["Token"] = token;
            row["IsValidToken"] = token != null;
            authorize.Rows.Add(row);
            return authorize;
        }

        #endregion
    }
}
