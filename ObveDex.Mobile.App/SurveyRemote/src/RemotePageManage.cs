/*
 * Page manager that, when built from a RemoteData, adds either the RemoteWayForm page or the
 * RemoteHeightForm page depending on RemoteSurvey, sets RemoteWay to Radiation in both cases, and
 * moves to the first page. m_SettingStatus reports the outcome: it starts true, takes the result
 * of MoveToTheStartPage, and becomes false if construction throws. For any other RemoteSurvey
 * value no page is added and the status stays true.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    internal sealed class RemotePageManage : BaseFormPageManage
    {
        private IContainer components = null;

        /// <summary>
        /// Public field that callers read after construction to learn whether set-up succeeded.
        /// </summary>
        public bool m_SettingStatus = true; 
        private RemoteData m_Data;
        /// <summary>
        /// Builds only the layout and leaves m_Data null.
        /// </summary>
        private RemotePageManage()
            : base()
        {
            InitializeComponent();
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RemotePageManage));
            this.SuspendLayout();
            // 
            // panel_Top
            // 
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // panel_Bottom
            // 
            resources.ApplyResources(this.panel_Bottom, "panel_Bottom");
            // 
            // RemotePageManage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Name = "RemotePageManage";
            this.ResumeLayout(false);
        }

        private RemoteWayForm m_RemoteWay;
        private RemoteHeightForm m_RemoteHeight;
        public RemotePageManage(RemoteData data)
            : base()
        {
            try
            {
                // The finally block restores the cursor whichever way construction ends; an
                // exception is shown instead of being thrown, and the manager reports that its
                // set-up failed.
                Cursor.Current = Cursors.WaitCursor;

                m_Data = data;
                InitializeComponent();
                Init();
            }
            catch ( Exception ex )
            {
                Cursor.Current = Cursors.Default;
                ExceptionMessage.Show(ex);
                m_SettingStatus = false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        #region 計測設定
        // 計測設定 初期化
        private void Init()
        {
            switch (m_Data.RemoteSurvey)
            {
                case RemoteSurvey.RemoteSurvey:
                    this.Init_RemoteSurvey();
                    break;

                case RemoteSurvey.HeightSurvey:
                    this.Init_HeightSurvey();
                    break;

                // Unknown survey kinds add no page and leave m_SettingStatus true.
                default:
                    break;
            }
        }

        private void Init_RemoteSurvey()
        {
            m_Data.RemoteWay = RemoteWay.Radiation;
            // The null check means each page form is created and added at most once for each
            // manager.
            if (m_RemoteWay == null)
            {
                m_RemoteWay = new RemoteWayForm(m_Data);
                this.Add(m_RemoteWay);
            }

            // フォーム
            m_SettingStatus = this.MoveToTheStartPage(0);
        }

        private void Init_HeightSurvey()
        {
            m_Data.RemoteWay = RemoteWay.Radiation;
            if (m_RemoteHeight == null)
            {
                m_RemoteHeight = new RemoteHeightForm(m_Data);
                this.Add(m_RemoteHeight);
            }

            // フォーム
            m_SettingStatus = this.MoveToTheStartPage(0);
        }
        #endregion
    }
}
