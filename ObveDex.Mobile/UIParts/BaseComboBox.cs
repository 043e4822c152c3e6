using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ObveDex.Mobile.App;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.UIParts
{
    /// <summary>
    /// A combo box that keeps the history (stack) of the values entered in it, newest first, in
    /// the registry under its stack key (and the job's name when JobDepend). Fixed items set with
    /// SetAddString stand above the history.
    /// </summary>
    public class BaseComboBox : ComboBox
    {
        private const int StackSize = 10;

        private readonly List<string> m_AddString = new List<string>();
        private List<string> m_Stack = new List<string>();
        private string m_StackKey;

        public BaseComboBox()
        {
        }

        public BaseComboBox(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>
        /// The style; a value box (not a ComboBoxString) given DropDownList stays editable, so that
        /// the values set and typed show.
        /// </summary>
        public ComboBoxStyle DropDownStyleEx
        {
            get { return this.DropDownStyle; }
            set { this.DropDownStyle = value == ComboBoxStyle.DropDownList && !(this is ComboBoxString) ? ComboBoxStyle.DropDown : value; }
        }

        /// <summary>
        /// Whether the history is the job's own.
        /// </summary>
        public bool JobDepend { get; set; }

        public StringType TwoByte { get; set; }

        /// <summary>
        /// Whether the handheld's soft keypad opens on numbers.
        /// </summary>
        public bool UseSIP_NTKeyPad { get; set; }

        /// <summary>
        /// The number of fixed items above the history.
        /// </summary>
        protected int AddStringCount
        {
            get { return m_AddString.Count; }
        }

        public void SetAddString(List<string> addString)
        {
            m_AddString.Clear();
            m_AddString.AddRange(addString);
            this.FillItems();
        }

        /// <summary>
        /// Selects the newest value of the history.
        /// </summary>
        public void SelectFirstStackItem()
        {
            if (m_Stack.Count > 0)
                this.SelectedIndex = m_AddString.Count;
        }

        /// <summary>
        /// Puts the text on top of the history and keeps the history.
        /// </summary>
        public void WriteStack()
        {
            this.PushStack(this.Text);
        }

        protected void ReadStackText(string stackKey, string defaultText)
        {
            m_StackKey = stackKey;
            string stack = (string)RegistryMgr.GetValue(this.RegistryKey, "Stack", string.Empty);
            m_Stack = stack.Split('\n').Where(x => x.Length > 0).ToList();
            this.FillItems();
            this.Text = m_Stack.Count > 0 ? m_Stack[0] : defaultText;
        }

        protected void PushStack(string text)
        {
            if (text.Length == 0 || m_AddString.Contains(text))
                return;
            m_Stack.Remove(text);
            m_Stack.Insert(0, text);
            if (m_Stack.Count > StackSize)
                m_Stack.RemoveAt(StackSize);
            if (m_StackKey != null)
                RegistryMgr.SetValue(this.RegistryKey, "Stack", string.Join("\n", m_Stack));
            this.FillItems();
            this.Text = text;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!TextBoxString.IsAllowed(this.TwoByte, e.KeyChar))
                e.Handled = true;
            base.OnKeyPress(e);
        }

        private string RegistryKey
        {
            get { return this.JobDepend ? m_StackKey + "\\" + BaseDataCenter.CurrentJobName : m_StackKey; }
        }

        private void FillItems()
        {
            string text = this.Text;
            this.BeginUpdate();
            this.Items.Clear();
            this.Items.AddRange(m_AddString.Concat(m_Stack).Cast<object>().ToArray());
            this.EndUpdate();
            if (this.DropDownStyle != ComboBoxStyle.DropDownList)
                this.Text = text;
        }
    }
}
