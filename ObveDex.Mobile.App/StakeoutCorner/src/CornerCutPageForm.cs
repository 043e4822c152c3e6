/*
 * Builds a paged form with two pages, a parameter-setting page and a point result page, both built
 * from the same CornerCutData instance. The public constructor stores the data, runs designer
 * setup, then calls Init, which adds the parameter page and then the result page before calling
 * MoveToTheStartPage with 0. Errors during construction are shown through ExceptionMessage and are
 * not rethrown, and the wait cursor is reset whatever happens.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.AppCmn.RoadManager.LandXML;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// CornerCut の最初のページフォーム
    /// </summary>
    internal sealed class CornerCutPageForm : BaseFormPageManage
    {
        #region フィールド

        /// <summary>
        /// CornerCut 情報トップデータ
        /// </summary>
        private CornerCutData m_Data;

        /// <summary>
        /// パラメータ設定フォーム
        /// </summary>
        private CornerCutParamSetForm m_ParamSetForm;

        /// <summary>
        /// 点計算結果フォーム
        /// </summary>
        private CornerCutResultForm m_pointResultForm;

        /// <summary>
        /// コンポーネント
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion =================================================
        #region コンストラクタメソッド

        /// <summary>
        /// 初期化しないコンストラクタは作らせない
        /// </summary>
        /// <remarks>but uses visual studio windows form</remarks>
        private CornerCutPageForm()
        {
            // Runs only the designer setup: m_Data stays null and no pages are added, so this form
            // is not usable for real work.
            InitializeComponent();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CornerCutPageForm(CornerCutData data)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // m_Data must be set before Init runs, because Init hands this same instance to
                // both pages, so they work on the one object the caller passed.
                m_Data = data;

                InitializeComponent();

                Init();
            }
            catch (Exception ex)
            {
                // The exception is shown but not rethrown, so the caller still gets a form,
                // possibly with one or both pages missing.
                Cursor.Current = Cursors.Default;
                ExceptionMessage.Show(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        #endregion ================================================
        #region オーバーライドメソッド

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true</param>
        protected override void Dispose(bool disposing)
        {
            // components may be null because this form's InitializeComponent never assigns it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion ================================================
        #region プライベートメソッド
        /// <summary>
        /// 初期化(そのままのデータを付ける)
        /// </summary>
        private void Init()
        {
            // パラメータ設定フォームを追加
            if (m_ParamSetForm == null)
            {
                // The null checks mean a second call to Init adds no duplicate pages; the
                // parameter page is always added before the result page.
                m_ParamSetForm = new CornerCutParamSetForm(m_Data);
                Add(m_ParamSetForm);
            }

            // 点計算結果フォームを追加
            if (m_pointResultForm == null)
            {
                m_pointResultForm = new CornerCutResultForm(m_Data);
                Add(m_pointResultForm);
            }

            // 開始ページへ移動
            MoveToTheStartPage(0);
        }

        #endregion ================================================
        #region デザイナ

        /// <summary>
        /// デザイナ サポートに必要なメソッド
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CornerCutPageForm));
            this.SuspendLayout();
            // 
            // CornerCutPageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Name = "CornerCutPageForm";
            this.ResumeLayout(false);
        }

        #endregion ================================================
    }
}
