/*
 * Wraps an external user service for a Web Forms app, keeping login state in the session. Session
 * properties hold the token and the current user, and reading a missing value sends the browser to
 * the login page. Every service call passes the stored token and the client address. The query
 * calls then replace the stored token with the one returned in the reply. Screen codes become
 * per-screen action names through a mapping that is loaded from Mapping.xml on the first read of
 * ScreenMapping. getLinks separately rebuilds QuickLinks.xml from DravoliaLinks.xml.
 */
using alroRex.AuthService;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Xml;

namespace alroRex
{
    public static class DravoliaSecurity
    {
        /// <summary>
        /// Sent as the first argument of the authorize and menu service calls.
        /// </summary>
        public static readonly string ApplicationCode = "123456";
        /// <summary>
        /// Starts empty so that the first read of ScreenMapping triggers InitializeMapping.
        /// </summary>
        private static List<DravoliaMapping> screenMapping = new List<DravoliaMapping>();
        public static List<DravoliaMapping> ScreenMapping
        {
            get
            {
                // The load runs under a lock. A list that stays empty, because loading failed or
                // the file has no screens, is loaded again on the next read.
                lock (screenMapping)
                    if (screenMapping == null || screenMapping.Count <= 0)
                        InitializeMapping();
                return screenMapping;
            }
        }

        public static string Token
        {
            get
            {
                // Response.Redirect(url) ends the current request, so the read below is normally
                // reached only when a value exists.
                if (HttpContext.Current == null || HttpContext.Current.Session == null || HttpContext.Current.Session["Token"] == null)
                    HttpContext.Current.Response.Redirect(@"~/Login.aspx");
                return HttpContext.Current.Session["Token"].ToString();
            }
            set
            {
                // The same session key is overwritten by UpdateToken and ValidateAction after each
                // service reply.
                HttpContext.Current.Session["Token"] = value;
            }
        }

        public static string CurrentUserID
        {
            get
            {
                if (HttpContext.Current == null || HttpContext.Current.Session == null || HttpContext.Current.Session["CurrentUserID"] == null)
                    HttpContext.Current.Response.Redirect(@"~/Login.aspx");
                return HttpContext.Current.Session["CurrentUserID"].ToString();
            }
            set
            {
                HttpContext.Current.Session["CurrentUserID"] = value;
                // The value is also copied to BRIMEVANUtilities.CurrentUserID, and setting it here
                // keeps the two in step.
                BRIMEVANUtilities.CurrentUserID = value;
            }
        }

        public static string CurrentUserName
        {
            get
            {
                if (HttpContext.Current == null || HttpContext.Current.Session == null || HttpContext.Current.Session["CurrentUserName"] == null)
                    HttpContext.Current.Response.Redirect(@"~/Login.aspx");
                return HttpContext.Current.Session["CurrentUserName"].ToString();
            }
            set
            {
                HttpContext.Current.Session["CurrentUserName"] = value;
                // The name is likewise copied to BRIMEVANUtilities.CurrentUserName.
                BRIMEVANUtilities.CurrentUserName = value;
            }
        }

        public static string CurrentUserTypeId
        {
            get
            {
                if (HttpContext.Current == null || HttpContext.Current.Session == null || HttpContext.Current.Session["CurrentUserTypeId"] == null)
                    HttpContext.Current.Response.Redirect(@"~/Login.aspx");
                return HttpContext.Current.Session["CurrentUserTypeId"].ToString();
            }
            set
            {
                HttpContext.Current.Session["CurrentUserTypeId"] = value;
            }
        }

        public static DateTime CurrentUserLoginTime
        {
            get
            {
                // There is no setter. The first read in a session stamps the current time and
                // later reads return that stamp, so it marks first access, not necessarily
                // sign-in.
                if (HttpContext.Current.Session["CurrentUserLoginTime"] == null)
                    HttpContext.Current.Session["CurrentUserLoginTime"] = DateTime.Now;

                return ((DateTime)HttpContext.Current.Session["CurrentUserLoginTime"]);
            }
        }


