using System.Windows.Forms;

namespace ObveDex.Mobile.UIParts
{
    /// <summary>
    /// A group box whose Title is its caption.
    /// </summary>
    public class BaseGroupBox : GroupBox
    {
        public string Title
        {
            get { return this.Text; }
            set { this.Text = value; }
        }
    }
}
