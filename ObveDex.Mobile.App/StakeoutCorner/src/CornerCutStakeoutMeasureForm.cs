/*
 * Measurement form for staking out a corner cut-off point chosen on the result form. Pressing OK
 * hands the current stakeout info to the base measuring module as a line or curve stakeout. When
 * the record dialog confirms, the recorded point name is copied onto the measured coordinate, the
 * result form records it, and this form closes back to that result form.
 */
using System;
using System.Windows.Forms;

using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// Window角切り杭打ち観測のフォームクラス
	/// </summary>
	internal sealed class CornerCutStakeoutMeasureForm : StakeoutMeasureForm
	{
		private CornerCutResultForm m_Form;
		private CornerCutData m_Data;

		private System.ComponentModel.IContainer components = null;

		// コンストラクタ
		public CornerCutStakeoutMeasureForm()
		{
			InitializeComponent();
		}

		// 引数付きコンストラクタ
		public CornerCutStakeoutMeasureForm(CornerCutResultForm form, CornerCutData data)
			: base(data)
		{
			InitializeComponent();

			// The data also goes to the base class; the result form is kept so that the OK and
			// record handlers can return to it.
			m_Form = form;
			m_Data = data;
		}

		/// <summary>
		/// フォームロード時のイベントプロシージャ
		/// </summary>
		protected override void OnPageLoad()
		{
			try
			{
				//親クラスのフォームロード処理を行う
				base.OnPageLoad();

				// Turned on only after the base load completes.
				CheckDimention = true;
			}
			catch (Exception exp)
			{
				ExceptionMessage.Show(exp);
			}
		}

		#region イベント処理部

		private void Event_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				CoordinateControl.StakeoutType stakeoutType;

				// The stakeout type follows the cut-off style: Line means the straight cut-off, and
				// every other style is treated as the curve.
				if (m_Data.Style == CornerStyle.Line)
				{
					stakeoutType = CoordinateControl.StakeoutType.CornerCutLine;
				}
				else
				{
					stakeoutType = CoordinateControl.StakeoutType.CornerCutCurve;
				}

				// recordForm_ButtonOK_Clicked is the callback that runs when the record dialog
				// confirms.
				base.Module(m_Form.GetCurrentStakeoutInfo(), stakeoutType, recordForm_ButtonOK_Clicked, m_Form);
			}
			catch (Exception exp)
			{
				ExceptionMessage.Show(exp);
			}
		}

		private void recordForm_ButtonOK_Clicked(object sender, EventArgs e)
		{
			try
			{
				// The sender must be the record dialog; any other type throws, and the error is
				// caught and shown.
				CoordinateControlEx.RecordSuperClass form = (CoordinateControlEx.RecordSuperClass)sender;

				// The name must be set before RecordModule so that the stored point carries it.
				StakeoutInfo.MeasureCoordinate.PointName = form.CoordinateControlEx.RecordedPointName;

				m_Form.RecordModule(StakeoutInfo);

				Close(m_Form);
			}
			catch (Exception exp)
			{
				ExceptionMessage.Show(exp);
			}
		}

		/// <summary>
		/// Wired to ButtonOKClick in InitializeComponent and simply reuses the OK logic.
		/// </summary>
		private void form_ButtonOK_Click(object sender, EventArgs e)
		{
			Event_ButtonOK_Click(sender, e);
		}
		#endregion //イベント処理部

		#region フォームデザイナ

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CornerCutStakeoutMeasureForm));
			this.panel_Back.SuspendLayout();
			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			resources.ApplyResources(this.pictureBox, "pictureBox");
			resources.ApplyResources(this.label_Info4, "label_Info4");
			resources.ApplyResources(this.label_Info3, "label_Info3");
			resources.ApplyResources(this.label_Info2, "label_Info2");
			resources.ApplyResources(this.label_Info1, "label_Info1");
			resources.ApplyResources(this.label_Data4, "label_Data4");
			resources.ApplyResources(this.label_Data3, "label_Data3");
			resources.ApplyResources(this.label_Data2, "label_Data2");
			resources.ApplyResources(this.label_Data1, "label_Data1");
			resources.ApplyResources(this.label_Title4, "label_Title4");
			resources.ApplyResources(this.label_Title3, "label_Title3");
			resources.ApplyResources(this.label_Title2, "label_Title2");
			resources.ApplyResources(this.label_Title1, "label_Title1");
			resources.ApplyResources(this.button_View, "button_View");
			resources.ApplyResources(this.pictureBox_Title4, "pictureBox_Title4");
			resources.ApplyResources(this.pictureBox_Title3, "pictureBox_Title3");
			resources.ApplyResources(this.pictureBox_Title2, "pictureBox_Title2");
			resources.ApplyResources(this.pictureBox_Title1, "pictureBox_Title1");
			resources.ApplyResources(this.label_Message, "label_Message");
			resources.ApplyResources(this.pictureBox_Data1, "pictureBox_Data1");
			resources.ApplyResources(this.pictureBox_Data2, "pictureBox_Data2");
			resources.ApplyResources(this.pictureBox_Data3, "pictureBox_Data3");
			resources.ApplyResources(this.pictureBox_Data4, "pictureBox_Data4");
			resources.ApplyResources(this.button_First, "button_First");
			resources.ApplyResources(this.button_Second, "button_Second");
			resources.ApplyResources(this.button_Third, "button_Third");
			resources.ApplyResources(this.button_Fourth, "button_Fourth");
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			resources.ApplyResources(this, "$this");
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.Name = "CornerCutStakeoutMeasureForm";
			this.panel_Back.ResumeLayout(false);
			this.panel_Top.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion //フォームデザイナ
	}
}
