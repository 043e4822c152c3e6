/*
 * Collects two or three survey points for an angle calculation and, on Execute, checks them and
 * runs CalcAngle on a shared CogoData. Each point has one combo box and one CoordSelectModule. A
 * pick from the box, from the list or map dialog, or from a measurement ends up in CoordP1–CoordP3
 * of m_Data. Two radio buttons set AngleWay to HA or dHA, which decides whether the third point is
 * shown and which checks run before the calculation. Map events redraw through one
 * MapSelectFormCadDraw, whose layer is deleted before the form closes by Previous or End. In the
 * public constructor the modules must exist before the map handlers are attached to them, and
 * m_Data must be set before the HA radio button is checked, because its handler writes AngleWay.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DataCenter;
using ObveDex.Mobile.StakeOut;
using ObveDex.Mobile.StationSetup;
using ObveDex.Mobile.UIParts;
using Properties = ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
    internal sealed class AngleDistance_AngleForm : BaseFormNextPrevPicture
    {
        /// <summary>
        /// Container that owns the three combo boxes, which are created with it in
        /// InitializeComponent; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ObveDex.Mobile.UIParts.BaseButton button_Map3;
        private ObveDex.Mobile.UIParts.BaseButton button_List3;
        private ObveDex.Mobile.UIParts.BaseButton button_Map2;
        private ObveDex.Mobile.UIParts.BaseButton button_List2;
        private ObveDex.Mobile.UIParts.BaseButton button_Map1;
        private ObveDex.Mobile.UIParts.BaseButton button_List1;
        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_P3;
        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_P2;
        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_P1;
        private System.Windows.Forms.Label label_P3;
        private System.Windows.Forms.Label label_P2;
        private System.Windows.Forms.Label label_P1;
        private System.Windows.Forms.RadioButton radioButton_HA;
        private System.Windows.Forms.RadioButton radioButton_dHA;
        private ObveDex.Mobile.UIParts.BaseGroupBox groupBox;
        private System.Windows.Forms.MenuItem menuItem_StationSetup;

        /// <summary>
        /// Point selections, AngleWay and station setup all live here, and CalcAngle is run on it.
        /// The public constructor takes the caller's object as it is, so changes made on this form
        /// are made on that object.
        /// </summary>
        CogoData m_Data;

        /// <summary>
        /// One module per point, created in InitializeSelectCoord. A form built by the private
        /// constructor leaves all three null.
        /// </summary>
        CoordSelectModule m_CoordSelectP1;
        CoordSelectModule m_CoordSelectP2;
        CoordSelectModule m_CoordSelectP3;

        /// <summary>
        /// Created last in the public constructor. It is used by the map redraw handlers and by
        /// both closing paths, which delete its drawing layer.
        /// </summary>
        MapSelectFormCadDraw m_MapCadDraw;

        //=============
        // イベント
        //=============
        #region "イベント"

        /// <summary>
        /// 座標リスト1 IndexChanged
        /// </summary>
        private void comboBox_P1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each designer-wired handler only forwards to an Event_ method, where the work and
            // the exception handling are done.
            Event_ComboBoxP1_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// 座標リスト2 IndexChanged
        /// </summary>
        private void comboBox_P2_SelectedIndexChanged(object sender, EventArgs e)
        {
            Event_ComboBoxP2_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// 座標リスト3 IndexChanged
        /// </summary>
        private void comboBox_P3_SelectedIndexChanged(object sender, EventArgs e)
        {
            Event_ComboBoxP3_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// リスト座標1表示
        /// </summary>
        private void button_ListP1_Click(object sender, EventArgs e)
        {
            Event_ButtonListP1_Click(sender, e);
        }

        /// <summary>
        /// リスト座標2表示
        /// </summary>
        private void button_ListP2_Click(object sender, EventArgs e)
        {
            Event_ButtonListP2_Click(sender, e);
        }

        /// <summary>
        /// リスト座標3表示
        /// </summary>
        private void button_ListP3_Click(object sender, EventArgs e)
        {
            Event_ButtonListP3_Click(sender, e);
        }

        /// <summary>
        /// マップから座標参照1
        /// </summary>
        private void button_MapP1_Click(object sender, EventArgs e)
        {
            Event_ButtonMapP1_Click(sender, e);
        }

        /// <summary>
        /// マップから座標参照2
        /// </summary>
        private void button_MapP2_Click(object sender, EventArgs e)
        {
            Event_ButtonMapP2_Click(sender, e);
        }

        /// <summary>
        /// マップから座標参照3
        /// </summary>
        private void button_MapP3_Click(object sender, EventArgs e)
        {
            Event_ButtonMapP3_Click(sender, e);
        }

        /// <summary>
        /// 水平角を見通し
        /// </summary>
        private void radioButton_HA_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio handlers run when the choice switches; the forwarded methods act only for
            // the button that is now checked.
            Event_RadioButton_HA_CheckedChanged(sender, e);
        }

        /// <summary>
        /// 水平角を関節点から求める
        /// </summary>
        private void radioButton_dHA_CheckedChanged(object sender, EventArgs e)
        {
            Event_RadioButton_dHA_CheckedChanged(sender, e);
        }

        /// <summary>
        /// 計算
        /// </summary>
        private void button_Calc_Click(object sender, EventArgs e)
        {
            // Wired in InitializeComponent to ButtonOKClick, which is set up as the Execute
            // button, not to a button of its own.
            Event_ButtonCalc_Click(sender, e);
        }

        /// <summary>
        /// 前ページ
        /// </summary>
        private void button_Prev_Click(object sender, EventArgs e)
        {
            // Wired to ButtonCancelClick, which InitializeComponent sets up as the Previous
            // button.
            Event_ButtonPrev_Click(sender, e);
        }

        #region "メニューボタン"

        /// <summary>
        /// 器械設定
        /// </summary>
        private void menuItem_StationSetup_Click(object sender, EventArgs e)
        {
            Event_MenuItemStationSetup_Click(sender, e);
        }

        #endregion //"メニューボタン"

        #endregion //"イベント"

        //-------------

        /// <summary>
        /// 破棄
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds the combo boxes created with this.components, so they are released
            // here before the base form is disposed.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AngleDistance_AngleForm));
            this.groupBox = new ObveDex.Mobile.UIParts.BaseGroupBox();
            this.radioButton_dHA = new System.Windows.Forms.RadioButton();
            this.radioButton_HA = new System.Windows.Forms.RadioButton();
            this.label_P1 = new System.Windows.Forms.Label();
            this.label_P2 = new System.Windows.Forms.Label();
            this.label_P3 = new System.Windows.Forms.Label();
            this.comboBox_P1 = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.comboBox_P2 = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.comboBox_P3 = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.button_List1 = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_Map1 = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_List2 = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_Map2 = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_List3 = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_Map3 = new ObveDex.Mobile.UIParts.BaseButton();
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
            this.panel_Top.Controls.Add(this.button_Map3);
            this.panel_Top.Controls.Add(this.button_List3);
            this.panel_Top.Controls.Add(this.button_Map2);
            this.panel_Top.Controls.Add(this.button_List2);
            this.panel_Top.Controls.Add(this.button_Map1);
            this.panel_Top.Controls.Add(this.button_List1);
            this.panel_Top.Controls.Add(this.comboBox_P3);
            this.panel_Top.Controls.Add(this.comboBox_P2);
            this.panel_Top.Controls.Add(this.comboBox_P1);
            this.panel_Top.Controls.Add(this.label_P3);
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
            // label_P3
            // 
            resources.ApplyResources(this.label_P3, "label_P3");
            this.label_P3.Name = "label_P3";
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
            // comboBox_P3
            // 
            this.comboBox_P3.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_P3.JobDepend = true;
            resources.ApplyResources(this.comboBox_P3, "comboBox_P3");
            this.comboBox_P3.Name = "comboBox_P3";
            this.comboBox_P3.TwoByte = ObveDex.Mobile.UIParts.StringType.Japanese;
            this.comboBox_P3.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Normal;
            this.comboBox_P3.SelectedIndexChanged += new System.EventHandler(this.comboBox_P3_SelectedIndexChanged);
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
            // button_List3
            // 
            this.button_List3.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Image;
            this.button_List3.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
            resources.ApplyResources(this.button_List3, "button_List3");
            this.button_List3.Name = "button_List3";
            this.button_List3.Click += new System.EventHandler(this.button_ListP3_Click);
            // 
            // button_Map3
            // 
            this.button_Map3.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Image;
            this.button_Map3.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
            resources.ApplyResources(this.button_Map3, "button_Map3");
            this.button_Map3.Name = "button_Map3";
            this.button_Map3.Click += new System.EventHandler(this.button_MapP3_Click);
            // 
            // menuItem_StationSetup
            // 
            resources.ApplyResources(this.menuItem_StationSetup, "menuItem_StationSetup");
            this.menuItem_StationSetup.Click += new System.EventHandler(this.menuItem_StationSetup_Click);
            // 
            // AngleDistance_AngleForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Previous;
            this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.Execute;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "cogo_exchg_coord2raw";
            this.MenuItemEndVisible = true;
            this.Name = "AngleDistance_AngleForm";
            this.PanelButton = false;
            this.ButtonCancelClick += new System.EventHandler(this.button_Prev_Click);
            this.ButtonOKClick += new System.EventHandler(this.button_Calc_Click);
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
        private AngleDistance_AngleForm()
        {
            // This constructor builds its own CogoData and creates no coordinate modules or map
            // drawer, so only the layout and mode switching work on a form built this way.
            InitializeComponent();

            // CogoData
            m_Data = new CogoData();
            // Only this constructor sets CogoType; the public one keeps whatever type the passed
            // data already carries.
            m_Data.CogoType = CogoType.AngleDistance_Angle;

            // Checking the button raises the HA handler, which writes AngleWay into the m_Data
            // created just above.
            this.radioButton_HA.Checked = true;
            // Repeats the layout pass that the HA handler has just made. SetBitmapAndMsg depends
            // only on the radio buttons, so the result does not change.
            SetBitmapAndMsg();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="data">CogoData</param>
        public AngleDistance_AngleForm(CogoData data)
        {
            // Any failure in this sequence is only shown to the user, so the form can open with
            // later members still unset, for example m_MapCadDraw left null.
            try
            {
                // データ取込
                m_Data = data;

                // 初期化
                InitializeComponent();

                //
                // 初期設定
                //

                // 座標選択コントロールモジュール
                InitializeSelectCoord();

                // マップ画面モーダレス
                InitializeMapSelectForm();

                // 水平角を見通し
                this.radioButton_HA.Checked = true;

                // コントロールのシフト
                ShiftCtrl();

                // ビットマップ、メッセージ
                SetBitmapAndMsg();

                // アイコン
                SetIconButton();

                //
                // データの設定
                //

                // コンボボックス
                SetComboBoxItems();

                // マップ画面モーダレス 作図用
                m_MapCadDraw = new MapSelectFormCadDraw(m_Data);
            }
            catch (Exception ex)
            {
                // The error is shown and not rethrown, so the caller still gets a form, possibly
                // with later setup steps skipped.
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// コントロールのシフト
        /// </summary>
        void ShiftCtrl()
        {
        }

        /// <summary>
        /// アイコン
        /// </summary>
        void SetIconButton()
        {
            // P1 and P2 icons are reloaded on every call, which includes each mode switch, and not
            // only once at construction.
            this.button_List1.Icon = AppResources.LoadIcon(IconType.MENU_List);
            this.button_Map1.Icon = AppResources.LoadIcon(IconType.MENU_Map);

            this.button_List2.Icon = AppResources.LoadIcon(IconType.MENU_List);
            this.button_Map2.Icon = AppResources.LoadIcon(IconType.MENU_Map);

            // P3 icons are loaded only in junction-point mode. In direct-sighting mode the P3
            // controls are hidden, so they are left without icons until the user switches modes.
            if (this.radioButton_dHA.Checked)
            {
                this.button_List3.Icon = AppResources.LoadIcon(IconType.MENU_List);
                this.button_Map3.Icon = AppResources.LoadIcon(IconType.MENU_Map);
            }
        }

        #region SelectCoordModule

        /// <summary>
        /// 座標選択コントロールモジュール
        /// </summary>
        private void InitializeSelectCoord()
        {
            // Each point has its own module bound to one combo box. Its OK and measurement
            // callbacks store the result into the matching CoordP1–CoordP3.
            m_CoordSelectP1 = new CoordSelectModule(m_Data.DataCenter);
            m_CoordSelectP1.ButtonOKClick += coordSelectP1_ButtonOK_Click;
            m_CoordSelectP1.ComboBox = this.comboBox_P1;
            // The measurement callback is registered on the module, not on the combo box. It hands
            // back a coordinate through its ref argument, filled by MsrForm.
            m_CoordSelectP1.SelectedIndexChangedSecond += coordSelectP1_SelectedIndexChangedSecond;

            m_CoordSelectP2 = new CoordSelectModule(m_Data.DataCenter);
            m_CoordSelectP2.ButtonOKClick += coordSelectP2_ButtonOK_Click;
            m_CoordSelectP2.ComboBox = this.comboBox_P2;
            m_CoordSelectP2.SelectedIndexChangedSecond += coordSelectP2_SelectedIndexChangedSecond;

            m_CoordSelectP3 = new CoordSelectModule(m_Data.DataCenter);
            m_CoordSelectP3.ButtonOKClick += coordSelectP3_ButtonOK_Click;
            m_CoordSelectP3.ComboBox = this.comboBox_P3;
            m_CoordSelectP3.SelectedIndexChangedSecond += coordSelectP3_SelectedIndexChangedSecond;
        }

        /// <summary>
        /// コンボボックスアイテム
        /// </summary>
        private void SetComboBoxItems()
        {
            // 座標リスト
            List<String> _listPoint = Cogo.GetComoboBoxList();

            // The same list object is given to all three boxes, so they all offer the same
            // entries.
            this.comboBox_P1.SetAddString(_listPoint);
            this.comboBox_P2.SetAddString(_listPoint);
            this.comboBox_P3.SetAddString(_listPoint);

            // Each box reads its own stack. Event_ButtonCalc_Click writes it back with WriteStack
            // once the checks pass, so earlier choices are offered again on the next visit.
            this.comboBox_P1.ReadStack(Cogo.StackCoordP1, String.Empty);
            this.comboBox_P2.ReadStack(Cogo.StackCoordP2, String.Empty);
            this.comboBox_P3.ReadStack(Cogo.StackCoordP3, String.Empty);
        }

        /// <summary>
        /// ビットマップ、メッセージ
        /// </summary>
        void SetBitmapAndMsg()
        {
            // The third point is shown only when the angle goes through a junction point. Direct
            // sighting uses P1 and P2 alone.
            Boolean _isDHA = radioButton_dHA.Checked;
            // One flag drives all four P3 controls, so the label, box and both buttons always
            // appear and disappear together.
            this.label_P3.Visible = _isDHA;
            this.comboBox_P3.Visible = _isDHA;
            this.button_List3.Visible = _isDHA;
            this.button_Map3.Visible = _isDHA;

            // Only HA is tested here. The else branch therefore also covers the state where
            // neither button is checked, not only dHA.
            if (this.radioButton_HA.Checked)
            {
                //
                // 水平位置
                //

                this.label_P1.Text = AppResources.ConvertColon(Properties.Resources.View_CoordP1);
                this.label_P2.Text = AppResources.ConvertColon(Properties.Resources.View_CoordP2);

                // In HA mode only the P1 and P2 labels are rewritten. The P3 label keeps its old
                // text, but it is hidden.
                this.textBox_Mes.Text = Properties.Resources.Help_LineCoord;
            }
            else
            {
                //
                // 関節点
                //

                this.label_P1.Text = AppResources.ConvertColon(Properties.Resources.View_OriginP1);
                this.label_P2.Text = AppResources.ConvertColon(Properties.Resources.View_PointP2);
                this.label_P3.Text = AppResources.ConvertColon(Properties.Resources.View_PointP3);

                // Junction-point mode relabels all three points and shows its own help text.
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
            // All three modules share one activation handler, which redraws without naming a
            // point. Entity selection has a handler per point so Draw knows which point was
            // picked.
            m_CoordSelectP1.MapSelectForm_Activated += CoordSelect_MapForm_Activated;
            m_CoordSelectP2.MapSelectForm_Activated += CoordSelect_MapForm_Activated;
            m_CoordSelectP3.MapSelectForm_Activated += CoordSelect_MapForm_Activated;

            m_CoordSelectP1.MapSelectForm_CadDraw_SelectEntity += CoordSelectP1_CadDrawSelectEntity;
            m_CoordSelectP2.MapSelectForm_CadDraw_SelectEntity += CoordSelectP2_CadDrawSelectEntity;
            m_CoordSelectP3.MapSelectForm_CadDraw_SelectEntity += CoordSelectP3_CadDrawSelectEntity;
        }

        #endregion SelectCoordModule

        #region SelectedIndexChanged
        /// <summary>
        /// 座標リスト1 IndexChanged
        /// </summary>
        void Event_ComboBoxP1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Every index change replaces CoordP1 with what the module returns, including the
                // change to -1 made in OnPageLoad.
                m_Data.CoordP1 = m_CoordSelectP1.SelectedIndexChanged();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 座標リスト2 IndexChanged
        /// </summary>
        void Event_ComboBoxP2_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Same as P1: each index change overwrites CoordP2 with the module's result.
                m_Data.CoordP2 = m_CoordSelectP2.SelectedIndexChanged();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 座標リスト3 IndexChanged
        /// </summary>
        void Event_ComboBoxP3_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                m_Data.CoordP3 = m_CoordSelectP3.SelectedIndexChanged();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion SelectedIndexChanged

        #region リスト表示

        /// <summary>
        /// リスト座標1表示
        /// </summary>
        void Event_ButtonListP1_Click(object sender, EventArgs e)
        {
            try
            {
                // The current CoordP1 is handed to the list dialog. Nothing is taken from this
                // call; CoordP1 changes only through the module callbacks wired in
                // InitializeSelectCoord.
                m_CoordSelectP1.SelectListCoord(this, m_Data.CoordP1);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// リスト座標2表示
        /// </summary>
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

        /// <summary>
        /// リスト座標3表示
        /// </summary>
        void Event_ButtonListP3_Click(object sender, EventArgs e)
        {
            try
            {
                m_CoordSelectP3.SelectListCoord(this, m_Data.CoordP3);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #endregion リスト表示

        #region マップ表示
        /// <summary>
        /// マップから座標参照1
        /// </summary>
        void Event_ButtonMapP1_Click(object sender, EventArgs e)
        {
            try
            {
                // The map dialog also starts from the current CoordP1. While it is open, the
                // activation and entity handlers below redraw through m_MapCadDraw.
                m_CoordSelectP1.SelectMapCoord(this, m_Data.CoordP1);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// マップから座標参照2
        /// </summary>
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

        /// <summary>
        /// マップから座標参照3
        /// </summary>
        void Event_ButtonMapP3_Click(object sender, EventArgs e)
        {
            try
            {
                m_CoordSelectP3.SelectMapCoord(this, m_Data.CoordP3);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion マップ表示

        #region 座標選択

        /// <summary>
        /// 座標選択OKボタンクリックイベント 座標1
        /// </summary>
        void coordSelectP1_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The coordinate picked in the list or map dialog is stored first. It is then
                // pushed back into the combo box so both stay in step.
                m_Data.CoordP1 = m_CoordSelectP1.SurveyCoordinate;
                m_CoordSelectP1.SetComboBoxItems(m_Data.CoordP1);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 座標選択OKボタンクリックイベント 座標2
        /// </summary>
        void coordSelectP2_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // P2 follows the same order as P1: store the picked coordinate, then push it back
                // into the combo box.
                m_Data.CoordP2 = m_CoordSelectP2.SurveyCoordinate;
                m_CoordSelectP2.SetComboBoxItems(m_Data.CoordP2);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 座標選択OKボタンクリックイベント 座標3
        /// </summary>
        void coordSelectP3_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                m_Data.CoordP3 = m_CoordSelectP3.SurveyCoordinate;
                m_CoordSelectP3.SetComboBoxItems(m_Data.CoordP3);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 中間計測(2次点選択時)
        /// </summary>
        Boolean coordSelectP1_SelectedIndexChangedSecond(ref SurveyCoordinate coord)
        {
            // 器械設定チェック
            if (!(m_Data.StationSetup.CheckStationSetup()))
            {
                // Measuring needs a valid station setup. Returning false tells the module no new
                // coordinate was produced, and coord is left to the module.
                return false;
            }

            // 点計測
            return m_CoordSelectP1.MsrForm(m_Data.StationSetup.Station, ref coord);
        }

        /// <summary>
        /// 中間計測(2次点選択時)
        /// </summary>
        Boolean coordSelectP2_SelectedIndexChangedSecond(ref SurveyCoordinate coord)
        {
            // 器械設定チェック
            if (!(m_Data.StationSetup.CheckStationSetup()))
            {
                // Same station check as for P1. Without a valid setup no measurement starts and
                // false is returned.
                return false;
            }

            // 点計測
            return m_CoordSelectP2.MsrForm(m_Data.StationSetup.Station, ref coord);
        }

        /// <summary>
        /// 中間計測(2次点選択時)
        /// </summary>
        Boolean coordSelectP3_SelectedIndexChangedSecond(ref SurveyCoordinate coord)
        {
            // 器械設定チェック
            if (!(m_Data.StationSetup.CheckStationSetup()))
            {
                // P3 is measured only after the same station check.
                return false;
            }

            // 点計測
            return m_CoordSelectP3.MsrForm(m_Data.StationSetup.Station, ref coord);
        }
        #endregion 座標選択

        #region イベント：マップ選択フォーム

        /// <summary>
        /// マップ選択フォームイベント
        /// </summary>
        void CoordSelect_MapForm_Activated(MapSelectFormEventArgs e)
        {
            try
            {
                // -1 is passed on form activation instead of a point number 1–3, as the per-point
                // entity handlers below do.
                m_MapCadDraw.Draw(e, -1);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// マップ更新(CadDraw_SelectEntity)
        /// </summary>
        private void CoordSelectP1_CadDrawSelectEntity(MapSelectFormEventArgs e)
        {
            try
            {
                // The point number tells Draw which point the picked entity belongs to: 1 here, 2
                // and 3 in the handlers for P2 and P3.
                m_MapCadDraw.Draw(e, 1);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// マップ更新(CadDraw_SelectEntity)
        /// </summary>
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

        /// <summary>
        /// マップ更新(CadDraw_SelectEntity)
        /// </summary>
        private void CoordSelectP3_CadDrawSelectEntity(MapSelectFormEventArgs e)
        {
            try
            {
                m_MapCadDraw.Draw(e, 3);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #endregion //イベント：マップ選択フォーム

        #region 角度見通しの選択

        /// <summary>
        /// 水平角を見通し
        /// </summary>
        void Event_RadioButton_HA_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // CheckedChanged fires on both radio buttons when the choice switches, once for
                // the one losing the check and once for the one gaining it. Only the newly checked
                // button updates AngleWay and the screen, so the work is done once.
                if (this.radioButton_HA.Checked)
                {
                    // AngleWay is set before the screen is rebuilt and invalidated, so the repaint
                    // in OnPaintDraw sees the new mode.
                    m_Data.AngleWay = AngleWay.HA;

                    //
                    // コントロールのシフト
                    //
                    ShiftCtrl();

                    //
                    // ビットマップ、メッセージ
                    //
                    SetBitmapAndMsg();

                    //
                    // アイコン
                    //
                    SetIconButton();

                    // This forces OnPaintDraw to redraw the picture for the new mode.
                    this.pictureBox_Mes.Invalidate();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 水平角を関節点から求める
        /// </summary>
        void Event_RadioButton_dHA_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.radioButton_dHA.Checked)
                {
                    // Choosing dHA shows the P3 controls through SetBitmapAndMsg and gives them
                    // icons through SetIconButton, in that order.
                    m_Data.AngleWay = AngleWay.dHA;

                    //
                    // コントロールのシフト
                    //
                    ShiftCtrl();

                    //
                    // ビットマップ、メッセージ
                    //
                    SetBitmapAndMsg();

                    //
                    // アイコン
                    //
                    SetIconButton();

                    // Repaints the explanatory picture, which OnPaintDraw draws from m_Data with
                    // the new AngleWay.
                    this.pictureBox_Mes.Invalidate();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #endregion 角度見通しの選択

        #region 計算、戻る、器械設定

        /// <summary>
        /// 計算
        /// </summary>
        void Event_ButtonCalc_Click(object sender, EventArgs e)
        {
            try
            {
                // Validation follows AngleWay, not the radio buttons directly. The two are kept
                // equal by the CheckedChanged handlers.
                if (m_Data.AngleWay == AngleWay.HA)
                {
                    //
                    // 水平位置
                    //
                    if (!CheckInputCoord_HA())
                    {
                        // A failed check returns with the form open. No stack is written and no
                        // calculation runs.
                        return;
                    }
                }
                else
                {
                    //
                    // 関節点
                    //
                    if (!CheckInputCoord_dHA())
                    {
                        return;
                    }
                }

                // スタック更新
                this.comboBox_P1.WriteStack();
                // All three stacks are written even in HA mode, where P3 is hidden and not
                // checked.
                this.comboBox_P2.WriteStack();
                // The stacks are written before CalcAngle. A calculation error therefore still
                // leaves the updated history saved, while the form stays open.
                this.comboBox_P3.WriteStack();

                // アプリ固有のデータ計算
                m_Data.CalcAngle();

                //
                // 終了します。 OK
                //
                CloseOK();
            }
            catch (BasicCalc2DException exc)
            {
                // A calculation error is shown as a plain error message, and the form stays open
                // so the user can change the points and retry.
                MesBox.Show(exc.Message, System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                // Any other exception goes through the general exception display, and the form
                // also stays open.
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 座標チェック
        /// </summary>
        Boolean CheckInputCoord_HA()
        {
            //
            // 水平位置
            //

            if (!(m_Data.CheckSelectCoord(m_Data.CoordP1,
                Properties.Resources.WarMes_SelectStartP1Coord)))
            {
                // Focus is moved to the first offending combo box. Checks run in order P1, P2, so
                // only the first problem is reported.
                this.comboBox_P1.Focus();
                return false;
            }

            if (!(m_Data.CheckSelectCoord(m_Data.CoordP2,
                Properties.Resources.WarMes_SelectEndP2Coord)))
            {
                this.comboBox_P2.Focus();
                // P2 is checked only after P1 has passed, so the user is led through the points
                // one at a time.
                return false;
            }

            // Identical start and end coordinates are rejected before calculation.
            if (m_Data.CoordP1.Coordinate.Equals(m_Data.CoordP2.Coordinate))
            {
                // Coordinates are compared with Equals on their Coordinate values. When they
                // match, a warning is shown and focus stays where it was.
                MesBox.Show(Properties.Resources.WarMes_SameCoord,
                    System.Windows.Forms.MessageBoxIcon.Warning);

                return false;
            }

            // Reached only when both points are selected and their coordinates differ.
            return true;
        }

        /// <summary>
        /// 座標チェック
        /// </summary>
        Boolean CheckInputCoord_dHA()
        {
            //
            // 関節点
            //

            if (!(m_Data.CheckSelectCoord(m_Data.CoordP1,
                Properties.Resources.WarMes_SelectOriginCoord)))
            {
                // Junction-point mode needs all three points. They are checked in order P1, P2,
                // P3, and the first missing one gets focus.
                this.comboBox_P1.Focus();
                return false;
            }

            if (!(m_Data.CheckSelectCoord(m_Data.CoordP2,
                Properties.Resources.WarMes_SelectP2Coord)))
            {
                this.comboBox_P2.Focus();
                // With P1 valid, a missing P2 is reported next.
                return false;
            }

            if (!(m_Data.CheckSelectCoord(m_Data.CoordP3,
                Properties.Resources.WarMes_SelectP3Coord)))
            {
                this.comboBox_P3.Focus();
                // P3 is required only in this mode; the HA check never looks at it.
                return false;
            }

            // Coincidence is tested for P1 against P2 and for P2 against P3. Each hit shows the
            // same warning and leaves focus where it is.
            if (m_Data.CoordP1.Coordinate.Equals(m_Data.CoordP2.Coordinate))
            {
                MesBox.Show(Properties.Resources.WarMes_SameCoord,
                    System.Windows.Forms.MessageBoxIcon.Warning);

                return false;
            }

            if (m_Data.CoordP2.Coordinate.Equals(m_Data.CoordP3.Coordinate))
            {
                MesBox.Show(Properties.Resources.WarMes_SameCoord,
                    System.Windows.Forms.MessageBoxIcon.Warning);

                return false;
            }

            // Reached only when all three points are selected and neither adjacent pair coincides.
            return true;
        }

        /// <summary>
        /// 戻る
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
                // If an error occurs, it is shown and the form is not closed.
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 器械設定
        /// </summary>
        void Event_MenuItemStationSetup_Click(object sender, EventArgs e)
        {
            try
            {
                // This menu action and the measurement callbacks use the same m_Data.StationSetup
                // object.
                m_Data.StationSetup.StationSetupModule();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #endregion 計算、戻る、器械設定

        #region メニュー
        /// <summary>
        /// メニューのアプリケーション終了が押された時のイベント
        /// </summary>
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                // Nothing is deleted or closed unless the user confirms ending the module.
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
                // If the user declines, or an error occurs, the form stays as it was.
                ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #region OnPageLoad,OnPaintDraw
        /// <summary>
        /// OnPageLoad
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                // The base load runs first. Clearing the selections afterwards starts every visit
                // with no point chosen, and each change to -1 also goes through the index-changed
                // handlers.
                base.OnPageLoad();

                // コンボボックスの選択位置を、-1にする。
                this.comboBox_P1.SelectedIndex = -1;
                this.comboBox_P2.SelectedIndex = -1;
                this.comboBox_P3.SelectedIndex = -1;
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
                // Draws the explanatory picture from the current m_Data, including its AngleWay.
                CogoDraw.Draw(draw, m_Data);
            }
            catch (Exception ex)
            {
                // A drawing error is shown, not rethrown, so one bad paint does not end the form.
                ExceptionMessage.Show(ex);
            }
        }
        #endregion OnPageLoad,OnPaintDraw
    }
}
