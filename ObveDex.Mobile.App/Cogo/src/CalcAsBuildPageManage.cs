using System;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// The section of the road that the road reference point job works on: its start (BP) and end
    /// (EP) with their stations, chosen on CalcAsBuildSectionForm. Ending with OK puts the section
    /// into the data; Cancel leaves the data as it was.
    /// </summary>
    internal sealed class CalcAsBuildPageManage : BaseFormPageManage
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The road job's data, whose BP and EP the pages change.
        /// </summary>
        private CogoRoadData m_Data;

        private CalcAsBuildSectionForm m_Section;

        /// <summary>
        /// Builds the pages for the data; an error on the way is shown, not thrown, and the
        /// dialog then has no page to show and ends with Cancel.
        /// </summary>
        public CalcAsBuildPageManage(CogoRoadData data)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                m_Data = data;
                InitializeComponent();
                Init_Section();
            }
            catch (Exception err)
            {
                Cursor.Current = Cursors.Default;
                ExceptionMessage.Show(err);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// 画面初期化。Add順がIndexとなる。
        /// </summary>
        private void Init_Section()
        {
            if (m_Section == null)
            {
                m_Section = new CalcAsBuildSectionForm(m_Data);
                Add(m_Section);
            }

            MoveToTheStartPage(0);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalcAsBuildPageManage));
            this.SuspendLayout();
            // 
            // CalcAsBuildPageManage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Name = "CalcAsBuildPageManage";
            this.ResumeLayout(false);
        }
    }
}
