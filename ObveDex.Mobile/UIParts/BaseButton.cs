using System.Drawing;
using System.Windows.Forms;

namespace ObveDex.Mobile.UIParts
{
    /// <summary>
    /// A button with an icon.
    /// </summary>
    public class BaseButton : Button
    {
        private Icon m_Icon;
        private Icon m_IconDisable;
        private ImagePosition m_ImagePosition;

        public ButtonType ButtonType { get; set; }

        public Icon Icon
        {
            get { return m_Icon; }
            set { m_Icon = value; this.ShowIcon(); }
        }

        /// <summary>
        /// The icon shown while the button is disabled; the Icon when null.
        /// </summary>
        public Icon Icon_Disable
        {
            get { return m_IconDisable; }
            set { m_IconDisable = value; this.ShowIcon(); }
        }

        public ImagePosition ImagePosition
        {
            get { return m_ImagePosition; }
            set
            {
                m_ImagePosition = value;
                this.ImageAlign = value == ImagePosition.Left ? ContentAlignment.MiddleLeft : ContentAlignment.MiddleCenter;
                this.TextImageRelation = value == ImagePosition.CenterV ? TextImageRelation.ImageAboveText : TextImageRelation.Overlay;
            }
        }

        protected override void OnEnabledChanged(System.EventArgs e)
        {
            base.OnEnabledChanged(e);
            this.ShowIcon();
        }

        private void ShowIcon()
        {
            Icon icon = !this.Enabled && m_IconDisable != null ? m_IconDisable : m_Icon;
            this.Image = icon == null ? null : new Bitmap(icon.ToBitmap(), DPITool.NewSize(16, 16));
        }
    }
}

namespace ObveDex.Mobile.UIParts
{
    /// <summary>
    /// The OK and Cancel buttons of a page, which stand where the handheld's hard buttons are.
    /// </summary>
    public class BaseButtonLap : BaseButton
    {
        private ButtonOKType m_ButtonOKType;

        /// <summary>
        /// What the button says when it is a page's OK button (the page's ButtonOKType sets it);
        /// a page may change it on the button itself.
        /// </summary>
        public ButtonOKType ButtonOKType
        {
            get { return m_ButtonOKType; }
            set
            {
                m_ButtonOKType = value;
                this.Text = BaseForm.GetButtonOKCaption(value);
            }
        }
    }
}
