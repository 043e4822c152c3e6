/*
 * A wizard page where the user defines a line for a coordinate-geometry calculation, either by two
 * points or by one point and an angle, and stores the inputs in a CogoData object shared with the
 * other pages. The page number given to the constructor decides which points the on-screen rows
 * edit: page 0 binds the three point combo boxes to CoordP1, CoordP2 and CoordP3, while any other
 * page binds the first two to CoordP3 and CoordP4 for the second line of a line-line intersection.
 * Each row is driven by a CoordSelectModule, whose list, map and OK callbacks write the chosen
 * coordinate back into CogoData, and map views are drawn by a MapSelectFormCadDraw over the same
 * data. Tapping Next validates the inputs, records combo box history, advances CogoData.Page or
 * computes the intersection, saves the chosen input method in the registry and closes the page.
 * The constructor must build the designer controls before the modules and map handlers are wired,
 * because both attach to those controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// Builds on BaseFormNextPrevPicture, whose inherited controls such as panel_Top,
    /// pictureBox_Mes, textBox_Mes and button_Fourth are configured here; the base form's OK and
    /// Cancel events reach button_Next_Click and button_Prev_Click.
    /// </summary>
    internal sealed class DefinitionLineForm : BaseFormNextPrevPicture
    {
        /// <summary>
        /// Registry value name under Cogo.RegRoot that holds the last chosen input method, 1 for
        /// coordinates and 0 for angle; the name is the same on every page and calculation type, so
        /// the choice carries over between them.
        /// </summary>
        string RegCogoWay = "LineWay";
        #region •ﾏ総ﾗ

        /// <summary>ﾃﾞｰ</summary>
        private CogoData m_Data;
        /// <summary>ﾍﾟｰｼﾞ番号</summary>
        private Int32 m_Page;
        /// <summary>ｺｰﾄﾞ選択ﾓｼﾞｭｰﾙ1</summary>
        private CoordSelectModule m_CoordSelectP1;
        /// <summary>ｺｰﾄﾞ選択ﾓｼﾞｭｰﾙ2</summary>
        private CoordSelectModule m_CoordSelectP2;
        /// <summary>ｺｰﾄﾞ選択ﾓｼﾞｭｰﾙ3</summary>
        private CoordSelectModule m_CoordSelectP3;
        /// <summary>ｺｰﾄﾞ選択ﾓｼﾞｭｰﾙ4</summary>
        private CoordSelectModule m_CoordSelectP4;
        /// <summary>地図描画処理クラス</summary>
        private MapSelectFormCadDraw m_MapDraw;

        /// <summary>
        /// Offset intersection page, created on the first tap of the offset button and reused on
        /// later taps.
        /// </summary>
        private OffsetIntersectionForm m_OffsetIntersection;

        #endregion

        #region ｺﾝｽﾄﾗｸﾀ

        /// <summary>ﾃﾞｻﾞｲﾝ用初期化ｺﾝｽﾄﾗｸﾀ,使用不可</summary>
        private DefinitionLineForm()
        {
            //ｺﾝﾎﾟｰﾈﾝﾄ初期化
            InitializeComponent();

            //ﾃﾞｰﾀ
            m_Data = new CogoData();
            // The designer-only constructor still needs a calculation type, because
            // SetBitmapAndMsg switches on it to pick the title and input view.
            m_Data.CogoType = CogoType.CrossPoint_LineLine;

            //画像ﾒｯｾｰｼﾞ設定
            SetBitmapAndMsg();
        }

        /// <summary>初期化ｺﾝｽﾄﾗｸﾀ</summary>
        /// <param name="data">データ</param>
        /// <param name="page">ページ番号</param>
        public DefinitionLineForm(CogoData data, Int32 page)
        {
            // Any failure during setup is shown to the user and swallowed, so construction itself
            // never throws.
            try
            {
                //ﾃﾞｰﾀ
                m_Data = data;
                // Page 0 edits the first line (P1, P2 and, for the perpendicular type, P3); any
                // other value edits the second line of a line-line intersection through P3 and P4.
                m_Page = page;

                //ﾌｫｰﾑﾃﾞｻﾞｲﾝ
                InitializeComponent();

                //ｺｰﾄﾞ選択モジュール
                InitializeSelectCoord();

                // 地図描画処理の初期化
                InitializeMapSelectForm();

                //ｺﾝﾎﾞﾎﾞｯｸｽｱｸﾃｨﾌﾞ
                radioButton_Angle.Checked = true;

                //ｸﾞﾙｰﾌﾟﾎﾞｯｸｽ色設定
                groupBox.BackColor = BackColor;

                //角度の整約値をセットします。
                comboBox_P2Angle.SetRoundDecimalMax();

                //ｺﾝﾄﾛｰﾙ位置入替
                ShiftCtrl();

                //ﾎﾞﾀﾝｱｲｺﾝ
                SetIconButton();

                //ｺﾝﾎﾞﾎﾟｯｸｽ内容
                SetComboBoxItems();

                //地図描画処理クラスの初期化
                m_MapDraw = new MapSelectFormCadDraw(m_Data);


                // Runs last; the help key it sets replaces the cogo_int_2ln default given in
                // InitializeComponent.
                SetHelpContents();
            }
            catch (Exception e)
            {
                ExceptionMessage.Show(e);
            }
        }

        #endregion

        /// <summary>ｺﾝﾄﾛｰﾙ位置入替</summary>
        private void ShiftCtrl()
        {
            //座標の時
            if (m_Data.CogoType != CogoType.CrossPoint_Line_Perpendicurars)
            {
                // P3 applies only to the CrossPoint_Line_Perpendicurars type, so its label and
                // combo box are hidden for every other type.
                this.label_P3.Visible = false;
                this.comboBox_P3.Visible = false;
            }

            Int32 x, y, x2, y2;

            //ラベル座標P2
            Point labelLocation = this.label_P2.Location;
            // The angle label takes over the position of the P2 label, so in angle mode it sits
            // where the end point label would be.
            x = labelLocation.X;
            y = labelLocation.Y;

            //ｺﾝﾎﾞﾎﾞｯｸｽ座標変更
            Point comboLocation = this.comboBox_P1.Location;
            // The angle combo box is placed so its right edge lines up with comboBox_P1's right
            // edge, on comboBox_P2's row. For example, comboBox_P1 at X 40 with width 160 and an
            // angle box 100 wide gives X = 40 + (160 - 100) = 100, so both boxes end at 200.
            x2 = comboLocation.X + (this.comboBox_P1.Size.Width - this.comboBox_P2Angle.Size.Width);
            y2 = this.comboBox_P2.Location.Y;

            //ﾃﾞｻﾞｲﾝ解像度に合わせて変換
            x = DPITool.GetWidth(x);
            y = DPITool.GetHeight(y);
            x2 = DPITool.GetWidth(x2);
            y2 = DPITool.GetHeight(y2);

            // All four values have passed through DPITool's width or height conversion, and
            // NewLocation builds the final points from them.
            this.label_P2Angle.Location = NewLocation(x, y);

            this.comboBox_P2Angle.Location = NewLocation(x2, y2);
        }

        private void SetHelpContents()
        {
            // CrossPoint_CircleCircle and any unlisted type keep this empty key, which still
            // overwrites the earlier help key.
            string contents = string.Empty;

            switch (m_Data.CogoType)
            {
                case CogoType.CrossPoint_LineLine:
                    contents = "cogo_int_2ln";
                    break;
                case CogoType.CrossPoint_LineCircle:
                    contents = "cogo_int_cr_ln";
                    break;
                case CogoType.CrossPoint_Line_Perpendicurars:
                    contents = "cogo_int_pt_ln";
                    break;
                case CogoType.Offset:
                    contents = "cogo_ofs";
                    break;
                case CogoType.CrossPoint_CircleCircle:
                    break;
                default:
                    break;
            }

            this.HelpContents = contents;
        }

        /// <summary>ﾎﾞﾀﾝｱｲｺﾝ設定</summary>
        private void SetIconButton()
        {
            // Each of the three point rows has a list button and a map button; their taps call
            // SelectListCoord and SelectMapCoord on the row's selector module.
            this.button_List1.Icon = AppResources.LoadIcon(IconType.Select);
            this.button_Map1.Icon = AppResources.LoadIcon(IconType.Map);
            this.button_List2.Icon = AppResources.LoadIcon(IconType.Select);
            this.button_Map2.Icon = AppResources.LoadIcon(IconType.Map);
            this.button_List3.Icon = AppResources.LoadIcon(IconType.Select);
            this.button_Map3.Icon = AppResources.LoadIcon(IconType.Map);
        }

        #region ｺｰﾄﾞ選択ﾓｼﾞｭｰﾙ

        /// <summary>ｺｰﾄﾞ選択ﾓｼﾞｭｰﾙ初期化</summary>
        private void InitializeSelectCoord()
        {
            //1ﾍﾟｰｼﾞ
            if (m_Page == 0)
            {
                // Page 0 creates one selector module per point row, each bound to its own combo
                // box and sending OK taps and second selection callbacks to the matching P1, P2 or
                // P3 handler.
                m_CoordSelectP1 = new CoordSelectModule(m_Data.DataCenter);
                m_CoordSelectP1.ButtonOKClick += new EventHandler(coordSelectP1_ButtonOK_Click);
                m_CoordSelectP1.ComboBox = comboBox_P1;
                m_CoordSelectP1.SelectedIndexChangedSecond += new CoordSelectModule.SelectedIndexChangedSecondDelegete(coordSelectP1_SelectedIndexChangedSecond);

                m_CoordSelectP2 = new CoordSelectModule(m_Data.DataCenter);
                m_CoordSelectP2.ButtonOKClick += new EventHandler(coordSelectP2_ButtonOK_Click);
                m_CoordSelectP2.ComboBox = comboBox_P2;
                m_CoordSelectP2.SelectedIndexChangedSecond += new CoordSelectModule.SelectedIndexChangedSecondDelegete(coordSelectP2_SelectedIndexChangedSecond);

                m_CoordSelectP3 = new CoordSelectModule(m_Data.DataCenter);
                m_CoordSelectP3.ButtonOKClick += new EventHandler(coordSelectP3_ButtonOK_Click);
                m_CoordSelectP3.ComboBox = comboBox_P3;
                m_CoordSelectP3.SelectedIndexChangedSecond += new CoordSelectModule.SelectedIndexChangedSecondDelegete(coordSelectP3_SelectedIndexChangedSecond);
            }
            //2ﾍﾟｰｼﾞ
            else
            {
                // On the second page the first two combo boxes are reused for P3 and P4. The OK
                // handlers named for P1 and P2 branch on m_Page and write CoordP3 and CoordP4,
                // m_CoordSelectP1 and m_CoordSelectP2 stay null, and comboBox_P3 gets no module.
                m_CoordSelectP3 = new CoordSelectModule(m_Data.DataCenter);
                m_CoordSelectP3.ButtonOKClick += new EventHandler(coordSelectP1_ButtonOK_Click);
                m_CoordSelectP3.ComboBox = comboBox_P1;
                m_CoordSelectP3.SelectedIndexChangedSecond += new CoordSelectModule.SelectedIndexChangedSecondDelegete(coordSelectP3_SelectedIndexChangedSecond);

                m_CoordSelectP4 = new CoordSelectModule(m_Data.DataCenter);
                m_CoordSelectP4.ButtonOKClick += new EventHandler(coordSelectP2_ButtonOK_Click);
                m_CoordSelectP4.ComboBox = comboBox_P2;
                m_CoordSelectP4.SelectedIndexChangedSecond += new CoordSelectModule.SelectedIndexChangedSecondDelegete(coordSelectP4_SelectedIndexChangedSecond);
            }
        }

        /// <summary>ｺﾝﾎﾝﾎﾞﾎﾟｯｸｽ内容</summary>
        private void SetComboBoxItems()
        {
            // Every combo box gets the same item list from Cogo.GetComoboBoxList before its
            // history is loaded.
            List<String> itemNames = Cogo.GetComoboBoxList();

            this.comboBox_P1.SetAddString(itemNames);
            this.comboBox_P2.SetAddString(itemNames);
            this.comboBox_P3.SetAddString(itemNames);

            if (m_Page == 0)
            {
                // Each row reloads its history from the stack of the point it edits, and the
                // matching coordinate in m_Data is then emptied, so after construction the data
                // holds no point for that row.
                this.comboBox_P1.ReadStack(Cogo.StackCoordP1, string.Empty);
                this.m_Data.CoordP1.Empty();

                this.comboBox_P2.ReadStack(Cogo.StackCoordP2, string.Empty);
                this.m_Data.CoordP2.Empty();

                this.comboBox_P3.ReadStack(Cogo.StackCoordP3, string.Empty);
                this.m_Data.CoordP3.Empty();
            }
            else
            {
                // On the second page the first two rows read the P3 and P4 stacks, matching the
                // coordinates they edit there.
                this.comboBox_P1.ReadStack(Cogo.StackCoordP3, string.Empty);
                this.m_Data.CoordP3.Empty();

                this.comboBox_P2.ReadStack(Cogo.StackCoordP4, string.Empty);
                this.m_Data.CoordP4.Empty();
            }

            // The angle combo box reads the single angle stack on both pages.
            this.comboBox_P2Angle.ReadStack(Cogo.StackAngle, (Angle)0d);
        }

        #endregion

        #region 地図選択画面

        // 地図選択画面表示イベントハンドラの追加
        private void InitializeMapSelectForm()
        {
            // Map events are hooked only for modules that exist on this page: P1 and P2 or P3 and
            // P4 for a line-line intersection, and the page-0 modules P1, P2 and P3 for every
            // other type.
            if (m_Data.CogoType == CogoType.CrossPoint_LineLine)
            {
                if (m_Page == 0)
                {
                    // Activation of any map selector goes to one shared handler, while entity
                    // selection goes to a per-point handler that passes the picked point's number
                    // (1 to 4) to the drawing.
                    m_CoordSelectP1.MapSelectForm_Activated += new MapSelectForm.OnFormActivatedEventHandler(CoordSelect_MapForm_Activated);
                    m_CoordSelectP1.MapSelectForm_CadDraw_SelectEntity += new MapSelectForm.OnCadControlSelectEntityEventHandler(CoordSelectP1_CadDrawSelectEntity);

                    m_CoordSelectP2.MapSelectForm_Activated += new MapSelectForm.OnFormActivatedEventHandler(CoordSelect_MapForm_Activated);
                    m_CoordSelectP2.MapSelectForm_CadDraw_SelectEntity += new MapSelectForm.OnCadControlSelectEntityEventHandler(CoordSelectP2_CadDrawSelectEntity);
                }
                else
                {
                    m_CoordSelectP3.MapSelectForm_Activated += new MapSelectForm.OnFormActivatedEventHandler(CoordSelect_MapForm_Activated);
                    m_CoordSelectP3.MapSelectForm_CadDraw_SelectEntity += new MapSelectForm.OnCadControlSelectEntityEventHandler(CoordSelectP3_CadDrawSelectEntity);

                    m_CoordSelectP4.MapSelectForm_Activated += new MapSelectForm.OnFormActivatedEventHandler(CoordSelect_MapForm_Activated);
                    m_CoordSelectP4.MapSelectForm_CadDraw_SelectEntity += new MapSelectForm.OnCadControlSelectEntityEventHandler(CoordSelectP4_CadDrawSelectEntity);
                }
            }
            else
            {
                m_CoordSelectP1.MapSelectForm_Activated += new MapSelectForm.OnFormActivatedEventHandler(CoordSelect_MapForm_Activated);
                m_CoordSelectP1.MapSelectForm_CadDraw_SelectEntity += new MapSelectForm.OnCadControlSelectEntityEventHandler(CoordSelectP1_CadDrawSelectEntity);

                m_CoordSelectP2.MapSelectForm_Activated += new MapSelectForm.OnFormActivatedEventHandler(CoordSelect_MapForm_Activated);
                m_CoordSelectP2.MapSelectForm_CadDraw_SelectEntity += new MapSelectForm.OnCadControlSelectEntityEventHandler(CoordSelectP2_CadDrawSelectEntity);

                m_CoordSelectP3.MapSelectForm_Activated += new MapSelectForm.OnFormActivatedEventHandler(CoordSelect_MapForm_Activated);
                m_CoordSelectP3.MapSelectForm_CadDraw_SelectEntity += new MapSelectForm.OnCadControlSelectEntityEventHandler(CoordSelectP3_CadDrawSelectEntity);
            }
        }

        #endregion

        #region ｲﾍﾞﾝﾄ

        /// <summary>
        /// ｺｵｰﾄﾞ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_RadioButtonCoord_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Checking one radio button unchecks the other, so both handlers run on each
                // switch; only the one whose button became checked does any work.
                if (radioButton_Coord.Checked)
                {
                    // The method is stored per line: CogoWay1 for page 0 and CogoWay2 for the
                    // second line.
                    if (m_Page == 0)
                    {
                        m_Data.CogoWay1 = CogoWay.Coordinate;
                    }
                    else
                    {
                        m_Data.CogoWay2 = CogoWay.Coordinate;
                    }

                    // Refreshes title, OK style and input view, then the list/map and offset
                    // controls, and repaints the picture so the sketch follows the new method.
                    SetBitmapAndMsg();
                    VisibleListMapButton();
                    VisibleOffset();
                    pictureBox_Mes.Invalidate();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>発生方向線選択ボタン可視変更</summary>
        private void VisibleListMapButton()
        {
            // The end point's list and map buttons appear only in coordinate mode, since angle
            // mode replaces the end point row with an angle.
            bool precVisible = false;
            precVisible = radioButton_Coord.Checked;

            this.button_List2.Visible = precVisible;
            this.button_Map2.Visible = precVisible;

            // The P3 buttons depend only on the calculation type, not on the input method.
            if (m_Data.CogoType == CogoType.CrossPoint_Line_Perpendicurars)
            {
                precVisible = true;
            }
            else
            {
                precVisible = false;
            }
            this.button_List3.Visible = precVisible;
            this.button_Map3.Visible = precVisible;
        }

        /// <summary>ｱﾝｸﾞﾙ</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_RadioButtonAngle_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (radioButton_Angle.Checked)
                {
                    if (m_Page == 0)
                    {
                        // Mirrors the coordinate handler, recording CogoWay.Angle for the line on
                        // this page.
                        m_Data.CogoWay1 = CogoWay.Angle;
                    }
                    else
                    {
                        m_Data.CogoWay2 = CogoWay.Angle;
                    }

                    SetBitmapAndMsg();
                    VisibleListMapButton();
                    VisibleOffset();
                    pictureBox_Mes.Invalidate();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// Updates the title and OK button style, then shows the coordinate or angle input view
        /// according to the method stored for this page's line.
        /// </summary>
        private void SetBitmapAndMsg()
        {
            UpdateFormTitile();

            //OKボタンスタイル
            switch (m_Data.CogoType)
            {
                // A line-line intersection shows the NextPic style only on page 0, because page 1
                // ends with the calculation and keeps the OKPic style set in InitializeComponent.
                // Offset and line-circle always use NextPic; any other type keeps its current
                // style.
                case CogoType.CrossPoint_LineLine:
                    if (m_Page == 0)
                    {
                        this.ButtonOKType = ButtonOKType.NextPic;
                    }
                    break;
                case CogoType.Offset:
                case CogoType.CrossPoint_LineCircle:
                    this.ButtonOKType = ButtonOKType.NextPic;
                    break;
            }

            if (m_Page == 0)
            {
                if (m_Data.CogoWay1 == CogoWay.Coordinate)
                {
                    SetViewData_Coord();
                }
                else
                {
                    SetViewData_Angle();
                }
            }
            else
            {
                if (m_Data.CogoWay2 == CogoWay.Coordinate)
                {
                    SetViewData_Coord();
                }
                else
                {
                    SetViewData_Angle();
                }
            }
        }

        /// <summary>
        /// The title depends only on the calculation type; an unlisted type leaves the current
        /// title.
        /// </summary>
        private void UpdateFormTitile()
        {
            switch (m_Data.CogoType)
            {
                case CogoType.CrossPoint_4Point:
                    this.Text = Properties.Resources.TitleIntersection4P;
                    break;
                case CogoType.CrossPoint_LineLine:
                    this.Text = Properties.Resources.View_Title_2Line;
                    break;
                case CogoType.CrossPoint_LineCircle:
                    this.Text = Properties.Resources.View_Title_LineCircle;
                    break;
                case CogoType.CrossPoint_CircleCircle:
                    this.Text = Properties.Resources.View_Title_CircleCircle;
                    break;
                case CogoType.CrossPoint_Line_Perpendicurars:
                    this.Text = Properties.Resources.View_Title_LinePerpendicurars;
                    break;
                case CogoType.Offset:
                    this.Text = Properties.Resources.View_Title_Offset;
                    break;
                default:
                    break;
            }
        }

        /// <summary>表示座標</summary>
        private void SetViewData_Coord()
        {
            // Coordinate mode: the end point row replaces the angle row, labelled P1 and P2 by
            // default.
            textBox_Mes.Text = Properties.Resources.Help_LineCoord;
            textBox_Mes.SelectionStart = 0;
            label_P1.Text = AppResources.ConvertColon(Properties.Resources.View_CoordP1);
            label_P2.Text = AppResources.ConvertColon(Properties.Resources.View_CoordP2);
            label_P2Angle.Visible = false;
            comboBox_P2Angle.Visible = false;
            label_P2.Visible = true;
            comboBox_P2.Visible = true;

            // The second line of a line-line intersection relabels the rows as P3 and P4 and uses
            // its own help text.
            if (m_Data.CogoType == CogoType.CrossPoint_LineLine && m_Page != 0)
            {
                label_P1.Text = AppResources.ConvertColon(Properties.Resources.View_CoordP3);
                label_P2.Text = AppResources.ConvertColon(Properties.Resources.View_CoordP4);
                textBox_Mes.Text = Properties.Resources.Help_LineCoord2;
            }

            // For the perpendicular type in coordinate mode the help text is replaced again; this
            // check comes after the others, so its text wins.
            if ((m_Data.CogoType == CogoType.CrossPoint_Line_Perpendicurars &&
                radioButton_Coord.Checked))
            {
                textBox_Mes.Text = Properties.Resources.Help_LineCoord3;
            }

        }

        /// <summary>表示角度</summary>
        private void SetViewData_Angle()
        {
            textBox_Mes.Text = Properties.Resources.Help_LineAngle;
            textBox_Mes.SelectionStart = 0;
            // Angle mode: the angle row, which ShiftCtrl moved onto the end point row, is shown
            // and the end point row hidden.
            label_P2Angle.Visible = true;
            comboBox_P2Angle.Visible = true;
            label_P2.Visible = false;
            comboBox_P2.Visible = false;

            // Labels follow the line: P1 with angle A1 on page 0, P3 with angle A3 otherwise.
            if (m_Page == 0)
            {
                label_P1.Text = AppResources.ConvertColon(Properties.Resources.View_PointP1);
                label_P2Angle.Text = AppResources.ConvertColon(Properties.Resources.View_AngleA1);
            }
            else
            {
                label_P1.Text = AppResources.ConvertColon(Properties.Resources.View_PointP3);
                label_P2Angle.Text = AppResources.ConvertColon(Properties.Resources.View_AngleA3);
            }
        }

        /// <summary>
        /// Shows the offset button and label only when the current line is defined by a point and
        /// an angle. The Offset type never shows them; line-line uses the method of the line on
        /// m_Data.Page; line-circle and the perpendicular type use CogoWay1; any other type keeps
        /// the Coordinate default and hides them. For example, a line-line intersection with
        /// m_Data.Page 1 and CogoWay2 set to Angle shows them.
        /// </summary>
        private void VisibleOffset()
        {
            bool visibile = false;

            if (m_Data.CogoType != CogoType.Offset)
            {
                CogoWay way = CogoWay.Coordinate;

                switch (m_Data.CogoType)
                {
                    case CogoType.CrossPoint_LineLine:
                        // Uses the shared m_Data.Page, which Next and Prev update, rather than
                        // this form's m_Page.
                        way = (m_Data.Page == 0) ? m_Data.CogoWay1 : m_Data.CogoWay2;
                        break;

                    case CogoType.CrossPoint_LineCircle:
                    case CogoType.CrossPoint_Line_Perpendicurars:
                        way = m_Data.CogoWay1;
                        break;
                }

                if (way == CogoWay.Angle)
                {
                    visibile = true;
                }
            }

            this.button_Fourth.Visible = visibile;
            this.label_OffsetLine.Visible = visibile;
        }

        /// <summary>P1ｺﾝﾎﾞﾎﾞｯｸｽ変更</summary>
        private void Event_ComboBoxP1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The selector module turns the new selection into a coordinate, which becomes P1
                // on page 0 and P3 on the second page, where comboBox_P1 edits P3.
                if (m_Page == 0)
                {
                    this.m_Data.CoordP1 = this.m_CoordSelectP1.SelectedIndexChanged();
                }
                else
                {
                    this.m_Data.CoordP3 = this.m_CoordSelectP3.SelectedIndexChanged();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>P2ｺﾝﾎﾞﾎﾞｯｸｽ変更</summary>
        private void Event_ComboBoxP2_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Same mapping for the second row: P2 on page 0, P4 otherwise.
                if (m_Page == 0)
                {
                    m_Data.CoordP2 = this.m_CoordSelectP2.SelectedIndexChanged();
                }
                else
                {
                    this.m_Data.CoordP4 = this.m_CoordSelectP4.SelectedIndexChanged();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>P3ｺﾝﾎﾞﾎﾞｯｸｽ変更</summary>
        private void Event_ComboBoxP3_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Only page 0 binds the third row to a module, so changes there are ignored on
                // other pages.
                if (m_Page == 0)
                {
                    this.m_Data.CoordP3 = this.m_CoordSelectP3.SelectedIndexChanged();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>ﾘｽﾄﾎﾞﾀﾝをﾀｯﾌﾟしたｲﾍﾞﾝﾄを処理します。</summary>
        private void Event_ButtonListP1_Click(object sender, EventArgs e)
        {
            try
            {
                //ﾘｽﾄ画面
                if (m_Page == 0)
                {
                    // Opens the list selector seeded with the row's current coordinate; a
                    // confirmed choice arrives later through the module's OK callback.
                    m_CoordSelectP1.SelectListCoord(this, m_Data.CoordP1);
                }
                else
                {
                    m_CoordSelectP3.SelectListCoord(this, m_Data.CoordP3);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>ﾘｽﾄﾎﾞﾀﾝをﾀｯﾌﾟしたｲﾍﾞﾝﾄを処理します。</summary>
        private void Event_ButtonListP2_Click(object sender, EventArgs e)
        {
            try
            {
                //ﾘｽﾄ画面
                if (m_Page == 0)
                {
                    m_CoordSelectP2.SelectListCoord(this, m_Data.CoordP2);
                }
                else
                {
                    m_CoordSelectP4.SelectListCoord(this, m_Data.CoordP4);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>ﾘｽﾄﾎﾞﾀﾝをﾀｯﾌﾟしたｲﾍﾞﾝﾄを処理します。</summary>
        private void Event_ButtonListP3_Click(object sender, EventArgs e)
        {
            // The third row is only wired on page 0, so it always edits P3.
            try
            {
                //ﾘｽﾄ画面
                m_CoordSelectP3.SelectListCoord(this, m_Data.CoordP3);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>地図ﾎﾞﾀﾝをﾀｯﾌﾟしたｲﾍﾞﾝﾄを処理します。</summary>
        private void Event_ButtonMapP1_Click(object sender, EventArgs e)
        {
            try
            {
                //地図画面
                if (m_Page == 0)
                {
                    // Opens the map selector for this row's point; while it is open, its
                    // activation and selection events reach CoordSelect_MapForm_Activated and the
                    // CadDrawSelectEntity handlers.
                    m_CoordSelectP1.SelectMapCoord(this, m_Data.CoordP1);
                }
                else
                {
                    m_CoordSelectP3.SelectMapCoord(this, m_Data.CoordP3);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>地図ﾎﾞﾀﾝをﾀｯﾌﾟしたｲﾍﾞﾝﾄを処理します。</summary>
        private void Event_ButtonMapP2_Click(object sender, EventArgs e)
        {
            try
            {
                //地図画面
                if (m_Page == 0)
                {
                    m_CoordSelectP2.SelectMapCoord(this, m_Data.CoordP2);
                }
                else
                {
                    m_CoordSelectP4.SelectMapCoord(this, m_Data.CoordP4);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>地図ﾎﾞﾀﾝをﾀｯﾌﾟしたｲﾍﾞﾝﾄを処理します。</summary>
        private void Event_ButtonMapP3_Click(object sender, EventArgs e)
        {
            try
            {
                //地図画面
                m_CoordSelectP3.SelectMapCoord(this, m_Data.CoordP3);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>ｺｰﾄﾞ選択成功後</summary>
        private void coordSelectP1_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Runs after a list or map choice is confirmed: copies the module's chosen
                // coordinate into m_Data and refreshes the combo box to show it. On the second
                // page the P3 module is wired to this handler, hence the branch.
                if (m_Page == 0)
                {
                    m_Data.CoordP1 = m_CoordSelectP1.SurveyCoordinate;
                    m_CoordSelectP1.SetComboBoxItems(m_Data.CoordP1);
                }
                else
                {
                    m_Data.CoordP3 = m_CoordSelectP3.SurveyCoordinate;
                    m_CoordSelectP3.SetComboBoxItems(m_Data.CoordP3);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>ｺｰﾄﾞ選択成功後</summary>
        private void coordSelectP2_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Second row counterpart: P2 on page 0, P4 on the second page.
                if (m_Page == 0)
                {
                    m_Data.CoordP2 = m_CoordSelectP2.SurveyCoordinate;
                    m_CoordSelectP2.SetComboBoxItems(m_Data.CoordP2);
                }
                else
                {
                    m_Data.CoordP4 = m_CoordSelectP4.SurveyCoordinate;
                    m_CoordSelectP4.SetComboBoxItems(m_Data.CoordP4);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>ｺｰﾄﾞ選択成功後</summary>
        private void coordSelectP3_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Serves the P3 module on page 0 only; on the second page that module is wired to
                // the P1 handler instead.
                m_Data.CoordP3 = m_CoordSelectP3.SurveyCoordinate;
                m_CoordSelectP3.SetComboBoxItems(m_Data.CoordP3);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }


        /// <summary>計算処理</summary>
        private Boolean coordSelectP1_SelectedIndexChangedSecond(ref SurveyCoordinate coord)
        {
            // Accepts the selection only when the station setup passes its check; && skips MsrForm
            // entirely when the check fails. MsrForm receives the station and may update coord
            // through the ref argument, and its result becomes the return value.
            return m_Data.StationSetup.CheckStationSetup() &&
                m_CoordSelectP1.MsrForm(m_Data.StationSetup.Station, ref coord);
        }
        /// <summary>計算処理</summary>
        private Boolean coordSelectP2_SelectedIndexChangedSecond(ref SurveyCoordinate coord)
        {
            return m_Data.StationSetup.CheckStationSetup() &&
                m_CoordSelectP2.MsrForm(m_Data.StationSetup.Station, ref coord);
        }
        /// <summary>計算処理</summary>
        private Boolean coordSelectP3_SelectedIndexChangedSecond(ref SurveyCoordinate coord)
        {
            return m_Data.StationSetup.CheckStationSetup() &&
                m_CoordSelectP3.MsrForm(m_Data.StationSetup.Station, ref coord);
        }
        /// <summary>計算処理</summary>
        private Boolean coordSelectP4_SelectedIndexChangedSecond(ref SurveyCoordinate coord)
        {
            return m_Data.StationSetup.CheckStationSetup() &&
                m_CoordSelectP4.MsrForm(m_Data.StationSetup.Station, ref coord);
        }


        /// <summary>地図選択画面表示イベントハンドラ</summary>
        private void CoordSelect_MapForm_Activated(MapSelectFormEventArgs e)
        {
            try
            {
                // Before drawing, an angle typed but not yet confirmed is copied into AngleP2 or
                // AngleP4, so the map shows the line with the current angle. Draw gets -1 here,
                // while the selection handlers pass the picked point's number.
                if (m_Page == 0)
                {
                    if (m_Data.CogoWay1 == CogoWay.Angle)
                    {
                        m_Data.AngleP2 = this.comboBox_P2Angle.Data;
                    }
                }
                else
                {
                    if (m_Data.CogoWay2 == CogoWay.Angle)
                    {
                        m_Data.AngleP4 = this.comboBox_P2Angle.Data;
                    }
                }
                // 地図描画処理
                m_MapDraw.Draw(e, -1);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>地図選択画面での選択イベントハンドラ(P1座標)</summary>
        private void CoordSelectP1_CadDrawSelectEntity(MapSelectFormEventArgs e)
        {
            // Redraws with point number 1; the other selection handlers use 2, 3 and 4 in the same
            // way.
            try
            {
                // 地図描画処理
                m_MapDraw.Draw(e, 1);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>地図選択画面での選択イベントハンドラ(P2座標)</summary>
        private void CoordSelectP2_CadDrawSelectEntity(MapSelectFormEventArgs e)
        {
            try
            {
                // 地図描画処理
                m_MapDraw.Draw(e, 2);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>地図選択画面での選択イベントハンドラ(P3座標)</summary>
        private void CoordSelectP3_CadDrawSelectEntity(MapSelectFormEventArgs e)
        {
            try
            {
                // 地図描画処理
                m_MapDraw.Draw(e, 3);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>地図選択画面での選択イベントハンドラ(P4座標)</summary>
        private void CoordSelectP4_CadDrawSelectEntity(MapSelectFormEventArgs e)
        {
            try
            {
                // 地図描画処理
                m_MapDraw.Draw(e, 4);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>OKﾎﾞﾀﾝをﾀｯﾌﾟしたｲﾍﾞﾝﾄを処理します。</summary>
        private void Event_ButtonNext_Click(object sender, EventArgs e)
        {
            try
            {
                //入力ﾁｪｯｸ
                if (!CheckInputCoord())
                {
                    // Validation has already shown its message and focused the row to correct, so
                    // the page stays as it is.
                    return;
                }

                //ｺﾝﾎﾞﾎﾞｯｸｽ内容記録
                this.comboBox_P1.WriteStack();
                // Histories for all three rows are written before the calculation, so they are
                // kept even if the intersection then fails.
                this.comboBox_P2.WriteStack();
                this.comboBox_P3.WriteStack();

                //地図描画処理
                m_MapDraw.DeleteLayer();

                //2ﾍﾟｰｼﾞ目の時
                switch (m_Data.CogoType)
                {
                    // Page 0 of a line-line intersection only moves the shared page counter to 1;
                    // page 1 computes the crossing of the two lines. The perpendicular type
                    // computes at once, and any other type computes nothing here.
                    case CogoType.CrossPoint_LineLine:
                        if (m_Page == 0)
                        {
                            m_Data.Page = 1;
                        }
                        else
                        {
                            if (m_Page == 1)
                            {
                                //交点座標算出
                                m_Data.CalcCrossPoint();
                            }
                        }
                        break;
                    case CogoType.CrossPoint_Line_Perpendicurars:
                        //交点座標算出
                        m_Data.CalcCrossPoint();
                        break;
                }

                // The chosen input method is saved to the registry before the page closes.
                Write();
                CloseOK();
            }
            catch (BasicCalc2DException be)
            {
                // A calculation error is reported as an error message, and the page still closes
                // through CloseOK.
                MesBox.Show(be.Message, MessageBoxIcon.Error);
                CloseOK();
            }
            catch (Exception ex)
            {
                // Any other exception is shown and the page stays open.
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// Returns true only when every point needed for this type and page is set; each failing
        /// check shows its own message. Line-line checks P1/P2 on page 0 and P3/P4 otherwise, the
        /// perpendicular type also needs P3, and every other type needs P1/P2 only.
        /// </summary>
        private bool CheckInputCoord()
        {
            switch (m_Data.CogoType)
            {
                case CogoType.CrossPoint_LineLine:
                    if (m_Page == 0)
                    {
                        return CheckInputDataP1P2();
                    }
                    else
                    {
                        return CheckInputDataP3P4();
                    }
                case CogoType.CrossPoint_Line_Perpendicurars:
                    if (!CheckInputDataP1P2())
                    {
                        return false;
                    }
                    if (!m_Data.CheckSelectCoord(m_Data.CoordP3, Properties.Resources.WarMes_SelectPerP3Coord))
                    {
                        this.comboBox_P3.Focus();
                        return false;
                    }
                    break;
                default:
                    if (!CheckInputDataP1P2())
                    {
                        return false;
                    }
                    break;
            }

            return true;
        }

        /// <summary>
        /// P1 is always required. In coordinate mode P2 is required and must differ from P1, and
        /// AngleP2 is cleared so only one definition remains; in angle mode the typed angle is
        /// stored, its history written and CoordP2 emptied. The mode is read from the radio button,
        /// not from CogoWay1.
        /// </summary>
        private Boolean CheckInputDataP1P2()
        {
            if (!m_Data.CheckSelectCoord(m_Data.CoordP1, Properties.Resources.WarMes_SelectStartP1Coord))
            {
                this.comboBox_P1.Focus();
                return false;
            }
            if (this.radioButton_Coord.Checked)
            {
                if (!m_Data.CheckSelectCoord(m_Data.CoordP2, Properties.Resources.WarMes_SelectEndP2Coord))
                {
                    this.comboBox_P2.Focus();
                    return false;
                }
                // Identical start and end points give no direction, so they are refused with a
                // warning.
                if (m_Data.CoordP1.Coordinate.Equals(m_Data.CoordP2.Coordinate))
                {
                    MesBox.Show(Properties.Resources.WarMes_SameCoord, MessageBoxIcon.Warning);
                    return false;
                }
                m_Data.AngleP2 = Angle.DataEmpty;
            }
            else
            {
                //角度座標
                m_Data.AngleP2 = this.comboBox_P2Angle.Data;
                this.comboBox_P2Angle.WriteStack();
                m_Data.CoordP2.Empty();
            }

            return true;
        }

        private Boolean CheckInputDataP3P4()
        {
            // The message for a missing P3 depends on the method: a plain point in angle mode, a
            // start point in coordinate mode.
            string mes = (m_Data.CogoWay2 == CogoWay.Angle) ?
                Properties.Resources.WarMes_SelectP3Coord :
                Properties.Resources.WarMes_SelectStartP3Coord;

            if (!m_Data.CheckSelectCoord(m_Data.CoordP3, mes))
            {
                this.comboBox_P1.Focus();
                return false;
            }
            // Coordinate mode needs P4 set and distinct from P3; angle mode stores the typed angle
            // as AngleP4 and records the angle history.
            if (m_Data.CogoWay2 == CogoWay.Coordinate)
            {
                if (!m_Data.CheckSelectCoord(m_Data.CoordP4, Properties.Resources.WarMes_SelectEndP4Coord))
                {
                    this.comboBox_P2.Focus();
                    return false;
                }
                if (m_Data.CoordP3.Coordinate.Equals(m_Data.CoordP4.Coordinate))
                {
                    MesBox.Show(Properties.Resources.WarMes_SameCoord, MessageBoxIcon.Warning);
                    return false;
                }
            }
            else
            {
                //角度座標
                m_Data.AngleP4 = this.comboBox_P2Angle.Data;
                this.comboBox_P2Angle.WriteStack();
            }
            return true;
        }

        /// <summary>前へﾎﾞﾀﾝをﾀｯﾌﾟしたｲﾍﾞﾝﾄを処理します。</summary>
        private void Event_ButtonPrev_Click(object sender, EventArgs e)
        {
            try
            {
                //地図描画処理
                m_MapDraw.DeleteLayer();

                if (base.Page == 0)
                {
                    CloseAll(false);
                }
                else
                {
                    if (m_Data.CogoType == CogoType.CrossPoint_LineLine && m_Page == 1)
                    {
                        m_Data.Page = 0;
                    }

                    this.Close();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void Event_ButtonOffset_Click(object sender, EventArgs e)
        {
            try
            {
                //自分
                if (m_OffsetIntersection == null)
                {
                    // Created once with the shared m_Data and added to the page sequence; later
                    // taps move to the same instance.
                    m_OffsetIntersection = new OffsetIntersectionForm(m_Data);
                    base.Add(m_OffsetIntersection);
                }
                // This page's map layer is removed before moving on, as on every other way out of
                // the page.
                m_MapDraw.DeleteLayer();

                //オフセット線交点の順に移動
                this.MoveToThePage(m_OffsetIntersection);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>ｽﾃｰｼｮﾝｾｯﾄｱｯﾌﾟのﾒﾆｭｰをﾀｯﾌﾟしたｲﾍﾞﾝﾄを処理します。</summary>
        private void Event_MenuItemStationSetup_Click(object sender, EventArgs e)
        {
            try
            {
                //ｽﾃｰｼｮﾝｾｯﾄｱｯﾌﾟ
                this.m_Data.StationSetup.StationSetupModule();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>終了するをﾀｯﾌﾟしたｲﾍﾞﾝﾄを処理します。</summary>
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                // Only when the user confirms ending the module is the map layer removed and every
                // page closed with CloseAll(true).
                if (Cogo.AskEndModule())
                {
                    //地図描画処理
                    m_MapDraw.DeleteLayer();

                    this.CloseAll(true);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>画面が表示された時のｲﾍﾞﾝﾄを処理します。</summary>
        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();

                switch (m_Data.CogoType)
                {
                    // The group box title tells which line is being defined: first or second for a
                    // line-line intersection, a generic title for other types.
                    case CogoType.CrossPoint_LineLine:
                        if (m_Page == 0)
                        {
                            this.groupBox.Title = Properties.Resources.DefinitionLine1;
                        }
                        else
                        {
                            this.groupBox.Title = Properties.Resources.DefinitionLine2;
                        }
                        break;
                    default:
                        this.groupBox.Title = Properties.Resources.DefinitionLine;
                        break;
                }

                // Rows whose coordinate is empty lose their selection, so a combo box does not
                // show a point that m_Data lacks; Read then restores the saved input method.
                if (this.m_Page == 0)
                {
                    //ｺﾝﾎﾞﾎﾞｯｸｽ﨏択ｲﾝﾃﾞｯｸｽﾎﾞｳｺﾞﾝﾉ°
                    InitSelectedIndex(this.comboBox_P1, m_Data.CoordP1);
                    InitSelectedIndex(this.comboBox_P2, m_Data.CoordP2);
                    InitSelectedIndex(this.comboBox_P3, m_Data.CoordP3);
                }
                else
                {
                    InitSelectedIndex(this.comboBox_P1, m_Data.CoordP3);
                    InitSelectedIndex(this.comboBox_P2, m_Data.CoordP4);
                }

                // 画面情報読み込み
                Read();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void InitSelectedIndex(BaseComboBox comboBox, SurveyCoordinate coord)
        {
            // A non-empty coordinate leaves the current selection untouched.
            if (coord.IsEmpty())
            {
                comboBox.SelectedIndex = -1;
            }            
        }

        #region 入力方法

        /// <summary>
        /// True means coordinate mode. Setting it checks one radio button; both share the group
        /// box, so the other unchecks and the CheckedChanged handlers update CogoWay and the view.
        /// </summary>
        private Boolean LineWay
        {
            get
            {
                return radioButton_Coord.Checked;
            }
            set
            {
                if (value)
                {
                    radioButton_Coord.Checked = true;
                }
                else
                {
                    radioButton_Angle.Checked = true;
                }
            }
        }

        private void Read()
        {
            // A missing value defaults to 0, which selects angle mode; any nonzero value selects
            // coordinate mode. Runs on every page load, so the method last saved by Write is
            // restored.
            Int32 val = (Int32)RegistryMgr.GetValue(Cogo.RegRoot, RegCogoWay, 0);
            LineWay = (val == 0) ? false : true;
        }

        private void Write()
        {
            // Stores 1 for coordinate mode and 0 for angle mode, the encoding Read expects.
            Int32 val = (LineWay) ? 1 : 0;
            RegistryMgr.SetValue(Cogo.RegRoot, RegCogoWay, val);
        }

        #endregion

        protected override void OnActivated()
        {
            try
            {
                base.OnActivated();

                // Refreshes the offset summary on each activation, so offset values changed in
                // m_Data while another page was shown appear on return.
                SetOffsetText();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void SetOffsetText()
        {
            string text = string.Empty;

            // Reads the offset of the line on m_Data.Page. Each part appears only if it has a
            // value: an angle and a distance give the offset prefix, the angle label and the
            // trimmed angle, a space, then the distance label and distance. With neither, the
            // label is set empty.
            Distance dist = (m_Data.Page == 0) ? m_Data.Line1OffsetDist : m_Data.Line2OffsetDist;
            Angle angle = (m_Data.Page == 0) ? m_Data.Line1OffsetAngle : m_Data.Line2OffsetAngle;

            if (angle.HasValue)
            {
                text += Properties.Resources.View_AngleColon;
                text += AppResources.ToStringAngleMax(angle).Trim(' ');
                text += " ";
            }
            if (dist.HasValue)
            {
                text += Properties.Resources.View_DistColon;
                text += AppResources.ToString(dist);
            }

            if (text != string.Empty)
            {
                text = Properties.Resources.View_OffsetSpece + text;
            }

            this.label_OffsetLine.Text = text;
        }

        #endregion

        #region 描画処理

        /// <summary>描画ｲﾍﾞﾝﾄを処理します。</summary>
        protected override void OnPaintDraw(DrawDraw draw)
        {
            try
            {
                // The picture sketch is drawn from the shared data, so it follows the current
                // type, method and points.
                CogoDraw.Draw(draw, m_Data);
            }
            catch (Exception e)
            {
                ExceptionMessage.Show(e);
            }
        }

        #endregion

        #region ﾃﾞｻﾞｲﾅｰ

        /// <summary>
        /// Owns the combo boxes created with it in InitializeComponent and is disposed with the
        /// form.
        /// </summary>
        private IContainer components;
        private BaseGroupBox groupBox;
        private RadioButton radioButton_Coord;
        private RadioButton radioButton_Angle;
        private Label label_P1;
        private Label label_P2;
        private Label label_P3;
        private Label label_P2Angle;
        private ComboBoxString comboBox_P1;
        private ComboBoxString comboBox_P2;
        private ComboBoxString comboBox_P3;
        private ComboBoxAngle comboBox_P2Angle;
        private BaseButton button_List1;
        private BaseButton button_Map1;
        private BaseButton button_List2;
        private BaseButton button_Map2;
        private BaseButton button_List3;
        private BaseButton button_Map3;
        private MenuItem menuItem_StationSetup;
        private Label label_OffsetLine;

        /// <summary>使用中のﾘｿｰｽをすべてｸﾘｰﾝｱｯﾌﾟします。</summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the component container only on an explicit dispose, then lets the base
            // form release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>ﾃﾞｻﾞｲﾅｰ ｻﾎﾟｰﾄに必要なﾒｿｯﾄﾞです。</summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DefinitionLineForm));
            this.button_Map3 = new BaseButton();
            this.button_List3 = new BaseButton();
            this.button_Map2 = new BaseButton();
            this.button_List2 = new BaseButton();
            this.button_Map1 = new BaseButton();
            this.button_List1 = new BaseButton();
            this.comboBox_P2Angle = new ComboBoxAngle(this.components);
            this.comboBox_P3 = new ComboBoxString(this.components);
            this.comboBox_P2 = new ComboBoxString(this.components);
            this.comboBox_P1 = new ComboBoxString(this.components);
            this.label_P2Angle = new Label();
            this.label_P3 = new Label();
            this.label_P2 = new Label();
            this.label_P1 = new Label();
            this.radioButton_Angle = new RadioButton();
            this.radioButton_Coord = new RadioButton();
            this.groupBox = new BaseGroupBox();
            this.menuItem_StationSetup = new MenuItem();
            this.label_OffsetLine = new Label();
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
            this.button_Fourth.Click += new EventHandler(this.button_Offset_Click);
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.label_OffsetLine);
            this.panel_Top.Controls.Add(this.button_List3);
            this.panel_Top.Controls.Add(this.button_Map3);
            this.panel_Top.Controls.Add(this.button_Map2);
            this.panel_Top.Controls.Add(this.button_List2);
            this.panel_Top.Controls.Add(this.button_Map1);
            this.panel_Top.Controls.Add(this.button_List1);
            this.panel_Top.Controls.Add(this.comboBox_P2Angle);
            this.panel_Top.Controls.Add(this.comboBox_P3);
            this.panel_Top.Controls.Add(this.comboBox_P2);
            this.panel_Top.Controls.Add(this.comboBox_P1);
            this.panel_Top.Controls.Add(this.label_P2Angle);
            this.panel_Top.Controls.Add(this.label_P3);
            this.panel_Top.Controls.Add(this.label_P2);
            this.panel_Top.Controls.Add(this.label_P1);
            this.panel_Top.Controls.Add(this.groupBox);
            // 
            // BaseFormMenu
            // 
            this.BaseFormMenu.MenuItems.Add(this.menuItem_StationSetup);
            // 
            // button_Map3
            // 
            this.button_Map3.ButtonType = ButtonType.Normal;
            this.button_Map3.ImagePosition = ImagePosition.Left;
            resources.ApplyResources(this.button_Map3, "button_Map3");
            this.button_Map3.Name = "button_Map3";
            this.button_Map3.Click += new EventHandler(this.button_MapP3_Click);
            // 
            // button_List3
            // 
            this.button_List3.ButtonType = ButtonType.Normal;
            this.button_List3.ImagePosition = ImagePosition.Left;
            resources.ApplyResources(this.button_List3, "button_List3");
            this.button_List3.Name = "button_List3";
            this.button_List3.Click += new EventHandler(this.button_ListP3_Click);
            // 
            // button_Map2
            // 
            this.button_Map2.ButtonType = ButtonType.Normal;
            this.button_Map2.ImagePosition = ImagePosition.Left;
            resources.ApplyResources(this.button_Map2, "button_Map2");
            this.button_Map2.Name = "button_Map2";
            this.button_Map2.Click += new EventHandler(this.button_MapP2_Click);
            // 
            // button_List2
            // 
            this.button_List2.ButtonType = ButtonType.Normal;
            this.button_List2.ImagePosition = ImagePosition.Left;
            resources.ApplyResources(this.button_List2, "button_List2");
            this.button_List2.Name = "button_List2";
            this.button_List2.Click += new EventHandler(this.button_ListP2_Click);
            // 
            // button_Map1
            // 
            this.button_Map1.ButtonType = ButtonType.Normal;
            this.button_Map1.ImagePosition = ImagePosition.Left;
            resources.ApplyResources(this.button_Map1, "button_Map1");
            this.button_Map1.Name = "button_Map1";
            this.button_Map1.Click += new EventHandler(this.button_MapP1_Click);
            // 
            // button_List1
            // 
            this.button_List1.ButtonType = ButtonType.Normal;
            this.button_List1.ImagePosition = ImagePosition.Left;
            resources.ApplyResources(this.button_List1, "button_List1");
            this.button_List1.Name = "button_List1";
            this.button_List1.Click += new EventHandler(this.button_ListP1_Click);
            // 
            // comboBox_P2Angle
            // 
            this.comboBox_P2Angle.DropDownStyle = ComboBoxStyle.DropDown;
            this.comboBox_P2Angle.DropDownStyleEx = ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_P2Angle, "comboBox_P2Angle");
            this.comboBox_P2Angle.Name = "comboBox_P2Angle";
            // 
            // comboBox_P3
            // 
            this.comboBox_P3.DropDownStyleEx = ComboBoxStyle.DropDownList;
            this.comboBox_P3.JobDepend = true;
            resources.ApplyResources(this.comboBox_P3, "comboBox_P3");
            this.comboBox_P3.Name = "comboBox_P3";
            this.comboBox_P3.TwoByte = StringType.Enable;
            this.comboBox_P3.Type = ComboBoxStringType.Normal;
            this.comboBox_P3.SelectedIndexChanged += new EventHandler(this.comboBox_P3_SelectedIndexChanged);
            // 
            // comboBox_P2
            // 
            this.comboBox_P2.DropDownStyleEx = ComboBoxStyle.DropDownList;
            this.comboBox_P2.JobDepend = true;
            resources.ApplyResources(this.comboBox_P2, "comboBox_P2");
            this.comboBox_P2.Name = "comboBox_P2";
            this.comboBox_P2.TwoByte = StringType.Enable;
            this.comboBox_P2.Type = ComboBoxStringType.Normal;
            this.comboBox_P2.SelectedIndexChanged += new EventHandler(this.comboBox_P2_SelectedIndexChanged);
            // 
            // comboBox_P1
            // 
            this.comboBox_P1.DropDownStyleEx = ComboBoxStyle.DropDownList;
            this.comboBox_P1.JobDepend = true;
            resources.ApplyResources(this.comboBox_P1, "comboBox_P1");
            this.comboBox_P1.Name = "comboBox_P1";
            this.comboBox_P1.TwoByte = StringType.Enable;
            this.comboBox_P1.Type = ComboBoxStringType.Normal;
            this.comboBox_P1.SelectedIndexChanged += new EventHandler(this.comboBox_P1_SelectedIndexChanged);
            // 
            // label_P2Angle
            // 
            resources.ApplyResources(this.label_P2Angle, "label_P2Angle");
            this.label_P2Angle.Name = "label_P2Angle";
            // 
            // label_P3
            // 
            resources.ApplyResources(this.label_P3, "label_P3");
            this.label_P3.Name = "label_P3";
            // 
            // label_P2
            // 
            resources.ApplyResources(this.label_P2, "label_P2");
            this.label_P2.Name = "label_P2";
            // 
            // label_P1
            // 
            resources.ApplyResources(this.label_P1, "label_P1");
            this.label_P1.Name = "label_P1";
            // 
            // radioButton_Angle
            // 
            resources.ApplyResources(this.radioButton_Angle, "radioButton_Angle");
            this.radioButton_Angle.Name = "radioButton_Angle";
            this.radioButton_Angle.CheckedChanged += new EventHandler(this.radioButton_Angle_CheckedChanged);
            // 
            // radioButton_Coord
            // 
            resources.ApplyResources(this.radioButton_Coord, "radioButton_Coord");
            this.radioButton_Coord.Name = "radioButton_Coord";
            this.radioButton_Coord.CheckedChanged += new EventHandler(this.radioButton_Coord_CheckedChanged);
            // 
            // groupBox
            // 
            this.groupBox.Controls.Add(this.radioButton_Coord);
            this.groupBox.Controls.Add(this.radioButton_Angle);
            resources.ApplyResources(this.groupBox, "groupBox");
            this.groupBox.Name = "groupBox";
            // 
            // menuItem_StationSetup
            // 
            resources.ApplyResources(this.menuItem_StationSetup, "menuItem_StationSetup");
            this.menuItem_StationSetup.Click += new EventHandler(this.menuItem_StationSetup_Click);
            // 
            // label_OffsetLine
            // 
            resources.ApplyResources(this.label_OffsetLine, "label_OffsetLine");
            this.label_OffsetLine.Name = "label_OffsetLine";
            // 
            // DefinitionLineForm
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ButtonCancelType = ButtonCancelType.PrevPic;
            this.ButtonOKType = ButtonOKType.OKPic;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "cogo_int_2ln";
            this.MenuItemEndVisible = true;
            this.Name = "DefinitionLineForm";
            this.ButtonCancelClick += new EventHandler(this.button_Prev_Click);
            this.ButtonOKClick += new EventHandler(this.button_Next_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.groupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// These small forwarders are the targets wired in InitializeComponent; each passes
        /// straight to the matching Event_ method, where the work and error handling happen.
        /// </summary>
        private void radioButton_Coord_CheckedChanged(object sender, EventArgs e)
        {
            Event_RadioButtonCoord_CheckedChanged(sender, e);
        }

        private void radioButton_Angle_CheckedChanged(object sender, EventArgs e)
        {
            Event_RadioButtonAngle_CheckedChanged(sender, e);
        }

        private void comboBox_P1_SelectedIndexChanged(object sender, EventArgs e)
        {
            Event_ComboBoxP1_SelectedIndexChanged(sender, e);
        }

        private void comboBox_P2_SelectedIndexChanged(object sender, EventArgs e)
        {
            Event_ComboBoxP2_SelectedIndexChanged(sender, e);
        }

        private void comboBox_P3_SelectedIndexChanged(object sender, EventArgs e)
        {
            Event_ComboBoxP3_SelectedIndexChanged(sender, e);
        }

        private void button_ListP1_Click(object sender, EventArgs e)
        {
            Event_ButtonListP1_Click(sender, e);
        }

        private void button_ListP2_Click(object sender, EventArgs e)
        {
            Event_ButtonListP2_Click(sender, e);
        }

        private void button_ListP3_Click(object sender, EventArgs e)
        {
            Event_ButtonListP3_Click(sender, e);
        }

        private void button_MapP1_Click(object sender, EventArgs e)
        {
            Event_ButtonMapP1_Click(sender, e);
        }

        private void button_MapP2_Click(object sender, EventArgs e)
        {
            Event_ButtonMapP2_Click(sender, e);
        }

        private void button_MapP3_Click(object sender, EventArgs e)
        {
            Event_ButtonMapP3_Click(sender, e);
        }

        private void button_Next_Click(object sender, EventArgs e)
        {
            Event_ButtonNext_Click(sender, e);
        }

        private void button_Prev_Click(object sender, EventArgs e)
        {
            Event_ButtonPrev_Click(sender, e);
        }

        private void button_Offset_Click(object sender, EventArgs e)
        {
            Event_ButtonOffset_Click(sender, e);
        }

        private void menuItem_StationSetup_Click(object sender, EventArgs e)
        {
            Event_MenuItemStationSetup_Click(sender, e);
        }

        #endregion
    }
}
