using System.Windows.Forms;

namespace ObveDex.Mobile.UIParts
{
    /// <summary>
    /// A small dialog over the page, with its Cancel button in panel_ButtonOK.
    /// </summary>
    public class BaseSmallForm : BaseForm
    {
        protected Panel panel_ButtonOK;

        public BaseSmallForm()
        {
            this.panel_ButtonOK = new Panel() { Name = "panel_ButtonOK", Dock = DockStyle.Bottom, Height = 28 };
            this.ButtonCancel.Location = new System.Drawing.Point(2, 2);
            this.panel_ButtonOK.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.panel_ButtonOK);
        }

        protected override void OnLoad(System.EventArgs e)
        {
            this.panel_ButtonOK.Visible = this.ButtonCancelType != ButtonCancelType.None;
            base.OnLoad(e);
        }

        /// <summary>
        /// Makes the form a fixed dialog in the middle of its owner.
        /// </summary>
        public void SetSmallForm(Form form)
        {
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterParent;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.ShowInTaskbar = false;
        }
    }
}
