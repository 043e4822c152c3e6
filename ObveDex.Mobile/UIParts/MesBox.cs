using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObveDex.Mobile.UIParts
{
    /// <summary>
    /// The program's message box: a question asks Yes or No, the rest are told with OK.
    /// </summary>
    public static class MesBox
    {
        public static DialogResult Show(string text, MessageBoxIcon icon)
        {
            MessageBoxButtons buttons = icon == MessageBoxIcon.Question ? MessageBoxButtons.YesNo : MessageBoxButtons.OK;
            return Show(text, Application.ProductName, buttons, icon);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }

    /// <summary>
    /// Tells the user of an exception that a page caught.
    /// </summary>
    public static class ExceptionMessage
    {
        public static void Show(Exception ex)
        {
            Console.Error.WriteLine(ex);
            MesBox.Show(ex.Message, MessageBoxIcon.Error);
        }
    }

    /// <summary>
    /// Scales sizes from the 96-dpi layout to the screen's.
    /// </summary>
    public static class DPITool
    {
        private static float Scale
        {
            get
            {
                using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
                {
                    return g.DpiX / 96F;
                }
            }
        }

        public static Size NewSize(int width, int height)
        {
            return new Size(GetWidth(width), GetHeight(height));
        }

        public static int GetWidth(int width)
        {
            return (int)(width * Scale);
        }

        public static int GetHeight(int height)
        {
            return (int)(height * Scale);
        }
    }

    /// <summary>
    /// Positions on the 96-dpi page, converted to the screen's.
    /// </summary>
    public class FormLocation
    {
        public int ChangeLocationX(int x)
        {
            return DPITool.GetWidth(x);
        }
    }
}
