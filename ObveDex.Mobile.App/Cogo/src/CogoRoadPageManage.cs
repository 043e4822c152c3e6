/*
 * Builds the page set for a road calculation screen, choosing the pages from which constructor is
 * called. Road-way data gets a single CogoRoadWayForm page. Offset data gets either an offset form
 * followed by a results form, or only a coordinate-input form, depending on inputCoordinate. The
 * order in which pages are added fixes their page index, and each set opens at page 0.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;
using Resources = ObveDex.Mobile.App.Properties.Resources;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// ページ管理クラス
    /// </summary>
    internal sealed class CogoRoadPageManage : BaseFormPageManage
    {
        /// <summary>
        /// Data
        /// </summary>
        private CogoRoadData m_Data;
        /// <summary>
        /// Set only by the offset constructor, while m_Data is set only by the road-way
        /// constructor, so each instance uses just one of the two.
        /// </summary>
        private CogoRoadOffsetData m_DataOffset;
        /// <summary>
        /// FormPageManage
        /// </summary>
        private CogoRoadWayForm m_CogoRoadWay;
        /// <summary>
        /// Declared as the base form type so it can hold either CogoRoadOffsetForm or
        /// InputRoadOffsetCoordinateForm.
        /// </summary>
        private BaseCogoRoadOffsetForm m_CogoRoadOffset;
        private CogoResultsForm m_Results;

        private System.ComponentModel.IContainer components;

        #region Constructor
        /// <summary>
        /// 道路
        /// </summary>
        /// <param name="data"></param>
        public CogoRoadPageManage(CogoRoadData data)
        {
            try
            {
                // The wait cursor shows while the forms are built, and the finally block puts it
                // back even if building throws.
                Cursor.Current = Cursors.WaitCursor;

                m_Data = data;
                InitializeComponent();
                // m_Data must be assigned before this call, because the page constructor receives
                // it.
                Init_CogoRoadWay();
            }
            catch (Exception err)
            {
                Cursor.Current = Cursors.Default;
                // A failure while building is shown to the user instead of leaving the
                // constructor, so the object may end up with fewer pages than intended.
                ExceptionMessage.Show(err);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// オフセット
        /// </summary>
        /// <param name="data"></param>
        public CogoRoadPageManage(CogoRoadOffsetData data, bool inputCoordinate)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                m_DataOffset = data;
                InitializeComponent();
                // false means the offset form plus the results page, and true means only the
                // coordinate-input page.
                if (!inputCoordinate)
                {
                    Init_CogoRoadOffset();
                }
                else
                {
                    Init_InputRoadOffsetCoordinate();
                }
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
        #endregion
        /// <summary>
        /// 画面初期化
        /// </summary>
        private void Init_CogoRoadWay()
        {
            // 初期化。Add順がIndexとなる。
            if (m_CogoRoadWay == null)
            {
                // The null guard means a repeated call does not add a duplicate page.
                m_CogoRoadWay = new CogoRoadWayForm(m_Data);
                Add(m_CogoRoadWay);
            }
            
            MoveToTheStartPage(0);
        }
        private void Init_CogoRoadOffset()
        {
            // 初期化。Add順がIndexとなる。
            if (m_CogoRoadOffset == null)
            {
                m_CogoRoadOffset = new CogoRoadOffsetForm(m_DataOffset);
                // Added first, so the offset form is page index 0.
                Add(m_CogoRoadOffset);
            }
            if (m_Results == null)
            {
                // Gets the same offset data object as the offset form and is added second, at page
                // index 1.
                m_Results = new CogoResultsForm(m_DataOffset);
                Add(m_Results);
            }


            MoveToTheStartPage(0);
        }
        private void Init_InputRoadOffsetCoordinate()
        {
            // 初期化。Add順がIndexとなる。
            if (m_CogoRoadOffset == null)
            {
                // Fills the same field as the offset page, so this mode has one page at index 0.
                m_CogoRoadOffset = new InputRoadOffsetCoordinateForm(m_DataOffset);
                Add(m_CogoRoadOffset);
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

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。コードの編集は行わないでください。
        /// このメソッドの内容をコード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogoRoadPageManage));
            this.SuspendLayout();
            // 
            // CogoRoadPageManage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Name = "CogoRoadPageManage";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