        /// <summary>
        /// Asks the service which dialogue actions are authorized for the screen's View action,
        /// then refreshes the token from the reply's Authorize table. An unknown screen code
        /// transfers to the access-denied page, which ends the request.
        /// </summary>
        public static DataSet GetAllowedAction(string screenCode, Page pge)
        {
            UserServiceSoapClient client = new UserServiceSoapClient();
            // SingleOrDefault throws if two mappings share a screen code, so the IDs in
            // Mapping.xml must be unique.
            DravoliaMapping cm = ScreenMapping.SingleOrDefault(d => d.ScreenCode == screenCode);
            if(cm == null)
            {
                if (string.IsNullOrEmpty( Token) )
                {
                }
                HttpContext.Current.Server.Transfer(@"~/Error/AccessDeniedPage.aspx");
                return null;
            }

            DataSet ds = client.GetAuthorizeDialogueActions(ApplicationCode, Token, cm.View, HttpContext.Current.Request.UserHostAddress, 0);
            UpdateToken(ds);
            return ds;
        }
        public static bool ValidateAction(string screenCode, string action, Page pge)
        {
            UserServiceSoapClient client = new UserServiceSoapClient();
            // Returns true only when the first table has a row and neither HasAction nor
            // IsValidToken in that row reads "false", compared case-insensitively. A missing
            // column does not count as false.
            DataSet isAuthorized = client.IsAuthorizedAction(ApplicationCode, Token, action,
               HttpContext.Current.Request.UserHostAddress, string.Empty, 0);
            if (isAuthorized != null && isAuthorized.Tables.Count > 0 && isAuthorized.Tables[0].Rows.Count > 0)
            {
                if (isAuthorized.Tables[0].Columns.Contains("Token"))
                {
                    // The returned token is saved before the checks, so it is kept even when the
                    // action is refused.
                    Token = isAuthorized.Tables[0].Rows[0]["Token"].ToString();
                }
                // HasAction is tested first. A row with HasAction "False" and IsValidToken "False"
                // returns false without registering the login redirect script.
                if ((isAuthorized.Tables[0].Columns.Contains("HasAction")) && ((isAuthorized.Tables[0].Rows[0]["HasAction"].ToString().ToLower() == "false")))
                {
                    return false;
                }
                if ((isAuthorized.Tables[0].Columns.Contains("IsValidToken")) && ((isAuthorized.Tables[0].Rows[0]["IsValidToken"].ToString().ToLower() == "false")))
                {
                    // The script sets the location of the parent window, so a page shown inside a
                    // frame sends its host page to the login page.
                    ScriptManager.RegisterStartupScript(pge, pge.GetType(), "redirect", "window.parent.location.href = 'Login.aspx';", true);
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Unlike the Edit, New and Delete checks, an unknown screen code here returns false
        /// without transferring to the access-denied page.
        /// </summary>
        public static bool ValidateView(string screenCode, Page pge)
        {
            DravoliaMapping cm = ScreenMapping.SingleOrDefault(d => d.ScreenCode == screenCode);
            if (cm == null)
            {                
                return false;
            }
            return ValidateAction(screenCode, cm.View, pge);
        }

        /// <summary>
        /// Checks the screen's Edit action name through ValidateAction. ValidateNew and
        /// ValidateDelete follow the same pattern with the New and Delete names.
        /// </summary>
        public static bool ValidateEdit(string screenCode, Page pge)
        {
            DravoliaMapping cm = ScreenMapping.SingleOrDefault(d => d.ScreenCode == screenCode);
            if (cm == null)
            {
                HttpContext.Current.Server.Transfer(@"~/Error/AccessDeniedPage.aspx");
                return false;
            }
            return ValidateAction(screenCode, cm.Edit, pge);
        }

        public static bool ValidateNew(string screenCode, Page pge)
        {
            DravoliaMapping cm = ScreenMapping.SingleOrDefault(d => d.ScreenCode == screenCode);
            if (cm == null)
            {
                HttpContext.Current.Server.Transfer(@"~/Error/AccessDeniedPage.aspx");
                return false;
            }
            // An action element missing from Mapping.xml was stored as an empty string, and that
            // empty name is still sent to the service.
            return ValidateAction(screenCode, cm.New, pge);
        }

        public static bool ValidateDelete(string screenCode, Page pge)
        {
            DravoliaMapping cm = ScreenMapping.SingleOrDefault(d => d.ScreenCode == screenCode);
            if (cm == null)
            {
                HttpContext.Current.Server.Transfer(@"~/Error/AccessDeniedPage.aspx");
                return false;
            }
            return ValidateAction(screenCode, cm.Delete, pge);
        }

        /// <summary>
        /// A null data set or one with no tables leaves the stored token untouched. The braceless
        /// outer if governs the whole inner if/else below.
        /// </summary>
        public static void UpdateToken(DataSet ds)
        {
            if (ds != null && ds.Tables.Count > 0 && ds.Tables["Authorize"].Rows.Count > 0)

                if (ds.Tables["Authorize"].Columns.Contains("Token"))
                {
                    Token = ds.Tables["Authorize"].Rows[0]["Token"].ToString();
                }
                else
                {
                    // A reply that has Authorize rows but no Token column ends the session
                    // entirely and sends the user to the login page.
                    Token = string.Empty;
                    HttpContext.Current.Session.Clear();
                    HttpContext.Current.Session.Abandon();
                    HttpContext.Current.Response.Redirect(@"~/Login.aspx");

                }
        }
        /// <summary>
        /// Fetches the menus authorized for the current token and client address, then refreshes
        /// the token through UpdateToken.
        /// </summary>
        public static DataSet GetAllowedMenu(string menuCode)
        {
            UserServiceSoapClient client = new UserServiceSoapClient();
            DataSet ds = client.GetAuthorizedMenus(ApplicationCode, Token,
                 HttpContext.Current.Request.UserHostAddress, string.Empty, 0);
            UpdateToken(ds);
            return ds;
        }

        public static bool IsSessionAlive()
        {
            // CurrentUserID is read straight from the session, so a missing ID returns false
            // instead of redirecting. If the ID exists but the token is missing, the Token getter
            // still redirects to the login page.
            if (HttpContext.Current.Session != null && HttpContext.Current.Session["CurrentUserID"] != null && !string.IsNullOrEmpty(Token))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Reads Mapping.xml from the application root. Each ISherp/ScreenCode element yields one
        /// mapping, built from its ID attribute and the texts of its SSCode, New, Edit, Delete and
        /// View children, passed in that order. A missing child gives an empty string.
        /// </summary>
        public static void InitializeMapping()
        {
            try
            {
                XmlDocument doc = new XmlDocument();

                string fileName = "Mapping.xml";
                doc.Load(HttpContext.Current.Request.PhysicalApplicationPath + fileName);
                List<DravoliaMapping> mapping = new List<DravoliaMapping>();
                foreach (XmlNode node in doc.SelectNodes("ISherp/ScreenCode"))
                {
                    DravoliaMapping m = new DravoliaMapping(node.Attributes["ID"].Value,
                        node.SelectSingleNode("SSCode") != null ? node.SelectSingleNode("SSCode").InnerText : "",
                        node.SelectSingleNode("New") != null ? node.SelectSingleNode("New").InnerText : "",
                        node.SelectSingleNode("Edit") != null ? node.SelectSingleNode("Edit").InnerText : "",
                        node.SelectSingleNode("Delete") != null ? node.SelectSingleNode("Delete").InnerText : "",
                        node.SelectSingleNode("View") != null ? node.SelectSingleNode("View").InnerText : "");
                    mapping.Add(m);
                }
                // The new list replaces the old one only after every node has parsed. Exceptions
                // are swallowed, so a missing file or an element without an ID leaves the previous
                // list in place.
                screenMapping = mapping;
            }
            catch (Exception)
            {
            }
        }

        public static void SignOut()
        {
            // Nothing is sent when no session is alive. Otherwise the service is told to sign the
            // token out before the session is cleared and abandoned.
            if (IsSessionAlive())
            {
                UserServiceSoapClient client = new UserServiceSoapClient();
                client.SignOut(Token, HttpContext.Current.Request.UserHostAddress, string.Empty, HttpContext.Current.Request.UserHostName);
                HttpContext.Current.Session.Clear();
                HttpContext.Current.Session.Abandon();
            }
        }

        public static string GetVersion()
        {
            // Returns null when the appSettings key is absent.
            return System.Configuration.ConfigurationManager.AppSettings["DravoliaVersion"];
        }


        /// <summary>
        /// Returns an empty string on success or the exception message on failure, in which case
        /// QuickLinks.xml is not saved. The source is read as div, then group, then item; each
        /// item's link is copied into the target root with index, Main and id attributes added.
        /// </summary>
        public static string getLinks()
        {
            XmlDocument srcDoc = new XmlDocument();
            XmlDocument trgDoc = new XmlDocument();
            try
            {
                trgDoc.Load(AppDomain.CurrentDomain.BaseDirectory + "QuickLinks.xml");

                srcDoc.Load(AppDomain.CurrentDomain.BaseDirectory + "DravoliaLinks.xml");

                XmlNodeList divs, Lis;
                string mainEl = string.Empty;
                int MenuIndex = 0;
                int ListIndex = 0;
                string strHref = string.Empty;
                string strOuter = string.Empty;
                string strOuter2 = string.Empty;

                // RemoveAll clears the root's attributes as well as the links from the previous
                // build.
                trgDoc.SelectSingleNode("root").RemoveAll();

                foreach (XmlNode ul in srcDoc.SelectNodes("//div"))
                {
                    mainEl = ul.Attributes["mainpage"].Value;
                    strOuter = ul.Attributes["label"].Value;

                    divs = ul.ChildNodes;
                    foreach (XmlNode hr in divs)
                    {
                        Lis = hr.ChildNodes;
                        strOuter2 = hr.Attributes["label"].Value;

                        foreach (XmlNode li in Lis)
                        {
                            // The link is taken to be the second child of each item, and it must
                            // have an href attribute.
                            XmlNode i = li.ChildNodes[1];

                            XmlAttribute attr;


                            attr = srcDoc.CreateAttribute("ListIndex");
                            i.Attributes.Append(attr);
                            attr.InnerText = ListIndex.ToString();




                            attr = srcDoc.CreateAttribute("MenuIndex");
                            attr.InnerText = MenuIndex.ToString();
                            i.Attributes.Append(attr);

                            attr = srcDoc.CreateAttribute("Main");
                            attr.InnerText = mainEl;
                            i.Attributes.Append(attr);


                            attr = srcDoc.CreateAttribute("id");
                            // The id is the text after the first '=' in href: "Page.aspx?id=42"
                            // gives "42". An href without '=' throws and aborts the whole rebuild.
                            attr.InnerText = i.Attributes["href"].Value.Split('=')[1];
                            i.Attributes.Append(attr);

                            // The text becomes "DivLabel : GroupLabel : original text".
                            i.InnerText = strOuter + " : " + strOuter2 + " : " + i.InnerText;

                            // ImportNode copies the node into the target document, since a node
                            // can only be appended to a document that owns it.
                            XmlNode newNode = trgDoc.ImportNode(i, true);
                            trgDoc.SelectSingleNode("root").AppendChild(newNode);
                            ListIndex++;
                        }
                        // ListIndex restarts for each group and MenuIndex for each div. For
                        // example, the third link of a div's second group gets MenuIndex 1 and
                        // ListIndex 2.
                        MenuIndex++;
                        ListIndex = 0;
                    }
                    MenuIndex = 0;
                }
                trgDoc.Save(AppDomain.CurrentDomain.BaseDirectory + "QuickLinks.xml");
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            return string.Empty;
        }


    }
}
