/*
 * Shows the result of a coordinate-geometry calculation as a value list and a CAD drawing, and
 * lets the user record the result or go on to stake it out. The form is built from either a
 * CogoData or a CogoRoadOffsetData. The road-offset constructor makes an empty CogoData tagged
 * RoadOffset, and OnActivated copies the road-offset point, data center and station setup into it,
 * so most later code reads m_Data for both cases. Each page load refreshes the title, button
 * states, help key, list and drawing, chosen by CogoType. Recording goes through
 * CoordinateControlEx, one point or two in sequence, or through LogMemoInputForm for
 * angle-distance results. Staking out goes to CogoStakeoutMeasureForm, passing through
 * ListMapSelectForm when two intersections exist.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common.Calculation;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 座標計算結果フォーム
	/// </summary>
	internal sealed class CogoResultsForm : BaseFormNextPrev
	{
		#region Private Fields

		/// <summary>
		/// Calculation inputs and results. For road offset it starts empty and is filled from
		/// m_DataRoadOffset on each activation.
		/// </summary>
		private CogoData m_Data;
		/// <summary>
		/// Set only by the road-offset constructor. Code that reads it sits behind a
		/// CogoType.RoadOffset check.
		/// </summary>
		private CogoRoadOffsetData m_DataRoadOffset;

		/// <summary>
		/// Coordinate passed by ref to the coordinate input page. SetupSinglePoint or
		/// SetupDualPoints replaces it before each use.
		/// </summary>
		private SurveyCoordinate m_CoordData = new SurveyCoordinate();
		/// <summary>
		/// Draws the calculation geometry into roadCadControl on layer Cogo.LayerName.
		/// UnVisibleLayer deletes that layer again.
		/// </summary>
		private CadDraw m_CadDraw;
		/// <summary>
		/// Created from m_Data at the end of each constructor. UnVisibleLayer uses it to remove its
		/// layer from m_CadDraw.
		/// </summary>
		private MapSelectFormCadDraw m_MapCadDraw;

		/// <summary>
		/// Points at the base form's OK button, assigned in SetButtonInstance.
		/// </summary>
		private BaseButtonLap button_Record;
		/// <summary>
		/// Points at the base form's button_First, assigned in SetButtonInstance.
		/// </summary>
		private BaseButton button_Stakeout;

		/// <summary>
		/// Created on the first record and reused for every later record, including the second
		/// point of a two-point result.
		/// </summary>
		private CoordinateControlEx m_CoordControl;
		private bool m_IsSingle;	// 交点が1つかどうか
		private bool m_RecordingSecond;		// 2つ目の交点を記録中かどうか

		/// <summary>
		/// Created on the first memo record and added as a page of this form.
		/// </summary>
		private LogMemoInputForm m_LogMemoInputForm;

		private TabButton m_TabButton;	// タブボタンコントロール
		/// <summary>
		/// Created on the first stakeout with two intersections, then reused. Its candidate list is
		/// rebuilt on each visit.
		/// </summary>
		private ListMapSelectForm m_ListMapSelect;
		/// <summary>
		/// Set when MovetoTheListMapPage deletes the intersection icons. ReDrawCrossPointIcons
		/// redraws the icons and resets the flag.
		/// </summary>
		private bool m_ReDraw;	// 地図を再描画するかどうかのﾌﾗｸﾞ

		/// <summary>
		/// Created on the first stakeout and reused. Later visits change only its target.
		/// </summary>
		private CogoStakeoutMeasureForm m_StakeoutForm;
		/// <summary>
		/// Holds the data center, station setup and target point handed to the stakeout form.
		/// </summary>
		private CogoStakeoutData m_StakeoutData = new CogoStakeoutData();

		/// <summary>
		/// Filled by the line-circle and circle-circle drawers, and replaced by
		/// ReDrawCrossPointIcons with the newly drawn entities.
		/// </summary>
		private List<CadIconEntity> m_ListCadIconEntities = new List<CadIconEntity>();	// 交会法交点のｱｲｺﾝを入れるﾘｽﾄ（再描画対策用）

		/// <summary>
		/// Backing store for ViewPort. When set at activation, the map zooms to it. OnPageLoad and
		/// UnVisibleLayer reset it to null.
		/// </summary>
		private Coordinate[] m_ViewPort = null;
		#endregion


		#region Windows フォーム デザイナで生成されたコード
		private System.ComponentModel.IContainer components;
		private ObveDex.Mobile.UIParts.BaseListView listView;
		private ObveDex.Mobile.App.RoadCadControl roadCadControl;
		private System.Windows.Forms.MenuItem menuItem_Coordinate;
		private ObveDex.Mobile.App.CadButtonControl cadButtonControl;

		/// <summary>
		/// ボタンの位置変更におけるControlsの割り当て
		/// </summary>
		private void SetButtonInstance()
		{
			// Aliases only. The designer wires ButtonOKClick to button_End_Click and
			// button_First.Click to button_Stakeout_Click, so these names reach the same controls.
			this.button_Record = this.ButtonOK;
			this.button_Stakeout = this.button_First;
		}
		/// <summary>
		/// タブボタンを作成する
		/// </summary>
		private void CreateTabButton()
		{
			// タブボタン:メモリスト表示
			m_TabButton = new TabButton(this.panel_Button);

			// 位置
			m_TabButton.Location = this.NewLocation(0, 0);

			// リスト表示
			TabButtonItem listItem = new TabButtonItem();
			// The list tab does not move the list. It hides the map panel so the list in panel_Top
			// shows.
			listItem.Icon = AppResources.LoadIcon(IconType.TableIcon);
			listItem.Text = TabButton.TabList;
			listItem.ButtonClick += new EventHandler(this.tabButton_List_Click);
			m_TabButton.Add(listItem);

			// 地図表示
			TabButtonItem mapItem = new TabButtonItem();
			// The map tab shows panel_Bottom again over the list.
			mapItem.Icon = AppResources.LoadIcon(IconType.MapIcon);
			mapItem.Text = TabButton.TabMap;
			mapItem.ButtonClick += new EventHandler(this.tabButton_Map_Click);
			m_TabButton.Add(mapItem);
		}

		/// <summary>
		/// 初始化标签页
		/// </summary>
		private void InitializeTabPage()
		{
			// Called from OnActivated, so the tab control is reset each time this page becomes
			// active.
			m_TabButton.InitialzePage();
		}

		/// <summary>
		/// Hiding panel_Bottom uncovers listView, which lives in panel_Top.
		/// </summary>
		private void tabButton_List_Click(object sender, EventArgs e)
		{
			try
			{
				// リスト画面
				this.panel_Bottom.Visible = false;
			}
			catch (Exception e2)
			{
				ExceptionMessage.Show(e2);
			}
		}

		/// <summary>
		/// Visibility alone is not enough here. BringToFront puts the map panel above the list
		/// panel.
		/// </summary>
		private void tabButton_Map_Click(object sender, EventArgs e)
		{
			try
			{
				// 地図画面
				this.panel_Bottom.Visible = true;
				this.panel_Bottom.BringToFront();
			}
			catch (Exception e2)
			{
				ExceptionMessage.Show(e2);
			}
		}

		/// <summary>
		/// The OK button, of type End, records the result.
		/// </summary>
		private void button_End_Click(object sender, EventArgs e)
		{
			Event_ButtonRecord_Click(sender, e);
		}

		/// <summary>
		/// The Prev button closes this form through this class's Close, which hides and deletes the
		/// CAD layers first.
		/// </summary>
		private void button_Prev_Click(object sender, EventArgs e)
		{
			Event_ButtonPrev_Click(sender, e);
		}

		private void button_Stakeout_Click(object sender, EventArgs e)
		{
			Event_ButtonStakeout_Click(sender, e);
		}

		/// <summary>
		/// Lists the coordinates of the current data center in a modal dialog. The using block
		/// disposes the dialog once it closes.
		/// </summary>
		private void menuItem_Coordinate_Click(object sender, EventArgs e)
		{
			using (ListViewCoordinate form = new ListViewCoordinate(m_Data.DataCenter))
			{
				form.ShowDialog();
			}
		}
		/// <summary>
		/// 使用されているリソースに、後処理を実行します。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			// components is null only if InitializeComponent never ran, as can happen when a
			// constructor throws before it.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogoResultsForm));
			this.listView = new ObveDex.Mobile.UIParts.BaseListView(this.components);
			this.roadCadControl = new ObveDex.Mobile.App.RoadCadControl();
			this.menuItem_Coordinate = new System.Windows.Forms.MenuItem();
			this.cadButtonControl = new ObveDex.Mobile.App.CadButtonControl();
			this.panel_Top.SuspendLayout();
			this.panel_Bottom.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// button_First
			// 
			resources.ApplyResources(this.button_First, "button_First");
			this.button_First.Click += new System.EventHandler(this.button_Stakeout_Click);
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
			this.panel_Top.Controls.Add(this.listView);
			resources.ApplyResources(this.panel_Top, "panel_Top");
			// 
			// panel_Bottom
			// 
			this.panel_Bottom.Controls.Add(this.cadButtonControl);
			this.panel_Bottom.Controls.Add(this.roadCadControl);
			resources.ApplyResources(this.panel_Bottom, "panel_Bottom");
			// 
			// panel_Button
			// 
			resources.ApplyResources(this.panel_Button, "panel_Button");
			// 
			// BaseFormMenu
			// 
			this.BaseFormMenu.MenuItems.Add(this.menuItem_Coordinate);
			// 
			// listView
			// 
			resources.ApplyResources(this.listView, "listView");
			this.listView.Name = "listView";
			// 
			// roadCadControl
			// 
			this.roadCadControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.roadCadControl.DataCenter = null;
			resources.ApplyResources(this.roadCadControl, "roadCadControl");
			this.roadCadControl.Name = "roadCadControl";
			this.roadCadControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.DrawingMode;
			this.roadCadControl.ShowAzimuth = true;
			// 
			// menuItem_Coordinate
			// 
			resources.ApplyResources(this.menuItem_Coordinate, "menuItem_Coordinate");
			this.menuItem_Coordinate.Click += new System.EventHandler(this.menuItem_Coordinate_Click);
			// 
			// cadButtonControl
			// 
			this.cadButtonControl.ButtonType = ObveDex.Mobile.App.CadButtonControl.CadButtonType.ArrowButton;
			this.cadButtonControl.CadControl = this.roadCadControl;
			resources.ApplyResources(this.cadButtonControl, "cadButtonControl");
			this.cadButtonControl.Name = "cadButtonControl";
			this.cadButtonControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.DrawingMode;
			// 
			// CogoResultsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.PrevIcon2;
			this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.End;
			resources.ApplyResources(this, "$this");
			this.HelpContents = "cogo_int_result";
			this.MenuItemEndVisible = true;
			this.Name = "CogoResultsForm";
			this.ButtonCancelClick += new System.EventHandler(this.button_Prev_Click);
			this.ButtonOKClick += new System.EventHandler(this.button_End_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Bottom.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);

        }
		#endregion
		
		#region コンストラクタ

		/// <summary>
		/// Parameterless constructor used only for designer support. It leaves m_Data null.
		/// </summary>
		private CogoResultsForm()
		{
			//Windows フォーム デザイナ サポートに必要です。
			InitializeComponent();
		}

		/// <summary>
		/// 逆算計算結果フォーム
		/// </summary>
		/// <param name="data"></param>
		public CogoResultsForm(CogoData data)
		{
			// Order matters here. InitializeComponent must run before SetButtonInstance, CadDraw
			// and the roadCadControl calls, and InitListView reads m_Data.CogoType. Any exception
			// is shown to the user, and the form keeps whatever fields were already set.
			try
			{
				//作成データをセット
				m_Data = data;

				// Windows フォーム デザイナ サポートに必要です。
				InitializeComponent();

				SetButtonInstance();

				//図根点Drawオブジェクト作成
				m_CadDraw = new CadDraw(this.roadCadControl);

				//タブボタンを作成する
				CreateTabButton();

				//リスト初期化
				InitListView();

				// 座標と番線だけを表示する
				roadCadControl.DrawCoordinate(m_Data.DataCenter);
				// Draws the coordinates and stations of the data center. The cross-section drawing
				// that follows is hidden.
				roadCadControl.DrawStation(m_Data.DataCenter);

				// 横断面：すべて選択　[表示しない]を選択
				// 横断正面　全体線形を描く、および画面全体が見えるように拡大する
				roadCadControl.DrawXSectionAll(m_Data.DataCenter);
				// The whole cross-section is drawn for extent but hidden. The user menu item below
				// is added with false to match.
				roadCadControl.VisibleXSectionAll = false;

				// 画面表示メニュー：横断表示/平面座標表示のユーザーメニュー追加（全体横断・平面座標　表示する）
				roadCadControl.AddUserMenuItems_XSection(false);
				// Adds the plane-coordinate menu item switched on. OnActivated later enables
				// layers from these menu items.
				roadCadControl.AddUserMenuItems_Coordinate(true);

				// 地図描画
				m_MapCadDraw = new MapSelectFormCadDraw(m_Data);
			}
			catch (Exception e2)
			{
				ExceptionMessage.Show(e2);
			}
		}

		/// <summary>
		/// 逆算計算結果フォーム
		/// </summary>
		/// <param name="data"></param>
		public CogoResultsForm(CogoRoadOffsetData data)
		{
			// Mirrors the CogoData constructor, but m_Data must be created with CogoType
			// RoadOffset first, because InitListView and MapSelectFormCadDraw read it.
			try
			{
				//作成データをセット
				m_DataRoadOffset = data;
				// A fresh CogoData. Its CoordPT1, DataCenter and StationSetup stay unset until
				// OnActivated copies them from m_DataRoadOffset.
				m_Data = new CogoData();
				m_Data.CogoType = CogoType.RoadOffset;

				// Windows フォーム デザイナ サポートに必要です。
				InitializeComponent();

				SetButtonInstance();

				//図根点Drawオブジェクト作成
				m_CadDraw = new CadDraw(this.roadCadControl);

				//タブボタンを作成する
				CreateTabButton();

				//リスト初期化
				InitListView();

				// 座標と番線だけを表示する
				roadCadControl.DrawCoordinate(m_DataRoadOffset.DataCenter);
				roadCadControl.DrawStation(m_DataRoadOffset.DataCenter);

				// 横断面：すべて選択　[表示しない]を選択
				// 横断正面　全体線形を描く、および画面全体が見えるように拡大する
				roadCadControl.DrawXSectionAll(m_DataRoadOffset.DataCenter);
				roadCadControl.VisibleXSectionAll = false;

				// 画面表示メニュー：横断表示/平面座標表示のユーザーメニュー追加（全体横断・平面座標　表示する）
				roadCadControl.AddUserMenuItems_XSection(false);
				roadCadControl.AddUserMenuItems_Coordinate(true);

				// 地図描画
				m_MapCadDraw = new MapSelectFormCadDraw(m_Data);
			}
			catch (Exception e2)
			{
				ExceptionMessage.Show(e2);
			}
		}
		#endregion

		#region 座標計算結果リスト 初始化

		/// <summary>
		///　リストビューの初期化
		/// </summary>
		private void InitListView()
		{
			// The first column is 80 wide, or 120 for AngleDistance_Angle. The results column
			// takes ColumnsWidthMax and is right-aligned.
			int col1 = 80;
			if (m_Data.CogoType == CogoType.AngleDistance_Angle)
			{
				col1 = 120;
			}

			listView.AddColumns(Properties.Resources.ListView_Column_Column, col1);
			listView.AddColumns(Properties.Resources.ListView_Column_Results, listView.ColumnsWidthMax, HorizontalAlignment.Right);
		}
		#endregion


		#region 「記録」ﾎﾞﾀﾝ
		/// <summary>
		/// AngleDistance_Angle produces angles and distances rather than a coordinate, so it
		/// records a memo log. Every other type records coordinates.
		/// </summary>
		private void Event_ButtonRecord_Click(object sender, EventArgs e)
		{
			try
			{
				// ﾀｲﾌﾟ別処理分け
				if (m_Data.CogoType != CogoType.AngleDistance_Angle)
				{
					// 座標を記録するパターン
					Record_Coordinate();
				}
				else
				{
					// コメントを記録する為の遷移を行う
					Record_LogAndMemoData();
				}
			}
			catch (Exception e2)
			{
				ExceptionMessage.Show(e2);
			}
		}

		#region 「記録」ﾎﾞﾀﾝ - 「座標を記録するパターン」
		/// <summary>
		/// 座標を記録するパターン
		/// </summary>
		private void Record_Coordinate()
		{
			// 「以下の座標を記録しますか？」を表示　≒　１回Pageを移す
			switch (m_Data.CogoType)
			{
				// Only line-circle and circle-circle can give two intersections. A second one
				// exists when CoordPT2 has a 2D position; otherwise the single-point path is used.
				case CogoType.CrossPoint_LineCircle:// 交会計算：直線＝円
				case CogoType.CrossPoint_CircleCircle:// 交会計算：円＝円
					if (m_Data.CoordPT2.IsExist2D())
					{
						// データ有　交点2つ
						m_IsSingle = false;
						Record_Coordinate_Page();	// 1回目の交点に対して記録ページを表示する
					}
					else
					{
						// データ無　交点1つ
						m_IsSingle = true;
						Record_Coordinate_Page();
					}
					break;
				default:
					// 交点1つ
					m_IsSingle = true;
					Record_Coordinate_Page();
					break;
			}
		}
		/// <summary>
		/// 記録するﾎﾞﾀﾝが押された
		/// </summary>
		private void Record_Coordinate_Page()
		{
			// Created once. The second point of a two-point result reuses the same control.
			if (m_CoordControl == null)
			{
				m_CoordControl = new CoordinateControlEx(m_Data.DataCenter);
				m_CoordControl.BlockClose_AfterRecorded = true;
			}

			// m_IsSingle is set by Record_Coordinate before every call, except the re-entry for
			// the second point, where it is still false.
			if (m_IsSingle)
			{
				SetupSinglePoint();
			}
			else
			{
				SetupDualPoints();
			}
		}

		/// <summary>
		/// 交点を一個記録する場合のセットアップ
		/// </summary>
		private void SetupSinglePoint()
		{
			// 交点1つ
			if (m_Data.CogoType == CogoType.RoadOffset)
			{
				// Road offset keeps the point's existing name. Every other type offers an empty
				// name, which the user fills in on the input page.
				m_CoordData = m_Data.CoordPT1;
			}
			else
			{
				// ClearPointName acts on the object it is given and returns that same object.
				m_CoordData = ClearPointName(m_Data.CoordPT1);
			}

			//「計算結果座標入力画面」　表示
			m_CoordControl.InputCalcCoordinate_Page(this, ref m_CoordData, coordRecordForm_Recorded);
		}

		/// <summary>
		/// 交点を二個記録する場合のセットアップ
		/// </summary>
		private void SetupDualPoints()
		{
			// m_RecordingSecond chooses which intersection is being recorded. It is set after the first one
			// is recorded and cleared after the second, so the same dialog shows twice in
			// sequence.
			if (!m_RecordingSecond)
			{
				// ポイントが1個目
				// 1個目の交点を記録する
				m_CoordData = ClearPointName(m_Data.CoordPT1);
			}
			else
			{
				// ポイントが2個目
				// 2個目の交点を記録する
				m_CoordData = ClearPointName(m_Data.CoordPT2);
			}

			//「計算結果座標入力画面」　表示
			m_CoordControl.InputCalcCoordinate_Page(this, ref m_CoordData, coordRecordForm_RecordedCircle);
		}


		/// <summary>
		/// Sets PointName to empty on the passed coordinate and returns it. No new coordinate is
		/// created.
		/// </summary>
		private SurveyCoordinate ClearPointName(SurveyCoordinate input)
		{
			input.PointName = string.Empty;
			return input;
		}


		/// <summary>
		/// Runs after the single-point input page records. It writes the chosen name back into the
		/// data, logs it, then decides which page to return to.
		/// </summary>
		private void coordRecordForm_Recorded(object sender, EventArgs e)
		{
			try
			{
				// The sender is the CoordinateControlEx that raised Recorded. RecordedPointName
				// holds the name the user confirmed.
				CoordinateControlEx form = (CoordinateControlEx)sender;

				//取得した座標をセットする
				if (m_Data.CogoType == CogoType.RoadOffset)
				{
					// For road offset the name goes onto m_DataRoadOffset, which LogRoadOffset
					// logs. For other types it goes onto m_Data.CoordPT1, which LogCogo logs.
					m_DataRoadOffset.RoadOffsetCoord.PointName = form.RecordedPointName;
					m_DataRoadOffset.LogRoadOffset();
				}
				else
				{
					m_Data.CoordPT1.PointName = form.RecordedPointName;

					//ﾛｸﾞﾃﾞｰﾀを作成する
					m_Data.LogCogo(string.Empty);
				}

				// ﾀｲﾌﾟによって次ページを切り替える
				if (m_Data.CogoType == CogoType.Offset)
				{
					// オフセット計算　交点座標だけをクリアする
					m_Data.CoordPT1.Empty();
					m_Data.CoordPT2.Empty();
					// Offset empties only the two results, keeps its inputs, and returns to page
					// 1. Every other type clears all data and returns to page 0.
					MoveToThePage(1, false);	// リスト画面へ
				}
				else
				{
					// Clear resets the whole calculation before the flow restarts at page 0.
					m_Data.Clear();
					MoveToThePage(0);
				}
			}
			catch (Exception e2)
			{
				ExceptionMessage.Show(e2);
			}
		}

		/// <summary>
		/// Handles both records of a two-point result. The first call stores PT1's name, sets the
		/// flag and reopens the page for PT2. The second call stores PT2's name, writes one log for
		/// both points, resets the flag and clears the data.
		/// </summary>
		private void coordRecordForm_RecordedCircle(object sender, EventArgs e)
		{
			try
			{
				CoordinateControlEx form = (CoordinateControlEx)sender;

				if (!m_RecordingSecond)
				{
					// ダブルポイントの一個目の記録を行った
					//1回目の交点座標を記録し、ダブルポイント2回目を記録するための再呼出しを行う
					m_Data.CoordPT1.PointName = form.RecordedPointName;
					// Must be set before Record_Coordinate_Page, so SetupDualPoints picks CoordPT2
					// on the re-entry.
					m_RecordingSecond = true;
					Record_Coordinate_Page();		// ２回目の交点に対して記録ページを表示する
				}
				else
				{
					//2回目の交点座標を記録し、リスト画面へ移動する処理
					m_Data.CoordPT2.PointName = form.RecordedPointName;

					//ﾛｸﾞﾃﾞｰﾀを作成する
					m_Data.LogCogo(string.Empty);

					//FLAG無効にする
					m_RecordingSecond = false;

					//クリアする
					m_Data.Clear();
					// The data was cleared just above, so the flow restarts at page 0.
					MoveToThePage(0);
				}
			}
			catch (Exception e2)
			{
				ExceptionMessage.Show(e2);
			}		
		}
		#endregion

		#region 記録するﾎﾞﾀﾝが押された - 「コメント記録するパターン」
		/// <summary>
		/// Builds the memo page once and registers memoForm_OnPageLoad, which fills this form's
		/// listView, and memoForm_Recorded, which writes the log.
		/// </summary>
		private void Record_LogAndMemoData()
		{
			// メモ記録フォームを作成
			if (m_LogMemoInputForm == null)
			{
				m_LogMemoInputForm = new LogMemoInputForm(m_Data.DataCenter, new EventHandler(this.memoForm_OnPageLoad));
				m_LogMemoInputForm.Recorded += new EventHandler(this.memoForm_Recorded);
				this.Add(m_LogMemoInputForm);
			}
			// Moves to the memo page object. This overload is not one of the overrides here, so
			// layers are not hidden on the way.
			this.MoveToThePage(m_LogMemoInputForm);
		}

		/// <summary>
		/// メモ記録フォーム・ページロード
		/// </summary>
		private void memoForm_OnPageLoad(object sender, EventArgs e)
		{
			try
			{
				// リストビューにコメントを表示
				m_LogMemoInputForm.InitListView(this.listView);
				// InitListView runs before AddList, so the memo form sets its columns on this
				// form's listView before adding rows to it.
				m_LogMemoInputForm.AddList(this.listView);
			}
			catch (Exception e2)
			{
				ExceptionMessage.Show(e2);
			}
		}

		/// <summary>
		/// メモ記録フォーム・記録ボタン押下
		/// </summary>
		private void memoForm_Recorded(object sender, EventArgs e)
		{
			// The memo text typed by the user becomes the comment of the angle-distance log.
			try
			{
				// ﾛｸﾞﾃﾞｰﾀを作成する
				m_Data.LogCogo(m_LogMemoInputForm.Memo);

				// データ記録しました
				MesBoxTimerForm.ShowRecordedMessage();

				// クリア処理
				m_Data.Clear();
				// Set after the data is cleared. The memo page is then moved away from by
				// MoveToThePage(0) rather than closed.
				m_LogMemoInputForm.BlockClose_AfterRecorded = true;

				// 座標計算をはじめから開始するか、終了する
				MoveToThePage(0);
			}
			catch (Exception e2)
			{
				ExceptionMessage.Show(e2);
			}
		}
		#endregion

		#endregion

		#region ﾌﾟﾚｳﾞ･ﾈｸｽﾄ共通処理
		/// <summary>
		/// Closing goes through this class's Close, which hides layers and deletes the calculation
		/// drawing first.
		/// </summary>
		private void Event_ButtonPrev_Click(object sender, EventArgs e)
		{
			try
			{		
				//前ページへ
				this.Close();
			}
			catch (Exception e2)
			{
				ExceptionMessage.Show(e2);
			}		
		}
		#endregion

		#region 「杭打ちにﾎﾞﾀﾝ」
		private void Event_ButtonStakeout_Click(object sender, EventArgs e)
		{
			try
			{
				// Stakeout needs a valid station setup. If CheckStationSetup returns false, no
				// page change or redraw happens.
				if (m_Data.StationSetup.CheckStationSetup())
				{
					MoveToTheStakeoutPage();
					// Redraws the calculation layer after the page change is requested, deleting
					// and recreating Cogo.LayerName.
					DrawCadData(m_CadDraw);
				}
			}
			catch (Exception e2)
			{
				ExceptionMessage.Show(e2);
			}
		}

		private void MoveToTheStakeoutPage()
		{
			// Picks the stakeout target. With two points and a non-Offset type, the user chooses
			// on the list/map page. For Offset, CoordPT2 is the point on the reference line, so
			// PT1 is staked directly. With one point, PT1 is used.
			if (m_Data.CoordPT2.IsExist2D())
			{
				if (m_Data.CogoType == CogoType.Offset)
				{
					MoveToTheStakeoutPage(m_Data.CoordPT1);
				}
				else
				{
					MovetoTheListMapPage();
				}
			}
			else
			{
				MoveToTheStakeoutPage(m_Data.CoordPT1);
			}
		}

		/// <summary>
		/// 杭打ち点選択フォーム選択画面
		/// </summary>
		private void MovetoTheListMapPage()
		{
			// Built once. Its OK button passes the selected coordinate to MoveToTheStakeoutPage.
			if (m_ListMapSelect == null)
			{
				m_ListMapSelect = new ListMapSelectForm(m_Data.DataCenter);
				m_ListMapSelect.BlockClose_AfterRecorded = true;
				m_ListMapSelect.ButtonOK_Click += new EventHandler(this.listMapSelect_ButtonOK_Click);
				m_ListMapSelect.ButtonOKType = ButtonOKType.OK;
				m_ListMapSelect.ButtonCancelType = ButtonCancelType.PrevIcon2;
				this.Add(m_ListMapSelect);
			}

			// CogoDataからデータを生成する
			m_ListMapSelect.ListCoord.Clear();
			// Rebuilt on each visit from the current results. IDs -1 and -2 become the names
			// Point_Calc+"1" and Point_Calc+"2" in GetCalcCoord.
			m_ListMapSelect.ListCoord.Add(GetCalcCoord(m_Data.CoordPT1, -1));	// 交点計算１
			m_ListMapSelect.ListCoord.Add(GetCalcCoord(m_Data.CoordPT2, -2));	// 交点計算２

			// 画面領域
			this.m_ListMapSelect.ViewPort = this.roadCadControl.GetCurrentViewport();

			// 交点アイコンを削除する
			foreach (CadIconEntity entity in m_ListCadIconEntities)
			{
				// The intersection icons are removed while the selection page is shown. m_ReDraw
				// makes ReDrawCrossPointIcons draw them again on the next activation.
				m_CadDraw.DeleteIcon(entity);
			}
			m_ReDraw = true;

			this.MoveToThePage(m_ListMapSelect);
		}

		/// <summary>
		/// SurveyCoordinateを生成する
		/// </summary>
		/// <param name="coord"></param>
		/// <param name="coordID"></param>
		/// <returns></returns>
		private SurveyCoordinate GetCalcCoord(SurveyCoordinate coord, int coordID)
		{
			// Works on a new SurveyCoordinate built from coord, so the results in m_Data keep
			// their names. For coordID -2, num is 2, the name ends in "2" and CoordID stays -2.
			SurveyCoordinate ret = new SurveyCoordinate(coord);
			int num = Math.Abs(coordID);
			ret.PointName = Properties.Resources.Point_Calc + num.ToString();
			// The negative ID is stored unchanged. Only the displayed name uses the absolute
			// value.
			ret.CoordID = coordID;
			ret.Type = 256;
			ret.DataSource = SurveyCoordinate.DataSourceT.Calc; 

			return ret;
		}


		private void listMapSelect_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				// Stakes out whichever candidate the user picked on the list/map page.
				MoveToTheStakeoutPage(m_ListMapSelect.SurveyCoordinate);
			}
			catch (Exception e2)
			{
				ExceptionMessage.Show(e2);
			}
		}

		private void MoveToTheStakeoutPage(SurveyCoordinate coord)
		{
			// The data center and station setup are captured only when the stakeout form is first
			// created. Later calls change only the target and TurnToCoord.
			if (m_StakeoutForm == null)
			{
				//計算結果画面から渡されてきた杭打ちデータを、
				//杭打ち計測画面が必要とする引数(CogoStakeoutData)に格納し、杭打ち計測画面へ渡す
				m_StakeoutData.DataCenter = m_Data.DataCenter;
				m_StakeoutData.StationSetup = m_Data.StationSetup;
				m_StakeoutForm = new CogoStakeoutMeasureForm(this, m_StakeoutData);
				this.Add(m_StakeoutForm);
			}

			// The new target is set on both the form and the shared stakeout data before the page
			// is shown.
			m_StakeoutForm.TurnToCoord = coord.Coordinate;
			m_StakeoutData.TargetCoordinate = coord;

			//「杭打計測画面」遷移
			this.MoveToThePage(m_StakeoutForm);
		}
		#endregion


		#region メニューからの終了処理
		/// <summary>
		/// ﾒﾆｭｰの終了ﾎﾞﾀﾝが押された
		/// </summary>
		protected override void OnMenuItemEndClick(object sender, EventArgs e)
		{
			// Asks the user first. Only on confirmation does it hide the layers and close every
			// form.
			try
			{
				//終了するか問う
				if (Cogo.AskEndModule())
				{
					//全てのﾌｫｰﾑを閉じて終了ページへ
					CloseAll(true);
				}
			}
			catch (Exception e2)
			{
				ExceptionMessage.Show(e2);
			}		

		}
		#endregion

		#region 画面切替処理
		/// <summary>
		/// アクティブにされたときの処理
		/// </summary>
		protected override void OnActivated()
		{
			// Activation first restores tabs and layer visibility, then zooms to any stored
			// viewport, then redraws deleted icons. For road offset it finally copies the
			// road-offset data into m_Data.
			try
			{
				//父親の処理を実行
				base.OnActivated();

				// タブボタンの初期化
				InitializeTabPage();

				// 画面表示を行う時は、横断表示
				roadCadControl.EnabledXSectionLayer_FromUserMenuItems();
				roadCadControl.EnabledCoordinateLayer_FromUserMenuItems();
				roadCadControl.VisibleCenterLine = true;

				// 画面領域が渡されていたら再表示の為、渡す
				if (this.ViewPort != null)
				{
					// A viewport stored by a caller is used to restore the previous map view.
					this.roadCadControl.ZoomWindow(ViewPort);
				}

				// 必要に応じてアイコンを再描画する
				ReDrawCrossPointIcons();

				if(m_Data.CogoType == CogoType.RoadOffset)
				{
					// After this copy, Record_Coordinate, stakeout and the station check, which
					// all read m_Data, also work for road offset.
					m_Data.CoordPT1 = m_DataRoadOffset.RoadOffsetCoord;
					m_Data.DataCenter = m_DataRoadOffset.DataCenter;
					m_Data.StationSetup = m_DataRoadOffset.StationSetup;
				}   
			}
			catch (Exception e2)
			{
				ExceptionMessage.Show(e2);
			}
		}
		#endregion

		#region Cad描画処理
		/// <summary>
		/// 計算結果に応じてCadを描画する
		/// </summary>
		/// <param name="cadDraw"></param>
		private void DrawCadData(CadDraw cadDraw)
		{
			// 線形レイヤ削除
			cadDraw.DeleteLayer(Cogo.LayerName);

			// 線形レイヤ作成、　ｽﾅｯﾌﾟする
			cadDraw.CreateLayer(Cogo.LayerName, true);

			// Deleting and recreating the layer means repeated draws do not pile up. A type with
			// no matching case leaves only an empty layer.
			switch (m_Data.CogoType)
			{
				case CogoType.CrossPoint_4Point:			// 四点交点
					DrawCadData_CrossPoint_4Point(cadDraw);

					break;
				case CogoType.CrossPoint_LineLine:			// 直線＝直線
					DrawCadData_CrossPoint_LineLine(cadDraw);

					break;
				case CogoType.CrossPoint_LineCircle:		// 直線＝円
					DrawCadData_CrossPoint_LineCircle(cadDraw);

					break;
				case CogoType.CrossPoint_CircleCircle:		// 円＝円
					DrawCadData_CrossPoint_CircleCircle(cadDraw);

					break;
				case CogoType.CrossPoint_Line_Perpendicurars:	//垂直交点
					DrawCadData_CrossPoint_Perpendicurars(cadDraw);

					break;
				case CogoType.Offset:						//オフセット計算
					DrawCadData_Offset(cadDraw);

					break;
				case CogoType.AngleDistance_Angle:			//Angle-Distance計算（ﾀｲﾌﾟ1&2から出力の計算）
					DrawCadData_AngleDistance_Angle(cadDraw);

					break;
				case CogoType.AngleDistance_Coord:			//Angle-Distance計算（ﾀｲﾌﾟ1&2から出力の計算）
					DrawCadData_AngleDistance_Coord(cadDraw);

					break;
				case CogoType.RoadOffset:			//線形オフセット計算
					DrawCadData_RoadOffset(cadDraw);

					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Draws both input lines running toward PT1, then the result. The view zooms to the four
		/// inputs and PT1, or to the full extent when there is no result.
		/// </summary>
		private void DrawCadData_CrossPoint_4Point(CadDraw cadDraw)
		{
			// 入力点P1,P2
			this.DrawIntersectLine(cadDraw, m_Data.CoordP1, m_Data.CoordP2, m_Data.CoordPT1);

			// 入力点P3,P4
			this.DrawIntersectLine(cadDraw, m_Data.CoordP3, m_Data.CoordP4, m_Data.CoordPT1);

			// 交点PT1
			this.DrawResultPoint(cadDraw, m_Data.CoordPT1);

			// エラー挿入
			if (m_Data.CoordPT1.IsEmpty())
			{
				// With no result there is nothing to frame, so the whole drawing is shown.
				this.roadCadControl.ZoomExtent();
			}
			else
			{
				List<SurveyCoordinate> list = new List<SurveyCoordinate>();
				list.Add(m_Data.CoordP1);
				list.Add(m_Data.CoordP2);
				list.Add(m_Data.CoordP3);
				list.Add(m_Data.CoordP4);
				list.Add(m_Data.CoordPT1);
				cadDraw.ZoomWindow(list);
			}
		}

		/// <summary>
		/// Each line is given either by two points (CogoWay.Coordinate) or by a point and azimuth
		/// with an optional offset. Every drawn start point is collected for the zoom.
		/// </summary>
		private void DrawCadData_CrossPoint_LineLine(CadDraw cadDraw)
		{
			List<SurveyCoordinate> list = new List<SurveyCoordinate>();
			if (m_Data.CogoWay1 == CogoWay.Coordinate)
			{
				// ２点
				this.DrawIntersectLine(cadDraw, m_Data.CoordP1, m_Data.CoordP2, m_Data.CoordPT1);
				list.Add(m_Data.CoordP1);
				list.Add(m_Data.CoordP2);
			}
			else
			{
				// 点＋オフセット方位角度＋交差角度
				if (!m_Data.Line1OffsetAngle.HasValue && !m_Data.Line1OffsetDist.HasValue)
				{
					// 単にベクトルを描画する
					DrawLine(cadDraw, m_Data.CoordP1, m_Data.AngleP2, m_Data.CoordP3, m_Data.CoordPT1);

					list.Add(m_Data.CoordP1);
				}
				else
				{
					// オフセット点計算
					Coordinate cood2 = m_Data.CoordP1.Coordinate.OffsetToLine(
										m_Data.AngleP2,
										m_Data.Line1OffsetAngle,
										m_Data.Line1OffsetDist);
					// OffsetToLine shifts P1 by the offset angle and distance. The shifted line
					// then runs along AngleP2 plus Line1OffsetAngle.
					SurveyCoordinate offsetCoord2 = new SurveyCoordinate(cood2);
					DrawLine(cadDraw, offsetCoord2, m_Data.AngleP2 + m_Data.Line1OffsetAngle, m_Data.CoordP3, m_Data.CoordPT1);
					list.Add(offsetCoord2);
				}
			}
			
			// The second line follows the same rules using P3, P4, AngleP4 and the Line2 offsets.
			if (this.m_Data.CogoWay2 == CogoWay.Coordinate)
			{
				// ２点
				this.DrawIntersectLine(cadDraw, m_Data.CoordP3, m_Data.CoordP4, m_Data.CoordPT1);
				list.Add(m_Data.CoordP3);
				list.Add(m_Data.CoordP4);
			}
			else
			{
				// 点＋オフセット方位角度＋交差角度
				if (!m_Data.Line2OffsetAngle.HasValue && !m_Data.Line2OffsetDist.HasValue)
				{
					// 単にベクトルを描画する
					DrawLine(cadDraw, m_Data.CoordP3, m_Data.AngleP4, m_Data.CoordP1, m_Data.CoordP2);
					list.Add(m_Data.CoordP3);
				}
				else
				{
					// オフセット点計算
					Coordinate cood4 = m_Data.CoordP3.Coordinate.OffsetToLine(
						m_Data.AngleP4,
						m_Data.Line2OffsetAngle,
						m_Data.Line2OffsetDist);

					// オフセットのラインを描画
					SurveyCoordinate offsetCoord4 = new SurveyCoordinate(cood4);
					// Until the intersection is computed, the line is bounded by the first line's
					// points, as when there is no offset.
					DrawLine(cadDraw, offsetCoord4, m_Data.AngleP4 + m_Data.Line2OffsetAngle, m_Data.CoordP1, m_Data.CoordP2);

					list.Add(offsetCoord4);
				}

				// For an azimuth-defined second line, P1 is also added, so the zoom still frames
				// the first line's start.
				list.Add(m_Data.CoordP1);
			}

			// 交点PT1
			this.DrawResultPoint(cadDraw, m_Data.CoordPT1);
			
			// エラー挿入
			if (m_Data.CoordPT1.IsEmpty())
			{
				this.roadCadControl.ZoomExtent();
			}
			else
			{
				list.Add(m_Data.CoordPT1);
				cadDraw.ZoomWindow(list);
			}
		}

		/// <summary>
		/// The line is drawn toward both intersections so it covers both points. The azimuth form
		/// is bounded by the circle instead of by points.
		/// </summary>
		private void DrawCadData_CrossPoint_LineCircle(CadDraw cadDraw)
		{
			// 直線
			List<SurveyCoordinate> list = new List<SurveyCoordinate>();
			if (m_Data.CogoWay1 == CogoWay.Coordinate)
			{
				// ２点　スナップ機能を付けた
				this.DrawIntersectLine(cadDraw, m_Data.CoordP1, m_Data.CoordP2, m_Data.CoordPT1);
				this.DrawIntersectLine(cadDraw, m_Data.CoordP1, m_Data.CoordP2, m_Data.CoordPT2);
				list.Add(m_Data.CoordP1);
				list.Add(m_Data.CoordP2);
			}
			else
			{
				// 点＋オフセット方位角度＋交差角度
				if (!m_Data.Line1OffsetAngle.HasValue && !m_Data.Line1OffsetDist.HasValue)
				{
					// 単にベクトルを描画する
					DrawLine(cadDraw, m_Data.CoordP1, m_Data.AngleP2, m_Data.CoordC1, m_Data.Radius1);
					list.Add(m_Data.CoordP1);
				}
				else
				{
					// オフセット点計算
					Coordinate cood2 = m_Data.CoordP1.Coordinate.OffsetToLine(
						m_Data.AngleP2,
						m_Data.Line1OffsetAngle,
						m_Data.Line1OffsetDist);

					// オフセットのラインを描画
					SurveyCoordinate offsetCoord2 = new SurveyCoordinate(cood2);
					DrawLine(cadDraw, offsetCoord2, m_Data.AngleP2 + m_Data.Line1OffsetAngle, m_Data.CoordC1, m_Data.Radius1);

					list.Add(offsetCoord2);
				}
			}

			// 円
			this.DrawCircle(cadDraw, m_Data.CoordC1, m_Data.Radius1);

			// 交点
			m_ListCadIconEntities.Clear();

			// 最初のIcon
			CadIconEntity entity;
			// The entities are kept so the icons can be found again after MovetoTheListMapPage
			// deletes them.
			entity = this.DrawResultPoint2(cadDraw, m_Data.CoordPT1, 1);
			m_ListCadIconEntities.Add(entity);

			// 二つ目のIcon
			entity = this.DrawResultPoint2(cadDraw, m_Data.CoordPT2, 2);
			m_ListCadIconEntities.Add(entity);
		
			// エラー挿入
			if (m_Data.CoordPT1.IsEmpty())
			{
				this.roadCadControl.ZoomExtent();
			}
			else
			{
				list.Add(m_Data.CoordPT1);
				// Adds the circle's four extreme points, so the whole circle fits in the zoomed
				// window, not just the intersection.
				list.AddRange(GetCirclePoints(m_Data.CoordC1, m_Data.Radius1));
				cadDraw.ZoomWindow(list);
			}
		}

		private void DrawCadData_CrossPoint_CircleCircle(CadDraw cadDraw)
		{
			List<SurveyCoordinate> list = new List<SurveyCoordinate>();

			// 円
			this.DrawCircle(cadDraw, m_Data.CoordC1, m_Data.Radius1);
			this.DrawCircle(cadDraw, m_Data.CoordC2, m_Data.Radius2);

			// 交点
			m_ListCadIconEntities.Clear();

			// 最初のIcon
			CadIconEntity entity;
			entity = this.DrawResultPoint2(cadDraw, m_Data.CoordPT1, 1);
			m_ListCadIconEntities.Add(entity);

			// 二つ目のIcon
			entity = this.DrawResultPoint2(cadDraw, m_Data.CoordPT2, 2);
			m_ListCadIconEntities.Add(entity);

			// エラー挿入
			if (m_Data.CoordPT1.IsEmpty())
			{
				this.roadCadControl.ZoomExtent();
			}
			else
			{
				list.Add(m_Data.CoordPT1);
				list.AddRange(GetCirclePoints(m_Data.CoordC1, m_Data.Radius1));
				list.AddRange(GetCirclePoints(m_Data.CoordC2, m_Data.Radius2));

				cadDraw.ZoomWindow(list);
			}
		}
		/// <summary>
		/// Returns the north, south, east and west points of the circle, with Z set to 0. Example:
		/// center N=100, E=50, radius 10 gives (110,50), (90,50), (100,60) and (100,40).
		/// </summary>
		private List<SurveyCoordinate> GetCirclePoints(SurveyCoordinate coord, Distance radius)
		{
			List<SurveyCoordinate> retlist = new List<SurveyCoordinate>();

			SurveyCoordinate newPT = new SurveyCoordinate();
			newPT.Coordinate = new Coordinate(coord.Coordinate.N + radius, coord.Coordinate.E, 0);
			retlist.Add(newPT);

			newPT = new SurveyCoordinate();
			newPT.Coordinate = new Coordinate(coord.Coordinate.N - radius, coord.Coordinate.E, 0);
			retlist.Add(newPT);

			newPT = new SurveyCoordinate();
			newPT.Coordinate = new Coordinate(coord.Coordinate.N, coord.Coordinate.E + radius, 0);
			retlist.Add(newPT);

			newPT = new SurveyCoordinate();
			newPT.Coordinate = new Coordinate(coord.Coordinate.N, coord.Coordinate.E - radius, 0);
			retlist.Add(newPT);

			return retlist;
		}

		/// <summary>
		/// Draws the reference line, then a segment from point P3 to the foot PT1. The view zooms
		/// to the line points, P3 and PT1.
		/// </summary>
		private void DrawCadData_CrossPoint_Perpendicurars(CadDraw cadDraw)
		{
			List<SurveyCoordinate> list = new List<SurveyCoordinate>();

			// 直線
			if (m_Data.CogoWay1 == CogoWay.Coordinate)
			{
				// ２点　スナップ機能を付けた
				this.DrawIntersectLine(cadDraw, m_Data.CoordP1, m_Data.CoordP2, m_Data.CoordPT1);
				list.Add(m_Data.CoordP1);
				list.Add(m_Data.CoordP2);
			}
			else
			{
				// 点＋オフセット方位角度＋交差角度
				if (!m_Data.Line1OffsetAngle.HasValue && !m_Data.Line1OffsetDist.HasValue)
				{
					// 単にベクトルを描画する
					DrawLine(cadDraw, m_Data.CoordP1, m_Data.AngleP2, m_Data.CoordP3, m_Data.CoordPT1);
					list.Add(m_Data.CoordP1);
				}
				else
				{
					// オフセット点計算
					Coordinate cood1 = m_Data.CoordP1.Coordinate.OffsetToLine(
						m_Data.AngleP2,
						m_Data.Line1OffsetAngle,
						m_Data.Line1OffsetDist);

					// オフセットのラインを描画
					SurveyCoordinate offsetCoord1 = new SurveyCoordinate(cood1);
					DrawLine(cadDraw, offsetCoord1, m_Data.AngleP2 + m_Data.Line1OffsetAngle, m_Data.CoordP3, m_Data.CoordPT1);

					list.Add(offsetCoord1);
				}
			}

			// 点と交点を結ぶ線を描画する
			DrawLine(cadDraw, m_Data.CoordP3, m_Data.CoordPT1);
			// P3 is the point the perpendicular is dropped from, so it is included in the zoom.
			list.Add(m_Data.CoordP3);

			// 交点
			this.DrawResultPoint(cadDraw, m_Data.CoordPT1);

			// エラー挿入
			if (m_Data.CoordPT1.IsEmpty())
			{
				this.roadCadControl.ZoomExtent();
			}
			else
			{
				list.Add(m_Data.CoordPT1);
				cadDraw.ZoomWindow(list);
			}
		}

		/// <summary>
		/// In the Offset drawing, CoordPT2 is the point on the reference line and CoordPT1 is the
		/// offset result. The segment between them shows the offset distance.
		/// </summary>
		private void DrawCadData_Offset(CadDraw cadDraw)
		{
			// オフセット計算
			List<SurveyCoordinate> list = new List<SurveyCoordinate>();
			if (m_Data.CogoWay1 == CogoWay.Coordinate)
			{
				// ２点
				this.DrawIntersectLine(cadDraw, m_Data.CoordP1, m_Data.CoordP2, m_Data.CoordPT2);
				list.Add(m_Data.CoordP1);
				list.Add(m_Data.CoordP2);
			}
			else
			{
				// 点＋オフセット方位角度＋交差角度
				CogoDrawLine.DrawIntersectLine(m_Data.CoordP1, m_Data.CoordPT2, m_Data.CoordPT2, cadDraw);
				cadDraw.DrawIcon(IconType.CadRedPoint, m_Data.CoordP1);
				list.Add(m_Data.CoordP1);
			}

			// オフセット距離の線を描画する
			DrawLine(cadDraw, m_Data.CoordPT1, m_Data.CoordPT2, false, false);
			list.Add(m_Data.CoordPT1);

			// 交点
			DrawResultPoint(cadDraw, m_Data.CoordPT1);

			if (m_Data.CoordPT1.IsEmpty())
			{
				this.roadCadControl.ZoomExtent();
			}
			else
			{
				list.Add(m_Data.CoordPT1);
				cadDraw.ZoomWindow(list);
			}
		}

		/// <summary>
		/// The HA mode draws P1 to the result. The dHA mode also draws the reference direction P1
		/// to P2.
		/// </summary>
		private void DrawCadData_AngleDistance_Coord(CadDraw cadDraw)
		{
			// Angle-Distance計算（ﾀｲﾌﾟ1&2から出力の計算） - 座標
			List<SurveyCoordinate> list = new List<SurveyCoordinate>();

			if (m_Data.AngleWay == AngleWay.HA)
			{
				// ha方向
				DrawLine(cadDraw, m_Data.CoordP1, m_Data.CoordPT1);
				DrawResultPoint(cadDraw, m_Data.CoordPT1);

				list.Add(m_Data.CoordP1);
			}
			else
			{
				// dha方向
				DrawLine(cadDraw, m_Data.CoordP1, m_Data.CoordP2);
				DrawLine(cadDraw, m_Data.CoordP1, m_Data.CoordPT1);
				DrawResultPoint(cadDraw, m_Data.CoordPT1);

				list.Add(m_Data.CoordP1);
				list.Add(m_Data.CoordP2);
			}
			// エラー挿入
			if (m_Data.CoordPT1.IsEmpty())
			{
				this.roadCadControl.ZoomExtent();
			}
			else
			{
				list.Add(m_Data.CoordPT1);
				cadDraw.ZoomWindow(list);
			}
		}

		/// <summary>
		/// The results are angles and distances, not a point, so no result icon is drawn. The zoom
		/// is unconditional, covering only input points.
		/// </summary>
		private void DrawCadData_AngleDistance_Angle(CadDraw cadDraw)
		{
			// Angle-Distance計算（ﾀｲﾌﾟ1&2から出力の計算）
			List<SurveyCoordinate> list = new List<SurveyCoordinate>();

			if (m_Data.AngleWay == AngleWay.HA)
			{
				// ha方向
				DrawLine(cadDraw, m_Data.CoordP1, m_Data.CoordP2);

				list.Add(m_Data.CoordP1);
				list.Add(m_Data.CoordP2);
			}
			else
			{
				// dha方向
				DrawLine(cadDraw, m_Data.CoordP1, m_Data.CoordP2);
				DrawLine(cadDraw, m_Data.CoordP1, m_Data.CoordP3);

				list.Add(m_Data.CoordP1);
				list.Add(m_Data.CoordP2);
				list.Add(m_Data.CoordP3);
			}
			cadDraw.ZoomWindow(list);
		}

		/// <summary>
		/// 地図を再描画して、アイコンを再表示する
		/// </summary>
		private void ReDrawCrossPointIcons()
		{
			// Each icon is redrawn as a CadPoint at its old location. The list then holds the new
			// entities, so a later DeleteIcon removes the current icons.
			if (m_ReDraw)
			{
				// 交点アイコンを再描画する
				List<CadIconEntity> list = new List<CadIconEntity>();
				foreach (CadIconEntity entity in m_ListCadIconEntities)
				{
					list.Add(m_CadDraw.DrawIcon(IconType.CadPoint, entity.Location));
				}
				m_ReDraw = false;

				// リスト再生成
				m_ListCadIconEntities.Clear();
				m_ListCadIconEntities.AddRange(list);
			}
		}

		/// <summary>
		/// Draws the start and end points with arc icons, then a line from the alignment center
		/// position to the offset point. The view zooms to the center and the offset point.
		/// </summary>
		private void DrawCadData_RoadOffset(CadDraw cadDraw)
		{
			List<SurveyCoordinate> list = new List<SurveyCoordinate>();

			// 始点と終点を描画する
			cadDraw.DrawIcon(IconType.CadArc, m_DataRoadOffset.CoordBP.Coordinate);
			cadDraw.DrawIcon(IconType.CadArc, m_DataRoadOffset.CoordEP.Coordinate);

			// 中心位置
			SurveyCoordinate centerCoord;
			Coordinate cood1 = m_DataRoadOffset.CenterPosition.CenterCoord;
			// Builds a SurveyCoordinate from the center's N, E and Z so it can go into the zoom
			// list and the line drawing.
			centerCoord = new SurveyCoordinate(cood1.N, cood1.E, m_DataRoadOffset.CenterPosition.CenterCoord.Z);
			list.Add(centerCoord);

			// オフセット座標
			// 中心とオフセット座標を結ぶ線を描画する
			SurveyCoordinate offsetCoord = new SurveyCoordinate(m_DataRoadOffset.RoadOffsetCoord);
			// The name is cleared on the new SurveyCoordinate built just above, not on
			// m_DataRoadOffset.RoadOffsetCoord.
			this.ClearPointName(offsetCoord);
			DrawLine(cadDraw, centerCoord, offsetCoord, false, false);

			// 中心座標
			DrawCenterPoint(cadDraw, centerCoord);

			// オフセット座標
			DrawResultPoint(cadDraw, offsetCoord);

			// Emptiness is judged on the stored road-offset point, not on the drawn copy.
			if (m_DataRoadOffset.RoadOffsetCoord.IsEmpty())
			{
				this.roadCadControl.ZoomExtent();
			}
			else
			{
				list.Add(offsetCoord);
				cadDraw.ZoomWindow(list);
			}
		}
		#endregion

		#region 描画ﾒｲﾝ処理
		/// <summary>
		/// 線を描画
		/// </summary>
		/// <param name="start"></param>
		/// <param name="end"></param>
		private void DrawLine(CadDraw cadDraw, SurveyCoordinate start ,SurveyCoordinate end)
		{
			// Default form of DrawLine: red icons are drawn on both ends.
			this.DrawLine(cadDraw, start ,end, true, true);
		}

		/// <summary>
		/// 線を描画
		/// </summary>
		/// <param name="start"></param>
		/// <param name="end"></param>
		/// <param name="DrawStartIcon"></param>
		/// <param name="DrawEndIcon"></param>
		private void DrawLine(CadDraw cadDraw ,SurveyCoordinate start, SurveyCoordinate end, bool DrawStartIcon, bool DrawEndIcon)
		{
			// 始点、終点
			cadDraw.DrawPoint(start);
			// Both ends are drawn as points, and the line is drawn between them. The flags only
			// control the extra red icons.
			cadDraw.DrawPoint(end);

			// 線
			cadDraw.DrawLine(start, end);

			if(DrawStartIcon)
			{
				cadDraw.DrawIcon(IconType.CadRedPoint, start);
			}

			if (DrawEndIcon)
			{
				cadDraw.DrawIcon(IconType.CadRedPoint, end);
			}
		}

		/// <summary>
		/// 交点を描画
		/// </summary>
		/// <param name="cadDraw"></param>
		/// <param name="point"></param>
		private void DrawResultPoint(CadDraw cadDraw, SurveyCoordinate point)
		{
			// A result without a 2D position draws nothing. This lets callers pass an empty PT1
			// unchecked.
			if (point.IsExist2D())
			{
				// アイコンと名前付与
				cadDraw.DrawPoint(Properties.Resources.Point_Calc, point);
				cadDraw.DrawIcon(IconType.CadPoint, point);
			}
		}

		/// <summary>
		/// 交点を描画
		/// </summary>
		/// <param name="cadDraw"></param>
		/// <param name="point"></param>
		/// <param name="no"></param>
		/// <returns></returns>
		private CadIconEntity DrawResultPoint2(CadDraw cadDraw, SurveyCoordinate point, int no)
		{
			// Labels the point as Point_Calc followed by no, for example Point_Calc+"2", matching
			// the names GetCalcCoord gives. Returns the drawn icon entity, or null when the point
			// has no 2D position.
			if (point.IsExist2D())
			{
				// アイコンと名前付与
				string name = Properties.Resources.Point_Calc + no.ToString();
				cadDraw.DrawPoint(name, point);
				return cadDraw.DrawIcon(IconType.CadPoint, point);
			}
			return null;
		}

		/// <summary>
		/// 交点と２点の関係を図る為の線を描画
		/// </summary>
		/// <param name="cadDraw"></param>
		/// <param name="p1"></param>
		/// <param name="p2"></param>
		/// <param name="pInt"></param>
		private void DrawIntersectLine(CadDraw cadDraw, SurveyCoordinate p1, SurveyCoordinate p2, SurveyCoordinate pInt)
		{
			// 交点とｱｲｺﾝを描画
			CogoDrawLine.DrawIntersectLine(p1, p2, pInt, cadDraw);
			// Red icons mark the two input points. CogoDrawLine draws the line itself.
			cadDraw.DrawIcon(IconType.CadRedPoint, p1);
			cadDraw.DrawIcon(IconType.CadRedPoint, p2);
		}

		/// <summary>
		/// 円を描画
		/// </summary>
		/// <param name="cadDraw"></param>
		/// <param name="center"></param>
		/// <param name="radius"></param>
		private void DrawCircle(CadDraw cadDraw, SurveyCoordinate center, Distance radius)
		{
			// Nothing is drawn when the center has no 2D position or the radius is negative. A
			// radius of 0 is still drawn.
			if (!center.IsExist2D()) return;
			if (radius < 0) return;

			cadDraw.DrawCircle(center, radius);

			cadDraw.DrawPoint(center);
			cadDraw.DrawIcon(IconType.CadRedPoint, center);
		}

		/// <summary>
		/// ベクトルを表す線を、点＝直線交点のピンク線と、点＝円交点の赤線との間に描画する
		/// </summary>
		/// <param name="cadDraw"></param>
		/// <param name="start"></param>
		/// <param name="angle"></param>
		private void DrawLine(CadDraw cadDraw, SurveyCoordinate start, Angle angle, SurveyCoordinate pt3, SurveyCoordinate pt4)
		{
			// Before a result exists, pt3 and pt4 are each passed to GetIntersectPT with the
			// azimuth line, and the segment between the two results is drawn. Once PT1 exists, the
			// line runs from start to PT1 instead.
			if (!m_Data.CoordPT1.IsExist2D())
			{
				//スナップの為の描画評する処理を終わる。（座標アイコンの位置が正しくなくてもかまわない）

				//始点と方位角をﾍﾞｸﾄﾙ化
				Line2D angLine = new Line2D(start.Coordinate, angle);

				//始点と方位角に左右の2点を作成する
				Coordinate geo3 = new Coordinate();
				// The result lands in geo3 through the ref argument.
				BasicCalc2D.GetIntersectPT(angLine, pt3.Coordinate, ref geo3);

				Coordinate geo4 = new Coordinate();
				BasicCalc2D.GetIntersectPT(angLine, pt4.Coordinate, ref geo4);

				//開始位置にｱｲｺﾝを移動する
				cadDraw.DrawPoint(string.Empty, geo3);
				cadDraw.DrawIcon(IconType.CadRedPoint, geo3);

				//開始位置にｱｲｺﾝを移動する
				cadDraw.DrawPoint(string.Empty, geo4);
				cadDraw.DrawIcon(IconType.CadRedPoint, geo4);

				//間を線を描画
				cadDraw.DrawLine(geo3, geo4);
			}
			else
			{
				// 座標データの始点と終点を描く
				cadDraw.DrawPoint(start);
				cadDraw.DrawLine(start, m_Data.CoordPT1);
				cadDraw.DrawIcon(IconType.CadRedPoint, start);
			}
		}

		/// <summary>
		/// ベクトルを表す線を、点＝直線交点のピンク線と、点＝円交点の赤線との間に描画する
		/// </summary>
		/// <param name="cadDraw"></param>
		/// <param name="start"></param>
		/// <param name="angle"></param>
		private void DrawLine(CadDraw cadDraw, SurveyCoordinate start, Angle angle, 
								SurveyCoordinate center, Distance radius)
		{
			// Before a result exists, a line through the circle center with the same azimuth is
			// cut by the circle. Its two hits are then each passed to GetIntersectPT with the
			// start line, and the segment between them is drawn. Once PT1 exists, the line runs
			// from start to PT1.
			if (!m_Data.CoordPT1.IsExist2D())
			{
				//スナップの為の描画評する処理を終わる。（座標アイコンの位置が正しくなくてもかまわない）

				// 始点と方位角をﾍﾞｸﾄﾙ化
				Line2D angLine = new Line2D(start.Coordinate, angle);

				// 中心座標と方位角をﾍﾞｸﾄﾙ化する
				Line2D centerLine = new Line2D(center.Coordinate, angle);

				// 円を作成する
				Circle2D circle = new Circle2D(center.Coordinate, radius);

				// 中心から方位角へ伸ばしたﾍﾞｸﾄﾙと円との交点を2点算出する
				Coordinate[] circlePt = new Coordinate[2];
				// circlePt receives the two line-circle intersections. Both indexes are read
				// below.
				BasicCalc2D.GetIntersectLC(centerLine, circle, ref circlePt);

				// 算出した2点から、始点の平行延長線と交わる位置を2点算出する
				Coordinate geo3 = new Coordinate();
				Coordinate geo4 = new Coordinate();
				BasicCalc2D.GetIntersectPT(angLine, circlePt[0], ref geo3);
				BasicCalc2D.GetIntersectPT(angLine, circlePt[1], ref geo4);

				// 開始位置にｱｲｺﾝを移動する
				cadDraw.DrawPoint(string.Empty, geo3);
				cadDraw.DrawIcon(IconType.CadRedPoint, geo3);

				// 開始位置にｱｲｺﾝを移動する
				cadDraw.DrawPoint(string.Empty, geo4);
				cadDraw.DrawIcon(IconType.CadRedPoint, geo4);

				// 間を線を描画
				cadDraw.DrawLine(geo3, geo4);
			}
			else
			{
				// 座標データの始点と終点を描く
				cadDraw.DrawPoint(start);
				cadDraw.DrawLine(start, m_Data.CoordPT1);
				cadDraw.DrawIcon(IconType.CadRedPoint, start);
			}
		}

		/// <summary>
		/// 中心位置を描画
		/// </summary>
		/// <param name="cadDraw"></param>
		/// <param name="point"></param>
		private void DrawCenterPoint(CadDraw cadDraw, SurveyCoordinate point)
		{
			// Marks the alignment center with a cross icon, and only when it has a 2D position.
			if (point.IsExist2D())
			{
				// アイコン付与
				cadDraw.DrawIcon(IconType.CadCrossPoint, point);
			}
		}
		#endregion

		#region 座標計算結果リストの描画

		/// <summary>
		/// 各ページロード時の処理
		/// リストビューに表示する器を作成する
		/// </summary>
		protected override void OnPageLoad()
		{
			// Refreshes the title, buttons, help key and list first, then drops any stored
			// viewport before drawing, so this load is not zoomed to an old view.
			try
			{
				// 父親のﾒｿｯﾄﾞを実行
				base.OnPageLoad();

				// ﾌｫｰﾑのﾀｲﾄﾙを更新する
				UpdateFormTitile();

				//ﾎﾞﾀﾝのEnabledを更新する
				ButtonEnabled();

				//ﾍﾙﾌﾟを更新する
				SetHelpContents();

				//ﾘｽﾄを更新する
				AddList();

				//地図再描画をする場合は、viewport情報を消す
				if (ViewPort != null)
				{
					//次回からviewportを使用しないようにする
					ViewPort = null;
				}

				// Cadを描画
				DrawCadData(m_CadDraw);

				// After the drawing's own zoom, the map is set to the default window used by
				// MapSelectForm.
				MapSelectForm.ZoomDefaultWindow(this.roadCadControl);
			}
			catch (Exception e2)
			{
				ExceptionMessage.Show(e2);
			}		
		}
		
		/// <summary>
		///　ﾌｫｰﾑのﾀｲﾄﾙを変更する
		/// </summary>
		private void UpdateFormTitile()
		{
			//見出し名を更新
			switch(m_Data.CogoType)
			{
				// All four intersection types share one title. The perpendicular and road-offset
				// types fall to the default title.
				case CogoType.CrossPoint_4Point:			// 四点交点
				case CogoType.CrossPoint_LineLine:			// 直線＝直線
				case CogoType.CrossPoint_LineCircle:		// 直線＝円
				case CogoType.CrossPoint_CircleCircle:		// 円＝円
					this.Text = Properties.Resources.TitleIntersectionResult; //"交会計算結果";
					break;
				case CogoType.AngleDistance_Angle:			// Angle-Distance計算（ﾀｲﾌﾟ1&2から出力の計算）
				case CogoType.AngleDistance_Coord:			// Angle-Distance計算（ﾀｲﾌﾟ1&2から出力の計算）
					this.Text = Properties.Resources.TitleRawCoordExchangeResult; //"Raw座標交換計算結果";
					break;
				case CogoType.Offset:						// オフセット計算
					this.Text = Properties.Resources.TitleOffsetPointResult; //"Offset点交会計算結果";
					break;
				default:
					this.Text = Properties.Resources.TitleCalcResult; //"計算結果";
					break;

			}
		}

		/// <summary>
		///　ﾎﾞﾀﾝのEnabledを更新する
		/// </summary>
		private void ButtonEnabled()
		{
			//記録ﾎﾞﾀﾝ
			if (m_Data.CogoType == CogoType.AngleDistance_Angle)
			{
				//Angle-Distance計算
				switch(m_Data.AngleWay)
				{
					// Recording is enabled only when the chosen mode produced its main value: rHa
					// for HA, dHa for dHA.
					case AngleWay.HA:	//ha方向
						this.button_Record.Enabled = m_Data.AngleDistResult_Ha.rHa.HasValue;
						break;
					case AngleWay.dHA:	//dha方向
						this.button_Record.Enabled = m_Data.AngleDistResult_dHa.dHa.HasValue;
						break;
				}

				// 「杭打ち」ﾎﾞﾀﾝ は使用しない
				button_Stakeout.Visible = false;
			}
			else if (m_Data.CogoType == CogoType.RoadOffset)
			{
				// Road offset is judged on its own result point, because m_Data may not be filled
				// yet.
				this.button_Record.Enabled = m_DataRoadOffset.RoadOffsetCoord.IsExist2D();
			}
			else
			{
				//それ以外
				this.button_Record.Enabled = m_Data.CoordPT1.IsExist2D();
			}

			//杭打ちﾎﾞﾀﾝ
			this.button_Stakeout.Enabled = this.button_Record.Enabled;
		}

		/// <summary>
		/// ﾍﾙﾌﾟのﾌｧｲﾙ名を写像する
		/// </summary>
		private void SetHelpContents()
		{
			//ﾍﾙﾌﾟ名
			string helpMapFile = string.Empty;

			//ﾍﾙﾌﾟ名を更新
			switch(m_Data.CogoType)
			{
				// The help key defaults to the intersection page for every type not listed.
				case CogoType.AngleDistance_Angle:			// Angle-Distance計算（ﾀｲﾌﾟ1&2から出力の計算）
				case CogoType.AngleDistance_Coord:			// Angle-Distance計算（ﾀｲﾌﾟ1&2から出力の計算）
					helpMapFile = "cogo_exchg_result";
					break;
				case CogoType.Offset:						// オフセット計算
					helpMapFile = "cogo_ofs_result";
					break;
				case CogoType.RoadOffset:					// 線形オフセット計算
					helpMapFile = "cogo_roadofs_result";
					break;
				default:
					helpMapFile = "cogo_int_result";
					break;
			}

			base.HelpContents = helpMapFile;

		}

		/// <summary>
		/// リストの更新処理
		/// </summary>
		private void AddList()
		{
			//リストを初期化
			this.listView.Items.Clear();

			//タイプ別に分ける
			switch(m_Data.CogoType)
			{
				// The second intersection is listed after a blank row, only if it exists and
				// differs from PT1 in 2D. A tangent case that gives two equal points lists one
				// point.
				case CogoType.CrossPoint_LineCircle:		// 直線＝円
				case CogoType.CrossPoint_CircleCircle:		// 円＝円
					this.AddListVertical3D(m_Data.CoordPT1);

					if (m_Data.CoordPT2.IsExist2D() && !RoundCalc.Equals2D(m_Data.CoordPT1.Coordinate, m_Data.CoordPT2.Coordinate))
					{
						// 2本、座標もあり、同一ではない場合、空行を挿入して座標２を表示する
						this.listView.AddList(string.Empty, string.Empty);
						this.AddListVertical3D(m_Data.CoordPT2);
					}
					break;
				case CogoType.AngleDistance_Angle:			// Angle-Distance計算（ﾀｲﾌﾟ1&2から出力の計算）
					this.AddToList_AngleDistance_Angle();
					break;
				case CogoType.RoadOffset:
					this.AddListVertical3D(m_DataRoadOffset.RoadOffsetCoord);
					break;
				default:
					this.AddListVertical3D(m_Data.CoordPT1);
					break;
			}
		}

		/// <summary>
		/// 座標を垂直型で3Ｄでリスト値に追加する
		/// zが未定値の場合は垂直型２Ｄの処理を返す
		/// </summary>
		/// <param name="coord"></param>
		private void AddListVertical3D(SurveyCoordinate coord)
		{
			// A coordinate whose Z equals Distance.DataEmpty is listed in 2D form; otherwise it is
			// listed with elevation.
			if (coord.Coordinate.Z != Distance.DataEmpty)
			{
				// ３Ｄでリスト値に追加
				this.listView.AddListVertical3D(coord);
			}
			else
			{
				// ２Ｄでリスト値に追加
				this.listView.AddListVertical2D(coord);
			}
		}

		/// <summary>
		///　Angle-Distance計算（ﾀｲﾌﾟ1&2から出力の計算）のリスト処理
		/// </summary>
		private void AddToList_AngleDistance_Angle()
		{
			//リストを初期化
			this.listView.Items.Clear();

			//ha方向とdha方向とで計算方法分かれる
			switch(m_Data.AngleWay)
			{
				// HA lists the angle, horizontal distance, height difference, grade ratio, grade
				// and slope distance, with the grade values formatted by AppResources.
				case AngleWay.HA:	//ha方向
					this.listView.AddList(Properties.Resources.AngleHa, m_Data.AngleDistResult_Ha.rHa);

					// 水平距離
					this.listView.AddList(Properties.Resources.HdFromP1ToP2, m_Data.AngleDistResult_Ha.rHd);

					// 高低差
					this.listView.AddList(Properties.Resources.VdFromP1ToP21, m_Data.AngleDistResult_Ha.rVd);

					// 勾配比
					this.listView.AddList(Properties.Resources.XSectionSlopeRatio, AppResources.ToString_rGd(m_Data.AngleDistResult_Ha.rGd));

					// 勾配
					this.listView.AddList(Properties.Resources.XSectionSlope, AppResources.ToString_rVp(m_Data.AngleDistResult_Ha.rVp));

					// 斜距離
					this.listView.AddList(Properties.Resources.SdFromP1ToP21, m_Data.AngleDistResult_Ha.rSd);
					break;
				case AngleWay.dHA:	//dha方向
					// dHA lists the angle and the horizontal distances from P1 to P2 and from P1
					// to P3.
					this.listView.AddList(Properties.Resources.AngledHa, m_Data.AngleDistResult_dHa.dHa);	//水平角

					// 2点間距離1
					this.listView.AddList(Properties.Resources.HdFromP1ToP2, m_Data.AngleDistResult_dHa.HdP1ToP2);

					// 2点間距離2
					this.listView.AddList(Properties.Resources.HdFromP1ToP3, m_Data.AngleDistResult_dHa.HdP1ToP3);
					break;
			}
		}
		#endregion

		#region 画面の切り替え表示処理
		/// <summary>
		/// CogoResultsFormを更新する。レイヤを非表示にしてCloseを呼ぶ
		/// </summary>
		public void Close()
		{
			// レイヤを非表示にする
			UnVisibleLayer();

			// 共通処理
			base.Close();
		}

		/// <summary>
		/// レイヤを非表示にして、Cadを削除する
		/// </summary>
		private void UnVisibleLayer()
		{
			// レイヤを非表示にする
			this.roadCadControl.VisibleRoadLayer = false;
			// Hides the road and coordinate layers. The calculation and map layers are deleted,
			// not just hidden.
			this.roadCadControl.VisibleCoorinateLayer = false;

			// m_CadDraw is null if a constructor failed before creating it. In that case nothing
			// is deleted.
			if (m_CadDraw != null)
			{
				// Cadを削除
				m_CadDraw.DeleteLayer(Cogo.LayerName);

				// 地図を削除する
				m_MapCadDraw.DeleteLayer(m_CadDraw);
			}

			// viewportに何か入っていたら削除しておく
			if (this.ViewPort != null)
			{
				// Clearing the viewport stops the next activation from zooming to a view stored
				// earlier.
				this.ViewPort = null;
			}
		}

		/// <summary>
		/// CogoResultsFormを更新する。レイヤを非表示にしてCloseOKを呼ぶ
		/// </summary>
		public void CloseOK()
		{
			// レイヤを非表示にする
			UnVisibleLayer();

			// 共通処理
			base.CloseOK();
		}

		/// <summary>
		/// CogoResultsFormを更新する。レイヤを非表示にしてCloseAllを呼ぶ
		/// </summary>
		/// <param name="mode"></param>
		public void CloseAll(bool mode)
		{
			// レイヤを非表示にする
			UnVisibleLayer();

			// 共通処理
			base.CloseAll(mode);
		}

		/// <summary>
		/// CogoResultsFormを更新する。レイヤを非表示にしてMoveToThePageを呼ぶ
		/// </summary>
		/// <param name="page"></param>
		public void MoveToThePage(int page)
		{
			// レイヤを非表示にする
			UnVisibleLayer();

			// 共通処理
			base.MoveToThePage(page);
		}

		/// <summary>
		/// CogoResultsFormを更新する。レイヤを非表示にしてMoveToThePageを呼ぶ
		/// </summary>
		/// <param name="page"></param>
		/// <param name="mode"></param>
		public void MoveToThePage(int page, bool mode)
		{
			// レイヤを非表示にする
			UnVisibleLayer();

			// 共通処理
			base.MoveToThePage(page, mode);
		}
		#endregion

		#region 公开属性

		/// <summary>
		/// 画面領域
		/// </summary>
		public Coordinate[] ViewPort
		{
			// Callers can set this before the form is activated, so OnActivated zooms the map to
			// that area.
			get { return m_ViewPort; }
			set { m_ViewPort = value; }
		}
		#endregion
	}
}
