/*
 * Builds the OK and Cancel buttons in its constructor and sends their clicks through the
 * overridable OnButtonOKClick and OnButtonCancelClick. Those methods raise ButtonOKClick or
 * ButtonCancelClick when a handler is attached, and otherwise close the form with OK or Cancel.
 * Button captions come from the two static caption methods. The OK kind is stored on the button
 * itself, while the Cancel kind is kept on the form. While a Cancel click is being handled, a flag
 * makes ValidateChildren succeed without validating anything.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ObveDex.Mobile.UIParts
{
    /// <summary>
    /// The program's forms: a handheld page of 240 by 294 with an OK and a Cancel button.
    /// </summary>
    public class BaseForm : Form
    {
        /// <summary>
        /// The width of the panel that the handheld's hard buttons stand beside.
        /// </summary>
        public const int HardButtonPanelWidth = 0;

        /// <summary>
        /// Kept on the form because the Cancel button is a BaseButtonLap, which stores only an OK
        /// kind.
        /// </summary>
        private ButtonCancelType m_ButtonCancelType;
        /// <summary>
        /// True only while a Cancel click is being handled; ValidateChildren reads it.
        /// </summary>
        private bool m_Cancel;

        public BaseForm()
        {
            this.ButtonOK = new BaseButtonLap() { Name = "ButtonOK", Size = new Size(76, 24) };
            // CausesValidation is false, so moving focus to Cancel does not validate the control
            // being left.
            this.ButtonCancel = new BaseButtonLap() { Name = "ButtonCancel", Size = new Size(76, 24), CausesValidation = false };
            this.ButtonOK.Click += (sender, e) => this.OnButtonOKClick(e);
            // The flag covers the whole call, including any handler and any Close it runs, so
            // validation during that call is skipped.
            this.ButtonCancel.Click += (sender, e) => { m_Cancel = true; this.OnButtonCancelClick(e); m_Cancel = false; };
            // The setters write the captions, so without these two assignments both buttons would
            // have no text.
            this.ButtonOKType = ButtonOKType.OK;
            this.ButtonCancelType = ButtonCancelType.Cancel;
            this.Font = new Font(FontFamily.GenericSansSerif, 8.25F);
            this.ClientSize = new Size(240, 294);
            this.StartPosition = FormStartPosition.CenterScreen;
        }

        /// <summary>
        /// Raised by the OK button; with no handler the form closes with OK.
        /// </summary>
        public event System.EventHandler ButtonOKClick;

        /// <summary>
        /// Raised by the Cancel button; with no handler the form closes with Cancel.
        /// </summary>
        public event System.EventHandler ButtonCancelClick;

        public BaseButtonLap ButtonOK { get; private set; }

        protected bool HasButtonOKClick
        {
            // An event declared here can only be compared with null inside this class, so
            // subclasses use this property to ask whether a handler is attached.
            get { return this.ButtonOKClick != null; }
        }

        protected bool HasButtonCancelClick
        {
            get { return this.ButtonCancelClick != null; }
        }

        public BaseButtonLap ButtonCancel { get; private set; }

        /// <summary>
        /// The help page of the form.
        /// </summary>
        public string HelpContents { get; set; }

        /// <summary>
        /// What the OK button says; the same as the button's own ButtonOKType.
        /// </summary>
        public ButtonOKType ButtonOKType
        {
            get { return this.ButtonOK.ButtonOKType; }
            set { this.ButtonOK.ButtonOKType = value; }
        }

        public ButtonCancelType ButtonCancelType
        {
            get { return m_ButtonCancelType; }
            set
            {
                m_ButtonCancelType = value;
                this.ButtonCancel.Text = GetButtonCancelCaption(value);
                // With None the button is hidden, and its caption is also empty.
                this.ButtonCancel.Visible = value != ButtonCancelType.None;
            }
        }

        public static string GetButtonOKCaption(ButtonOKType type)
        {
            // Several kinds share one caption; for example, Next03 gives "Next". Any kind not
            // listed, OK included, falls to "OK".
            switch (type)
            {
                case ButtonOKType.Next:
                case ButtonOKType.NextPic:
                case ButtonOKType.Next03:
                    return "Next";
                case ButtonOKType.Calc:
                    return "Calc";
                case ButtonOKType.Record:
                    return "Record";
                case ButtonOKType.Execute:
                    return "Execute";
                case ButtonOKType.MovePage:
                    return "Move";
                case ButtonOKType.OfRemote:
                    return "Remote";
                case ButtonOKType.End:
                    return "End";
                case ButtonOKType.Close:
                    return "Close";
                case ButtonOKType.Create:
                    return "Create";
                default:
                    return "OK";
            }
        }

        public static string GetButtonCancelCaption(ButtonCancelType type)
        {
            // Any kind not listed here falls to "Cancel".
            switch (type)
            {
                case ButtonCancelType.Prev:
                case ButtonCancelType.Previous:
                case ButtonCancelType.PrevPic:
                case ButtonCancelType.PrevIcon2:
                case ButtonCancelType.Prev05:
                    return "Prev";
                case ButtonCancelType.Back:
                case ButtonCancelType.BackMenu:
                case ButtonCancelType.Return:
                    return "Back";
                case ButtonCancelType.Esc:
                    return "Esc";
                case ButtonCancelType.MenuEnd:
                case ButtonCancelType.EndAdd:
                case ButtonCancelType.CloseAndMenuEnd:
                case ButtonCancelType.ConfigurationAndMenuEnd:
                    return "End";
                case ButtonCancelType.Close:
                    return "Close";
                case ButtonCancelType.None:
                    return string.Empty;
                default:
                    return "Cancel";
            }
        }

        /// <summary>
        /// Closes the form with OK.
        /// </summary>
        public void CloseOK()
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// What Mono validates as the form closes: the controls that show, and none on Cancel.
        /// </summary>
        public override bool ValidateChildren()
        {
            // While m_Cancel is set, the base call is skipped entirely. Otherwise only controls
            // that are both selectable and visible are validated.
            return m_Cancel || base.ValidateChildren(ValidationConstraints.Selectable | ValidationConstraints.Visible);
        }

        protected virtual void OnButtonOKClick(System.EventArgs e)
        {
            // With a handler attached the form does not close by itself; the handler must call
            // CloseOK or Close.
            if (this.ButtonOKClick != null)
                this.ButtonOKClick(this, e);
            else
                this.CloseOK();
        }

        protected virtual void OnButtonCancelClick(System.EventArgs e)
        {
            if (this.ButtonCancelClick != null)
            {
                this.ButtonCancelClick(this, e);
            }
            else
            {
                // DialogResult is set before Close so that the caller of ShowDialog receives
                // Cancel.
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
        }
    }
}
