/*
 * Asks for an export folder and file name and hands them to a subscriber instead of writing
 * anything itself. The folder is kept as label_Path's text and the file name as textBox_File's
 * text, exposed as InitialDirectory and InitialFileName. OnPageLoad proposes a file name built
 * from the fixed menu file's base name and the .xml extension. On OK the name is checked, FullPath
 * is joined from the two properties, and ButtonOK_Click is raised with this form as sender. This
 * handler does not close the form, so the subscriber closes it, as MyMenuEditForm does through
 * CloseOK.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// マイメニュー出力設定フォームクラス
    /// </summary>
    internal class MyMenuOutputSettingForm : BaseFormNextPrev
    {
        #region フィールド
        /// <summary>
        /// フルパス
        /// </summary>
        public string FullPath { get; set; }
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private IContainer components;
        private BaseButton button_Folder;
        private Label label_Path;
        private TextBoxString textBox_File;
        private Label label_File;
        #endregion
        #region オリジナルイベントハンドラ
        /// <summary>
        /// OKボタンをクリックしたときに発生
        /// </summary>
        public event EventHandler ButtonOK_Click;
        #endregion
        #region プライベートメソッド
        /// <summary>
        /// 「OK」ボタンをクリックしたとき発生
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクト</param>
        /// <param name="e">イベントに関連づけられたデータ</param>
        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            this.Event_ButtonOK_Click(sender, e);
        }
        /// <summary>
        /// 「OK」ボタンをクリックしたとき発生
        /// 「OK」ボタンの押下処理
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクト</param>
        /// <param name="e">イベントに関連づけられたデータ</param>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            // ボタンクリック処理
            try
            {
                // 入力値の検査
                if (!FileTools.CheckFileName(InitialFileName))
                {
                    // An invalid name stops here, with FullPath unchanged and no event raised.
                    return;
                }

                // フルパスの作成
                FullPath = Path.Combine(InitialDirectory, InitialFileName);
                // FullPath is set before the event so the subscriber can read it from the sender;
                // for example, folder "\Jobs" and name "menu.xml" give "\Jobs\menu.xml".
                if (this.ButtonOK_Click != null)
                {
                    // Passes this rather than the original sender, because subscribers cast sender
                    // to this form type.
                    this.ButtonOK_Click(this, e);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// 「キャンセル」ボタンをクリックしたとき発生
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクト</param>
        /// <param name="e">イベントに関連づけられたデータ</param>
        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            this.Event_ButtonCancel_Click(sender, e);
        }
        /// <summary>
        /// 「キャンセル」ボタンをクリックしたとき発生
        /// 「キャンセル」ボタンの押下処理
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクト</param>
        /// <param name="e">イベントに関連づけられたデータ</param>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            // ボタンクリック処理
            try
            {
                // 現在のフォームを閉じる
                Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// 「出力先」ボタンをクリックしたとき発生
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクト</param>
        /// <param name="e">イベントに関連づけられたデータ</param>
        private void button_Folder_Click(object sender, EventArgs e)
        {
            this.Event_ButtonFolder_Click(sender, e);
        }
        /// <summary>
        /// 「出力先」ボタンをクリックしたとき発生
        /// 「出力先」ボタンの押下処理
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクト</param>
        /// <param name="e">イベントに関連づけられたデータ</param>
        private void Event_ButtonFolder_Click(object sender, EventArgs e)
        {
            try
            {
                // 入出力フォルダ選択フォームを作成
                FilerForm form = new FilerForm();
                // 入出力フォルダ選択フォームの設定
                form.FileChoice = FilerForm.ChoceType.ReferenceFolder;
                // The folder dialog always starts at the job folder, not at the folder currently
                // shown.
                form.FileName = string.Empty;
                form.InitialDirectory = JobInfoPrmIO.JobPath;
                // 入出力フォルダ選択フォームをモーダルで表示
                if (DialogResult.OK == form.ShowDialog())
                {
                    //--------------------------------------
                    // 指定した場所を「出力先」に表示する。
                    //--------------------------------------
                    // 「出力先」に表示（現状、ラベル）
                    this.InitialDirectory = form.InitialDirectory;
                }
                form.Dispose();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion
        #region 初期化
        /// <summary>
        /// マイメニュー出力設定フォームクラス
        /// </summary>
        public MyMenuOutputSettingForm()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// フォームの初期化
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                // 親クラスの処理を実行
                base.OnPageLoad();
                // 初期処理
                button_Folder.Icon = AppResources.LoadIcon(IconType.Ref);
                // The proposed name is stemmed on the fixed menu file's base name and looked up in
                // the current folder, which MyMenuEditForm sets before calling ShowDialog.
                string fileName = Path.GetFileNameWithoutExtension(MyMenuXML.FullPath);
                string defaultFile = string.Empty;
                if (FileTools.GetDefaultFileName(InitialDirectory, fileName, 
                    ".xml", ref defaultFile))
                {
                    this.InitialFileName = defaultFile;
                }
                else
                {
                    // When no default name is produced, the box is left empty for the user to fill
                    // in.
                    this.InitialFileName = string.Empty;
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MyMenuOutputSettingForm));
            this.button_Folder = new BaseButton();
            this.label_Path = new Label();
            this.textBox_File = new TextBoxString(this.components);
            this.label_File = new Label();
            this.panel_Top.SuspendLayout();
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
            this.panel_Top.Controls.Add(this.button_Folder);
            this.panel_Top.Controls.Add(this.label_Path);
            this.panel_Top.Controls.Add(this.textBox_File);
            this.panel_Top.Controls.Add(this.label_File);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // button_Folder
            // 
            this.button_Folder.ButtonType = default(ButtonType);
            this.button_Folder.Icon_Disable = null;
            this.button_Folder.ImagePosition = default(ImagePosition);
            resources.ApplyResources(this.button_Folder, "button_Folder");
            this.button_Folder.Name = "button_Folder";
            this.button_Folder.Click += new EventHandler(this.button_Folder_Click);
            // 
            // label_Path
            // 
            resources.ApplyResources(this.label_Path, "label_Path");
            this.label_Path.Name = "label_Path";
            // 
            // textBox_File
            // 
            resources.ApplyResources(this.textBox_File, "textBox_File");
            this.textBox_File.Name = "textBox_File";
            this.textBox_File.TwoByte = StringType.OneByte;
            // 
            // label_File
            // 
            resources.ApplyResources(this.label_File, "label_File");
            this.label_File.Name = "label_File";
            // 
            // MyMenuOutputSettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "main_mymenu_out";
            this.Name = "MyMenuOutputSettingForm";
            this.ButtonCancelClick += new EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new EventHandler(this.form_ButtonOK_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
        #region プロパティ
        /// <summary>
        /// フィールド表示名
        /// </summary>
        public string InitialDirectory
        {
            get
            {
                // The folder exists only as the label's text, so whatever the label shows is what
                // FullPath is built from.
                return this.label_Path.Text;
            }
            set
            {
                this.label_Path.Text = value;
            }
        }
        /// <summary>
        /// ファイル名
        /// </summary>
        public string InitialFileName
        {
            get
            {
                // The name is read straight from the text box when OK is pressed, so anything the
                // user typed is used.
                return this.textBox_File.Text;
            }
            set
            {
                this.textBox_File.Text = value;
            }
        }
        #endregion
    }
}
