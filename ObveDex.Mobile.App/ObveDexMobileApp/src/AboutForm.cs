/*
 * Shows the version information dialog. On load it sizes the client area, fills the version and
 * build labels from the running assembly's version, and shows a package name picked from the
 * package kind. The designer wires Load and both buttons to thin handlers that forward to Event_
 * methods, and each of those catches exceptions and shows them instead of letting them escape.
 * Both buttons close the form, but only the passcode button sets the flag read through
 * Confirmation, so a caller reads that property after the dialog closes to learn which button
 * ended it.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

//--------------------------------------------------------------------
//
//  説　明： バージョン情報フォームクラス
//
//  備　考： 
//
//--------------------------------------------------------------------
namespace ObveDex.Mobile.App
{
    /// <summary>
    /// バージョン情報フォームクラス
    /// </summary>
    internal sealed partial class AboutForm : BaseSmallForm
    {
        #region フィールド
        /// <summary>
        /// パスコード認証成功フラグ
        /// </summary>
        private bool m_Confirmation;
        /// <summary>
        /// パッケージ種類
        /// </summary>
        private uint m_Package;
        #endregion
        #region プライベートメソッド
        /// <summary>
        /// フォームを読み込んだとき発生
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクト</param>
        /// <param name="e">イベントに関連づけられたデータ</param>
        private void form_Load(object sender, EventArgs e)
        {
            // 機種名を付加
            label_Type.Text += "C5";
            // Appends to whatever text the resources gave label_Type, so the suffix follows the
            // resource caption; the remaining load work runs inside Event_Load's own exception
            // handler.
            this.Event_Load(sender, e);
        }
        /// <summary>
        /// 「OK」ボタンをクリックしたとき発生
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクト</param>
        /// <param name="e">イベントに関連づけられたデータ</param>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.Event_ButtonOK_Click(sender, e);
        }
        /// <summary>
        /// 「PassCode.」ボタンをクリックしたとき発生
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクト</param>
        /// <param name="e">イベントに関連づけられたデータ</param>
        private void buttonPassCode_Click(object sender, EventArgs e)
        {
            this.Event_ButtonPassCode_Click(sender, e);
        }
        /// <summary>
        /// パッケージ名設定
        /// </summary>
        private void ShowPackageName()
        {
            // Starts empty so that any package kind not listed below leaves label_Package blank.
            string name = string.Empty;
            // Kinds pair up onto four names: 1 and 5, 2 and 6, 3 and 7, and 11 and 15 each share
            // one resource string. For example, m_Package 6 shows PackageFormctrl, while 0 or 4
            // shows nothing.
            switch (m_Package)
            {
                case 1:
                case 5:
                    name = Mobile.App.Properties.Resources.PackageBasic;
                    break;
                case 2:
                case 6:
                    name = Mobile.App.Properties.Resources.PackageFormctrl;
                    break;
                case 3:
                case 7:
                    name = Mobile.App.Properties.Resources.PackageBasicFormctrl;
                    break;
                case 11:
                case 15:
                    name = Mobile.App.Properties.Resources.PackageBasicFormctrlV4;
                    break;
            }
            label_Package.Text = name;
        }
        /// <summary>
        /// サイズの初期化
        /// </summary>
        private void InitializeSize()
        {
            // Sets the client area from DPITool.NewSize for a 220 by 190 base size at load time,
            // so it replaces the size applied from resources in InitializeComponent.
            ClientSize = DPITool.NewSize(220, 190);
        }
        #endregion
        #region パブリックメソッド
        /// <summary>
        /// パスコード認証フラグ
        /// </summary>
        public bool Confirmation { get { return m_Confirmation; } }
        /// <summary>
        /// バージョン情報フォームクラス
        /// </summary>
        public AboutForm()
        {
            this.InitializeComponent();
            // Confirmation stays false unless the passcode button is pressed, so closing by OK or
            // any other route reports false.
            m_Confirmation = false;
            this.SetSmallForm(this);
        }
        /// <summary>
        /// 読み込み
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクト</param>
        /// <param name="e">イベントに関連づけられたデータ</param>
        private void Event_Load(object sender, EventArgs e)
        {
            // フォーム表示時処理

            try
            {
                // Sizing runs first, so the form has its final size even if reading the version
                // below throws.
                InitializeSize();
                Assembly assembly = Assembly.GetExecutingAssembly();
                Version version = assembly.GetName().Version;
                label_Version.Text = version.Major.ToString() + "."
                    + version.Minor.ToString() + "." + version.Build.ToString();
                label_Build.Text = version.Revision.ToString();
                // パッケージ種類
                m_Package = AppPackageTool.PackageAprication;
                // パッケージ種類名称設定
                ShowPackageName();
            }
            catch (Exception ex)
            {
                // A failure in any load step is shown as a message, and the form still opens with
                // whatever labels were filled before the failure.
                ExceptionMessage.Show(ex);
            }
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
                // フォームを閉じる
                Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// 「PassCode.」ボタンをクリックしたとき発生
        /// 「PassCode.」ボタンの押下処理
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクト</param>
        /// <param name="e">イベントに関連づけられたデータ</param>
        private void Event_ButtonPassCode_Click(object sender, EventArgs e)
        {
            // ボタンクリック処理
            try
            {
                // パスコード認証成功フラグ設定
                m_Confirmation = true;
                // 現在のフォームを閉じる
                Close();
            }
            catch (Exception ex)
            {
                // The flag is set before Close, so Confirmation already reports true even if
                // closing throws and lands here.
                ExceptionMessage.Show(ex);
            }
        }
        #endregion
    }
}
