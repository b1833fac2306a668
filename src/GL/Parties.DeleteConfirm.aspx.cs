using System;

namespace alroRex.GL
{
    public partial class IParties
    {
        /// <summary>
        /// The confirmed delete: TopDelete_Click has already removed the party, so nothing is
        /// left to do here.
        /// </summary>
        private void TopDeleteConfirm_Click(object sender, EventArgs e)
        {
        }
    }
}
