/*
 * Computes the ground coordinate of a point offset sideways from a road centerline and stores it
 * in m_Data.RoadOffsetCoord. The user gives a centerline point name, picked through the map or
 * list coordinate selector or typed in, and a width with a left or right side. In 3D mode the user
 * also gives the height, either as a vertical distance or as a cross slope from the center height.
 * On load, stacked combo history and registry settings are restored. On OK, the inputs are
 * validated and copied into m_Data, the center and offset positions are calculated, and history
 * and settings are saved only if that succeeds.
 */
namespace ObveDex.Mobile.App
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Data;
    using ObveDex.Mobile.Common;
    using ObveDex.Mobile.UIParts;

    /// <summary>
    /// 現場座標New
    ///	現場計算	道路肩ラインｵﾌｾｯﾄ
    /// </summary>
    public partial class BaseCogoRoadOffsetForm : BaseFormNextPrevPicture
    {
        /// <summary> 入力方法クラスの定義 </summary>
        enum InputType
        {
            /// <summary>
            /// The values match the item order of comboBox_Way, so its SelectedIndex is cast
            /// directly to this enum: 0 means vertical distance, 1 means slope.
            /// </summary>
            WidthHeight, //   幅と標高
            WidthSlope, // 幅と勾配
        }

        /// <summary>
        /// Holds the inputs and results shared with the caller: DataCenter feeds the road
        /// calculations, and CenterPosition, CLLength, height fields and RoadOffsetCoord are
        /// written here.
        /// </summary>
        protected CogoRoadOffsetData m_Data;
        /// <summary>
        /// Side of the offset: true is right, false is left. It selects the button caption, the
        /// sign of ComboBox_Width and the side label in the point name.
        /// </summary>
        private bool m_Direction;
        /// <summary>
        /// Starts as a non-null instance so InputCenterHeight can read its Z before any point is
        /// chosen.
        /// </summary>
        private SurveyCoordinate m_CoordCenter = new SurveyCoordinate();
        protected CoordSelectModule m_CoordSelect;

        #region コンストラクタ

        /// <summary>
        /// Leaves m_Data and m_CoordSelect unset; only the data constructor wires up coordinate
        /// selection.
        /// </summary>
        public BaseCogoRoadOffsetForm()
        {
            InitializeComponent();

            SetIconButton();
        }

        public BaseCogoRoadOffsetForm( CogoRoadOffsetData data )
        {
            InitializeComponent();

            m_Data = data;
            // m_Data must be assigned first, because the selector is built on m_Data.DataCenter.
            InitializeSelectCoord();

            SetIconButton();
        }

        /// <summary>
        /// 選択座標モジュールの初期化
        /// </summary>
        protected void InitializeSelectCoord()
        {
            m_CoordSelect = new CoordSelectModule( m_Data.DataCenter );
            // Picks from the map or list return through this event rather than as a return value,
            // so the center name and height are updated in coordSelect_ButtonOK_Click.
            m_CoordSelect.ButtonOKClick += new EventHandler( coordSelect_ButtonOK_Click );
            // Binds the center combo box to the selector.
            m_CoordSelect.ComboBox = this.comboBox_Center;
        }

        protected void SetIconButton()
        {
            button_List1.Icon = AppResources.LoadIcon( IconType.listIconArrEle );
            button_Map1.Icon = AppResources.LoadIcon( IconType.mapIconArrEle );
        }

        #endregion

        #region コントロールのイベント

        private void button_List1_Click( object sender, System.EventArgs e )
        {
            Event_ButtonList1_Click( sender, e );
        }

        private void button_Map1_Click( object sender, System.EventArgs e )
        {
            Event_ButtonMap1_Click( sender, e );
        }

        private void button_Width_Click( object sender, System.EventArgs e )
        {
            Event_ButtonWidth_Click( sender, e );
        }

        private void checkBox_3D_CheckStateChanged( object sender, System.EventArgs e )
        {
            Event_CheckBox3D_CheckStateChanged( sender, e );
        }

        private void comboBox_Way_SelectedIndexChanged( object sender, System.EventArgs e )
        {
            Event_ComboBoxWay_SelectedIndexChanged( sender, e );
        }

        private void comboBox_Center_SelectedIndexChanged( object sender, System.EventArgs e )
        {
            Event_ComboBoxCenter_SelectedIndexChanged( sender, e );
        }

        /// <summary>
        /// Leaving the center box after typing runs the same center recalculation as choosing an
        /// item from the list.
        /// </summary>
        private void comboBox_Center_Validated( object sender, System.EventArgs e )
        {
            Event_ComboBoxCenter_SelectedIndexChanged( sender, e );
        }

        #endregion

        #region MapSfrBasePointSK

        private void Event_ButtonMap1_Click( object sender, System.EventArgs e )
        {
            try
            {
                // Allows every point type to be searched, and passes the current center coordinate
                // to the selector.
                m_CoordSelect.SearchPointType = CoordSelectModule.Type.All;
                m_CoordSelect.SelectMapCoord( this, CoordCenter );
            }
            catch ( System.Exception ex )
            {
                ExceptionMessage.Show( ex );
            }
        }

        /// <summary>
		/// List[List]ボタンのクリック時動作
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        private void Event_ButtonList1_Click( object sender, System.EventArgs e )
        {
            try
            {
                m_CoordSelect.SearchPointType = CoordSelectModule.Type.All;
                m_CoordSelect.SelectListCoord( this, CoordCenter );
            }
            catch ( System.Exception ex )
            {
                ExceptionMessage.Show( ex );
            }

        }

        /// <summary>
        /// 座標選択のOKボタンのクリック時動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void coordSelect_ButtonOK_Click( object sender, EventArgs e )
        {
            try
            {
                // Only the coordinate and name are taken here. The centerline position itself is
                // recalculated from the name when the center box changes and again on OK.
                CoordCenter = m_CoordSelect.SurveyCoordinate;
                comboBox_Center.Text = AppResources.AddPlus( CoordCenter.PointName );
                InputCenterHeight();
            }
            catch ( System.Exception ex )
            {
                ExceptionMessage.Show( ex );
            }
        }
        #endregion

        #region 左右ボタンのActionListener
        /// <summary>
        /// 左右ボタンのクリック時動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonWidth_Click( object sender, System.EventArgs e )
        {
            try
            {
                // Each click flips the side and shows the new side on the button: a left offset
                // becomes right, and a right offset becomes left.
                if ( m_Direction == true )
                {
                    button_Width.Text = AppResources.ButtonLabel_Left;
                    m_Direction = false;
                }
                else
                {
                    button_Width.Text = AppResources.ButtonLabel_Right;
                    m_Direction = true;
                }
            }
            catch ( System.Exception ex )
            {
                ExceptionMessage.Show( ex );
            }
        }

        protected virtual void Event_CheckBox3D_CheckStateChanged( object sender, EventArgs e )
        {
            try
            {
                this.panel_3D_Visible();
            }
            catch ( System.Exception ex )
            {
                ExceptionMessage.Show( ex );
            }
        }
        #endregion

        #region 特殊処理
        private void panel_3D_Visible()
        { 
            // The 3D inputs are shown only while the 3D box is checked.
            if ( checkBox_3D.Checked )
            {
                panel_3D.Visible = true;
            }
            else
            {
                panel_3D.Visible = false;
            }
        }

        /// <summary>
        /// 入力方法切替時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ComboBoxWay_SelectedIndexChanged( object sender, EventArgs e )
        {
            try
            {
                // Any other index, such as -1 when nothing is selected, matches no case and leaves
                // visibility unchanged.
                switch ( (InputType)comboBox_Way.SelectedIndex )
                {
                    case InputType.WidthHeight:
                        VisibleVertical = true;
                        VisibleSlope = false;
                        break;
                    case InputType.WidthSlope:
                        VisibleVertical = false;
                        VisibleSlope = true;
                        break;
                }
            }
            catch ( System.Exception ex )
            {
                ExceptionMessage.Show( ex );
            }
        }

        /// <summary>
        /// Set-only, so the label and the box for the same input always become visible or hidden
        /// together.
        /// </summary>
        private bool VisibleVertical
        {
            set
            {
                label_Vertical.Visible = value;
                comboBox_Vertical.Visible = value;
            }
        }

        private bool VisibleSlope
        {
            set
            {
                label_Slope.Visible = value;
                comboBox_Slope.Visible = value;
            }
        }

        /// <summary>
        /// 中心線選択COMBOBOXのイベントメソッド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ComboBoxCenter_SelectedIndexChanged( object sender, System.EventArgs e )
        {
            try
            {
                // An empty name skips the calculation and keeps the previous CoordCenter, but the
                // height box and CoordID are still refreshed from it.
                if ( comboBox_Center.Text != string.Empty )
                {
                    // If the name cannot be resolved on the centerline, the method returns early,
                    // so CoordCenter, the height box and CoordID keep their previous state.
                    if ( !CalcCenterPosition() )
                        return;

                    // The center coordinate is rebuilt from the computed centerline N, E and Z,
                    // replacing any point picked through the selector.
                    CoordCenter = new SurveyCoordinate( m_Data.CenterPosition.CenterCoord.N,
                                                     m_Data.CenterPosition.CenterCoord.E,
                                                     m_Data.CenterPosition.CenterCoord.Z );
                }
                InputCenterHeight();
                comboBox_Center.CoordID = CoordCenter.CoordID;

            }
            catch ( System.Exception ex )
            {
                ExceptionMessage.Show( ex );
            }
        }

        #endregion

        /// <summary>
        /// Returns true only when the offset was computed and saved. Every early exit and exception
        /// returns false, leaving the stacks and the registry untouched.
        /// </summary>
        protected bool ButtonOK_Click( object sender, EventArgs e )
        {
            try
            {
                if ( comboBox_Center.Text.Length == 0 )
                {
                    MesBox.Show( Mobile.App.Properties.Resources.WarMes_NoCenterPoint, MessageBoxIcon.Warning );
                    return false;
                }

                // Drops one trailing '+' from the center name, so both the calculation and the
                // stacked history use the bare name.
                comboBox_Center.Text = GetCenterName( comboBox_Center.Text );

                SetPropertiesFromComboBox();

                // Runs before the writes, so a failed calculation saves neither the combo history
                // nor the registry settings.
                if ( !CalcRoadOffset() )
                    return false;

                WriteStack();
                Write();

            }
            catch ( BasicCalc2DException ex )
            {
                MesBox.Show( ex.Message, MessageBoxIcon.Error );
                return false;
            }
            catch ( System.Exception ex )
            {
                ExceptionMessage.Show( ex );
                return false;
            }

            return true;
        }
        private void Event_ButtonCancel_Click( object sender, System.EventArgs e )
        {
            try
            {
                Close();
            }
            catch ( System.Exception ex )
            {
                ExceptionMessage.Show( ex );
            }
        }

        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();

                // Clears the data and the center coordinate first, so values from an earlier use
                // of the form do not carry into this session.
                m_Data.Clear();
                m_CoordCenter.Empty();

                ReadStack();
                // Read sets comboBox_Way.SelectedIndex and checkBox_3D.Checked, which raise their
                // change handlers and update the visibility of the input rows.
                Read();

                // Sets the height box's read-only state from the center coordinate that was just
                // emptied.
                InputCenterHeight();
                // Called explicitly because CheckStateChanged does not fire when the restored
                // value equals the current one.
                panel_3D_Visible();

                pictureBox_Mes.Image = AppResources.LoadBitMap( BitMapType.CogoRoadOffset );
                textBox_Mes.Text = Mobile.App.Properties.Resources.Mes_CogoRoadOffset;

            }
            catch ( System.Exception ex )
            {
                ExceptionMessage.Show( ex );
            }
        }

        private SurveyCoordinate CoordCenter
        {
            get
            {
                return m_CoordCenter;
            }
            set
            {
                m_CoordCenter = value;
            }
        }

        private void ReadStack()
        {
            // Each box is refilled from its stacked history, falling back to an empty name or a
            // zero distance.
            comboBox_Center.ReadStack( CogoRoadEditReg.StackCenterName, string.Empty );
            comboBox_Width.ReadStack( CogoRoadEditReg.StackWidth, ( Distance )0 );
            comboBox_Vertical.ReadStack( CogoRoadEditReg.StackVertical, ( Distance )0 );
            comboBox_Slope.ReadStack( CogoRoadEditReg.StackSlope, ( Distance )0 );
            comboBox_CenterHeight.ReadStack( CogoRoadEditReg.StackCenterHeight, ( Distance )0 );

        }

        private void WriteStack()
        {
            comboBox_Center.WriteStack_AsString();
            // After the center name is pushed to the stack, its first item is selected in the box.
            comboBox_Center.SelectFirstStackItem();
            comboBox_Width.WriteStack();
            comboBox_Vertical.WriteStack();
            comboBox_Slope.WriteStack();
            comboBox_CenterHeight.WriteStack();
        }

        /// <summary>
		/// DataStoreﾌｧｲﾙから保存された値を入力する
		/// </summary>
        private void Read()
        {
            // The input method defaults to index 1 (slope) when no value is stored. An index
            // outside the item range is ignored, and the designer default stays.
            int way = ( int )RegistryMgr.GetValue( CogoRoadEditReg.RegRoot, CogoRoadEditReg.RegCogoRoadInputWay, 1 );
            if ( 0 <= way && way < comboBox_Way.Items.Count )
            {
                this.comboBox_Way.SelectedIndex = way;
            }

            // The registry holds 0 or 1, as written by BoolToInt; any nonzero value means right.
            // The default of 0 means left.
            m_Direction = Convert.ToBoolean( RegistryMgr.GetValue( CogoRoadEditReg.RegRoot, CogoRoadEditReg.RegCogoRoadDirection, 0 ) );
            if ( m_Direction == true )
            {
                button_Width.Text = AppResources.ButtonLabel_Right;
            }
            else
            {
                button_Width.Text = AppResources.ButtonLabel_Left;
            }
            // 3D mode defaults to on when no value is stored.
            checkBox_3D.Checked = Convert.ToBoolean( RegistryMgr.GetValue( CogoRoadEditReg.RegRoot, CogoRoadEditReg.RegCogoRoadDimention, 1 ) );
        }

        private bool IntToBool( int input )
        {
            if ( input != 0 )
            {
                return true;
            }
            
            return false;
        }

        private void Write()
        {
            // Stores the values that Read restores; the booleans are saved as 1 or 0.
            RegistryMgr.SetValue( CogoRoadEditReg.RegRoot, CogoRoadEditReg.RegCogoRoadInputWay, this.comboBox_Way.SelectedIndex );
            RegistryMgr.SetValue( CogoRoadEditReg.RegRoot, CogoRoadEditReg.RegCogoRoadDirection, BoolToInt( m_Direction ) );
            RegistryMgr.SetValue( CogoRoadEditReg.RegRoot, CogoRoadEditReg.RegCogoRoadDimention, BoolToInt( checkBox_3D.Checked ) );
        }

        private int BoolToInt( bool input )
        {
            if ( input == true )
            {
                return 1;
            }

            return 0;
        }

        /// <summary>
		/// cmbBx[][]から値を[明確に]入力する
		/// </summary>
		/// <returns></returns>
        private void SetPropertiesFromComboBox()
        {
            // The signed width: negative for left, positive for right.
            m_Data.CLLength = ComboBox_Width;

            // Height inputs are copied only in 3D mode, and only the field for the chosen input
            // method is set. The other field keeps its value from the last Clear or assignment.
            if ( checkBox_3D.Checked )
            {
                if ( comboBox_Way.SelectedIndex == 0 )
                {
                    m_Data.VerticalDistance = comboBox_Vertical.Data;
                }
                else
                {
                    m_Data.Slope = comboBox_Slope.Data;
                }

                m_Data.CenterHeight = comboBox_CenterHeight.Data;
            }
        }

        /// <summary>
		/// 中心測点に標高がある場合は、自動入力する。
		/// </summary>
		/// <returns></returns>
        private void InputCenterHeight()
        {
            // A known center elevation is copied into the height box and locked so it cannot be
            // overridden. Otherwise the box is unlocked and keeps whatever value it already holds.
            if ( CoordCenter.Coordinate.Z != Distance.DataEmpty )
            {
                comboBox_CenterHeight.Data = CoordCenter.Coordinate.Z;
                comboBox_CenterHeight.ReadOnly = true;
            }
            else
            {
                comboBox_CenterHeight.ReadOnly = false;
                comboBox_CenterHeight.Enabled = true;
            }
        }

        /// <summary>
		/// Cogo_RoadCalc.calcCoordinateの補正カーソル動作付
		/// </summary>
		/// <returns>成功失敗</returns>
        private static bool CalcRoadPosition( DataCenter dc, string centerName, ref RoadPosition centerPosition )
        {
            // Shows the wait cursor during the centerline lookup and restores the default cursor
            // on both the success and failure paths.
            Cursor.Current = Cursors.WaitCursor;

            // Resolves centerName as a centerline point. The warning resource is passed for the
            // case where no position can be calculated.
            if ( !RoadCalc.CalcRoadPosition( dc, RoadCalc.TypeSelect.Center,
                                             centerName, Mobile.App.Properties.Resources.WarningNoCalc, ref centerPosition ) )
            {
                Cursor.Current = Cursors.Default;
                return false;
            }
            Cursor.Current = Cursors.Default;
            return true;
        }

        /// <summary>
		/// 補正位置の計算
		/// </summary>
		/// <returns></returns>
        private bool CalcRoadOffset()
        {
            // Without 3D mode the height stays DataEmpty, so the offset point is created with no
            // elevation.
            Distance height = Distance.DataEmpty;

            if ( checkBox_3D.Checked )
            {
                // A height already present in m_Data takes precedence over the height combo boxes.
                if ( m_Data.Height != Distance.DataEmpty )
                {
                    height = m_Data.Height;
                }
                else
                {
                    // Both height methods build on the center height, so an empty box stops the
                    // calculation with a warning.
                    if ( !comboBox_CenterHeight.Data.HasValue )
                    {
                        MesBox.Show( Mobile.App.Properties.Resources.WarMes_NoCenterHeight, MessageBoxIcon.Warning );
                        return false;
                    }

                    if ( comboBox_Way.SelectedIndex == 0 )
                    {
                        height = CalcHeight_FromVertical();
                    }
                    else
                    {
                        height = CalcHeight_FromSlope();
                    }
                }
            }

            // The center position is recomputed from the current name, which may have just had its
            // trailing '+' removed.
            if ( !CalcCenterPosition() )
                return false;

            RoadPosition rp = CalcRoadOffset( m_Data.CenterPosition );

            m_Data.RoadOffsetCoord = new SurveyCoordinate( rp.OffsetCoord.N, rp.OffsetCoord.E, height );
            // The name uses the unsigned width and a side label, because the sign is not shown in
            // the name.
            m_Data.RoadOffsetCoord.PointName = PntNameWlength( comboBox_Center.Text, m_Direction, comboBox_Width.Data );

            return true;
        }

        private RoadPosition CalcRoadOffset( RoadPosition centerPosition )
        {
            Distance width = this.ComboBox_Width;
            // Finds the point at the center's cumulative distance along the road, offset by the
            // signed width. A negative width means left.
            return RoadCalc.CalcCoordinate( m_Data.DataCenter, centerPosition.CumulativeDist, width );
        }

        /// <summary>
		/// 中心線の座標計算
		/// </summary>
		/// <returns></returns>
        private bool CalcCenterPosition()
        {
            RoadPosition rp = null;

            if ( !CalcRoadPosition( m_Data.DataCenter, comboBox_Center.Text, ref rp ) )
                return false;

            m_Data.CenterPosition = rp;

            return true;
        }

        /// <summary>
		///	高さの計算 <br>
		/// 中心の高さが不明な場合は、
		/// 縦断距離だけが返る。
		/// </summary>
		/// <returns></returns>
        private Distance CalcHeight_FromVertical()
        {
            // Example: a vertical distance of 0.3 and a center height of 10.0 give an offset
            // height of 10.3.
            Distance height = comboBox_Vertical.Data;
            height += comboBox_CenterHeight.Data;
            return height;
        }

        /// <summary>
        /// 高さの計算 <br>
        /// 中心の高さが不明な場合は、
        /// 横断の高さだけが返る。
        /// </summary>
        /// <returns></returns>
        private Distance CalcHeight_FromSlope()
        {
            Distance CL = this.ComboBox_Width;

            // Example: width 5 on the left (CL -5), slope 2 and center height 10.0 give |-5| * 2 /
            // 100 = 0.1, so the height is 10.1.
            Distance height = CalcHeight( CL, comboBox_Slope.Data );
            height += comboBox_CenterHeight.Data;
            return height;
        }

        private Distance CalcHeight( Distance CLLength, Distance slopeRate )
        {
            Distance height = 0;

            // An empty or zero slope gives a height change of 0. Because the width is taken as an
            // absolute value, only the slope's sign decides whether the height rises or falls, on
            // either side.
            if ( slopeRate.HasValue && slopeRate != 0 )
            {
                height = Math.Abs( CLLength ) * slopeRate / 100;
            }

            return height;
        }

        private Distance ComboBox_Width
        {
            get
            {
                // Left offsets are negated. For example, a width of 3.5 on the left becomes -3.5.
                if ( m_Direction == false )
                {
                    return -comboBox_Width.Data;
                }

                return comboBox_Width.Data;
            }
        }

        private static string GetCenterName( string centerName )
        {
            // For example, "No.3+" becomes "No.3" and "No.3++" becomes "No.3+". For an empty
            // string lastIndex is -1, so it is returned unchanged.
            int lastIndex = centerName.Length - 1;
            if ( 0 <= lastIndex && lastIndex < centerName.Length )
            {
                if ( centerName[lastIndex] == '+' )
                {
                    centerName = centerName.Remove( lastIndex, 1 );
                }
            }
            return centerName;
        }

        private static string PntNameWlength( string centerName, bool lrFlag, Distance wLength )
        {
            string name = centerName;
            // A zero width returns the center name alone. Otherwise the side label and the width,
            // formatted with a 0.001 step, are appended.
            if ( wLength != 0 )
            {
                string rl;
                if ( lrFlag == true )
                {
                    rl = AppResources.RoadPoint_Right;
                }
                else
                {
                    rl = AppResources.RoadPoint_Left;
                }

                name += rl + AppResources.ToString( wLength, 0.001, false );
            }
            return name;
        }
   }
}
