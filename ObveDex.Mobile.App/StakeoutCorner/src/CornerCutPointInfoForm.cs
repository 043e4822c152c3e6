/*
 * Shows the stakeout points of a CornerCutData in a list and lets the user clear the measurement
 * of a selected point. The designer's first base button is reused as the Clear button, and its
 * click and the list's selection change are forwarded to try/catch-wrapped handlers. Each
 * activation redraws the list, choosing the layout from CoordSelectWay. Clear is enabled only for
 * a finished, unrecorded point. The click handler still checks the exit state and asks for
 * confirmation before clearing and redrawing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.AppUnit.Stakeout;

using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// CornerCut ポイントの情報を表示するフォーム
    /// </summary>
    internal sealed class CornerCutPointInfoForm : BaseFormNextPrev
    {
        #region フィールド

        /// <summary>
        /// リストのサブアイテム数
        /// </summary>
        private const int SubItemCount = 3;

        /// <summary>
        /// CornerCut 情報トップセット型
        /// </summary>
        private CornerCutData m_Data;

        /// <summary>
        /// クリアボタン
        /// </summary>
        public BaseButton button_Clear;

        /// <summary>
        /// コンポーネント
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// ポイント情報リスト
        /// </summary>
        private BaseListView listView_PointInfo;

        #endregion ==============================
        #region コンストラクタメソッド

        /// <summary>
        /// 初期化しないコンストラクタは作らせない
        /// </summary>
        /// <remarks>But needs visual stuido windows form</remarks>
        private CornerCutPointInfoForm()
        {
            InitializeComponent();
            // Designer-only constructor: an empty CornerCutData keeps m_Data non-null, but
            // button_Clear stays unassigned because SetButtonInstance is not called.
            m_Data = new CornerCutData();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="data">現在の計算情報</param>
        public CornerCutPointInfoForm(CornerCutData data)
        {
            try
            {
                m_Data = data;

                InitializeComponent();

                // Must run before button_Clear is touched below; otherwise button_Clear would
                // still be null.
                SetButtonInstance();

                // リスト用の設定
                this.listView_PointInfo.SmallImageList = StakeoutTools.GetImageList();

                // 残り処理
                this.button_Clear.Enabled  = false;
            }
            catch (Exception ex)
            {
                // Errors are shown and swallowed, so the form is still returned to the caller.
                ExceptionMessage.Show(ex);
            }
        }
        #endregion ==============================
        #region イベント

        /// <summary>
        /// 画面を閉じる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonClose_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 選択ポイントをクリアする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonClear_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the first selected index is used, and with no selection the handler does
                // nothing.
                ListView.SelectedIndexCollection si = this.listView_PointInfo.SelectedIndices;
                if (si.Count == 0)
                {
                    return;
                }

                // The list row index is used directly as the position in StakeoutInfoList.
                BaseStakeoutInfo stakeoutInfo = m_Data.StakeoutInfoList[si[0]];

                // 計算終了後に計測しているところを抜け出そうとするときの対応を追加。
                if (!StakeoutTools.CheckExitStakeoutFinished(stakeoutInfo))
                {
                    return;
                }

                // Only a No answer aborts; any other result goes on to clear the point.
                if (MesBox.Show(Resources.MsgConfirmBack, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }

                // After clearing, the list is redrawn so the row shows the point's new state.
                StakeoutTools.ClearMeasuredStakeoutPoint(stakeoutInfo);
                DrawListView();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 選択項目を変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_listView_PointInfo_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ListView.SelectedIndexCollection si = listView_PointInfo.SelectedIndices;
                // The short-circuit keeps si[0] from being read when nothing is selected. For
                // example, a finished point with Record false enables Clear; the same point with
                // Record true, or an unfinished point, disables it.
                this.button_Clear.Enabled  = ( si.Count != 0 ) && m_Data.StakeoutInfoList[si[0]].IsStakeoutFinished() && ( m_Data.StakeoutInfoList[si[0]].Record == false );
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 閉じるボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Close_Click(object sender, EventArgs e)
        {
            // Designer-wired handler that forwards to the wrapped handler, which does the work and
            // catches errors.
            Event_ButtonClose_Click(sender, e);
        }

        /// <summary>
        /// クリアボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Clear_Click(object sender, EventArgs e)
        {
            Event_ButtonClear_Click(sender, e);
        }

        /// <summary>
        /// リストの選択変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listView_PointInfo_SelectedIndexChanged(object sender, EventArgs e)
        {
            Event_listView_PointInfo_SelectedIndexChanged(sender, e);
        }
        #endregion ==============================
        #region オーバーライドメソッド

        /// <summary>
        /// アクティビティ化したときに呼ばれるメソッド
        /// </summary>
        protected override void OnActivated()
        {
            try
            {
                base.OnActivated();

                // The base activation runs first, and the list is then rebuilt on every
                // activation, so changes made to the data while another page was active show up
                // here.
                DrawListView();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true</param>
        protected override void Dispose(bool disposing)
        {
            // components is created in InitializeComponent, so it is non-null once designer setup
            // has run.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion ======================
        #region プライベートメソッド

        /// <summary>
        /// スイッチにより ListView を描画する
        /// </summary>
        private void DrawListView()
        {
            // 入力方法により、表示を変える
            if(m_Data.CoordSelectWay == CoordSelectWay.SelectFromDB)
            {
                // SelectFromDB uses the database-style layout; every other input way uses the
                // layout that also takes m_Data.Station.
                StakeoutTools.SetListViewDetailDB2D(m_Data.StakeoutInfoList, this.listView_PointInfo);
            }
            else
            {
                StakeoutTools.SetListViewDetailSV2D(m_Data.Station, m_Data.StakeoutInfoList, this.listView_PointInfo);
            }
        }

        /// <summary>
        /// ボタンインスタンスの初期化
        /// </summary>
        private void SetButtonInstance()
        {
            // button_Clear is an alias for the base class's first button, whose Click is wired to
            // button_Clear_Click in InitializeComponent.
            this.button_Clear = this.button_First;
        }
        #endregion ======================
        #region デザイナ

        /// <summary>
        /// デザイナ サポートに必要なメソッド
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CornerCutPointInfoForm));
            this.listView_PointInfo = new BaseListView(this.components);
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_First
            // 
            resources.ApplyResources(this.button_First, "button_First");
            this.button_First.Click += new System.EventHandler(this.button_Clear_Click);
            // 
            // button_Second
            // 
            resources.ApplyResources(this.button_Second, "button_Second");
            // 
            // button_Third
            // 
            resources.ApplyResources(this.button_Third, "button_Third");
            // 
            // button_Fourth
            // 
            resources.ApplyResources(this.button_Fourth, "button_Fourth");
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.listView_PointInfo);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // listView_PointInfo
            // 
            resources.ApplyResources(this.listView_PointInfo, "listView_PointInfo");
            this.listView_PointInfo.Name = "listView_PointInfo";
            this.listView_PointInfo.SelectedIndexChanged += new System.EventHandler(this.listView_PointInfo_SelectedIndexChanged);
            // 
            // CornerCutPointInfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ButtonCancelType.None;
            this.ButtonOKType = ButtonOKType.Close;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "so_div_ptinfo";
            this.Name = "CornerCutPointInfoForm";
            this.PanelBottom = false;
            this.ButtonOKClick += new System.EventHandler(this.button_Close_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion ======================
    }
}
