/*
 * Lets the user choose the three or four points (P1–P4) for a corner-cut stakeout and runs the
 * corner calculation before moving on. Each point has a combo box, a list button and a map button,
 * all bound to one CoordSelectModule, and every route stores its result in that point's
 * m_coordinateP* field. Next copies those fields into the shared CornerCutData, checks the inputs
 * and the station setup, runs the calculation, and on success saves each combo box's stack and
 * moves to page 1. The two radio buttons switch between the 3-point and 4-point definitions; this
 * shows or hides the P4 controls and picks the picture and message. The fourth button runs station
 * setup, and activation can clear measured points when the data object's flag asks for it.
 */
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// The picture box, message box, four bottom buttons and the three panels used here are not
    /// declared in this class, so they come from BaseFormNextPrevPicture. This class adds the point
    /// controls and the page logic.
    /// </summary>
    internal sealed class CornerCutFromDBForm : BaseFormNextPrevPicture
    {
        /// <summary>
        /// InitializeComponent does not create this field. It only refers to button_Fourth after
        /// SetButtonInstance runs, and only the public constructor calls SetButtonInstance.
        /// </summary>
        private ObveDex.Mobile.UIParts.BaseButton button_StationSetup;		// デザイナの四つ目のボタンに対応する変数
        /// <summary>
        /// The data for the whole stakeout flow. This form writes the chosen points and
        /// PointNumDefinition into it and reads Style, Station, StationSetup and the
        /// ClearObservedCoord flag from it.
        /// </summary>
        private CornerCutData m_Data;
        /// <summary>
        /// One selection module per point. Each is tied to its own combo box and raises
        /// ButtonOKClick and SelectedIndexChangedSecond, which this form handles per point.
        /// </summary>
        private CoordSelectModule m_CoordSelectP1;
        private CoordSelectModule m_CoordSelectP2;
        private CoordSelectModule m_CoordSelectP3;
        private CoordSelectModule m_CoordSelectP4;

        #region 自動生成イベント

        // 四つ目のボタンがクリックされた時に呼び出される処理
        private void button_StationSetup_Click(object sender, System.EventArgs e)
        {
            // The designer-wired handlers from here on only forward to the Event_ methods below.
            // Those methods hold the logic and catch exceptions, showing them through
            // ExceptionMessage.
            Event_ButtonStationSetup_Click(sender, e);
        }

        private void button_Prev_Click(object sender, System.EventArgs e)
        {
            Event_ButtonPrev_Click(sender, e);
        }

        private void button_Next_Click(object sender, System.EventArgs e)
        {
            Event_ButtonNext_Click(sender, e);
        }

        #endregion

        /// <summary>
        /// When the user switches between the two radio buttons, both CheckedChanged events fire:
        /// one for the button being unchecked and one for the button being checked. The Event_
        /// methods act only for the checked one.
        /// </summary>
        private void radioBtn_3PtDef_CheckedChanged(object sender, System.EventArgs e)
        {
            Event_RadioBtn3PtDef_CheckedChanged(sender, e);
        }

        private void radioBtn_4PtDef_CheckedChanged(object sender, System.EventArgs e)
        {
            Event_RadioBtn4PtDef_CheckedChanged(sender, e);
        }
        
        private void button_ListP1_Click(object sender, System.EventArgs e)
        {
            Event_ButtonListP1_Click(sender, e);
        }

        private void button_ListP2_Click(object sender, System.EventArgs e)
        {
            Event_ButtonListP2_Click(sender, e);
        }

        private void button_ListP3_Click(object sender, System.EventArgs e)
        {
            Event_ButtonListP3_Click(sender, e);
        }

        private void button_ListP4_Click(object sender, System.EventArgs e)
        {
            Event_ButtonListP4_Click(sender, e);
        }

        private void button_MapP1_Click(object sender, System.EventArgs e)
        {
            Event_ButtonMapP1_Click(sender, e);
        }

        private void button_MapP2_Click(object sender, System.EventArgs e)
        {
            Event_ButtonMapP2_Click(sender, e);
        }

        private void button_MapP3_Click(object sender, System.EventArgs e)
        {
            Event_ButtonMapP3_Click(sender, e);
        }

        private void button_MapP4_Click(object sender, System.EventArgs e)
        {
            Event_ButtonMapP4_Click(sender, e);
        }

        private void comboBox_P1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Event_ComboBoxP1_SelectedIndexChanged(sender, e);
        }

        private void comboBox_P2_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Event_ComboBoxP2_SelectedIndexChanged(sender, e);
        }

        private void comboBox_P3_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Event_ComboBoxP3_SelectedIndexChanged(sender, e);
        }

        private void comboBox_P4_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Event_ComboBoxP4_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// The current selection for each point. Combo index changes and list/map confirmations
        /// replace these fields outright, and ClearObservedCoord empties them in place. Each starts
        /// as a fresh instance, so GetCoordinate has something to copy before any choice is made.
        /// </summary>
        SurveyCoordinate m_coordinateP1 = new SurveyCoordinate();
        SurveyCoordinate m_coordinateP2 = new SurveyCoordinate();
        SurveyCoordinate m_coordinateP3 = new SurveyCoordinate();
        SurveyCoordinate m_coordinateP4 = new SurveyCoordinate();

        /// <summary>
        /// This path creates its own empty CornerCutData. It skips SetButtonInstance, the
        /// coordinate modules, the icons and the combo setup that the public constructor performs.
        /// </summary>
        private CornerCutFromDBForm()
        {
            this.InitializeComponent();
            m_Data = new CornerCutData();
            SetBitmapAndMsg();
        }

        /// <summary>
        /// The order matters here. m_Data must be set before InitializeSelectCoord reads its
        /// DataCenter, and InitializeComponent must run before any step that touches the controls.
        /// Any exception is shown and the form is still constructed.
        /// </summary>
        public CornerCutFromDBForm(CornerCutData data)
        {
            try
            {
                m_Data = data;

                this.InitializeComponent();
                SetButtonInstance();

                this.InitializeSelectCoord();

                this.SetIconButton();
                this.InitializeComboBoxItems();

                this.SetBitmapAndMsg();

                // The designer already checks this button, and it does so before the
                // CheckedChanged handler is attached. Setting Checked to true again does not
                // change the value, so no event is raised, which is why PointNumDefinition is
                // assigned directly on the next line.
                this.radioBtn_3PtDef.Checked = true;
                m_Data.PointNumDefinition = PointNumDefinition.Point3Definition;
            }
            catch (System.Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        private void SetButtonInstance()
        {
            // From here on, the station-setup name and button_Fourth refer to the same control,
            // whose Click the designer routes to button_StationSetup_Click.
            this.button_StationSetup = this.button_Fourth;
        }

        /// <summary>
        /// 選択座標取得インスタンスを初期化
        /// </summary>
        private void InitializeSelectCoord()
        {
            // Each module shares the data object's DataCenter and is bound to its point's combo
            // box. Its OK event and its second-step index-change callback go to that point's
            // handlers, so P1 to P4 never share a module.
            m_CoordSelectP1 = new CoordSelectModule(m_Data.DataCenter);
            m_CoordSelectP1.ButtonOKClick += new System.EventHandler(coordSelectP1_ButtonOK_Click);
            m_CoordSelectP1.ComboBox = comboBox_P1;
            m_CoordSelectP1.SelectedIndexChangedSecond +=new CoordSelectModule.SelectedIndexChangedSecondDelegete(coordSelectP1_SelectedIndexChangedSecond);

            m_CoordSelectP2 = new CoordSelectModule(m_Data.DataCenter);
            m_CoordSelectP2.ButtonOKClick += new System.EventHandler(coordSelectP2_ButtonOK_Click);
            m_CoordSelectP2.ComboBox = comboBox_P2;
            m_CoordSelectP2.SelectedIndexChangedSecond +=new CoordSelectModule.SelectedIndexChangedSecondDelegete(coordSelectP2_SelectedIndexChangedSecond);

            m_CoordSelectP3 = new CoordSelectModule(m_Data.DataCenter);
            m_CoordSelectP3.ButtonOKClick += new System.EventHandler(coordSelectP3_ButtonOK_Click);
            m_CoordSelectP3.ComboBox = comboBox_P3;
            m_CoordSelectP3.SelectedIndexChangedSecond += new CoordSelectModule.SelectedIndexChangedSecondDelegete(coordSelectP3_SelectedIndexChangedSecond);

            m_CoordSelectP4 = new CoordSelectModule(m_Data.DataCenter);
            m_CoordSelectP4.ButtonOKClick += new System.EventHandler(coordSelectP4_ButtonOK_Click);
            m_CoordSelectP4.ComboBox = comboBox_P4;
            m_CoordSelectP4.SelectedIndexChangedSecond += new CoordSelectModule.SelectedIndexChangedSecondDelegete(coordSelectP4_SelectedIndexChangedSecond);
        }

        /// <summary>
        /// ボタンにアイコン表示（リージョンやプラン名を指定しなくても使用できるボタンはこちらでアイコン設定を自動実施。
        /// </summary>
        private void SetIconButton()
        {
            // Each point row gets the same pair of icons: a list icon for choosing from stored
            // points and a map icon for choosing on the map.
            button_ListP1.Icon = AppResources.LoadIcon(IconType.List);
            button_MapP1.Icon = AppResources.LoadIcon(IconType.Map);
            button_ListP2.Icon = AppResources.LoadIcon(IconType.List);
            button_MapP2.Icon = AppResources.LoadIcon(IconType.Map);
            button_ListP3.Icon = AppResources.LoadIcon(IconType.List);
            button_MapP3.Icon = AppResources.LoadIcon(IconType.Map);
            button_ListP4.Icon = AppResources.LoadIcon(IconType.List);
            button_MapP4.Icon = AppResources.LoadIcon(IconType.Map);
        }

        /// <summary>
        /// コンボボックスアイテムの初期化
        /// </summary>
        private void InitializeComboBoxItems()
        {
            // デフォルトアイテム設定
            System.Collections.Generic.List<string> defaultItems = new System.Collections.Generic.List<string>();
            defaultItems.Clear();
            // The same two-entry list is handed to all four combo boxes. ClearObservedCoord treats
            // a selected index of 1 as a measured point, so the order of these two entries matters
            // to it.
            defaultItems.Add(AppResources.ComboBox_NewPoint);       // 新規ポイント
            defaultItems.Add(AppResources.ComboBox_Measure);        // 測定

            comboBox_P1.SetAddString(defaultItems);
            comboBox_P2.SetAddString(defaultItems);
            comboBox_P3.SetAddString(defaultItems);
            comboBox_P4.SetAddString(defaultItems);

            // スタックポイントを読み込み
            comboBox_P1.ReadStack(StakeoutCorner.StackCoordP1, string.Empty);
            // Each point reads its own stack, so entries saved for P1 never show up in P2's list.
            // Event_ButtonNext_Click writes these stacks back only after a successful calculation.
            comboBox_P2.ReadStack(StakeoutCorner.StackCoordP2, string.Empty);
            comboBox_P3.ReadStack(StakeoutCorner.StackCoordP3, string.Empty);
            comboBox_P4.ReadStack(StakeoutCorner.StackCoordP4, string.Empty);

            // Leaves every point unselected, so the user must actively choose one. This runs after
            // InitializeSelectCoord, so the modules already exist in case the index change raises
            // SelectedIndexChanged.
            comboBox_P1.SelectedIndex = -1;
            comboBox_P2.SelectedIndex = -1;
            comboBox_P3.SelectedIndex = -1;
            comboBox_P4.SelectedIndex = -1;
        }

        /// <summary>
        /// 画像とメッセージ切り替え
        /// </summary>
        private void SetBitmapAndMsg()
        {
            // The P4 row is visible only when the 4-point radio button is checked. Hiding it does
            // not clear m_coordinateP4, which is simply ignored by the checks in 3-point mode.
            this.label_P4.Visible = this.radioBtn_4PtDef.Checked;
            this.comboBox_P4.Visible = this.radioBtn_4PtDef.Checked;
            this.button_ListP4.Visible = this.radioBtn_4PtDef.Checked;
            this.button_MapP4.Visible = this.radioBtn_4PtDef.Checked;

            // Any style other than Line is shown with the curve picture and message.
            if (m_Data.Style == CornerStyle.Line)
            {
                // Within each style, the radio button picks the 3-point or 4-point variant. For
                // example, Line style with 4-point checked gets the CornerCutLine4 picture and the
                // 4-point line message.
                if (this.radioBtn_3PtDef.Checked)
                {
                    textBox_Mes.Text = Properties.Resources.MsgStakeOut_CornerCutLine3pt; // 選択された座標をもとに角切りを計算します。
                    pictureBox_Mes.Image = AppResources.LoadBitMap(BitMapType.CornerCutLine3);
                }
                else
                {
                    textBox_Mes.Text = Properties.Resources.MsgStakeOut_CornerCutLine4pt; // 選択された座標をもとに角切りを計算します。
                    pictureBox_Mes.Image = AppResources.LoadBitMap(BitMapType.CornerCutLine4);
                }
            }
            else
            {
                if (this.radioBtn_3PtDef.Checked)
                {
                    textBox_Mes.Text = Properties.Resources.MsgStakeOut_CornerCutCurve3pt; // 選択された座標をもとに角切りを計算します。
                    pictureBox_Mes.Image = AppResources.LoadBitMap(BitMapType.CornerCurve3);
                }
                else
                {
                    textBox_Mes.Text = Properties.Resources.MsgStakeOut_CornerCutCurve4pt; // 選択された座標をもとに角切りを計算します。
                    pictureBox_Mes.Image = AppResources.LoadBitMap(BitMapType.CornerCurve4);
                }
            }            
            // Forces the picture box to repaint so the newly loaded image appears at once.
            this.pictureBox_Mes.Invalidate();           
        }

        /// <summary>
        /// 戻るボタンクリックでフォームを終了
        /// </summary>
        private void Event_ButtonPrev_Click(object sender, System.EventArgs e)
        {
            // Closes only this form, whereas the End menu item calls CloseAll after asking for
            // confirmation.
            try
            {
                // このフォームのウィンドウを閉じる 
                this.Close();
            }
            catch (System.Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// 次へボタンクリック時
        /// </summary>
        private void Event_ButtonNext_Click(object sender, System.EventArgs e)
        {
            try
            {
                // GetCoordinate must run first because every later check reads m_Data.CoordP*.
                // Each step stops the sequence on failure and leaves the user on this page,
                // showing its own message or focusing the failing combo box.
                this.GetCoordinate();

                if (!this.CheckInputCoord())
                {
                    return;
                }
                if (!this.CheckSameCoord())
                {
                    return;
                }
                // This checks station setup through CornerCutData itself, unlike the measurement
                // callbacks, which go through m_Data.StationSetup.
                if (!m_Data.CheckStationSetup())
                {
                    return;
                }
                if (!this.CalcStakeOutCorner())
                {
                    return;
                }

                // The stacks are saved only after all checks and the calculation succeed, so a
                // failed attempt stores nothing. All four are written even in 3-point mode.
                comboBox_P1.WriteStack();
                comboBox_P2.WriteStack();
                comboBox_P3.WriteStack();
                comboBox_P4.WriteStack();

                // Runs only after the stacks are written, so the saved point lists are current
                // before the next page appears.
                this.MoveToThePage(1);
            }
            catch (System.Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// 計算のためのP1～P4データを構造体インスタンスに設定
        /// </summary>
        private void GetCoordinate()
        {
            // All four points are copied whatever the definition. In 3-point mode, CheckInputCoord
            // and CheckSameCoord never look at CoordP4.
            m_Data.CoordP1 = m_coordinateP1;
            m_Data.CoordP2 = m_coordinateP2;
            m_Data.CoordP3 = m_coordinateP3;
            m_Data.CoordP4 = m_coordinateP4;
        }

        /// <summary>
        /// コンボボックス入力ポイントクラス内容エラーチェック
        /// </summary>
        private bool CheckInputCoord()
        {
            // Points are checked in order P1, P2, P3, then P4 only in 4-point mode. The first
            // failure focuses that point's combo box and ends the check, so later points are not
            // examined.
            if (!StakeoutTools.CheckSelectCoord(m_Data.CoordP1, m_Data.Station))
            {
                comboBox_P1.Focus();
                return false;
            }
            if (!StakeoutTools.CheckSelectCoord(m_Data.CoordP2, m_Data.Station))
            {
                comboBox_P2.Focus();
                return false;
            }
            if (!StakeoutTools.CheckSelectCoord(m_Data.CoordP3, m_Data.Station))
            {
                comboBox_P3.Focus();
                return false;
            }
            if (m_Data.PointNumDefinition == PointNumDefinition.Point4Definition)
            {
                if (!StakeoutTools.CheckSelectCoord(m_Data.CoordP4, m_Data.Station))
                {
                    comboBox_P4.Focus();
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 同一座標を用いて構成されたかどうかのチェック
        /// </summary>
        private bool CheckSameCoord()
        {
            // In 3-point mode, any two of the three points being equal in 2D (by
            // RoundCalc.Equals2D) is rejected.
            if (m_Data.PointNumDefinition == PointNumDefinition.Point3Definition)
            {
                if (RoundCalc.Equals2D(m_Data.CoordP1.Coordinate, m_Data.CoordP2.Coordinate) ||
                    RoundCalc.Equals2D(m_Data.CoordP1.Coordinate, m_Data.CoordP3.Coordinate) ||
                    RoundCalc.Equals2D(m_Data.CoordP2.Coordinate, m_Data.CoordP3.Coordinate))
                {
                    MesBox.Show(Properties.Resources.MsgErrorSameCoord, System.Windows.Forms.MessageBoxIcon.Warning);
                    return false;
                }
            }
            else
            {
                // In 4-point mode, a pairing is rejected only when both of its pairs coincide. For
                // example, P1=(0,0), P2=(5,0), P3=(0,0), P4=(5,0) fails here, but P1 equal to P3
                // alone passes and is left to the calculation.
                if (RoundCalc.Equals2D(m_Data.CoordP1.Coordinate, m_Data.CoordP3.Coordinate) &&
                    RoundCalc.Equals2D(m_Data.CoordP2.Coordinate, m_Data.CoordP4.Coordinate))
                {
                    MesBox.Show(Properties.Resources.MsgErrorSameCoord, System.Windows.Forms.MessageBoxIcon.Warning);
                    return false;
                }
                if (RoundCalc.Equals2D(m_Data.CoordP1.Coordinate, m_Data.CoordP4.Coordinate) &&
                    RoundCalc.Equals2D(m_Data.CoordP2.Coordinate, m_Data.CoordP3.Coordinate))
                {
                    MesBox.Show(Properties.Resources.MsgErrorSameCoord, System.Windows.Forms.MessageBoxIcon.Warning);
                    return false;
                }
                if (RoundCalc.Equals2D(m_Data.CoordP1.Coordinate, m_Data.CoordP2.Coordinate) &&
                    RoundCalc.Equals2D(m_Data.CoordP3.Coordinate, m_Data.CoordP4.Coordinate))
                {
                    MesBox.Show(Properties.Resources.MsgErrorSameCoord, System.Windows.Forms.MessageBoxIcon.Warning);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 計算
        /// </summary>
        private bool CalcStakeOutCorner()
        {
            // Only Status.Normally counts as success. Every other status shows a warning and keeps
            // the user on this page.
            Common.Calculation.BasicCalc2D.Status status = m_Data.CalcStakeOutCorner();
            if (status == Common.Calculation.BasicCalc2D.Status.Normally)
            {
                return true;
            }

            // エラー
            string msg;
            // Each known failure status maps to its own warning, and any status not listed falls
            // back to the invalid-coordinates message. TheSameCoords reuses the same message as
            // CheckSameCoord.
            switch (status)
            {
                case Common.Calculation.BasicCalc2D.Status.TheSameCoords: // 同一座標があります。
                    msg = Properties.Resources.MsgErrorSameCoord;
                    break;
                case Common.Calculation.BasicCalc2D.Status.NoCrossingPoint:  // 交点が求められません。
                    msg = Properties.Resources.MsgErrorNotCrossPt;
                    break;
                case Common.Calculation.BasicCalc2D.Status.InvalidCoordinates: //　入力された座標が違っています。
                    msg = Properties.Resources.MsgErrorInvalidCoord;
                    break;
                case Common.Calculation.BasicCalc2D.Status.PointArrayOrderInvalidity: // 座標の指定順序を間違っています。
                    msg = Properties.Resources.MsgErrorPointArrayOrder;
                    break;
                default:
                    msg = Properties.Resources.MsgErrorInvalidCoord; //　入力された座標が違っています。
                    break;
            }
            // エラー処理
            MesBox.Show(msg, System.Windows.Forms.MessageBoxIcon.Warning);
            return false;
        }

        /// <summary>
        /// 四つ目のボタンクリック時
        /// </summary>
        private void Event_ButtonStationSetup_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Only when station setup reports true are measured points cleared, so the user
                // must measure them again. A cancelled or failed setup leaves every selection as
                // it was.
                if (m_Data.StationSetupModule())
                {
                    ClearObservedCoord();
                }
            }
            catch (System.Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// 観測点をクリアして再度観測を促す
        /// </summary>
        private void ClearObservedCoord()
        {
            // Only points whose combo box shows index 1 are reset. Points picked from the stack,
            // the list or the map keep their coordinates. Empty() clears the stored coordinate,
            // and the combo is then deselected.
            if (this.comboBox_P1.SelectedIndex == 1)
            {
                m_coordinateP1.Empty();
                this.comboBox_P1.SelectedIndex = -1;
            }
            if (this.comboBox_P2.SelectedIndex == 1)
            {
                m_coordinateP2.Empty();
                this.comboBox_P2.SelectedIndex = -1;
            }
            if (this.comboBox_P3.SelectedIndex == 1)
            {
                m_coordinateP3.Empty();
                this.comboBox_P3.SelectedIndex = -1;
            }
            if (this.comboBox_P4.SelectedIndex == 1)
            {
                m_coordinateP4.Empty();
                this.comboBox_P4.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// 3点定義の4点定義の切り替え
        /// </summary>
        private void Event_RadioBtn3PtDef_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Only the newly checked button updates the data and redraws. This avoids running
                // the update twice, once for the uncheck and once for the check.
                if (radioBtn_3PtDef.Checked)
                {
                    m_Data.PointNumDefinition = PointNumDefinition.Point3Definition;

                    // 画像とメッセージ切り替え
                    this.SetBitmapAndMsg();
                }
            }
            catch (System.Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// 3点定義の4点定義の切り替え
        /// </summary>
        private void Event_RadioBtn4PtDef_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                // This mirrors the 3-point handler. It also makes the P4 row visible through
                // SetBitmapAndMsg.
                if (radioBtn_4PtDef.Checked)
                {
                    m_Data.PointNumDefinition = PointNumDefinition.Point4Definition;

                    // 画像とメッセージ切り替え
                    this.SetBitmapAndMsg();
                }
            }
            catch (System.Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// リストボタン 
        /// </summary>
        private void Event_ButtonListP1_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Opens the list selection with this form as owner and the current P1 value. The
                // confirmed choice comes back through coordSelectP1_ButtonOK_Click, which the
                // module's ButtonOKClick event calls.
                this.m_CoordSelectP1.SelectListCoord(this, m_coordinateP1);
            }
            catch (System.Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// リストボタン 
        /// </summary>
        private void Event_ButtonListP2_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Same as the P1 list button, but uses P2's module and coordinate. Its result
                // comes back through coordSelectP2_ButtonOK_Click.
                this.m_CoordSelectP2.SelectListCoord(this, m_coordinateP2);
            }
            catch (System.Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// リストボタン 
        /// </summary>
        private void Event_ButtonListP3_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Same as the P1 list button, but uses P3's module and coordinate. Its result
                // comes back through coordSelectP3_ButtonOK_Click.
                this.m_CoordSelectP3.SelectListCoord(this, m_coordinateP3);
            }
            catch (System.Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// リストボタン 
        /// </summary>
        private void Event_ButtonListP4_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Same as the P1 list button, but uses P4's module and coordinate. It is reachable
                // only while the P4 row is visible.
                this.m_CoordSelectP4.SelectListCoord(this, m_coordinateP4);
            }
            catch (System.Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// 地図ボタン 
        /// </summary>
        private void Event_ButtonMapP1_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Map selection works like the list button: the module opens the map with the
                // current P1 value, and confirmation arrives through coordSelectP1_ButtonOK_Click.
                this.m_CoordSelectP1.SelectMapCoord(this, m_coordinateP1);
            }
            catch (System.Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// 地図ボタン 
        /// </summary>
        private void Event_ButtonMapP2_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.m_CoordSelectP2.SelectMapCoord(this, m_coordinateP2);
            }
            catch (System.Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// 地図ボタン 
        /// </summary>
        private void Event_ButtonMapP3_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.m_CoordSelectP3.SelectMapCoord(this, m_coordinateP3);
            }
            catch (System.Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }
        
        /// <summary>
        /// 地図ボタン 
        /// </summary>
        private void Event_ButtonMapP4_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.m_CoordSelectP4.SelectMapCoord(this, m_coordinateP4);
            }
            catch (System.Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// コンボボックスインデックス変更イベント
        /// </summary>
        private void Event_ComboBoxP1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // The module decides the coordinate for the new combo selection, and the field is
                // replaced by whatever it returns. Any earlier list, map or measured value for P1
                // is dropped.
                m_coordinateP1 = this.m_CoordSelectP1.SelectedIndexChanged();
            }
            catch (System.Exception exp)
            {
                ExceptionMessage.Show(exp);
            }

        }
        /// <summary>
        /// コンボボックスインデックス変更イベント
        /// </summary>
        private void Event_ComboBoxP2_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Same as P1: P2's field is replaced with the value the P2 module returns for its
                // combo selection.
                m_coordinateP2 = this.m_CoordSelectP2.SelectedIndexChanged();
            }
            catch (System.Exception exp)
            {
                ExceptionMessage.Show(exp);
            }

        }

        /// <summary>
        /// コンボボックスインデックス変更イベント
        /// </summary>
        private void Event_ComboBoxP3_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Same as P1: P3's field is replaced with the value the P3 module returns for its
                // combo selection.
                m_coordinateP3 = this.m_CoordSelectP3.SelectedIndexChanged();
            }
            catch (System.Exception exp)
            {
                ExceptionMessage.Show(exp);
            }

        }

        /// <summary>
        /// コンボボックスインデックス変更イベント
        /// </summary>
        private void Event_ComboBoxP4_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Same as P1: P4's field is replaced even in 3-point mode, where it is ignored
                // later.
                m_coordinateP4 = this.m_CoordSelectP4.SelectedIndexChanged();
            }
            catch (System.Exception exp)
            {
                ExceptionMessage.Show(exp);
            }

        }

        /// <summary>
        /// 地図・リストでP1選択完了時イベント
        /// </summary>
        private void coordSelectP1_ButtonOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Takes the module's confirmed coordinate, then pushes it into the module's combo
                // items so the combo box reflects the point chosen on the list or map.
                m_coordinateP1 = this.m_CoordSelectP1.SurveyCoordinate;
                this.m_CoordSelectP1.SetComboBoxItems(m_coordinateP1);
            }
            catch (System.Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// 地図・リストでP2選択完了時イベント
        /// </summary>
        private void coordSelectP2_ButtonOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Same as P1: stores P2's confirmed coordinate and updates P2's combo items.
                m_coordinateP2 = this.m_CoordSelectP2.SurveyCoordinate;
                this.m_CoordSelectP2.SetComboBoxItems(m_coordinateP2);
            }
            catch (System.Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// 地図・リストでP3選択完了時イベント
        /// </summary>
        private void coordSelectP3_ButtonOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Same as P1: stores P3's confirmed coordinate and updates P3's combo items.
                m_coordinateP3 = this.m_CoordSelectP3.SurveyCoordinate;
                this.m_CoordSelectP3.SetComboBoxItems(m_coordinateP3);
            }
            catch (System.Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// 地図・リストでP4選択完了時イベント
        /// </summary>
        private void coordSelectP4_ButtonOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Same as P1: stores P4's confirmed coordinate and updates P4's combo items.
                m_coordinateP4 = this.m_CoordSelectP4.SurveyCoordinate;
                this.m_CoordSelectP4.SetComboBoxItems(m_coordinateP4);
            }
            catch (System.Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// The module calls this back for the second default entry. It refuses with false while
        /// station setup is not valid; otherwise it runs the measurement form at the current
        /// station and fills coord through the ref parameter. Unlike the Event_ handlers, it has no
        /// try/catch of its own.
        /// </summary>
        private bool coordSelectP1_SelectedIndexChangedSecond(ref SurveyCoordinate coord)
        {
            if (!m_Data.StationSetup.CheckStationSetup())
            {
                return false;
            }
            return this.m_CoordSelectP1.MsrForm(m_Data.StationSetup.Station, ref coord);
        }

        /// <summary>
        /// Same rule as P1: no measurement without a valid station setup, and the result is
        /// returned to P2's module through the ref parameter.
        /// </summary>
        private bool coordSelectP2_SelectedIndexChangedSecond(ref SurveyCoordinate coord)
        {
            if (!m_Data.StationSetup.CheckStationSetup())
            {
                return false;
            }
            return this.m_CoordSelectP2.MsrForm(m_Data.StationSetup.Station, ref coord);
        }

        /// <summary>
        /// Same rule as P1: no measurement without a valid station setup, and the result is
        /// returned to P3's module through the ref parameter.
        /// </summary>
        private bool coordSelectP3_SelectedIndexChangedSecond(ref SurveyCoordinate coord)
        {
            if (!m_Data.StationSetup.CheckStationSetup())
            {
                return false;
            }
            return this.m_CoordSelectP3.MsrForm(m_Data.StationSetup.Station, ref coord);
        }

        /// <summary>
        /// Same rule as P1: no measurement without a valid station setup, and the result is
        /// returned to P4's module through the ref parameter.
        /// </summary>
        private bool coordSelectP4_SelectedIndexChangedSecond(ref SurveyCoordinate coord)
        {
            if (!m_Data.StationSetup.CheckStationSetup())
            {
                return false;
            }
            return this.m_CoordSelectP4.MsrForm(m_Data.StationSetup.Station, ref coord);
        }

        /// <summary>
        /// メニュー｜終了クリック
        /// </summary>
        protected override void OnMenuItemEndClick(object sender, System.EventArgs e)
        {
            try
            {
                // Ending the stakeout is confirmed with a question box. Only Yes calls
                // CloseAll(true); any other answer leaves every form open.
                System.Windows.Forms.DialogResult dialogResult = MesBox.Show(Properties.Resources.QueMes_EndStakeout, System.Windows.Forms.MessageBoxIcon.Question);
                if (System.Windows.Forms.DialogResult.Yes == dialogResult)
                {
                    this.CloseAll(true);
                }
            }
            catch (System.Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// フォームがアクティブになった際のイベント
        /// </summary>
        protected override void OnActivated()
        {
            try
            {
                // The base activation runs first. The ClearObservedCoord flag is then used once
                // and reset, so later activations do not clear points again unless something sets
                // the flag anew.
                base.OnActivated();

                if (m_Data.ClearObservedCoord)
                {
                    this.ClearObservedCoord();
                    m_Data.ClearObservedCoord = false;
                }

                // Refreshed on every activation, so the picture and message follow m_Data.Style
                // and the radio state as they are at that moment.
                this.SetBitmapAndMsg();
            }
            catch (System.Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        #region デザイナ

        /// <summary>
        /// The combo boxes are created with this container, so Dispose releases them along with the
        /// container.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ObveDex.Mobile.UIParts.BaseButton button_MapP4;
        private ObveDex.Mobile.UIParts.BaseButton button_ListP4;
        private ObveDex.Mobile.UIParts.BaseButton button_MapP3;
        private ObveDex.Mobile.UIParts.BaseButton button_ListP3;
        private ObveDex.Mobile.UIParts.BaseButton button_MapP2;
        private ObveDex.Mobile.UIParts.BaseButton button_ListP2;
        private ObveDex.Mobile.UIParts.BaseButton button_MapP1;
        private ObveDex.Mobile.UIParts.BaseButton button_ListP1;
        /// <summary>
        /// Each combo box below belongs to one point and is bound to that point's CoordSelectModule
        /// in InitializeSelectCoord.
        /// </summary>
        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_P4;
        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_P3;
        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_P2;
        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_P1;
        private System.Windows.Forms.Label label_P4;
        private System.Windows.Forms.Label label_P3;
        private System.Windows.Forms.Label label_P2;
        private System.Windows.Forms.Label label_P1;
        private System.Windows.Forms.RadioButton radioBtn_3PtDef;
        private System.Windows.Forms.RadioButton radioBtn_4PtDef;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed resources held in components are released here, and only when disposing
            // is true. The base class handles the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout from resources and attaches every designer handler. It sets the
        /// 3-point radio button to Checked before attaching its CheckedChanged handler, so no event
        /// fires during construction. It also maps the base class's cancel and OK buttons to Prev
        /// and Next, routing them to button_Prev_Click and button_Next_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CornerCutFromDBForm));
            this.comboBox_P1 = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.comboBox_P2 = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.comboBox_P3 = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.comboBox_P4 = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.button_ListP1 = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_MapP1 = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_ListP2 = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_MapP2 = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_ListP3 = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_MapP3 = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_ListP4 = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_MapP4 = new ObveDex.Mobile.UIParts.BaseButton();
            this.label_P1 = new System.Windows.Forms.Label();
            this.label_P2 = new System.Windows.Forms.Label();
            this.label_P3 = new System.Windows.Forms.Label();
            this.label_P4 = new System.Windows.Forms.Label();
            this.radioBtn_3PtDef = new System.Windows.Forms.RadioButton();
            this.radioBtn_4PtDef = new System.Windows.Forms.RadioButton();
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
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
            this.button_Fourth.Click += new System.EventHandler(this.button_StationSetup_Click);
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.radioBtn_4PtDef);
            this.panel_Top.Controls.Add(this.label_P4);
            this.panel_Top.Controls.Add(this.radioBtn_3PtDef);
            this.panel_Top.Controls.Add(this.label_P3);
            this.panel_Top.Controls.Add(this.label_P2);
            this.panel_Top.Controls.Add(this.label_P1);
            this.panel_Top.Controls.Add(this.button_MapP4);
            this.panel_Top.Controls.Add(this.button_ListP4);
            this.panel_Top.Controls.Add(this.button_MapP3);
            this.panel_Top.Controls.Add(this.button_ListP3);
            this.panel_Top.Controls.Add(this.button_MapP2);
            this.panel_Top.Controls.Add(this.button_ListP2);
            this.panel_Top.Controls.Add(this.button_MapP1);
            this.panel_Top.Controls.Add(this.button_ListP1);
            this.panel_Top.Controls.Add(this.comboBox_P4);
            this.panel_Top.Controls.Add(this.comboBox_P3);
            this.panel_Top.Controls.Add(this.comboBox_P2);
            this.panel_Top.Controls.Add(this.comboBox_P1);
            // 
            // comboBox_P1
            // 
            this.comboBox_P1.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_P1.JobDepend = true;
            resources.ApplyResources(this.comboBox_P1, "comboBox_P1");
            this.comboBox_P1.Name = "comboBox_P1";
            this.comboBox_P1.TwoByte = ObveDex.Mobile.UIParts.StringType.Both;
            this.comboBox_P1.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Normal;
            this.comboBox_P1.SelectedIndexChanged += new System.EventHandler(this.comboBox_P1_SelectedIndexChanged);
            // 
            // comboBox_P2
            // 
            this.comboBox_P2.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_P2.JobDepend = true;
            resources.ApplyResources(this.comboBox_P2, "comboBox_P2");
            this.comboBox_P2.Name = "comboBox_P2";
            this.comboBox_P2.TwoByte = ObveDex.Mobile.UIParts.StringType.Both;
            this.comboBox_P2.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Normal;
            this.comboBox_P2.SelectedIndexChanged += new System.EventHandler(this.comboBox_P2_SelectedIndexChanged);
            // 
            // comboBox_P3
            // 
            this.comboBox_P3.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_P3.JobDepend = true;
            resources.ApplyResources(this.comboBox_P3, "comboBox_P3");
            this.comboBox_P3.Name = "comboBox_P3";
            this.comboBox_P3.TwoByte = ObveDex.Mobile.UIParts.StringType.Both;
            this.comboBox_P3.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Normal;
            this.comboBox_P3.SelectedIndexChanged += new System.EventHandler(this.comboBox_P3_SelectedIndexChanged);
            // 
            // comboBox_P4
            // 
            this.comboBox_P4.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_P4.JobDepend = true;
            resources.ApplyResources(this.comboBox_P4, "comboBox_P4");
            this.comboBox_P4.Name = "comboBox_P4";
            this.comboBox_P4.TwoByte = ObveDex.Mobile.UIParts.StringType.Both;
            this.comboBox_P4.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Normal;
            this.comboBox_P4.SelectedIndexChanged += new System.EventHandler(this.comboBox_P4_SelectedIndexChanged);
            // 
            // button_ListP1
            // 
            this.button_ListP1.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_ListP1.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_ListP1, "button_ListP1");
            this.button_ListP1.Name = "button_ListP1";
            this.button_ListP1.Click += new System.EventHandler(this.button_ListP1_Click);
            // 
            // button_MapP1
            // 
            this.button_MapP1.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_MapP1.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_MapP1, "button_MapP1");
            this.button_MapP1.Name = "button_MapP1";
            this.button_MapP1.Click += new System.EventHandler(this.button_MapP1_Click);
            // 
            // button_ListP2
            // 
            this.button_ListP2.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_ListP2.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_ListP2, "button_ListP2");
            this.button_ListP2.Name = "button_ListP2";
            this.button_ListP2.Click += new System.EventHandler(this.button_ListP2_Click);
            // 
            // button_MapP2
            // 
            this.button_MapP2.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_MapP2.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_MapP2, "button_MapP2");
            this.button_MapP2.Name = "button_MapP2";
            this.button_MapP2.Click += new System.EventHandler(this.button_MapP2_Click);
            // 
            // button_ListP3
            // 
            this.button_ListP3.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_ListP3.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_ListP3, "button_ListP3");
            this.button_ListP3.Name = "button_ListP3";
            this.button_ListP3.Click += new System.EventHandler(this.button_ListP3_Click);
            // 
            // button_MapP3
            // 
            this.button_MapP3.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_MapP3.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_MapP3, "button_MapP3");
            this.button_MapP3.Name = "button_MapP3";
            this.button_MapP3.Click += new System.EventHandler(this.button_MapP3_Click);
            // 
            // button_ListP4
            // 
            this.button_ListP4.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_ListP4.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_ListP4, "button_ListP4");
            this.button_ListP4.Name = "button_ListP4";
            this.button_ListP4.Click += new System.EventHandler(this.button_ListP4_Click);
            // 
            // button_MapP4
            // 
            this.button_MapP4.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_MapP4.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_MapP4, "button_MapP4");
            this.button_MapP4.Name = "button_MapP4";
            this.button_MapP4.Click += new System.EventHandler(this.button_MapP4_Click);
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
            // label_P4
            // 
            resources.ApplyResources(this.label_P4, "label_P4");
            this.label_P4.Name = "label_P4";
            // 
            // radioBtn_3PtDef
            // 
            this.radioBtn_3PtDef.Checked = true;
            resources.ApplyResources(this.radioBtn_3PtDef, "radioBtn_3PtDef");
            this.radioBtn_3PtDef.Name = "radioBtn_3PtDef";
            this.radioBtn_3PtDef.TabStop = false;
            this.radioBtn_3PtDef.CheckedChanged += new System.EventHandler(this.radioBtn_3PtDef_CheckedChanged);
            // 
            // radioBtn_4PtDef
            // 
            resources.ApplyResources(this.radioBtn_4PtDef, "radioBtn_4PtDef");
            this.radioBtn_4PtDef.Name = "radioBtn_4PtDef";
            this.radioBtn_4PtDef.TabStop = false;
            this.radioBtn_4PtDef.CheckedChanged += new System.EventHandler(this.radioBtn_4PtDef_CheckedChanged);
            // 
            // CornerCutFromDBForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Prev;
            this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.Next;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "so_cnr_selpt";
            this.MenuItemEndVisible = true;
            this.Name = "CornerCutFromDBForm";
            this.ButtonCancelClick += new System.EventHandler(this.button_Prev_Click);
            this.ButtonOKClick += new System.EventHandler(this.button_Next_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
