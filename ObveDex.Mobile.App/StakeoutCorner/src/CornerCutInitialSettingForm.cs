/*
 * Lets the user choose whether corner-cut coordinates come from survey design points or from the
 * database, and shows a diagram picked from the corner style of the shared CornerCutData. The
 * public constructor restores the last choice from the registry. The radio buttons write
 * CoordSelectWay into the data and redraw the picture and message. Next clears part of the data
 * according to the checked button, saves the choice, and moves to a follow-on form that is built
 * once and shares the same data object. The end menu item asks for confirmation before closing all
 * pages.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ObveDex.Mobile;
using ObveDex.Mobile.Common.Calculation;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 隅切り初期設定フォーム
	/// </summary>
	internal sealed class CornerCutInitialSettingForm : ObveDex.Mobile.UIParts.BaseFormNextPrevPicture
	{
		#region フィールド

		#region ● レジストリキー

		/// <summary>
		///  隅切り測設画面のキー名
		/// </summary>
		private const string keyName = @"App\StakeoutCorner";

		/// <summary>
		/// 最後に使用した座標選択方法のValue名
		/// </summary>
		private const string valName = "CoordSelectWay";

		#endregion


		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;

		private BaseGroupBox groupBox;
		/// <summary>
		/// Both radio buttons sit in groupBox, so checking one unchecks the other.
		/// </summary>
		private System.Windows.Forms.RadioButton radioButton_DB;
		private System.Windows.Forms.RadioButton radioButton_SV;
		
		//データオブジェクト
		CornerCutData m_Data;
		/// <summary>
		/// 調査設計点からのデータ入力フォーム
		/// </summary>
		CornerCutFromSVForm m_SvForm;

		/// <summary>
		/// DBからのデータ入力フォーム
		/// </summary>
		CornerCutFromDBForm m_DbForm;
		
		#endregion

		#region Winodwsフォーム デザイナーで生成されたコード
		#region 表示イベント生成ルーティン
		private void button_Prev_Click(object sender, System.EventArgs e)
		{
			Event_ButtonPrev_Click(sender, e);
		}

		private void button_Next_Click(object sender, System.EventArgs e)
		{
			Event_ButtonNext_Click(sender, e);
		}
		#endregion

		#region 配置イベント生成ルーティン
		private void radioButton_SV_CheckedChanged(object sender, System.EventArgs e)
		{
			Event_RadioButtonSV_CheckedChanged(sender, e);
		}		
		
		private void radioButton_DB_CheckedChanged(object sender, System.EventArgs e)
		{
			Event_RadioButtonDB_CheckedChanged(sender, e);
		}
		#endregion

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region フォーム初期化

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで修正しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CornerCutInitialSettingForm));
			groupBox = new ObveDex.Mobile.UIParts.BaseGroupBox();
			radioButton_DB = new System.Windows.Forms.RadioButton();
			radioButton_SV = new System.Windows.Forms.RadioButton();
			panel_Top.SuspendLayout();
			panel_Bottom.SuspendLayout();
			panel_Button.SuspendLayout();
			groupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// pictureBox_Mes
			// 
			resources.ApplyResources(pictureBox_Mes, "pictureBox_Mes");
			// 
			// textBox_Mes
			// 
			resources.ApplyResources(textBox_Mes, "textBox_Mes");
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
			this.panel_Top.Controls.Add(this.groupBox);
			
			// 
			// groupBox
			// 
			this.groupBox.Controls.Add(this.radioButton_DB);
			this.groupBox.Controls.Add(this.radioButton_SV);
			resources.ApplyResources(this.groupBox, "groupBox");
			this.groupBox.Name = "groupBox";
			// 
			// radioButton_DB
			// 
			resources.ApplyResources(this.radioButton_DB, "radioButton_DB");
			this.radioButton_DB.Name = "radioButton_DB";
			this.radioButton_DB.TabStop = false;
			this.radioButton_DB.CheckedChanged += new System.EventHandler(this.radioButton_DB_CheckedChanged);
			
			// 
			// radioButton_SV
			// 
			this.radioButton_SV.Checked = true;
			resources.ApplyResources(this.radioButton_SV, "radioButton_SV");
			this.radioButton_SV.Name = "radioButton_SV";
			this.radioButton_SV.CheckedChanged += new System.EventHandler(this.radioButton_SV_CheckedChanged);
			// 
			// CornerCutInitialSettingForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Prev05;
			this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.Next03;
			resources.ApplyResources(this, "$this");
			this.HelpContents = "so_cnr";
			this.MenuItemEndVisible = true;
			this.Name = "CornerCutInitialSettingForm";
			this.ButtonCancelClick += new System.EventHandler(this.button_Prev_Click);
			this.ButtonOKClick += new System.EventHandler(this.button_Next_Click);
			panel_Top.ResumeLayout(false);
			panel_Bottom.ResumeLayout(false);
			panel_Button.ResumeLayout(false);
			groupBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#endregion
		#endregion

		#region コンストラクタ
		/// <summary>
		/// 初期化はフォームを開く前に行われないとならないため、
		/// 引数なしのコンストラクタを隠蔽化
		/// </summary>
		private CornerCutInitialSettingForm()
			: base()
		{

			// This path creates its own empty data and never reads the registry, so it always
			// starts with the survey-point option that InitializeComponent checks.
			InitializeComponent();

			m_Data = new CornerCutData();
			SetBitmapAndMsg();
		}		

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public CornerCutInitialSettingForm( CornerCutData data)		
		{
			try
			{
				//初期化
				m_Data = data;
				// m_Data is assigned before ReadReg runs, because setting Checked in ReadReg
				// raises CheckedChanged, and that handler writes to m_Data and redraws from it.
				InitializeComponent();
			
				// レジストリ読み込み
				ReadReg();

				// メッセージ設定
				SetBitmapAndMsg();
			}
			catch (Exception err)
			{
				ExceptionMessage.Show(err);
			}
		}

		#endregion

		#region メソッド

		/// <summary>
		/// メッセージを画面に表示
		/// </summary>
		private void SetBitmapAndMsg()
		{
			// A style that matches neither case leaves the current picture in place, but the
			// message text below is still updated.
			switch(m_Data.Style)
			{
				case CornerStyle.Line:
					SetBitmapAndMsg_Line();
					break;
				case CornerStyle.Curve:
					SetBitmapAndMsg_Curve();
					break;
			}

			// The message follows the radio button state, not m_Data.CoordSelectWay.
			if( radioButton_SV.Checked == true ) 
			{
				textBox_Mes.Text = Properties.Resources.MsgInputFromSV;
			}
			else
			{
				textBox_Mes.Text = Properties.Resources.MsgInputFromDV;
			}
		}

		/// <summary>
		/// メッセージを画面に表示  直線
		/// </summary>
		private void SetBitmapAndMsg_Line()
		{
			switch( m_Data.LineStyle ) 
			{
				case CornerCutOffLineType.LineLineSameWidth:		//両隅巻きこみ同一幅員
					pictureBox_Mes.Image = AppResources.LoadBitMap(BitMapType.法せん付け1);
					break;
				case CornerCutOffLineType.OneLineLineSameWidth:	    //片隅巻きこみ同一幅員
					pictureBox_Mes.Image = AppResources.LoadBitMap(BitMapType.法せん付け2);
					break;
				case CornerCutOffLineType.OneLineLineUnSameWidth:	//片隅巻きこみ異幅
					pictureBox_Mes.Image = AppResources.LoadBitMap(BitMapType.法せん付け3);
					break;
			}
			pictureBox_Mes.Invalidate();
		}

		/// <summary>
		/// メッセージを画面に表示  円曲線
		/// </summary>
		private void SetBitmapAndMsg_Curve()
		{
			switch( m_Data.CurveStyle ) 
			{
				case CornerCutOffCurveType.LineLine:		//両隅巻きこみ同一幅員
					pictureBox_Mes.Image = AppResources.LoadBitMap(BitMapType.法せん付け7);
					break;
                case CornerCutOffCurveType.OneLineLine:		//片隅巻きこみ同一幅員
					pictureBox_Mes.Image = AppResources.LoadBitMap(BitMapType.法せん付け8);
					break;
			}
			pictureBox_Mes.Invalidate();
		}
		#endregion

		#region ボタンイベント
		/// <summary>
		/// ボタン　戻る
		/// </summary>
		private void Event_ButtonPrev_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Closes only this page and returns to the previous step; the shared data is left
				// as it is.
				this.Close();
			}
			catch (Exception err)
			{
				ExceptionMessage.Show(err);
			}
		}

		/// <summary>
		/// ボタン  次画面
		/// </summary>
		private void Event_ButtonNext_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Which data gets cleared depends on the radio button, while the page to open
				// depends on m_Data.CoordSelectWay; ReadReg and the CheckedChanged handlers keep
				// the two in step.
				if( radioButton_SV.Checked == true ) 
				{
					m_Data.CoordClear();
				}
				else
				{
					m_Data.TsRawDataClear();
				}
		
				//レジストリ書きこみ
				WriteReg();
					
				if ( m_Data.CoordSelectWay == CoordSelectWay.Survey )
				{
					//調査設計点から
					MoveToThe_SvFormPage();
				}
				else
				{
					//DBから
					MoveToThe_DbFormPage();
				}
			}
			catch (Exception err)
			{
				ExceptionMessage.Show(err);
			}
		}

		/// <summary>
		/// 調査設計点からのフォームを表示
		/// </summary>
		private void MoveToThe_SvFormPage()
		{
			// The page is created and registered with base.Add only on the first visit; later
			// visits reuse the same instance, along with any state it holds.
			if( m_SvForm == null ) 
			{
				//調査設計点からのフォーム新規作成
				m_SvForm = new CornerCutFromSVForm(m_Data);

				base.Add(m_SvForm);
			}
			
			base.MoveToThePage(m_SvForm);
		}

		/// <summary>
		///DBからのフォームを表示
		/// </summary>
		private void MoveToThe_DbFormPage()
		{
			if( m_DbForm == null ) 
			{
				//DBからのフォーム新規作成
				m_DbForm = new CornerCutFromDBForm(m_Data);
				
				base.Add(m_DbForm);
			}

			base.MoveToThePage(m_DbForm);
		}

		/// <summary>
		/// ラジオボタン 調査設計点から
		/// </summary>
		private void Event_RadioButtonSV_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				// This runs whether the button became checked or unchecked, because the handler
				// does not look at Checked.
				m_Data.CoordSelectWay = CoordSelectWay.Survey;
				SetBitmapAndMsg();
			}
			catch (Exception err)
			{
				ExceptionMessage.Show(err);
			}
		}

		/// <summary>
		/// ラジオボタン  DB
		/// </summary>
		private void Event_RadioButtonDB_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				m_Data.CoordSelectWay = CoordSelectWay.SelectFromDB;
				SetBitmapAndMsg();
			}
			catch (Exception err)
			{
				ExceptionMessage.Show(err);
			}
		}

		#endregion

		#region オーバーライドメソッド

		//アクティベートイベント
		protected override void OnActivated()
		{
			try
			{
				// Redraws on each activation so that the picture and message match m_Data's
				// current style and the checked button.
				base.OnActivated();

				SetBitmapAndMsg();
			}
			catch (Exception err)
			{
				ExceptionMessage.Show(err);
			}
		}

		/// <summary>
		/// メニュー　「測設終了」クリックイベント
		/// </summary>
		protected override void OnMenuItemEndClick(object sender, System.EventArgs e)
		{
			try
			{
				System.Windows.Forms.DialogResult result = MesBox.Show(Properties.Resources.QueMes_EndStakeout, MessageBoxIcon.Question);
				// Any answer other than Yes leaves every page open.
				if (result == DialogResult.Yes)
				{
					base.CloseAll(true);
				}
			}
			catch (Exception err)
			{
				ExceptionMessage.Show(err);
			}
		}

		#endregion

		#region レジストリ
		/// <summary>
		/// レジストリ読み込み
		/// </summary>
		private void ReadReg()
		{
			int nValue = 0;

			// 最後に使用した座標選択方法を取得
			nValue = (int)ObveDex.Mobile.Common.RegistryMgr.GetValue(keyName, valName, 0);

			// Only a stored value of 0, or a missing value, which defaults to 0, selects survey
			// points; any other number selects the database. For example, a stored 1 checks
			// radioButton_DB.
			if(nValue == 0)
			{
				radioButton_SV.Checked = true;
				m_Data.CoordSelectWay = CoordSelectWay.Survey;
			}
			else
			{
				radioButton_DB.Checked = true;
				m_Data.CoordSelectWay = CoordSelectWay.SelectFromDB;
			}
		}

		/// <summary>
		/// レジストリ書きこみ
		/// </summary>
		private void WriteReg()
		{
			int nValue;
			// Writes 0 or 1 to match the decoding in ReadReg, so the choice survives the next time
			// the form opens.
			if (radioButton_SV.Checked == true)
			{
				nValue = 0;
			}
			else
			{
				nValue = 1;
			}

			// 最後に使用した座標選択方法を書きこみ
			ObveDex.Mobile.Common.RegistryMgr.SetValue(keyName, valName, nValue);
		}

		#endregion

	}
}
