/*
 * A small modal message with no control box that closes itself one second after it appears. The
 * timer starts only in OnShown, so the second counts from when the message becomes visible. The
 * timer's Tick closes the form, and the timer is disposed when the form closes.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ObveDex.Mobile.UIParts
{
    /// <summary>
    /// A message that closes itself after a second.
    /// </summary>
    public class MesBoxTimerForm : Form
    {
        public const string Recorded = "Recorded.";

        private readonly Timer m_Timer = new Timer() { Interval = 1000 };

        public MesBoxTimerForm(string text)
        {
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.ClientSize = new Size(180, 50);
            this.Controls.Add(new Label() { Text = text, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
            m_Timer.Tick += (sender, e) => this.Close();
        }

        /// <summary>
        /// Tells that the data has been recorded.
        /// </summary>
        public static void ShowRecordedMessage()
        {
            ShowRecordedMessage(Recorded);
        }

        public static void ShowRecordedMessage(string text)
        {
            // ShowDialog blocks the caller for about that second, and the using block disposes the
            // form afterwards.
            using (MesBoxTimerForm form = new MesBoxTimerForm(text))
                form.ShowDialog();
        }

        protected override void OnShown(System.EventArgs e)
        {
            base.OnShown(e);
            m_Timer.Start();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            m_Timer.Dispose();
            base.OnFormClosed(e);
        }
    }

    /// <summary>
    /// The self-closing message of the pages that record and go on measuring.
    /// </summary>
    public class MesBoxTimerFormEx : MesBoxTimerForm
    {
        public MesBoxTimerFormEx(string text)
            : base(text)
        {
        }

        /// <summary>
        /// This method hides the base method with new and simply calls it, so both show the same
        /// form and text.
        /// </summary>
        public static new void ShowRecordedMessage()
        {
            MesBoxTimerForm.ShowRecordedMessage();
        }
    }
}
