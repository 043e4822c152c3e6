/*
 * A text box that can be limited to single-byte characters. OnKeyPress marks refused keys as
 * handled so they are not typed.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace ObveDex.Mobile.UIParts
{
    /// <summary>
    /// A text box for names, which refuses double-byte characters where its StringType says so.
    /// </summary>
    public class TextBoxString : TextBox
    {
        public TextBoxString()
        {
        }

        public TextBoxString(IContainer container)
        {
            container.Add(this);
        }

        public StringType TwoByte { get; set; }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!IsAllowed(this.TwoByte, e.KeyChar))
                e.Handled = true;
            base.OnKeyPress(e);
        }

        internal static bool IsAllowed(StringType type, char c)
        {
            bool oneByteOnly = type == StringType.OneByte || type == StringType.SBCS || type == StringType.NotAllow;
            // Codes below 0x80 pass, so 'A' (0x41) is typed and 'é' (0xE9) is not. StringType
            // values other than OneByte, SBCS and NotAllow allow every character.
            return !oneByteOnly || c < 0x80;
        }
    }
}
