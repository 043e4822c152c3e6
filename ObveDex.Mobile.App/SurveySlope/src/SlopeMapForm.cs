/*
 * Runs a three-page map wizard that measures a slope surface. The user taps points that have a
 * height to build a closed boundary, then taps boundary icons in pairs to add connection lines,
 * then sees the 3D and plan areas and records them with a memo. The Page, SelectEnd and EditMode
 * flags decide which map taps are accepted and what SetViewData shows and enables. The two lists
 * hold the picked data together with the CAD entities drawn for it, and CalcPolygonArea turns both
 * lists into polygon and edge arrays for BasicCalc3D and BasicCalc2D. The Close, CloseOK, CloseAll
 * and MoveToThePage members declared here first run UnVisibleLayer, which clears the lists,
 * deletes the slope layers and saves the view into SlopeWayForm's static ViewPort and Rotation;
 * DrawCadData later restores that view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common.Calculation;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// Built on BaseFormNextPrev, whose OK and cancel buttons SetButtonInstance reuses as the
	/// calculate/next, record and back buttons.
	/// </summary>
	internal sealed class SlopeMapForm : BaseFormNextPrev
	{		
		/// <summary>
		/// Wizard steps in order. OK moves forward one step and cancel moves back one step, except
		/// that cancel on the first step closes the form.
		/// </summary>
		private enum PageNum
		{
			SelectSurroundPoint,
			SelectConnection,
			Calc
		}
        /// <summary>
        /// Boundary points in tap order. The polygon closes from the last point back to the first,
        /// and each entry keeps the icon and point entities drawn for it so they can be removed
        /// later.
        /// </summary>
        private List<SurroundData> m_ListSurroundData = new List<SurroundData>();
		/// <summary>
		/// Connection lines inside the boundary. While SelectEnd is true, the last entry has only a
		/// start point and a start icon.
		/// </summary>
		private List<ConnectionData> m_ListConnectionData = new List<ConnectionData>();
		private SlopeData m_Data;
		private CadDraw m_CadDraw;
		private PageNum m_Page;
		/// <summary>
		/// True between tapping a connection's start icon and tapping its end icon. In that state
		/// calculate and back are disabled.
		/// </summary>
		private bool m_SelectEnd;
        /// <summary>
        /// Plan area of the boundary. Every CalcPolygonArea call rewrites it, even when the 3D step
        /// fails.
        /// </summary>
        private Distance m_Areas2D = Distance.DataEmpty;
		/// <summary>
		/// Latest successful 3D result. A failed calculation leaves the previous value in place.
		/// </summary>
		private PolygonArea3DResult m_Areas3D = new PolygonArea3DResult();
		/// <summary>
		/// True while connection lines are being picked for deletion. Map taps then toggle lines
		/// instead of adding data.
		/// </summary>
		private bool m_EditMode = false;
		/// <summary>
		/// Set once the memo form records. It disables the OK button on the result page.
		/// </summary>
		private bool m_record = false;
		/// <summary>
		/// Created on the first record request and reused afterwards.
		/// </summary>
		private LogMemoInputForm m_LogMemoInputForm; //メモ入力フォーム

		#region  Windows フォーム デザイナ生成コード
		private System.Windows.Forms.TextBox textBox_Mes;
		private RoadCadControl roadCadControl;
		private System.Windows.Forms.MenuItem menuItem_AllDelete;
		private System.Windows.Forms.MenuItem menuItem_Delete;
		private System.Windows.Forms.ContextMenu contextMenu_Edit;
		private System.Windows.Forms.MenuItem menuItem_EditAllDelete;
		private System.Windows.Forms.MenuItem menuItem_EditDelete;
		private CadButtonControl cadButtonControl;
		private BaseButtonLap button_Next;
		private BaseButton button_Edit;
		private BaseButton button_Delete;
		private BaseButton button_Cancel;
		private BaseButtonLap button_Prev;
		private BaseButtonLap button_Record;

		private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// Parameterless constructor kept for the designer.
		/// </summary>
		private SlopeMapForm()
		{
			// この呼び出しは Windows フォーム デザイナで必要です。
			InitializeComponent();
		}
		
		/// <summary>
		/// ｺﾝｽﾄﾗｸﾀ
		/// </summary>
		/// <param name="data">法面計算ﾃﾞｰﾀ</param>
		public SlopeMapForm(SlopeData data)
		{
			try
			{

				// この呼び出しは Windows フォーム デザイナで必要です。
				InitializeComponent();

				m_Data = data;

				// Runs after InitializeComponent, so the button aliases exist before anything
				// touches button_Edit, button_Next or the others.
				this.SetButtonInstance();

				// The context menu items show the same text as the main menu items, so only the
				// main items take their text from resources.
				this.menuItem_EditDelete.Text = this.menuItem_Delete.Text;
				this.menuItem_EditAllDelete.Text = this.menuItem_AllDelete.Text;

				// All drawing on the map goes through this CadDraw bound to roadCadControl.
				m_CadDraw = new CadDraw(this.roadCadControl);
			}
			catch (Exception exc)
			{
				// Errors are shown, not rethrown, so the form is still returned after a failed
				// setup.
				ExceptionMessage.Show(exc);
			}

		}
		#endregion

		/// <summary>
		/// 計算ﾎﾞﾀﾝ活性状態
		/// </summary>
		private bool CalcEnabled
		{
			// Wraps button_Next, which is the base OK button, so it also controls the record
			// button on the result page.
			get { return this.button_Next.Enabled; }
			set { this.button_Next.Enabled = value; }
		}

		/// <summary>
		/// 現在のﾍﾟｰｼﾞ
		/// </summary>
		private PageNum Page
		{
			get { return m_Page; }
			set 
			{ 
				m_Page = value;
			}
		}

		/// <summary>
		/// 終端まで決定したかﾌﾗｸﾞ
		/// </summary>
		private bool SelectEnd
		{
			get { return m_SelectEnd; }
			set { m_SelectEnd = value; }
		}

		/// <summary>
		/// ﾃﾞｰﾀ編集中ﾌﾗｸﾞ
		/// </summary>
		private bool EditMode
		{
			get { return m_EditMode; }
			set { m_EditMode = value; }
		}

		/// <summary>
		/// 接続点ﾃﾞｰﾀ有効状態
		/// </summary>
		private bool Menu_ConnectionData_Delete
		{
			set
			{
				// The delete-connection menus turn on only when the value is true and at least one
				// connection exists. A false value always turns them off.
				if (value == true)
				{
					if (m_ListConnectionData.Count > 0)
					{
						menuItem_Delete.Enabled = true;
						menuItem_EditDelete.Enabled = true;
					}
					else
					{
						menuItem_Delete.Enabled = false;
						menuItem_EditDelete.Enabled = false;
					}
				}
				else
				{
					menuItem_Delete.Enabled = false;
					menuItem_EditDelete.Enabled = false;
				}
			}
		}

		/// <summary>
		/// 全ﾃﾞｰﾀ削除ﾒﾆｭｰ有効状態
		/// </summary>
		private bool Menu_AllData_Delete
		{
			set
			{
				menuItem_AllDelete.Enabled = value;
				menuItem_EditAllDelete.Enabled = value;
			}
		}

		/// <summary>
		/// ﾚｲﾔ表示
		/// </summary>
		private bool VisibleLayer
		{
			set
			{
				// After station setup, the four reference layers follow the value. Without setup,
				// they change only while m_Data.ListPoint is empty and are otherwise left as they
				// are.
				if (m_Data.DataCenter.CurrentStation.SetupDone)
				{
					this.roadCadControl.VisibleCoorinateLayer = value;
					this.roadCadControl.VisibleCenterLine = value;
					this.roadCadControl.VisibleCoordinateMid = value;
					this.roadCadControl.VisibleCoordinateIP = value;
				}
				else
				{
					if (m_Data.ListPoint.Count == 0)
					{
						this.roadCadControl.VisibleCoorinateLayer = value;
						this.roadCadControl.VisibleCenterLine = value;
						this.roadCadControl.VisibleCoordinateMid = value;
						this.roadCadControl.VisibleCoordinateIP = value;
					}
				}
			}
		}

		/// <summary>
		/// 計算面積保持
		/// </summary>
		private Distance Areas2D
		{
			get { return m_Areas2D; }
			set { m_Areas2D = value; }
		}

		/// <summary>
		/// 計算面積保持
		/// </summary>
        private PolygonArea3DResult Areas3D
		{
			get { return m_Areas3D; }
			set { m_Areas3D = value; }
		}		

		/// <summary>
		/// 記録済みﾌﾗｸﾞ ﾌﾟﾛﾊﾟﾃｨ
		/// </summary>
		private bool Record
		{
			get { return m_record; }
			set { m_record = value; }
		}		


		/// <summary>
		/// 中止ﾎﾞﾀﾝがｸﾘｯｸされたときの処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ButtonCancel_Click(object sender, EventArgs e) 
		{
			try
			{
				// Each page steps back one page. On the first page the form closes.
				switch (this.Page)
				{
					case PageNum.SelectSurroundPoint:
						this.Close();
						break;
					case PageNum.SelectConnection:
						// Rebuilds the map drawing and the boundary icons, then drops the
						// connections and returns to the first page.
						this.DrawCadData();
						this.DrawSurroundIcon();

						m_ListConnectionData.Clear();
						this.SelectEnd = false;
                        this.CalcEnabled = true;

						this.Page = PageNum.SelectSurroundPoint;
						this.VisibleLayer = true;
				
						this.SetViewData();

						break;
					// Connections are kept, so the user can add more and calculate again.
					case PageNum.Calc:
						this.Page = PageNum.SelectConnection;
						this.SetViewData();
						break;
				}
			}
			catch (Exception exc)
			{
				ExceptionMessage.Show(exc);
			}
		}

		/// <summary>
		/// OKボタンがｸﾘｯｸされたときの処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ButtonCalc_Click(object sender, EventArgs e)
		{
			try
			{
				switch (this.Page)
				{
					case PageNum.SelectSurroundPoint:

						// Needs three or more boundary points. Otherwise a warning is shown and
						// the page stays.
						if (this.CheckSelectData() == false)
						{
							return;
						}

						// A provisional calculation (lastCalc false) checks the boundary before
						// moving on. On failure the error has already been shown, and the button
						// is re-enabled so the user can change the points.
						this.CalcEnabled = this.CalcPolygonArea(false);
						if (this.CalcEnabled == false)
						{
							this.CalcEnabled = true;
							return;
						}

						// Perimeter lines are drawn only after the calculation succeeds. The
						// reference layers are then hidden for connection picking.
						this.DrawSurround();
						this.Page = PageNum.SelectConnection;
						this.VisibleLayer = false;
						break;
					case PageNum.SelectConnection:
						// The final calculation (lastCalc true) decides whether the result page
						// opens. On failure the page stays and only its view is refreshed.
						if (this.CalcPolygonArea(true))
						{
							this.Page = PageNum.Calc;
							// A new result has not been recorded yet, so the OK button, now
							// captioned as record, is enabled.
							Record = false;
						}
						break;
					case PageNum.Calc:
						// The memo form is built once and added to the base page list. Its load
						// callback fills the result list, and its Recorded event triggers logging.
						if (this.m_LogMemoInputForm == null)
						{
							this.m_LogMemoInputForm = new LogMemoInputForm(this.m_Data.DataCenter, this.memoForm_OnPageLoad);
							this.m_LogMemoInputForm.Recorded += new EventHandler(this.memoForm_Recorded);
							base.Add(this.m_LogMemoInputForm);
						}
						// Calls the base directly with the form, not this class's
						// MoveToThePage(int), which would first clear the lists and delete the
						// layers. The return skips SetViewData.
						base.MoveToThePage(this.m_LogMemoInputForm);
						return;
				}

				this.SetViewData();
			}
			catch (Exception exc)
			{
				ExceptionMessage.Show(exc);
			}
		}

		/// <summary>
		/// 画面表示切り替え
		/// </summary>
		private void SetViewData()
		{
			// Rewrites the message, button captions and enabled states from Page, EditMode,
			// SelectEnd and the list counts. Each handler that changes those values calls it
			// afterwards.
			switch (this.Page)
			{
				case PageNum.SelectSurroundPoint:
					this.textBox_Mes.Text = Properties.Resources.Help_SelectSurround;
					this.button_Next.Text = BaseForm.GetButtonOKCaption(ButtonOKType.MoveOK);
					this.button_Edit.Visible = true;
					this.Menu_ConnectionData_Delete = false;

					// Edit and delete-all stay off until a boundary point exists.
					if (this.m_ListSurroundData.Count == 0)
					{
						this.button_Edit.Enabled = false;
						this.Menu_AllData_Delete = false;
					}
					else
					{
						this.button_Edit.Enabled = true;
						this.Menu_AllData_Delete = true;
					}
					break;

				case PageNum.SelectConnection:
					if (this.EditMode == false)
					{
						// Before a start icon is tapped, calculate, back and delete-connection are
						// allowed. After it they are blocked until the end is tapped, so the
						// calculate button never runs with a connection that lacks an end.
						if (this.SelectEnd == false)
						{
							this.textBox_Mes.Text = Properties.Resources.Help_SelectStart;
							this.button_Next.Text = BaseForm.GetButtonOKCaption(ButtonOKType.Calc);
                            this.button_Next.Enabled = true;
							this.ButtonCancel.Enabled = true;
							this.Menu_ConnectionData_Delete = true;
						}
						else
						{
							this.textBox_Mes.Text = Properties.Resources.Help_SelectEnd;
							this.button_Next.Text = BaseForm.GetButtonOKCaption(ButtonOKType.Calc);
                            this.button_Next.Enabled = false;
							this.ButtonCancel.Enabled = false;
							this.Menu_ConnectionData_Delete = false;
						}

						this.button_Cancel.Visible = false;
						this.button_Edit.Visible = true;
						this.button_Delete.Visible = false;
						this.button_Edit.Enabled = true;

						this.Menu_AllData_Delete = true;

					}
					else
					{
						// In edit mode only the delete button (button_Second) and the edit cancel
						// button (button_Fourth) act; navigation and both menus are off.
						this.textBox_Mes.Text = Properties.Resources.Help_SelectDeleteData;
						this.button_Next.Enabled = false;
						this.button_Delete.Visible = true;
						this.button_Edit.Enabled = false;
						this.button_Cancel.Visible = true;
						this.ButtonCancel.Enabled = false;
						this.Menu_ConnectionData_Delete = false;
						this.Menu_AllData_Delete = false;
					}
					break;

				case PageNum.Calc:
					// Shows the 3D area on the first line and the plan area on the second, each
					// followed by the unit suffix from SquareUnit.
					this.textBox_Mes.Text = Properties.Resources.View_Areas3D;
					this.textBox_Mes.Text += AppResources.ToStringArea(this.Areas3D.PolygonArea, false);
					this.textBox_Mes.Text += SquareUnit;
					this.textBox_Mes.Text += "\r\n";
					this.textBox_Mes.Text += Properties.Resources.View_Areas2D;
					this.textBox_Mes.Text += AppResources.ToStringArea(this.Areas2D, false);
					this.textBox_Mes.Text += SquareUnit;
					this.button_Next.Text = Properties.Resources.View_Button_Record;
					this.button_Edit.Visible = false;
					this.Menu_AllData_Delete = false;
					this.Menu_ConnectionData_Delete = false;
					// button_Record is the same OK button as button_Next, so after recording it
					// cannot be pressed again.
					this.button_Record.Enabled = !Record;
					break;
			}
		}

		/// <summary>
		/// 単位計算
		/// </summary>
		string SquareUnit
		{
			get
			{


				// Meter and any unit not listed here use the resource text. The two foot units get
				// fixed suffixes.
				switch (ConstantData.DistanceUnit)
				{
					case DistanceUnit.Meter:
					default:
                        return Properties.Resources.View_Square;
					case DistanceUnit.USFoot:
						return " sqf";
					case DistanceUnit.Foot:
						return " sqF";
				}
			}
		}		

		/// <summary>
		/// ｾﾝﾀー線ﾃﾞｰﾀﾁｪｯｸ
		/// </summary>
		/// <returns></returns>
		private bool CheckSelectData()
		{
			// A null or empty list gives the select warning and one or two points give the
			// three-point warning. Three or more points pass.
			if (this.m_ListSurroundData == null)
			{
				MesBox.Show(Properties.Resources.WarMes_SelectSurround, MessageBoxIcon.Warning);
				return false;
			}

            if (this.m_ListSurroundData.Count == 0)
            {
                MesBox.Show(Properties.Resources.WarMes_SelectSurround, MessageBoxIcon.Warning);
                return false;
            }

			if (0 < m_ListSurroundData.Count && m_ListSurroundData.Count <= 2)
			{
				MesBox.Show(Properties.Resources.WarMes_SelectAtLeastThreePoints, MessageBoxIcon.Warning);
				return false;
			}

			return true;

		}


		/// <summary>
		/// ログ記録(計測-ﾒﾑ点)
		/// </summary>
		void SlopeObserveLog()
		{
            // Writes one slope record: the measure way as an int, the 3D area, the plan area and
            // the memo text. It reads m_LogMemoInputForm, so it must run only after that form
            // exists.
            LogRecord logRecord = new LogRecord(this.m_Data.DataCenter.LogWriter,
                                                this.m_Data.DataCenter.CurrentStation);
            logRecord.LogChildObsSlope((int)m_Data.MeasureWay,
                                       Areas3D.PolygonArea,
                                       Areas2D,
                                       this.m_LogMemoInputForm.Memo);
		}

		/// <summary>
		/// 面積算出
		/// </summary>
		/// <param name="lastCalc">True..最終接続点　False..仮の接続点</param>
		/// <returns>算出成功Or失敗</returns>
		private bool CalcPolygonArea(bool lastCalc)
		{
			// coordinate holds the boundary polygon. partLine holds one edge per boundary point,
			// followed by one edge per connection.
			Coordinate[] coordinate = new Coordinate[m_ListSurroundData.Count];
		    ObveDex.Mobile.Common.Calculation.PartLine[] partLine = new PartLine[m_ListSurroundData.Count + m_ListConnectionData.Count];

			SurroundData surroundData = null;

			// 周辺ﾃﾞｰﾀ設定 
			for (int row = 0; row < m_ListSurroundData.Count; row++)
			{
				// The first pass sets each edge's start to its own point.
				surroundData = m_ListSurroundData[row];
				coordinate[row] = surroundData.Coordinate;
				partLine[row].startPt = surroundData.Coordinate;
			}
			// 周辺ﾃﾞｰﾀ設定 
			for (int row = 0; row < m_ListSurroundData.Count; row++)
			{
				surroundData = m_ListSurroundData[row];
				// The second pass sets each edge's end to the next point and closes the ring. For
				// points A, B and C it gives A-B, B-C and C-A, with point 0 ending the last edge.
				if (row == 0)
				{
					partLine[m_ListSurroundData.Count-1].endPt = surroundData.Coordinate;
				}
				else
				{
					partLine[row-1].endPt = surroundData.Coordinate;
				}
			}
			// 周辺ﾃﾞｰﾀ設定 
			int rowEx = m_ListSurroundData.Count;
			// Connections follow the ring edges. With three points and one connection, that
			// connection is partLine[3].
			foreach (ConnectionData data in m_ListConnectionData)
			{
				partLine[rowEx].startPt = data.CoordinateStart;
				partLine[rowEx].endPt   = data.CoordinateEnd;
				rowEx++;
			}



			bool success = false;

			try
			{
                PolygonArea3DResult areas3D = new PolygonArea3DResult();
                PolygonAreaStatus status = PolygonAreaStatus.Success;

                // lastCalc passes straight through to BasicCalc3D. This form uses false for checks
                // during picking and true only before the result page.
                status = BasicCalc3D.GetPolygonArea(coordinate, partLine, lastCalc, ref areas3D);
				// A status other than success becomes a BasicCalc2DException so the catch below
				// shows its message. Areas3D then keeps its previous value.
				if (status != PolygonAreaStatus.Success)
				{
					success = false;

					throw new BasicCalc2DException(status);
				}
				Areas3D = areas3D;

				success = true;
			}
			catch (BasicCalc2DException exc)
			{
				MesBox.Show(exc.Message, MessageBoxIcon.Error);
			}

			// 平面面積算出
			Areas2D = (Distance)BasicCalc2D.GetPolygonArea(coordinate);

			// The plan area above uses only the boundary polygon and is set on both outcomes. The
			// return value reports only the 3D step.
			return success;
		}
		

		/// <summary>
		/// ﾒﾓ入力画面展開時処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void memoForm_OnPageLoad(object sender, EventArgs e)
		{
			try
			{
				// The memo form passes its list view as the sender.
				BaseListView listView = (BaseListView)sender;

				this.InitListView(listView);
				this.AddList(listView);
			}
			catch (Exception exc)
			{
				ExceptionMessage.Show(exc);
			}
		}

		/// <summary>
        /// リストビューの初期化
        /// </summary>
		private void InitListView(BaseListView listView)
		{
            // The label column is 95 wide. The results column takes the maximum remaining width
            // and is right aligned.
            listView.AddColumns(Properties.Resources.ListView_Column_Column, 95);
            listView.AddColumns(Properties.Resources.ListView_Column_Results, listView.ColumnsWidthMax, HorizontalAlignment.Right);
		}

		/// <summary>
        /// ビューにデータを追加する
        /// </summary>
        /// <param name="listView"></param>
		private void AddList(BaseListView listView)
		{
            // Shows the same two areas and unit suffix as the result page message.
            listView.AddList(Properties.Resources.View_Areas3D,
                             AppResources.ToStringArea(Areas3D.PolygonArea, false) + SquareUnit);

            listView.AddList(Properties.Resources.View_Areas2D,
                             AppResources.ToStringArea(Areas2D, false) + SquareUnit);
		}
		

		/// <summary>
        /// 記録完了時のイベントハンドラ
        /// </summary>
		private void memoForm_Recorded(object sender, EventArgs e)
		{
			try
			{
				// Logging comes first. The wizard state is then reset to the first page with no
				// data.
				this.SlopeObserveLog();
                MesBoxTimerFormEx.ShowRecordedMessage();

				Record = true;
				m_ListSurroundData.Clear();
				m_ListConnectionData.Clear();

				EditMode = false;
				Page = PageNum.SelectSurroundPoint;
				VisibleLayer = true;
				SelectEnd = false;
				CalcEnabled = true;

				// Sets BlockClose_AfterRecorded on the memo form before returning to page 0
				// through this class's MoveToThePage, which also deletes the layers and saves the
				// view.
				m_LogMemoInputForm.BlockClose_AfterRecorded = true;
				this.MoveToThePage(0);// 計測画面表示
			}
			catch (Exception exc)
			{
				ExceptionMessage.Show(exc);
			}
		}
		

		/// <summary>
		/// 編集ﾎﾞﾀﾝがｸﾘｯｸされたときの処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ButtonEdit_Click(object sender, EventArgs e)
		{
            try
            {
                // The same handler serves button_Third (edit) and button_Second (delete). Outside
                // edit mode it opens the edit menu; inside edit mode it deletes the lines marked
                // for deletion.
                if (this.EditMode == false)
                {
                    this.Edit_ContextMenu();
                }
                else
                {
                    // Edit mode ends only if at least one connection was removed. Otherwise the
                    // warning is shown and the user stays in edit mode.
                    if (this.DeleteConnectinData())
                    {
                        this.EditMode = false;
                        this.SetViewData();
                    }
                }
            }
            catch (Exception exc)
            {
                ExceptionMessage.Show(exc);
            }
		}

		/// <summary>
		/// 接続点ﾃﾞｰﾀを削除する
		/// </summary>
		/// <returns></returns>
		private bool DeleteConnectinData()
		{
			if (m_ListConnectionData.Count == 0)
			{
				return false;
			}

			bool ret = false;

			// Walks backwards so RemoveAt does not shift entries not yet visited. For [a, b, c]
			// with a and c marked, c is removed at row 3, b is kept, and a is removed at row 1,
			// leaving [b].
			for (int row = m_ListConnectionData.Count; row > 0; row--)
			{
				ConnectionData connectionData = m_ListConnectionData[row - 1];
				if (connectionData.DeleteFlag)
				{
					// Both icons and the line are removed from the map along with the data.
					m_CadDraw.DeleteIcon(connectionData.CadIconEntityStart);
					m_CadDraw.DeleteIcon(connectionData.CadIconEntityEnd);
					m_CadDraw.DeleteLine(connectionData.CadLineEntity);
					m_ListConnectionData.RemoveAt(row - 1);
					ret = true;
				}
			}

			if (ret == false)
			{
				MesBox.Show(Properties.Resources.WarMes_SelectDeleteData, MessageBoxIcon.Warning);
			}

			return ret;
		}

		/// <summary>
		/// 編集中止ﾎﾞﾀﾝがｸﾘｯｸされたときの処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ButtonEditCancel_Click(object sender, EventArgs e)
		{
			try
			{
				this.EditMode = false;

				// Unmarks every marked line and repaints it white. The list itself is unchanged.
				foreach (ConnectionData data in m_ListConnectionData)
				{
					if (data.DeleteFlag)
					{
						data.DeleteFlag = false;
						data.CadLineEntity.ColorNumber = (int)CadDraw.CadDrawColor.White;
						m_CadDraw.EditEntity(data.CadLineEntity);
					}
				}

				this.SetViewData();
			}
			catch (Exception exc)
			{
				ExceptionMessage.Show(exc);
			}
		}

		/// <summary>
        /// ﾒﾆｭｰ選択時(全ﾃﾞｰﾀ削除ﾒﾆｭｰｸﾘｯｸされたときの処理)
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_MenuItemAllDelete_Click(object sender, EventArgs e)
		{
            try
            {
                // 削除してよろしいですか
                if (MesBox.Show(Properties.Resources.QueMes_DeleteAllData, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // 全データを削除
                    m_ListSurroundData.Clear();
                    // Drawn entities are not deleted one by one here. OnPageLoad then calls
                    // DrawCadData, and with the lists empty DrawSurroundIcon draws nothing.
                    m_ListConnectionData.Clear();

                    this.EditMode = false;
                    Page = PageNum.SelectSurroundPoint;
                    VisibleLayer = true;
                    SelectEnd = false;
                    CalcEnabled = true;

                    this.OnPageLoad();
                }
            }
            catch (Exception exc)
            {
                ExceptionMessage.Show(exc);
            }
		}

		/// <summary>
		/// ﾒﾆｭｰ選択時(接続点を削除ｸﾘｯｸされたときの処理)
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_MenuItemDelete_Click(object sender, EventArgs e)
		{
            try
            {
                // Enters edit mode. Taps on connection lines now mark or unmark them.
                this.EditMode = true;
                this.SetViewData();
            }
            catch (Exception exc)
            {
                ExceptionMessage.Show(exc);
            }
		}


		/// <summary>
		/// 画面Mapｴﾘｱｸﾘｯｸされたときの処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_RoadCadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
		{
			try
			{
				// With multi-select, one tap can report several entities. The loop stops at the
				// first one that is handled.
				foreach (CadEntity entity in e.EntityList)
				{
					if (entity != null)
					{
						// 現在開いてるのは法面情報設定かい？接続情報設定や面積表示中だとﾀﾞﾒﾀﾞｽ
						if (this.EditMode == false)
						{
							// 法面情報設定のほうなら、測点名ﾎﾟｲﾝﾄがｸﾘｯｸされたかどうかを記録したりとかするんだお
							if (entity.Type == CadEntity.EntityType.Point)
							{
								// Boundary points are accepted only on the first page.
								if (this.Page == PageNum.SelectSurroundPoint)
								{
									CadPointEntity pt = (CadPointEntity)entity;
									if (this.SelectEntity_Point(pt))
									{								
										Sound_Pic(); 
										break;
                                    }
								}
							}

							// 接続情報設定のほうなら、測点名ｱｲｺﾝがｸﾘｯｸされたかどうかを記録したりとかするんだお
							if (entity.Type == CadEntity.EntityType.Icon)
							{
								// Icons are accepted only on the connection page. Only boundary
								// icons resolve to a coordinate, so connection icons are ignored.
								if (this.Page == PageNum.SelectConnection)
								{
									CadIconEntity it = (CadIconEntity)entity;
									if (this.SelectEntity_Icon(it))
									{
										Sound_Pic(); 
										break;
									}
								}
							}
						}
						else
						{
							// 接続情報編集中
							if (entity.Type == CadEntity.EntityType.Line)
							{
								// In edit mode only lines count. SelectEntity_Line plays its own
								// sounds.
								CadLineEntity lt = (CadLineEntity)entity;
								if (this.SelectEntity_Line(lt))
								{
									break;
								}
							}
						}
					}
				}
			}
			catch (Exception exc)
			{
				ExceptionMessage.Show(exc);
			}
		}

		/// <summary>
		/// 周辺ﾎﾟｲﾝﾄ画面ｸﾘｯｸされたときの処理
		/// </summary>
		/// <param name="pt">ｸﾘｯｸされた座標</param>
		/// <returns>True..ｸﾘｯｸできた</returns>
		private bool SelectEntity_Point(CadPointEntity pt)
		{
			// Ｚ座標なければだめだよ
			if (pt.Location.Z == Distance.DataEmpty)
			{
				// Points without a height are refused, because the 3D area uses Z.
				MesBox.Show(Properties.Resources.WarMes_NotHeightData, MessageBoxIcon.Warning);
				return false;
			}

			this.AddRemoveSurroundArray(pt);

			return true;
		}

		/// <summary>
		/// 周辺ポイント追加・削除
		/// </summary>
		/// <param name="pt">ポイント</param>
		private void AddRemoveSurroundArray(CadPointEntity pt)
		{
			// Tapping a point already in the list removes it and tapping a new point appends it,
			// so the boundary order is the tap order.
			bool delMode = false;
			Coordinate selectCoordinate = pt.Location;

			foreach (SurroundData item in this.m_ListSurroundData)
			{
				// ｲｺｰﾙの座標と
                if (RoundCalc.Equals2D(selectCoordinate, item.Coordinate))
				{
					// 削除する
					m_CadDraw.DeleteIcon(item.CadIconEntity);
					m_CadDraw.DeletePoint(item.CadPointEntity);
					// Removing inside foreach works only because the loop breaks at once, before
					// the enumerator advances.
					this.m_ListSurroundData.Remove(item);
					delMode = true;

					break;
				}
			}

			if (delMode == false)
			{
				// 新規作成
				SurroundData data = new SurroundData();
				data.Coordinate = selectCoordinate;
				// Keeps the drawn icon and point so later removal and redraws can find them. The
				// point is drawn with the tapped entity's name.
				data.CadIconEntity = m_CadDraw.DrawIcon(IconType.MoveSurfaceBase, selectCoordinate);
				data.CadPointEntity = m_CadDraw.DrawPoint(pt.Name, selectCoordinate);

				this.m_ListSurroundData.Add(data);
			}

			this.SetViewData();
		}

		/// <summary>
		/// 接続点画面接続点ｸﾘｯｸされたときの処理
		/// </summary>
		/// <returns>True..ｸﾘｯｸできた</returns>
		private bool SelectEntity_Icon(CadIconEntity it)
		{
			bool isSucceeded = false;

			// The first tap of a pair sets a start and the next tap sets the end.
			if (this.SelectEnd == false)
			{
				// 接続点選択開始終端選択がTrueかFalseかで変える
				isSucceeded = this.AddSelctConnectionArray_StartPoint(it);
			}
			else
			{
				// ｱｲｺｰﾙ選択
				isSucceeded = this.AddSelctConnectionArray_EndPoint(it);
			}

			return isSucceeded;
		}

		/// <summary>
		/// ｱｲｺﾝｴﾝﾃｨﾃｨから座標を特定
		/// </summary>
		/// <param name="it"></param>
		/// <returns></returns>
		private SurveyCoordinate FindCoordByIconEntity(CadIconEntity it)
		{
			// Matches by entity reference, so only icons currently stored in m_ListSurroundData
			// resolve. Any other icon gives null.
			foreach (SurroundData surroundData in this.m_ListSurroundData)//配列分繰り返し
			{
				if (surroundData.CadIconEntity == it)// 座標発見
				{
					return surroundData.SurveyCoordinate;
				}
			}
			return null;
		}

		/// <summary>
        /// 接続点画面接続点ｸﾘｯｸされたときの処理
		/// </summary>
		/// <param name="it"></param>
		/// <returns>True..ｸﾘｯｸできた</returns>
		private bool AddSelctConnectionArray_StartPoint(CadIconEntity it)
		{
			bool isSucceeded = false;
			SurveyCoordinate point = this.FindCoordByIconEntity(it);

			if (point != null)
			{
				// Adds a connection with only a start. SelectEnd then blocks calculate and back
				// until the end tap completes or drops the connection.
				ConnectionData connectionData = new ConnectionData();
				connectionData.CoordinateStart = point.Coordinate;
				connectionData.CadIconEntityStart = m_CadDraw.DrawIcon(IconType.MoveConnection, point);
				
				m_ListConnectionData.Add(connectionData);
				this.SelectEnd = true;
				this.CalcEnabled = false;

				this.SetViewData();


				isSucceeded = true;
			}

			return isSucceeded;
		}

		/// <summary>
        /// 接続点画面接続点ｸﾘｯｸされたときの処理
		/// </summary>
		/// <param name="it"></param>
		/// <returns>True..ｸﾘｯｸできた</returns>
		private bool AddSelctConnectionArray_EndPoint(CadIconEntity it) 
		{
			bool isSucceeded = false;
			int subscript = m_ListConnectionData.Count - 1;//配列の添字

			// A count of zero gives -1, and the method returns false.
			if (0 <= subscript && subscript < m_ListConnectionData.Count)
			{
				ConnectionData connectionData = m_ListConnectionData[subscript];
				SurveyCoordinate point = this.FindCoordByIconEntity(it);

				if (point != null)
				{
					//依頼前起終点と今回の終点が同じなら開始地点を消して終了
                    if (RoundCalc.Equals2D(connectionData.CoordinateStart, point.Coordinate))
					{
						this.RemoveStartPos(subscript, connectionData);
					}
					else
					{
						// The end is set while the entry is already in the list, so the
						// provisional calculation includes the new line.
						connectionData.CoordinateEnd = point.Coordinate;

						// 法面未確定　確定
						if (CalcPolygonArea(false))
						{
							// The end icon and the white line are drawn only after the area check
							// passes.
							connectionData.CadIconEntityEnd = m_CadDraw.DrawIcon(IconType.MoveConnection, point);
							connectionData.CadLineEntity = m_CadDraw.DrawLine(connectionData.CoordinateStart, point.Coordinate, CadDraw.CadDrawColor.White);

							this.SelectEnd = false;
							this.CalcEnabled = true;
						}
						else
						{
							// A line that fails the check is discarded along with its start. Its
							// error has already been shown.
							this.RemoveStartPos(subscript, connectionData);
						}
					}

					this.SetViewData();

					// Returns true even when the connection was dropped, so the tap still plays
					// the OK sound.
					isSucceeded = true;
				}
			}


			return isSucceeded;
		}

		/// <summary>
		/// 始点ﾃﾞｰﾀを消す
		/// </summary>
		/// <param name="index"></param>
		/// <param name="data"></param>
		private void RemoveStartPos(int index, ConnectionData data)
		{
			// Only the start icon exists at this point, so only it is deleted.
			m_CadDraw.DeleteIcon(data.CadIconEntityStart);

			m_ListConnectionData.RemoveAt(index);

			SelectEnd = false;
			CalcEnabled = true;
		}

		/// <summary>
        /// 接続点編集時 接続線がｸﾘｯｸされたときの処理
		/// </summary>
		/// <param name="lt"></param>
		/// <returns>True..ｸﾘｯｸできた</returns>
		private bool SelectEntity_Line(CadLineEntity lt)
		{
			bool isSucceeded = false;

			// Checks every connection without stopping. A marked line turns red and an unmarked
			// one turns white; DeleteConnectinData later removes the marked ones.
			foreach (ConnectionData data in this.m_ListConnectionData)
			{
				if (data.CadLineEntity == lt)
				{
					Sound_Pic(); 
					if (data.DeleteFlag == false)
					{
						data.DeleteFlag = true;
						data.CadLineEntity.ColorNumber = (int)CadDraw.CadDrawColor.Red;
						m_CadDraw.EditEntity(data.CadLineEntity);
					}
					else
					{
						data.DeleteFlag = false;
						data.CadLineEntity.ColorNumber = (int)CadDraw.CadDrawColor.White;
						m_CadDraw.EditEntity(data.CadLineEntity);
					}

					isSucceeded = true;
				}
			}

			// なにもしていない
			if (isSucceeded == false)
			{
				// A line that belongs to no connection, such as a perimeter line, plays the
				// failure sound.
				Sound_Fail();
			}

			return isSucceeded;
		}

		

		/// <summary>
        /// 画面Mapｴﾘｱｸﾘｯｸされたときにぶーと音をならす
		/// </summary>
		static void Sound_Pic()
		{
			Sound s = new Sound(Sound.CommonSound.Ok);
			s.Play();
		}
		/// <summary>
        /// 画面Mapｴﾘｱをｸﾘｯｸしたのにだめだったぶー音をならす
		/// </summary>
		static void Sound_Fail()
		{
			Sound s = new Sound(Sound.CommonSound.Ng);
			s.Play();
		}


		
		/// <summary>
        /// 終了ﾒﾆｭｰｸﾘｯｸされたときの処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected override void OnMenuItemEndClick(object sender, EventArgs e)
		{
			try
			{
				// Ends the whole module only after SurveySlope.AskEndModule returns true.
				if (SurveySlope.AskEndModule()) // 法面アプリ想定ｷｬﾝｾﾙ
                {
					this.CloseAll(true);
				}
			}
			catch (Exception exc)
			{
				ExceptionMessage.Show(exc);
			}		
		}

		/// <summary>
		/// ﾍﾟｰｼﾞ表示時の処理
		/// </summary>
		protected override void OnPageLoad()
		{
			try
			{
				// Redraws the map and then the stored boundary points each time this page is
				// shown.
				base.OnPageLoad();
				this.SetViewData();
				this.DrawCadData();

                this.DrawSurroundIcon();
			}
			catch (Exception exc)
			{
				ExceptionMessage.Show(exc);
			}		
		}

		/// <summary>
		/// CADデータ描画
		/// </summary>
		private void DrawCadData()
		{
			// Restores the viewport and rotation that UnVisibleLayer saved in SlopeWayForm, so the
			// view carries over between pages.
			SlopeWayForm.DrawCadData(this.roadCadControl, m_CadDraw, SurveySlope.LayerName, this.m_Data, true);
			CadDrawTool.ZoomWindowByViewPort(this.roadCadControl, SlopeWayForm.ViewPort);
			this.roadCadControl.SetRotation(SlopeWayForm.Rotation);
        }

		/// <summary>
		/// 周辺ﾃﾞｰﾀ描画
		/// </summary>
		private void DrawSurround()
		{
			// Draws the closed perimeter. For four points, the lines are 0-1, 1-2 and 2-3, then
			// 3-0.
			if (m_ListSurroundData.Count >= 3)
			{
				int ix;

				for (ix = 1; ix < m_ListSurroundData.Count; ix++)
				{
					m_CadDraw.DrawLine(m_ListSurroundData[ix-1].Coordinate, m_ListSurroundData[ix].Coordinate);
				}

				int ixEx = m_ListSurroundData.Count - 1;
				m_CadDraw.DrawLine(m_ListSurroundData[ixEx].Coordinate, m_ListSurroundData[0].Coordinate);
			}
		}

		/// <summary>
        /// ｶﾄﾞ画面の周辺ﾎﾟｲﾝﾄ描画
		/// </summary>
		private void DrawSurroundIcon()
		{
			foreach (SurroundData data in this.m_ListSurroundData)
			{
				// Replaces the stored entities with new ones. The name comes from the old point
				// entity, so each entry must already hold one, as AddRemoveSurroundArray sets it.
				data.CadIconEntity = m_CadDraw.DrawIcon(IconType.MoveSurfaceBase, data.Coordinate);
				data.CadPointEntity = m_CadDraw.DrawPoint(data.CadPointEntity.Name, data.Coordinate);
			}
		}
        
		
		/// <summary>
        /// 中止ﾒﾆｭｰｸﾘｯｸされたときの処理
		/// </summary>
		public void Close()
		{
			// Declared without override, so this cleanup runs when the call is made through this
			// class.
			this.UnVisibleLayer();
			base.Close();

		}

		/// <summary>
		/// 画面終了時のﾚｲﾔ後処理
		/// </summary>
		private void UnVisibleLayer()
		{
			// Drops all picked data, deletes both slope layers, hides three reference layers and
			// saves the current view for the next DrawCadData.
			m_ListSurroundData.Clear();
			m_ListConnectionData.Clear();

			m_CadDraw.DeleteLayer(SurveySlope.LayerName);
			m_CadDraw.DeleteLayer(SurveySlope.LayerNameSv);

			this.roadCadControl.VisibleCenterLine = false;
			this.roadCadControl.VisibleCoordinateMid = false;
			this.roadCadControl.VisibleCoordinateIP = false;

			// Stored in SlopeWayForm's static members, which DrawCadData reads back.
			SlopeWayForm.ViewPort = this.roadCadControl.GetCurrentViewport();
			SlopeWayForm.Rotation = this.roadCadControl.CurrentRotation;
		}
		
		/// <summary>
        /// OKﾒﾆｭｰｸﾘｯｸされたときの処理
		/// </summary>
		public void CloseOK()
		{
			this.UnVisibleLayer();
			base.CloseOK();
		}		


		/// <summary>
        /// 終了ﾒﾆｭｰｸﾘｯｸされたときの処理
		/// </summary>
		/// <param name="mode"></param>
		public void CloseAll(bool mode)
		{
			this.UnVisibleLayer();
			// Also clears the measurement point names held by the slope way form before the base
			// closes everything.
			this.m_Data.SlopeWayForm.ClearMsrPointName();
			base.CloseAll(mode);
		}

		public void MoveToThePage(int page)
		{
			this.UnVisibleLayer();
			base.MoveToThePage(page);
		}
		

		#region  Windows フォーム デザイナで生成されたコード 
		/// <summary>
        /// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Releases the designer components only on explicit disposal.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SlopeMapForm));
			this.textBox_Mes = new System.Windows.Forms.TextBox();
			this.roadCadControl = new ObveDex.Mobile.App.RoadCadControl();
			this.menuItem_AllDelete = new System.Windows.Forms.MenuItem();
			this.menuItem_Delete = new System.Windows.Forms.MenuItem();
			this.contextMenu_Edit = new System.Windows.Forms.ContextMenu();
			this.menuItem_EditAllDelete = new System.Windows.Forms.MenuItem();
			this.menuItem_EditDelete = new System.Windows.Forms.MenuItem();
			this.cadButtonControl = new ObveDex.Mobile.App.CadButtonControl();
			this.panel_Top.SuspendLayout();
			this.panel_Bottom.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// button_First
			// 
			resources.ApplyResources(this.button_First, "button_First");
			// 
			// button_Second
			// 
			resources.ApplyResources(this.button_Second, "button_Second");
			this.button_Second.Click += new System.EventHandler(this.button_Edit_Click);
			// 
			// button_Third
			// 
			resources.ApplyResources(this.button_Third, "button_Third");
			this.button_Third.Click += new System.EventHandler(this.button_Edit_Click);
			// 
			// button_Fourth
			// 
			resources.ApplyResources(this.button_Fourth, "button_Fourth");
			this.button_Fourth.Click += new System.EventHandler(this.button_EditCancel_Click);
			// 
			// panel_Top
			// 
			this.panel_Top.Controls.Add(this.textBox_Mes);
			resources.ApplyResources(this.panel_Top, "panel_Top");
			// 
			// panel_Bottom
			// 
			this.panel_Bottom.Controls.Add(this.cadButtonControl);
			this.panel_Bottom.Controls.Add(this.roadCadControl);
			resources.ApplyResources(this.panel_Bottom, "panel_Bottom");
			// 
			// BaseFormMenu
			// 
			this.BaseFormMenu.MenuItems.Add(this.menuItem_AllDelete);
			this.BaseFormMenu.MenuItems.Add(this.menuItem_Delete);
			// 
			// textBox_Mes
			// 
			resources.ApplyResources(this.textBox_Mes, "textBox_Mes");
			this.textBox_Mes.Name = "textBox_Mes";
			this.textBox_Mes.ReadOnly = true;
			// 
			// roadCadControl
			// 
			this.roadCadControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.roadCadControl.DataCenter = null;
			resources.ApplyResources(this.roadCadControl, "roadCadControl");
			this.roadCadControl.Name = "roadCadControl";
			this.roadCadControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.MultiSelect;
			this.roadCadControl.ShowAzimuth = true;
			this.roadCadControl.SelectEntity += new ObveDex.Mobile.Cad.CadControl.SelectEntityHandler(this.roadCadControl_SelectEntity);
			// 
			// menuItem_AllDelete
			// 
			resources.ApplyResources(this.menuItem_AllDelete, "menuItem_AllDelete");
			this.menuItem_AllDelete.Click += new System.EventHandler(this.menuItem_EditAllDelete_Click);
			// 
			// menuItem_Delete
			// 
			resources.ApplyResources(this.menuItem_Delete, "menuItem_Delete");
			this.menuItem_Delete.Click += new System.EventHandler(this.menuItem_EditDelete_Click);
			// 
			// contextMenu_Edit
			// 
			this.contextMenu_Edit.MenuItems.Add(this.menuItem_EditAllDelete);
			this.contextMenu_Edit.MenuItems.Add(this.menuItem_EditDelete);
			// 
			// menuItem_EditAllDelete
			// 
			resources.ApplyResources(this.menuItem_EditAllDelete, "menuItem_EditAllDelete");
			this.menuItem_EditAllDelete.Click += new System.EventHandler(this.menuItem_EditAllDelete_Click);
			// 
			// menuItem_EditDelete
			// 
			resources.ApplyResources(this.menuItem_EditDelete, "menuItem_EditDelete");
			this.menuItem_EditDelete.Click += new System.EventHandler(this.menuItem_EditDelete_Click);
			// 
			// cadButtonControl
			// 
			this.cadButtonControl.ButtonType = ObveDex.Mobile.App.CadButtonControl.CadButtonType.All;
			this.cadButtonControl.CadControl = this.roadCadControl;
			resources.ApplyResources(this.cadButtonControl, "cadButtonControl");
			this.cadButtonControl.Name = "cadButtonControl";
			this.cadButtonControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.MultiSelect;
			// 
			// SlopeMapForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Return;
			this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.Calc;
			resources.ApplyResources(this, "$this");
			this.HelpContents = "surv_slope_calc";
			this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.None;
			this.MenuItemEndVisible = true;
			this.Name = "SlopeMapForm";
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonCalc_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Bottom.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Aliases the base form's buttons: button_Third edits, button_Second deletes,
		/// button_Fourth cancels editing, and ButtonOK serves as both next and record.
		/// </summary>
		private void SetButtonInstance()
		{
			// 選択ﾎﾞﾀﾝ
			this.button_Edit = this.button_Third;

			// 各種ﾎﾞﾀﾝ作成
			this.button_Delete = this.button_Second;// 削除ﾎﾞﾀﾝ
			this.button_Cancel = this.button_Fourth;// 中止ﾎﾞﾀﾝ

			// OK,ｷｬﾝｾﾙﾎﾞﾀﾝ設定
			this.button_Next = base.ButtonOK;
			this.button_Prev = base.ButtonCancel;
			// button_Record is the same object as button_Next, so either name changes the one OK
			// button.
			this.button_Record = base.ButtonOK;
		}

		/// <summary>
		/// 中止ﾎﾞﾀﾝがｸﾘｯｸされたときの処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void form_ButtonCancel_Click(object sender, EventArgs e)
		{
			// These designer-wired handlers forward to the Event_ methods, which hold the error
			// handling.
			this.Event_ButtonCancel_Click(sender, e);
		}

		/// <summary>
		/// OKボタンがｸﾘｯｸされたときの処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void form_ButtonCalc_Click(object sender, EventArgs e)
		{
			this.Event_ButtonCalc_Click(sender, e);
		}

		/// <summary>
		/// 編集ﾎﾞﾀﾝがｸﾘｯｸされたときの処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button_Edit_Click(object sender, EventArgs e)
		{
			// Also attached to button_Second, so the delete button runs the same handler, which
			// deletes marked lines in edit mode.
			this.Event_ButtonEdit_Click(sender, e);
		}

		/// <summary>
		/// 編集中止ﾎﾞﾀﾝがｸﾘｯｸされたときの処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button_EditCancel_Click(object sender, EventArgs e)
		{
			this.Event_ButtonEditCancel_Click(sender, e);
		}

		/// <summary>
		/// ﾒﾆｭｰ選択時(全ﾃﾞｰﾀ削除ﾒﾆｭｰｸﾘｯｸされたときの処理)
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuItem_EditAllDelete_Click(object sender, EventArgs e)
		{
			this.Event_MenuItemAllDelete_Click(sender, e);
		}

		/// <summary>
		/// ﾒﾆｭｰ選択時(接続点を削除ｸﾘｯｸされたときの処理)
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuItem_EditDelete_Click(object sender, EventArgs e)
		{
			this.Event_MenuItemDelete_Click(sender, e);
		}

		/// <summary>
        /// RoadCadControlがｸﾘｯｸされたときの処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void roadCadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
		{
			this.Event_RoadCadControl_SelectEntity(sender, e);
		}

		/// <summary>
		/// コンテキスト（編集）メニュー展開
		/// </summary>
		private void Edit_ContextMenu()
		{
			// ﾒﾆｭｰ展開位置決定
			System.Drawing.Point point = this.panel_Button.Location;

			// メニュー幅計測
            int menuWidth = this.CalcContextMenuWidth(contextMenu_Edit);

			// ﾀｯﾁﾊﾟﾈﾙからﾒﾆｭｰの大きさ-ﾀｯﾁﾊﾟﾈﾙの大きさと出す
			point.X = BaseForm.HardButtonPanelWidth + this.FormLocation.ChangeLocationX(296) - menuWidth;

			//ﾀｯﾁﾊﾟﾈﾙの表示左上座標ﾌﾟﾗｽそのﾀｯﾁﾊﾟﾈﾙのﾎﾞﾀﾝの大きさ
			point.Y = point.Y + this.button_Edit.Location.Y;
			// The menu opens just below the edit button. Its X is HardButtonPanelWidth plus
			// ChangeLocationX(296) minus the menu width, so a 100-wide menu starts 100 to the left
			// of that point and ends at it.
			point.Y = point.Y + this.button_Edit.Size.Height;

			// ﾒﾆｭｰ表示
			this.ShowContextMenu(contextMenu_Edit, point);
		}

	}
}
