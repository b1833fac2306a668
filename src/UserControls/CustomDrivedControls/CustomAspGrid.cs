/*
 * Derives the Telerik grid with sorting by a single column, a page size of 10 unless one was set
 * first, and reads of the skin fixed to Office2007 with embedded skins off.
 */
using System.ComponentModel;
using Telerik.Web.UI;

namespace alroRex.UserControls.CustomDrivedControls
{
    public class CustomAspGrid : RadGrid
    {
        private bool isPageSizeSet = false;

        protected override void OnInit(System.EventArgs e)
        {
            this.PageSize = 10;
            this.AllowSorting = true;
            this.MasterTableView.AllowMultiColumnSorting = false;
            base.OnInit(e);
        }

        public override bool EnableEmbeddedSkins
        {
            get
            {
                return false;
            }
            set
            {
                base.EnableEmbeddedSkins = value;
            }
        }
        public override string Skin
        {
            get
            {
                return "Office2007";
            }
            set
            {
                base.Skin = value;
            }
        }


        [Category("Paging"), Description("RadGrid_PageSize"),
        NotifyParentProperty(true), DefaultValue(0)]
        public override int PageSize
        {
            get
            {
                return base.PageSize;
            }
            set
            {
                // Only the first assignment in a request takes effect: a PageSize from markup is
                // applied before OnInit, so the 10 there is dropped; without markup, 10 sticks and
                // any later assignment is ignored.
                if (!isPageSizeSet)
                {
                    isPageSizeSet = true;
                    base.PageSize = value;
                }
            }
        }
    }

}//Namespace
