using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using Properties = ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// First page of angle and distance to coordinates: the point the new point is reckoned from
    /// (P1) and how its angle is given, either a horizontal angle (HA, an azimuth from north) or
    /// an angle turned from the direction P1 to P2 (dHA), which also needs P2. The next page
    /// (OffsetAngleForm) takes the angle, the distance and the height and computes the point.
    /// </summary>
    internal sealed class AngleDistance_CoordForm : BaseFormNextPrevPicture
    {
        private System.ComponentModel.IContainer components;
        private ObveDex.Mobile.UIParts.BaseButton button_Map2;
        private ObveDex.Mobile.UIParts.BaseButton button_List2;
        private ObveDex.Mobile.UIParts.BaseButton button_Map1;
        private ObveDex.Mobile.UIParts.BaseButton button_List1;
        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_P2;
        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_P1;
        private System.Windows.Forms.Label label_P2;
        private System.Windows.Forms.Label label_P1;
        private System.Windows.Forms.RadioButton radioButton_HA;
        private System.Windows.Forms.RadioButton radioButton_dHA;
        private ObveDex.Mobile.UIParts.BaseGroupBox groupBox;
        private System.Windows.Forms.MenuItem menuItem_StationSetup;

        CogoData m_Data;

        CoordSelectModule m_CoordSelectP1;
        CoordSelectModule m_CoordSelectP2;

        MapSelectFormCadDraw m_MapCadDraw;

        //=============
        // イベント
        //=============
        #region "イベント"

        private void comboBox_P1_SelectedIndexChanged(object sender, EventArgs e)
        {
            Event_ComboBoxP1_SelectedIndexChanged(sender, e);
        }

        private void comboBox_P2_SelectedIndexChanged(object sender, EventArgs e)
        {
            Event_ComboBoxP2_SelectedIndexChanged(sender, e);
        }

        private void button_ListP1_Click(object sender, EventArgs e)
        {
            Event_ButtonListP1_Click(sender, e);
        }

        private void button_ListP2_Click(object sender, EventArgs e)
        {
            Event_ButtonListP2_Click(sender, e);
        }

        private void button_MapP1_Click(object sender, EventArgs e)
        {
            Event_ButtonMapP1_Click(sender, e);
        }

        private void button_MapP2_Click(object sender, EventArgs e)
        {
            Event_ButtonMapP2_Click(sender, e);
        }

        private void radioButton_HA_CheckedChanged(object sender, EventArgs e)
        {
            Event_RadioButton_HA_CheckedChanged(sender, e);
        }

        private void radioButton_dHA_CheckedChanged(object sender, EventArgs e)
        {
            Event_RadioButton_dHA_CheckedChanged(sender, e);
        }

        private void button_Next_Click(object sender, EventArgs e)
        {
            Event_ButtonNext_Click(sender, e);
        }

        private void button_Prev_Click(object sender, EventArgs e)
        {
            Event_ButtonPrev_Click(sender, e);
        }

        private void menuItem_StationSetup_Click(object sender, EventArgs e)
        {
            Event_MenuItemStationSetup_Click(sender, e);
        }

        #endregion //"イベント"

        /// <summary>
        /// 破棄
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 初期化

        /// <summary>
        /// InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AngleDistance_CoordForm));
            this.groupBox = new ObveDex.Mobile.UIParts.BaseGroupBox();
            this.radioButton_dHA = new System.Windows.Forms.RadioButton();
            this.radioButton_HA = new System.Windows.Forms.RadioButton();
            this.label_P1 = new System.Windows.Forms.Label();
            this.label_P2 = new System.Windows.Forms.Label();
            this.comboBox_P1 = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.comboBox_P2 = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.button_List1 = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_Map1 = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_List2 = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_Map2 = new ObveDex.Mobile.UIParts.BaseButton();
            this.menuItem_StationSetup = new System.Windows.Forms.MenuItem();
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.groupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox_Mes
            // 
            resources.ApplyResources(this.pictureBox_Mes, "pictureBox_Mes");
            // 
            // textBox_Mes
            // 
            resources.ApplyResources(this.textBox_Mes, "textBox_Mes");
            // 
            // button_First
            // 
            resources.ApplyResources(this.button_First, "button_First");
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
            this.panel_Top.Controls.Add(this.button_Map2);
            this.panel_Top.Controls.Add(this.button_List2);
            this.panel_Top.Controls.Add(this.button_Map1);
            this.panel_Top.Controls.Add(this.button_List1);
            this.panel_Top.Controls.Add(this.comboBox_P2);
            this.panel_Top.Controls.Add(this.comboBox_P1);
            this.panel_Top.Controls.Add(this.label_P2);
            this.panel_Top.Controls.Add(this.label_P1);
            this.panel_Top.Controls.Add(this.groupBox);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // BaseFormMenu
            // 
            this.BaseFormMenu.MenuItems.Add(this.menuItem_StationSetup);
            // 
            // groupBox
            // 
            this.groupBox.Controls.Add(this.radioButton_dHA);
            this.groupBox.Controls.Add(this.radioButton_HA);
            resources.ApplyResources(this.groupBox, "groupBox");
            this.groupBox.Name = "groupBox";
            // 
            // radioButton_dHA
            // 
            resources.ApplyResources(this.radioButton_dHA, "radioButton_dHA");
            this.radioButton_dHA.Name = "radioButton_dHA";
            this.radioButton_dHA.CheckedChanged += new System.EventHandler(this.radioButton_dHA_CheckedChanged);
            // 
            // radioButton_HA
            // 
            resources.ApplyResources(this.radioButton_HA, "radioButton_HA");
            this.radioButton_HA.Name = "radioButton_HA";
            this.radioButton_HA.CheckedChanged += new System.EventHandler(this.radioButton_HA_CheckedChanged);
            // 
            // label_P1
            // 
            resources.ApplyResources(this.label_P1, "label_P1");
            this.label_P1.Name = "label_P1";
            // 
            // label_P2
            // 
            resources.ApplyResources(this.label_P2, "label_P2");
            this.label_P2.Name = "label_P2";
            // 
            // comboBox_P1
            // 
            this.comboBox_P1.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_P1.JobDepend = true;
            resources.ApplyResources(this.comboBox_P1, "comboBox_P1");
            this.comboBox_P1.Name = "comboBox_P1";
            this.comboBox_P1.TwoByte = ObveDex.Mobile.UIParts.StringType.Japanese;
            this.comboBox_P1.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Normal;
            this.comboBox_P1.SelectedIndexChanged += new System.EventHandler(this.comboBox_P1_SelectedIndexChanged);
            // 
            // comboBox_P2
            // 
            this.comboBox_P2.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_P2.JobDepend = true;
            resources.ApplyResources(this.comboBox_P2, "comboBox_P2");
            this.comboBox_P2.Name = "comboBox_P2";
            this.comboBox_P2.TwoByte = ObveDex.Mobile.UIParts.StringType.Japanese;
            this.comboBox_P2.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Normal;
            this.comboBox_P2.SelectedIndexChanged += new System.EventHandler(this.comboBox_P2_SelectedIndexChanged);
            // 
            // button_List1
            // 
            this.button_List1.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Image;
            this.button_List1.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
            resources.ApplyResources(this.button_List1, "button_List1");
            this.button_List1.Name = "button_List1";
            this.button_List1.Click += new System.EventHandler(this.button_ListP1_Click);
            // 
            // button_Map1
            // 
            this.button_Map1.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Image;
            this.button_Map1.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
            resources.ApplyResources(this.button_Map1, "button_Map1");
            this.button_Map1.Name = "button_Map1";
            this.button_Map1.Click += new System.EventHandler(this.button_MapP1_Click);
            // 
            // button_List2
            // 
            this.button_List2.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Image;
            this.button_List2.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
            resources.ApplyResources(this.button_List2, "button_List2");
            this.button_List2.Name = "button_List2";
            this.button_List2.Click += new System.EventHandler(this.button_ListP2_Click);
            // 
            // button_Map2
            // 
            this.button_Map2.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Image;
            this.button_Map2.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
            resources.ApplyResources(this.button_Map2, "button_Map2");
            this.button_Map2.Name = "button_Map2";
            this.button_Map2.Click += new System.EventHandler(this.button_MapP2_Click);
            // 
            // menuItem_StationSetup
            // 
            resources.ApplyResources(this.menuItem_StationSetup, "menuItem_StationSetup");
            this.menuItem_StationSetup.Click += new System.EventHandler(this.menuItem_StationSetup_Click);
            // 
            // AngleDistance_CoordForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Previous;
            this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.Next;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "cogo_exchg_raw2coord";
            this.MenuItemEndVisible = true;
            this.Name = "AngleDistance_CoordForm";
            this.PanelButton = false;
            this.ButtonCancelClick += new System.EventHandler(this.button_Prev_Click);
            this.ButtonOKClick += new System.EventHandler(this.button_Next_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.groupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion //初期化

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="data">CogoData</param>
        public AngleDistance_CoordForm(CogoData data)
        {
            // As on the angle page, a failure here is only shown, so the page may open with later
            // members still unset.
            try
            {
                m_Data = data;

                InitializeComponent();

                // 座標選択コントロールモジュール
                InitializeSelectCoord();

                // マップ画面モーダレス
                InitializeMapSelectForm();

                // Checking the button raises its handler, which writes AngleWay and lays out the
                // page for HA.
                this.radioButton_HA.Checked = true;
                SetBitmapAndMsg();
                SetIconButton();

                // コンボボックス
                SetComboBoxItems();

                // マップ画面モーダレス 作図用
                m_MapCadDraw = new MapSelectFormCadDraw(m_Data);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// アイコン
        /// </summary>
        void SetIconButton()
        {
            this.button_List1.Icon = AppResources.LoadIcon(IconType.MENU_List);
            this.button_Map1.Icon = AppResources.LoadIcon(IconType.MENU_Map);

            // P2 is only asked for with dHA, so its icons are loaded when that mode is chosen.
            if (this.radioButton_dHA.Checked)
            {
                this.button_List2.Icon = AppResources.LoadIcon(IconType.MENU_List);
                this.button_Map2.Icon = AppResources.LoadIcon(IconType.MENU_Map);
            }
        }

        #region SelectCoordModule

        /// <summary>
        /// 座標選択コントロールモジュール
        /// </summary>
        private void InitializeSelectCoord()
        {
            m_CoordSelectP1 = new CoordSelectModule(m_Data.DataCenter);
            m_CoordSelectP1.ButtonOKClick += coordSelectP1_ButtonOK_Click;
            m_CoordSelectP1.ComboBox = this.comboBox_P1;
            m_CoordSelectP1.SelectedIndexChangedSecond += coordSelectP1_SelectedIndexChangedSecond;

            m_CoordSelectP2 = new CoordSelectModule(m_Data.DataCenter);
            m_CoordSelectP2.ButtonOKClick += coordSelectP2_ButtonOK_Click;
            m_CoordSelectP2.ComboBox = this.comboBox_P2;
            m_CoordSelectP2.SelectedIndexChangedSecond += coordSelectP2_SelectedIndexChangedSecond;
        }

        /// <summary>
        /// コンボボックスアイテム
        /// </summary>
        private void SetComboBoxItems()
        {
            List<String> _listPoint = Cogo.GetComoboBoxList();

            this.comboBox_P1.SetAddString(_listPoint);
            this.comboBox_P2.SetAddString(_listPoint);

            this.comboBox_P1.ReadStack(Cogo.StackCoordP1, String.Empty);
            this.comboBox_P2.ReadStack(Cogo.StackCoordP2, String.Empty);
        }

        /// <summary>
        /// ビットマップ、メッセージ
        /// </summary>
        void SetBitmapAndMsg()
        {
            // P2 gives the direction the angle is turned from, so it is shown only for dHA.
            Boolean _isDHA = radioButton_dHA.Checked;
            this.label_P2.Visible = _isDHA;
            this.comboBox_P2.Visible = _isDHA;
            this.button_List2.Visible = _isDHA;
            this.button_Map2.Visible = _isDHA;

            if (this.radioButton_HA.Checked)
            {
                this.label_P1.Text = AppResources.ConvertColon(Properties.Resources.View_CoordP1);
                this.textBox_Mes.Text = Properties.Resources.Help_AngleDistance_HA;
            }
            else
            {
                this.label_P1.Text = AppResources.ConvertColon(Properties.Resources.View_OriginP1);
                this.label_P2.Text = AppResources.ConvertColon(Properties.Resources.View_PointP2);
                this.textBox_Mes.Text = Properties.Resources.Help_AngleDistance_dHA;
            }

            // カーソルの位置を頭にもっていきます。
            this.textBox_Mes.SelectionStart = 0;
        }

        /// <summary>
        /// マップ選択フォーム初期化
        /// </summary>
        void InitializeMapSelectForm()
        {
            m_CoordSelectP1.MapSelectForm_Activated += CoordSelect_MapForm_Activated;
            m_CoordSelectP2.MapSelectForm_Activated += CoordSelect_MapForm_Activated;

            m_CoordSelectP1.MapSelectForm_CadDraw_SelectEntity += CoordSelectP1_CadDrawSelectEntity;
            m_CoordSelectP2.MapSelectForm_CadDraw_SelectEntity += CoordSelectP2_CadDrawSelectEntity;
        }

        #endregion SelectCoordModule

        #region SelectedIndexChanged

        void Event_ComboBoxP1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                m_Data.CoordP1 = m_CoordSelectP1.SelectedIndexChanged();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        void Event_ComboBoxP2_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                m_Data.CoordP2 = m_CoordSelectP2.SelectedIndexChanged();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #endregion SelectedIndexChanged

        #region リスト表示、マップ表示

        void Event_ButtonListP1_Click(object sender, EventArgs e)
        {
            try
            {
                m_CoordSelectP1.SelectListCoord(this, m_Data.CoordP1);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        void Event_ButtonListP2_Click(object sender, EventArgs e)
        {
            try
            {
                m_CoordSelectP2.SelectListCoord(this, m_Data.CoordP2);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        void Event_ButtonMapP1_Click(object sender, EventArgs e)
        {
            try
            {
                m_CoordSelectP1.SelectMapCoord(this, m_Data.CoordP1);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        void Event_ButtonMapP2_Click(object sender, EventArgs e)
        {
            try
            {
                m_CoordSelectP2.SelectMapCoord(this, m_Data.CoordP2);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #endregion リスト表示、マップ表示

        #region 座標選択

        void coordSelectP1_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                m_Data.CoordP1 = m_CoordSelectP1.SurveyCoordinate;
                m_CoordSelectP1.SetComboBoxItems(m_Data.CoordP1);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        void coordSelectP2_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                m_Data.CoordP2 = m_CoordSelectP2.SurveyCoordinate;
                m_CoordSelectP2.SetComboBoxItems(m_Data.CoordP2);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 中間計測(2次点選択時): measuring needs a set-up station.
        /// </summary>
        Boolean coordSelectP1_SelectedIndexChangedSecond(ref SurveyCoordinate coord)
        {
            if (!(m_Data.StationSetup.CheckStationSetup()))
            {
                return false;
            }

            return m_CoordSelectP1.MsrForm(m_Data.StationSetup.Station, ref coord);
        }

        Boolean coordSelectP2_SelectedIndexChangedSecond(ref SurveyCoordinate coord)
        {
            if (!(m_Data.StationSetup.CheckStationSetup()))
            {
                return false;
            }

            return m_CoordSelectP2.MsrForm(m_Data.StationSetup.Station, ref coord);
        }

        #endregion 座標選択

        #region イベント：マップ選択フォーム

        void CoordSelect_MapForm_Activated(MapSelectFormEventArgs e)
        {
            try
            {
                m_MapCadDraw.Draw(e, -1);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void CoordSelectP1_CadDrawSelectEntity(MapSelectFormEventArgs e)
        {
            try
            {
                m_MapCadDraw.Draw(e, 1);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void CoordSelectP2_CadDrawSelectEntity(MapSelectFormEventArgs e)
        {
            try
            {
                m_MapCadDraw.Draw(e, 2);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #endregion //イベント：マップ選択フォーム

        #region 角度見通しの選択

        void Event_RadioButton_HA_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Only the button that gains the check acts, so the page is laid out once.
                if (this.radioButton_HA.Checked)
                {
                    m_Data.AngleWay = AngleWay.HA;
                    SetBitmapAndMsg();
                    SetIconButton();
                    this.pictureBox_Mes.Invalidate();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        void Event_RadioButton_dHA_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.radioButton_dHA.Checked)
                {
                    m_Data.AngleWay = AngleWay.dHA;
                    SetBitmapAndMsg();
                    SetIconButton();
                    this.pictureBox_Mes.Invalidate();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #endregion 角度見通しの選択

        #region 次へ、戻る、器械設定

        /// <summary>
        /// 次へ: checks the points for the chosen way, keeps them in the stacks and goes on to the
        /// angle and distance page. The page stays when a point is missing.
        /// </summary>
        void Event_ButtonNext_Click(object sender, EventArgs e)
        {
            try
            {
                if (!CheckInputCoord())
                {
                    return;
                }

                // スタック更新
                this.comboBox_P1.WriteStack();
                if (m_Data.AngleWay == AngleWay.dHA)
                {
                    this.comboBox_P2.WriteStack();
                }

                // 次ページへ
                MoveToThePage(Page + 1);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 座標チェック: P1 always, and for dHA P2 too, at another place than P1.
        /// </summary>
        Boolean CheckInputCoord()
        {
            if (m_Data.AngleWay == AngleWay.HA)
            {
                if (!(m_Data.CheckSelectCoord(m_Data.CoordP1,
                    Properties.Resources.WarMes_SelectStartP1Coord)))
                {
                    this.comboBox_P1.Focus();
                    return false;
                }

                return true;
            }

            if (!(m_Data.CheckSelectCoord(m_Data.CoordP1,
                Properties.Resources.WarMes_SelectOriginCoord)))
            {
                this.comboBox_P1.Focus();
                return false;
            }

            if (!(m_Data.CheckSelectCoord(m_Data.CoordP2,
                Properties.Resources.WarMes_SelectP2Coord)))
            {
                this.comboBox_P2.Focus();
                return false;
            }

            // The direction P1 to P2 is undefined when both are at one place.
            if (m_Data.CoordP1.Coordinate.Equals2D(m_Data.CoordP2.Coordinate))
            {
                MesBox.Show(Properties.Resources.WarMes_SameCoord,
                    System.Windows.Forms.MessageBoxIcon.Warning);

                return false;
            }

            return true;
        }

        /// <summary>
        /// 戻る: this is the first page, so the whole job ends.
        /// </summary>
        void Event_ButtonPrev_Click(object sender, EventArgs e)
        {
            try
            {
                // 作図レイヤ削除
                m_MapCadDraw.DeleteLayer();

                // 終了します。 全て
                CloseAll(false);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        void Event_MenuItemStationSetup_Click(object sender, EventArgs e)
        {
            try
            {
                m_Data.StationSetup.StationSetupModule();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #endregion 次へ、戻る、器械設定

        #region メニュー

        /// <summary>
        /// メニューのアプリケーション終了が押された時のイベント
        /// </summary>
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                if (Cogo.AskEndModule())
                {
                    // 作図レイヤ削除
                    m_MapCadDraw.DeleteLayer();

                    // 終了します。 全て
                    CloseAll(true);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #endregion

        #region OnPageLoad,OnPaintDraw

        /// <summary>
        /// OnPageLoad: the points are chosen anew each time the job starts on this page.
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();

                // コンボボックスの選択位置を、-1にする。
                this.comboBox_P1.SelectedIndex = -1;
                this.comboBox_P2.SelectedIndex = -1;
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// OnPaintDraw
        /// </summary>
        protected override void OnPaintDraw(DrawDraw draw)
        {
            try
            {
                if (m_Data == null)
                {
                    return;
                }

                CogoDraw.Draw(draw, m_Data);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #endregion OnPageLoad,OnPaintDraw
    }
}
