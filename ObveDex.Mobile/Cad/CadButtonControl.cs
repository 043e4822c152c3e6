using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.Cad;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// The map's buttons, in a row (or a column when the control is higher than wide): zoom in,
    /// zoom out and zoom to extent, and, as <see cref="ButtonType"/> says, a pan button, four
    /// arrows that move the view by a quarter of the screen, and a button that shows or hides
    /// the point names. The pan button switches the map between
    /// <see cref="CadControl.OpeMode.Pan"/> and <see cref="OperationMode"/>, the mode of the page.
    /// </summary>
    public class CadButtonControl : UserControl
    {
        /// <summary>
        /// Which buttons are shown. Every set has zoom in, zoom out and zoom to extent.
        /// </summary>
        public enum CadButtonType
        {
            /// <summary>The zoom buttons and the pan button.</summary>
            Normal,

            /// <summary>The zoom buttons and the pan button, for a page where the map selects.</summary>
            Select,

            /// <summary>The zoom buttons only.</summary>
            Standard,

            /// <summary>The zoom buttons and the arrows.</summary>
            ZoomPan,

            /// <summary>The zoom buttons and the arrows.</summary>
            ArrowButton,

            /// <summary>All but the point-name button: the zoom buttons, the pan button and the arrows.</summary>
            NoSeparatePoint,

            /// <summary>The zoom buttons, the pan button, the arrows and the point-name button.</summary>
            All,
        }

        [Flags]
        private enum ButtonSet
        {
            Zoom = 1,
            Pan = 2,
            Arrows = 4,
            PointNames = 8,
        }

        private readonly List<Button> m_Buttons = new List<Button>();
        private CadButtonType m_ButtonType = CadButtonType.Standard;
        private CadControl m_CadControl;
        private CadControl.OpeMode m_OperationMode = CadControl.OpeMode.Select;
        private Button m_PanButton;
        private Button m_NamesButton;

        public CadButtonControl()
        {
            this.BuildButtons();
        }

        public CadButtonType ButtonType
        {
            get { return m_ButtonType; }
            set
            {
                m_ButtonType = value;
                this.BuildButtons();
            }
        }

        /// <summary>
        /// The map the buttons work on.
        /// </summary>
        public CadControl CadControl
        {
            get { return m_CadControl; }
            set
            {
                m_CadControl = value;
                this.ShowState();
            }
        }

        /// <summary>
        /// The page's mode of the map, which the pan button returns to; setting it sets the map's
        /// mode too.
        /// </summary>
        public CadControl.OpeMode OperationMode
        {
            get { return m_OperationMode; }
            set
            {
                m_OperationMode = value;
                if (m_CadControl != null)
                {
                    m_CadControl.OperationMode = value;
                }
                this.ShowState();
            }
        }

        private static ButtonSet SetOf(CadButtonType type)
        {
            switch (type)
            {
                case CadButtonType.Normal:
                case CadButtonType.Select:
                    return ButtonSet.Zoom | ButtonSet.Pan;
                case CadButtonType.ZoomPan:
                case CadButtonType.ArrowButton:
                    return ButtonSet.Zoom | ButtonSet.Arrows;
                case CadButtonType.NoSeparatePoint:
                    return ButtonSet.Zoom | ButtonSet.Pan | ButtonSet.Arrows;
                case CadButtonType.All:
                    return ButtonSet.Zoom | ButtonSet.Pan | ButtonSet.Arrows | ButtonSet.PointNames;
                default:
                    return ButtonSet.Zoom;
            }
        }

        private void BuildButtons()
        {
            this.SuspendLayout();
            foreach (Button button in m_Buttons)
            {
                this.Controls.Remove(button);
                button.Dispose();
            }
            m_Buttons.Clear();
            m_PanButton = null;
            m_NamesButton = null;

            ButtonSet set = SetOf(m_ButtonType);
            this.AddButton("+", "ZoomIn", (sender, e) => this.OnMap(map => map.Zoom(2.0)));
            this.AddButton("-", "ZoomOut", (sender, e) => this.OnMap(map => map.Zoom(0.5)));
            this.AddButton("[ ]", "ZoomExtent", (sender, e) => this.OnMap(map => map.ZoomExtent()));
            if ((set & ButtonSet.Pan) != 0)
            {
                m_PanButton = this.AddButton("Pan", "Pan", (sender, e) => this.TogglePan());
            }
            if ((set & ButtonSet.Arrows) != 0)
            {
                this.AddButton("<", "Left", (sender, e) => this.MoveQuarter(-1, 0));
                this.AddButton("^", "Up", (sender, e) => this.MoveQuarter(0, -1));
                this.AddButton("v", "Down", (sender, e) => this.MoveQuarter(0, 1));
                this.AddButton(">", "Right", (sender, e) => this.MoveQuarter(1, 0));
            }
            if ((set & ButtonSet.PointNames) != 0)
            {
                m_NamesButton = this.AddButton("Nm", "PointNames", (sender, e) => this.OnMap(map => map.ShowPointNames = !map.ShowPointNames));
            }

            this.LayoutButtons();
            this.ResumeLayout();
            this.ShowState();
        }

        private Button AddButton(string text, string name, EventHandler click)
        {
            Button button = new Button();
            button.Text = text;
            button.Name = "button_" + name;
            button.Margin = Padding.Empty;
            button.Padding = Padding.Empty;
            button.Font = new Font(FontFamily.GenericSansSerif, 7F);
            button.Click += click;
            button.Click += (sender, e) => this.ShowState();
            m_Buttons.Add(button);
            this.Controls.Add(button);
            return button;
        }

        private void OnMap(Action<CadControl> action)
        {
            if (m_CadControl != null)
            {
                action(m_CadControl);
            }
        }

        private void MoveQuarter(int x, int y)
        {
            this.OnMap(map => map.MoveView(x * map.ClientSize.Width / 4.0, y * map.ClientSize.Height / 4.0));
        }

        private void TogglePan()
        {
            this.OnMap(map => map.OperationMode =
                map.OperationMode == CadControl.OpeMode.Pan ? m_OperationMode : CadControl.OpeMode.Pan);
        }

        /// <summary>
        /// Marks the pan and point-name buttons that are on.
        /// </summary>
        private void ShowState()
        {
            if (m_PanButton != null)
            {
                bool panning = m_CadControl != null && m_CadControl.OperationMode == CadControl.OpeMode.Pan;
                m_PanButton.Enabled = m_OperationMode != CadControl.OpeMode.Pan;
                m_PanButton.BackColor = panning ? SystemColors.Highlight : SystemColors.Control;
                m_PanButton.ForeColor = panning ? SystemColors.HighlightText : SystemColors.ControlText;
            }
            if (m_NamesButton != null)
            {
                bool names = m_CadControl == null || m_CadControl.ShowPointNames;
                m_NamesButton.BackColor = names ? SystemColors.Highlight : SystemColors.Control;
                m_NamesButton.ForeColor = names ? SystemColors.HighlightText : SystemColors.ControlText;
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            this.LayoutButtons();
        }

        /// <summary>
        /// Square buttons side by side along the longer side of the control.
        /// </summary>
        private void LayoutButtons()
        {
            if (m_Buttons.Count == 0)
            {
                return;
            }

            Size client = this.ClientSize;
            bool row = client.Width >= client.Height;
            int along = row ? client.Width : client.Height;
            int across = row ? client.Height : client.Width;
            int side = Math.Max(1, Math.Min(across, along / m_Buttons.Count));
            for (int i = 0; i < m_Buttons.Count; i++)
            {
                m_Buttons[i].Bounds = row
                    ? new Rectangle(i * side, 0, side, across)
                    : new Rectangle(0, i * side, across, side);
            }
        }
    }
}
