/*
 * Hosts the slope module's pages. The data-taking constructor stores the shared SlopeData, creates
 * the slope way form once, adds it as a page and moves to start page 0, showing a wait cursor
 * throughout. Errors during setup are shown to the user, and the cursor is restored in every case.
 */
using System;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    internal sealed class SlopePageManage : BaseFormPageManage
    {
        #region private field

        private SlopeData m_Data;
        #endregion
        #region Instance

        private SlopeWayForm m_SlopeWay;
      
        #endregion

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Performs designer setup only: no pages are added and m_Data stays null.
        /// </summary>
        public SlopePageManage()
        {
            InitializeComponent();
        }
        public SlopePageManage(SlopeData data)
        {
            try
            {
                // The wait cursor covers page construction. It is reset in catch before the error
                // message so the message is not shown under a busy cursor, and again in finally.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                
                // m_Data must be set before Init, which passes it to the slope way form.
                m_Data = data;
               
                InitializeComponent();

                Init();

            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            
        }

        private void Init()
        {

            // The null check keeps a second call from creating and adding another slope way form.
            if (m_SlopeWay == null)
            {
                m_SlopeWay = new SlopeWayForm(m_Data);
                this.Add(m_SlopeWay);
               
            }

            // Starts the module at page index 0.
            this.MoveToTheStartPage(0);
           
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SlopePageManage));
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
            // SlopePageManage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ButtonCancelType.MenuEnd;
            resources.ApplyResources(this, "$this");
            this.Name = "SlopePageManage";
            this.ResumeLayout(false);
        }

    }
}
