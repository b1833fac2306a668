/*
 * Plain RadioButton subclass; its OnInit only forwards to the base with no changes.
 */
using System.Web.UI.WebControls;
namespace alroRex.UserControls.CustomDrivedControls
{
    public class CustomAspRadioBtn : RadioButton
    {

        protected override void OnInit(System.EventArgs e)
        {
            base.OnInit(e);
        }
    }

}//NameSpace
