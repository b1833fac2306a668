// Stands in for the sign-in service's store: the users and menus of App_Data/users.xml and
// App_Data/menus.xml, and the tokens of the users signed in, kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Hosting;
using System.Xml.Linq;

namespace AuthService
{
    /// <summary>
    /// The users, user types, menus and dialogue actions the service answers from, and the tokens
    /// it has given out. Loaded once from App_Data; a changed password lives until the service restarts.
    /// </summary>
    public static class UserStore
    {
        #region Types

        /// <summary>A user who can sign in.</summary>
        public class User
        {
            public string UserId;
            public string Password;
            public string UserTypeId;
            public string UserName;
        }

        /// <summary>A user type and the action names it is given on every dialogue.</summary>
        public class UserType
        {
            public string Id;
            public List<string> Actions;
        }

        /// <summary>A menu item: its code and the dialogue it opens.</summary>
        public class Menu
        {
            public string Code;
            public string Module;
            public int Dialogue;
        }

        /// <summary>An action of a dialogue (VIEW, NEW, ...).</summary>
        public class DialogueAction
        {
            public int Id;
            public string Name;
        }

        #endregion

        #region Data

        private static readonly object sync = new object();
        private static readonly List<User> users;
        private static readonly List<UserType> userTypes;
        private static readonly List<DialogueAction> actions;
        private static readonly Dictionary<string, User> tokens = new Dictionary<string, User>();

        /// <summary>The menu items, in menu code order.</summary>
        public static readonly List<Menu> Menus;

        static UserStore()
        {
            XElement usersXml = XElement.Load(HostingEnvironment.MapPath("~/App_Data/users.xml"));
            XElement menusXml = XElement.Load(HostingEnvironment.MapPath("~/App_Data/menus.xml"));

            users = usersXml.Elements("User").Select(u => new User
            {
                UserId = (string)u.Attribute("UserId"),
                Password = (string)u.Attribute("Password"),
                UserTypeId = (string)u.Attribute("UserTypeId"),
                UserName = (string)u.Attribute("UserName")
            }).ToList();
            userTypes = usersXml.Elements("UserType").Select(t => new UserType
            {
                Id = (string)t.Attribute("Id"),
                Actions = ((string)t.Attribute("Actions")).Split(',').Select(a => a.Trim().ToUpper()).ToList()
            }).ToList();
            actions = menusXml.Elements("Action").Select(a => new DialogueAction
            {
                Id = (int)a.Attribute("Id"),
                Name = (string)a.Attribute("Name")
            }).ToList();
            Menus = menusXml.Elements("Menu").Select(m => new Menu
            {
                Code = (string)m.Attribute("Code"),
                Module = (string)m.Attribute("Module"),
                Dialogue = (int)m.Attribute("Dialogue")
            }).OrderBy(m => m.Code).ToList();
        }

        #endregion

        #region Users and tokens

        /// <summary>
        /// Returns the user with this id and password, or null when there is none.
        /// </summary>
        public static User FindUser(string userId, string password)
        {
            lock (sync)
            {
                return users.FirstOrDefault(u => string.Equals(u.UserId, userId, StringComparison.OrdinalIgnoreCase) && u.Password == password);
            }
        }

        /// <summary>
        /// Returns the user with this id, or null.
        /// </summary>
        public static User FindUser(string userId)
        {
            lock (sync)
            {
                return users.FirstOrDefault(u => string.Equals(u.UserId, userId, StringComparison.OrdinalIgnoreCase));
            }
        }

        /// <summary>
        /// Gives the user a new token and returns it.
        /// </summary>
        public static string SignIn(User user)
        {
            string token = Guid.NewGuid().ToString("N");
            lock (sync)
            {
                tokens[token] = user;
            }
            return token;
        }

        /// <summary>
        /// Drops the token. Returns false when it was not given out.
        /// </summary>
        public static bool SignOut(string token)
        {
            lock (sync)
            {
                return token != null && tokens.Remove(token);
            }
        }

        /// <summary>
        /// Returns the user signed in with this token, or null.
        /// </summary>
        public static User UserOfToken(string token)
        {
            User user;
            lock (sync)
            {
                return token != null && tokens.TryGetValue(token, out user) ? user : null;
            }
        }

        /// <summary>
        /// Sets a new password when the old one matches. Returns false otherwise.
        /// </summary>
        public static bool ChangePassword(User user, string oldPassword, string newPassword)
        {
            lock (sync)
            {
                if (user.Password != oldPassword)
                    return false;
                user.Password = newPassword;
                return true;
            }
        }

        #endregion

        #region Rights

        /// <summary>
        /// Returns the user type known by this id, or null.
        /// </summary>
        public static UserType FindUserType(string userTypeId)
        {
            return userTypes.FirstOrDefault(t => t.Id == userTypeId);
        }

        /// <summary>
        /// Returns the actions the user type has on a dialogue, each with its dialogue action id.
        /// </summary>
        public static List<KeyValuePair<int, DialogueAction>> ActionsOf(UserType userType, int dialogue)
        {
            var result = new List<KeyValuePair<int, DialogueAction>>();
            if (userType == null || !Menus.Any(m => m.Dialogue == dialogue))
                return result;
            foreach (DialogueAction action in actions)
            {
                if (userType.Actions.Contains(action.Name.ToUpper()))
                    result.Add(new KeyValuePair<int, DialogueAction>(dialogue * 10 + action.Id, action));
            }
            return result;
        }

        /// <summary>
        /// Tells whether the user type has the dialogue action with this id.
        /// </summary>
        public static bool HasAction(UserType userType, int dialogueActionId)
        {
            return ActionsOf(userType, dialogueActionId / 10).Any(a => a.Key == dialogueActionId);
        }

        #endregion
    }
}
