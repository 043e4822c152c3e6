/*
 * Lets the user enter an offset angle and distance for a line in the cogo intersection and offset
 * tasks, and writes them into the shared CogoData. On page load the two combo boxes first restore
 * their stacked values. They are then overwritten with the offsets already held for the current
 * line, or 0 when none are set. OK saves both entries to their stacks and, for the line-line,
 * line-circle and perpendicular types, stores them in the Line1 or Line2 fields and closes. Cancel
 * closes without touching the data. Activation sets the title from CogoType, and painting draws
 * the offset diagram with a flag for the perpendicular type.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ObveDex.Mobile;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;


namespace ObveDex.Mobile.App
{
    /// <summary>
    /// Offset / Intersection - 直線オフセット
    /// </summary>
    internal sealed class OffsetIntersectionForm : BaseFormNextPrevPicture
    {
        #region 変数

        /// <summary>
        /// コンポーネント
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 角度ラベル
        /// </summary>
        private System.Windows.Forms.Label label_Angle;

        /// <summary>
        /// 距離コンボボックス
        /// </summary>
        private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_Length;

        /// <summary>
        /// 角度コンボボックス
        /// </summary>
        private ObveDex.Mobile.UIParts.ComboBoxAngle comboBox_Angle;

        /// <summary>
        /// 距離ラベル
        /// </summary>
        private System.Windows.Forms.Label label_Length;

        /// <summary>
        /// 交点・オフセット データクラス
        /// </summary>
        private CogoData m_Data;

        #endregion


        #region ボタンイベント

        /// <summary>
        /// フォーム状態変更 - 終了ボタンイベント
        /// </summary>
        /// <param name="sender">[in] イベントオブジェクト</param>
        /// <param name="e">[in] イベント参照情報</param>
        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            Event_ButtonOK_Click(sender, e);
        }

        /// <summary>
        /// フォーム状態変更 - キャンセルボタンイベント
        /// </summary>
        /// <param name="sender">[in] イベントオブジェクト</param>
        /// <param name="e">[in] イベント参照情報</param>
        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            Event_ButtonCancel_Click(sender, e);
        }

        #endregion


        #region InitializeComponent

        /// <summary> 
        /// Form 破棄
        /// </summary>
        /// <param name="disposing">[in] マネージ リソースが破棄される場合
        /// には true を設定し、破棄されない場合には false を設定します。
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // components is the container given to both combo box constructors in
            // InitializeComponent. It is disposed only when disposing is true.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary> 
        /// Form 初期化
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OffsetIntersectionForm));
            this.label_Angle = new System.Windows.Forms.Label();
            this.label_Length = new System.Windows.Forms.Label();
            this.comboBox_Angle = new ObveDex.Mobile.UIParts.ComboBoxAngle(this.components);
            this.comboBox_Length = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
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
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.comboBox_Length);
            this.panel_Top.Controls.Add(this.comboBox_Angle);
            this.panel_Top.Controls.Add(this.label_Length);
            this.panel_Top.Controls.Add(this.label_Angle);
            this.panel_Top.Controls.SetChildIndex(this.label_Angle, 0);
            this.panel_Top.Controls.SetChildIndex(this.label_Length, 0);
            this.panel_Top.Controls.SetChildIndex(this.comboBox_Angle, 0);
            this.panel_Top.Controls.SetChildIndex(this.comboBox_Length, 0);
            // 
            // label_Angle
            // 
            resources.ApplyResources(this.label_Angle, "label_Angle");
            this.label_Angle.Name = "label_Angle";
            // 
            // label_Length
            // 
            resources.ApplyResources(this.label_Length, "label_Length");
            this.label_Length.Name = "label_Length";
            // 
            // comboBox_Angle
            // 
            this.comboBox_Angle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Angle.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBox_Angle, "comboBox_Angle");
            this.comboBox_Angle.Max = 180D;
            this.comboBox_Angle.Min = -180D;
            this.comboBox_Angle.Name = "comboBox_Angle";
            // 
            // comboBox_Length
            // 
            this.comboBox_Length.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Length.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBox_Length, "comboBox_Length");
            this.comboBox_Length.Max = 999.99D;
            this.comboBox_Length.Min = -999.99D;
            this.comboBox_Length.Name = "comboBox_Length";
            this.comboBox_Length.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Length;
            // 
            // OffsetIntersectionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "cogo_int_ofs";
            this.MenuItemEndVisible = true;
            this.Name = "OffsetIntersectionForm";
            this.PanelButton = false;
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion


        #region public メソッド ＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private OffsetIntersectionForm()
        {
            // initialize
            InitializeComponent();
            // Without data passed in, the form gets its own line-line CogoData, and the help text
            // is set here directly rather than waiting for page load.
            m_Data = new CogoData();
            m_Data.CogoType = CogoType.CrossPoint_LineLine;
            SetBitmapAndMsg();
        }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="data">[in] 交点計算データクラス</param>
        public OffsetIntersectionForm(CogoData data)
        {
            try
            {
                // data setting
                m_Data = data;

                // initialize
                InitializeComponent();
                // Focus starts on the angle combo box. Any exception from setup is shown and not
                // rethrown.
                ActiveControl = comboBox_Angle;
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #endregion


        #region ボタン イベント ＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝

        /// <summary>
        /// フォーム状態変更 - 終了ボタンイベント
        /// </summary>
        /// <param name="sender">[in] イベントオブジェクト</param>
        /// <param name="e">[in] イベント参照情報</param>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // stack save
                comboBox_Angle.WriteStack();
                // Both stacks are written before the type check, so this happens for every
                // CogoType. That includes types the switch below does not handle, for which the
                // form also stays open.
                comboBox_Length.WriteStack();

                // check cogo type
                switch (m_Data.CogoType)
                {
                    // 交点
                    // 直線 - 直線
                    case CogoType.CrossPoint_LineLine:
                        // 代入
                        if (m_Data.Page == 0)
                        {
                            // Only line-line looks at Page: page 0 writes the first line's
                            // offsets, and any other page writes the second line's. For example,
                            // with Page 1, an angle of 90 and a distance of 2.5 go to
                            // Line2OffsetAngle and Line2OffsetDist.
                            m_Data.Line1OffsetAngle = comboBox_Angle.Data;
                            m_Data.Line1OffsetDist = comboBox_Length.Data;
                        }
                        else
                        {
                            m_Data.Line2OffsetAngle = comboBox_Angle.Data;
                            m_Data.Line2OffsetDist = comboBox_Length.Data;
                        }
                        Close();      // form close
                        break;

                    // 直線 - 円
                    case CogoType.CrossPoint_LineCircle:
                        // 代入
                        m_Data.Line1OffsetAngle = comboBox_Angle.Data;
                        // Line-circle writes only the Line1 fields, whatever Page holds.
                        m_Data.Line1OffsetDist = comboBox_Length.Data;
                        Close();      // form close
                        break;

                    // 直線オフセット
                    case CogoType.CrossPoint_Line_Perpendicurars:
                        // 代入
                        m_Data.Line1OffsetAngle = comboBox_Angle.Data;
                        // The perpendicular type also writes only the Line1 fields.
                        m_Data.Line1OffsetDist = comboBox_Length.Data;
                        Close();      // form close
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }


        /// <summary>
        /// フォーム状態変更 - キャンセルボタンイベント
        /// </summary>
        /// <param name="sender">[in] イベントオブジェクト</param>
        /// <param name="e">[in] イベント参照情報</param>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Cancel closes without writing the stacks or CogoData, so any offsets stored
                // earlier are kept.
                Close();      // form close
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #endregion


        #region PageLoad / EventActivated / UpdateData / UpdateText ＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝

        /// <summary>
        /// ページロード
        /// </summary>
        protected override void OnPageLoad()
        {
            // Order matters: the stacks are read first and SetZeroToLineOffset then overwrites the
            // shown values. A stored offset for the current line therefore wins over the stacked
            // value.
            try
            {
                // Pageオブジェクトイベント：ページロード
                base.OnPageLoad();

                // ドキュメントから読み込み
                ReadStack();

                // 表示オフセットに 0 を設定
                SetZeroToLineOffset();

                // 画像・メッセージ設定
                SetBitmapAndMsg();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }


        /// <summary>
        /// ドキュメントから読み込み
        /// </summary>
        private void ReadStack()
        {
            comboBox_Angle.SetRoundDecimalMax();
            // Each box reads its stack with 0 as the default argument; the angle box has its
            // rounding set just before.
            comboBox_Angle.ReadStack(Cogo.StackAngLineOffset, (Angle)0d);
            comboBox_Length.ReadStack(Cogo.StackLDistLineOffset, (Distance)0d);
        }


        /// <summary>
        /// 表示オフセット に 0 を設定
        /// </summary>
        private void SetZeroToLineOffset()
        {
            // 変数定義
            Angle offsetAngle;
            Distance offsetDist;

            // 角度
            offsetAngle = (m_Data.Page == 0) ? m_Data.Line1OffsetAngle : m_Data.Line2OffsetAngle;
            // Page selects the line as in the OK handler: 0 reads Line1, and anything else reads
            // Line2. An empty value is shown as 0. So with Line2OffsetAngle empty on page 1, the
            // angle box shows 0 rather than the stacked value.
            comboBox_Angle.Data = (offsetAngle != Angle.DataEmpty) ? offsetAngle : (Angle)0d;

            // 距離
            offsetDist = (m_Data.Page == 0) ? m_Data.Line1OffsetDist : m_Data.Line2OffsetDist;
            comboBox_Length.Data = (offsetDist != Distance.DataEmpty) ? offsetDist : (Distance)0d;
        }


        /// <summary>
        /// 画像・メッセージ設定
        /// </summary>
        private void SetBitmapAndMsg()
        {
            // 定義
            textBox_Mes.Text = Resources.Help_IntersectionOffset;
            // Puts the caret at the start of the help text.
            textBox_Mes.SelectionStart = 0;
        }


        /// <summary>
        /// 画面がアクティブ化
        /// </summary>
        protected override void OnActivated()
        {
            try
            {
                base.OnActivated();


                // Form Title 更新
                UpdateFormTitile();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }


        /// <summary>
        /// 画面title更新
        /// </summary>
        private void UpdateFormTitile()
        {
            // task
            string title = string.Empty;
            // Types without a case here, such as the angle-distance and area types, leave the
            // title as an empty string.
            switch (m_Data.CogoType)
            {
                // 交点 -  4点
                case CogoType.CrossPoint_4Point:
                    title = Resources.TitleIntersection4P;
                    break;
                // 直線 - 直線
                case CogoType.CrossPoint_LineLine:
                    title = Resources.View_Title_2Line;
                    break;
                // 直線 - 円
                case CogoType.CrossPoint_LineCircle:
                    title = Resources.View_Title_LineCircle;
                    break;
                // 円 - 円
                case CogoType.CrossPoint_CircleCircle:
                    title = Resources.View_Title_CircleCircle;
                    break;
                // 直線オフセット
                case CogoType.CrossPoint_Line_Perpendicurars:
                    title = Resources.View_Title_LinePerpendicurars;
                    break;
                // オフセット
                case CogoType.Offset:
                    title = Resources.View_Title_Offset;
                    break;
            }
            Text = title;
        }


        /// <summary>
        /// 終了 - メニューアイテムクリック
        /// </summary>
        /// <param name="sender">[in] イベントオブジェクト</param>
        /// <param name="e">[in] イベント参照情報</param>
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                // All forms are closed only when Cogo.AskEndModule returns true; otherwise the
                // form stays as it is.
                if (Cogo.AskEndModule())
                {
                    CloseAll(true);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }


        /// <summary>
        /// 図面 - Paint
        /// </summary>
        /// <param name="draw">[in] 描画ディバイスコンテキスト</param>
        protected override void OnPaintDraw(DrawDraw draw)
        {
            try
            {
                // cogo draw
                if (m_Data == null)
                {
                    // Nothing is drawn while m_Data is null. Otherwise only the
                    // perpendicular-offset flag is derived from the data and passed to CogoDraw.
                    return;
                }
                else
                {
                    // 直線オフセットフラグ
                    bool isOfsetPerp = (m_Data.CogoType == CogoType.CrossPoint_Line_Perpendicurars) ? true : false;
                    // draw
                    CogoDraw.Draw_Line_Offset(draw, isOfsetPerp);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #endregion
    }
}
