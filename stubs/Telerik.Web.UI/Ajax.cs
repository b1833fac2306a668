// Stands in for the Telerik UI for ASP.NET AJAX panels and page managers (RadAjaxPanel,
// RadAjaxManager, RadAjaxLoadingPanel, RadScriptManager, RadSkinManager, RadStyleSheetManager),
// written from the calls in this program. Pages post back whole; these render as plain panels or nothing.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    /// <summary>A div around its content.</summary>
    public class RadAjaxPanel : Panel
    {
        public string LoadingPanelID { get; set; }
        public bool EnableAJAX { get; set; }
    }

    /// <summary>A loading indicator; never shown since pages post back whole.</summary>
    public class RadAjaxLoadingPanel : Panel
    {
        public int Transparency { get; set; }
        public bool IsSticky { get; set; }
        public string Skin { get; set; }

        protected override void Render(HtmlTextWriter writer) { }
    }

    public class AjaxUpdatedControl
    {
        public string ControlID { get; set; }
        public string LoadingPanelID { get; set; }
    }

    public class AjaxUpdatedControlsCollection : Collection<AjaxUpdatedControl> { }

    [ParseChildren(true)]
    public class AjaxSetting
    {
        private readonly AjaxUpdatedControlsCollection _updated = new AjaxUpdatedControlsCollection();

        public string AjaxControlID { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public AjaxUpdatedControlsCollection UpdatedControls
        {
            get { return _updated; }
        }
    }

    public class AjaxSettingsCollection : Collection<AjaxSetting> { }

    /// <summary>Keeps the declared ajax settings; renders nothing.</summary>
    [ParseChildren(true), PersistChildren(false)]
    public class RadAjaxManager : Control
    {
        private readonly AjaxSettingsCollection _settings = new AjaxSettingsCollection();

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public AjaxSettingsCollection AjaxSettings
        {
            get { return _settings; }
        }

        public string DefaultLoadingPanelID { get; set; }
        public bool EnableAJAX { get; set; }

        protected override void Render(HtmlTextWriter writer) { }
    }

    public class RadScriptManager : ScriptManager { }

    [ParseChildren(true), PersistChildren(false)]
    public class RadSkinManager : Control
    {
        public string Skin { get; set; }
        public bool ShowChooser { get; set; }

        protected override void Render(HtmlTextWriter writer) { }
    }

    [ParseChildren(true), PersistChildren(false)]
    public class RadStyleSheetManager : Control
    {
        protected override void Render(HtmlTextWriter writer) { }
    }
}

// Namespaces the pages import without using a type from them.
namespace Telerik.Web { internal static class NamespaceMarker { } }
namespace Telerik.Web.UI.GridExcelBuilder { internal static class NamespaceMarker { } }
namespace Telerik.Web.UI.Upload { internal static class NamespaceMarker { } }
namespace Telerik.Web.UI.HtmlChart { internal static class NamespaceMarker { } }
namespace Telerik.Web.UI.Skins { internal static class NamespaceMarker { } }
namespace Telerik.Charting { internal static class NamespaceMarker { } }
namespace Telerik.Charting.Styles { internal static class NamespaceMarker { } }
