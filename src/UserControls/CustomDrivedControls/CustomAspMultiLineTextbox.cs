using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace alroRex.UserControls.CustomDrivedControls
{
    /// <summary>
    /// Text box whose multi-line text is written in one piece after the line break that opens the
    /// textarea. Mono's TextBox writes that line break with WriteLine, so the writer's indent tabs
    /// went into the text and came back with every postback.
    /// </summary>
    public class CustomAspMultiLineTextbox : TextBox
    {
        protected override void Render(HtmlTextWriter writer)
        {
            if (TextMode != TextBoxMode.MultiLine)
            {
                base.Render(writer);
                return;
            }
            RenderBeginTag(writer);
            HttpUtility.HtmlEncode(Environment.NewLine + Text, writer);
            RenderEndTag(writer);
        }
    }
}
