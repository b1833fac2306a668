// Stands in for the AjaxControlToolkit extenders (ModalPopupExtender, MaskedEditExtender,
// CalendarExtender), written from the calls in this program.
using System;
using System.Web.UI;

namespace AjaxControlToolkit
{
    public enum MaskedEditType { None, Date, Number, Time, DateTime }

    public enum MaskedEditInputDirection { LeftToRight, RightToLeft }

    /// <summary>Base of the extenders: names the control it extends and renders no markup of its own.</summary>
    public abstract class ExtenderControlBase : Control
    {
        public string TargetControlID
        {
            get { return (string)ViewState["TargetControlID"] ?? ""; }
            set { ViewState["TargetControlID"] = value; }
        }

        public string BehaviorID
        {
            get { return (string)ViewState["BehaviorID"] ?? ""; }
            set { ViewState["BehaviorID"] = value; }
        }

        public bool Enabled
        {
            get { return (bool?)ViewState["Enabled"] ?? true; }
            set { ViewState["Enabled"] = value; }
        }

        /// <summary>The client id of a control named relative to this extender, or the id itself.</summary>
        protected string ResolveClientId(string id)
        {
            if (string.IsNullOrEmpty(id)) return "";
            for (Control c = NamingContainer; c != null; c = c.NamingContainer)
            {
                Control found = c.FindControl(id);
                if (found != null) return found.ClientID;
            }
            // An id that no naming container above the extender can find goes into the script as
            // written, whereas the toolkit throws for a TargetControlID it cannot find.
            return id;
        }

        protected override void Render(HtmlTextWriter writer) { }
    }

    /// <summary>
    /// Shows a panel as a modal popup over a backdrop: in the browser when the target control is
    /// clicked, and after a postback whose code called Show(). Hide() keeps it closed.
    /// </summary>
    public class ModalPopupExtender : ExtenderControlBase
    {
        private bool _show;

        public string PopupControlID
        {
            get { return (string)ViewState["PopupControlID"] ?? ""; }
            set { ViewState["PopupControlID"] = value; }
        }

        public string BackgroundCssClass
        {
            get { return (string)ViewState["BackgroundCssClass"] ?? ""; }
            set { ViewState["BackgroundCssClass"] = value; }
        }

        public string CancelControlID
        {
            get { return (string)ViewState["CancelControlID"] ?? ""; }
            set { ViewState["CancelControlID"] = value; }
        }

        public string OkControlID
        {
            get { return (string)ViewState["OkControlID"] ?? ""; }
            set { ViewState["OkControlID"] = value; }
        }

        public string PopupDragHandleControlID
        {
            get { return (string)ViewState["PopupDragHandleControlID"] ?? ""; }
            set { ViewState["PopupDragHandleControlID"] = value; }
        }

        public bool DropShadow
        {
            get { return (bool?)ViewState["DropShadow"] ?? false; }
            set { ViewState["DropShadow"] = value; }
        }

        public void Show()
        {
            _show = true;
        }

        public void Hide()
        {
            _show = false;
        }

        /// <summary>
        /// The script is registered through Page.ClientScript, so this stub needs no ScriptManager
        /// on the page, unlike the toolkit's extenders, which throw without one.
        /// PopupDragHandleControlID is kept but ignored here, so the popup cannot be dragged,
        /// unlike the toolkit's.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (Page == null || !Enabled) return;
            ClientScriptManager cs = Page.ClientScript;
            if (!cs.IsClientScriptBlockRegistered(typeof(ModalPopupExtender), "modal"))
                cs.RegisterClientScriptBlock(typeof(ModalPopupExtender), "modal",
                    "function ModalPopup_Show(id,bgCss){var p=document.getElementById(id);if(!p)return;" +
                    "var bg=document.getElementById(id+'_bg');if(!bg){bg=document.createElement('div');bg.id=id+'_bg';bg.className=bgCss;" +
                    "bg.style.cssText='position:fixed;left:0;top:0;width:100%;height:100%;z-index:10000;';p.parentNode.insertBefore(bg,p);}" +
                    "bg.style.display='';p.style.display='';p.style.visibility='visible';p.style.position='fixed';p.style.zIndex='10001';" +
                    "p.style.left='50%';p.style.top='50%';p.style.transform='translate(-50%,-50%)';}\n" +
                    "function ModalPopup_Hide(id){var p=document.getElementById(id);if(p)p.style.display='none';var bg=document.getElementById(id+'_bg');if(bg)bg.style.display='none';}\n" +
                    "function ModalPopup_On(id,fn){var el=document.getElementById(id);if(el)el.addEventListener('click',function(ev){ev.preventDefault();fn();});}", true);
            string popup = ResolveClientId(PopupControlID);
            string show = "function(){ModalPopup_Show('" + popup + "','" + BackgroundCssClass + "');}";
            string hide = "function(){ModalPopup_Hide('" + popup + "');}";
            string script = "";
            if (TargetControlID.Length > 0) script += "ModalPopup_On('" + ResolveClientId(TargetControlID) + "'," + show + ");";
            if (CancelControlID.Length > 0) script += "ModalPopup_On('" + ResolveClientId(CancelControlID) + "'," + hide + ");";
            if (OkControlID.Length > 0) script += "ModalPopup_On('" + ResolveClientId(OkControlID) + "'," + hide + ");";
            if (_show) script += "(" + show + ")();";
            cs.RegisterStartupScript(typeof(ModalPopupExtender), ClientID, script, true);
        }
    }

    /// <summary>Keeps the mask settings of a masked text box; the input itself is not masked in the browser.</summary>
    public class MaskedEditExtender : ExtenderControlBase
    {
        public string Mask
        {
            get { return (string)ViewState["Mask"] ?? ""; }
            set { ViewState["Mask"] = value; }
        }

        public MaskedEditType MaskType
        {
            get { return (MaskedEditType?)ViewState["MaskType"] ?? MaskedEditType.None; }
            set { ViewState["MaskType"] = value; }
        }

        public bool ClearMaskOnLostFocus
        {
            get { return (bool?)ViewState["ClearMaskOnLostFocus"] ?? true; }
            set { ViewState["ClearMaskOnLostFocus"] = value; }
        }

        public MaskedEditInputDirection InputDirection
        {
            get { return (MaskedEditInputDirection?)ViewState["InputDirection"] ?? MaskedEditInputDirection.LeftToRight; }
            set { ViewState["InputDirection"] = value; }
        }
    }

    /// <summary>Keeps the date format of a calendar pop-up; the date is typed into the target text box.</summary>
    public class CalendarExtender : ExtenderControlBase
    {
        public string Format
        {
            get { return (string)ViewState["Format"] ?? ""; }
            set { ViewState["Format"] = value; }
        }

        public string PopupButtonID
        {
            get { return (string)ViewState["PopupButtonID"] ?? ""; }
            set { ViewState["PopupButtonID"] = value; }
        }

        public string CssClass
        {
            get { return (string)ViewState["CssClass"] ?? ""; }
            set { ViewState["CssClass"] = value; }
        }
    }

    /// <summary>The toolkit's script manager: the framework one.</summary>
    public class ToolkitScriptManager : ScriptManager { }
}

// Namespaces the pages import without using a type from them.
namespace AjaxControlToolkit.HTMLEditor { internal static class NamespaceMarker { } }
namespace AjaxControlToolkit.HTMLEditor.ToolbarButton { internal static class NamespaceMarker { } }
