/*
 * Lets the user build a list of at most 15 menu entries by copying nodes from a tree of all
 * application menus into a list box. On page load the saved names are read from
 * MyMenuXML.FullPath, and CreateMenuTree rebuilds both controls from m_Data.RootModule, putting
 * the tree's own node objects into the list box for every menu whose MenuItemString appears in the
 * saved names. OK writes the list box back to that path as strings and then raises ButtonOK_Click.
 * The menu items either import another file into the controls or export the current list through
 * MyMenuOutputSettingForm. The list box holds AppMenuTreeNode objects, and the code that reads its
 * items casts them back to that type.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// マイメニュー編集フォームクラス
    /// </summary>
    internal sealed partial class MyMenuEditForm : BaseFormNextPrev
    {
        #region フィールド
        /// <summary>
        /// アプリケーションのメインデータ
        /// </summary>
        private AppMainData m_Data;
        #endregion
        #region オリジナルイベントハンドラ
        /// <summary>
        /// OKボタンをクリックしたときに発生
        /// </summary>
        public event EventHandler ButtonOK_Click;
        #endregion
        #region プライベートメソッド
        /// <summary>
        /// マイメニュー編集フォーム
        /// ※Form_Loadの代わりに呼び出されるメソッド
        /// </summary>
        protected override void OnPageLoad()
        {
            // The base page load runs first, then both controls are filled from the saved file and
            // the main data.
            try
            {
                // 親クラスの処理を実行
                base.OnPageLoad();
                // マイメニュー一覧に選択した項目を作成
                List<string> selectList = new List<string>();
                bool isDefaultData = false;
                MyMenuXML.Read(MyMenuXML.FullPath, ref selectList, ref isDefaultData);
                // Rebuilds both controls from scratch. A saved name that matches no menu in
                // RootModule is dropped, and the list box order follows the tree walk rather than
                // the order of names in the file.
                CreateMenuTree(m_Data.RootModule, selectList,
                    ref treeView_Basis, ref listBox_Selected);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// 「追加」ボタンをクリックしたとき発生
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクト</param>
        /// <param name="e">イベントに関連づけられたデータ</param>
        private void button_Add_Click(object sender, EventArgs e)
        {
            this.Event_ButtonAdd_Click(sender, e);
        }
        /// <summary>
        /// 「追加」ボタンをクリックしたとき発生
        /// 「追加」ボタンの押下処理
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクト</param>
        /// <param name="e">イベントに関連づけられたデータ</param>
        private void Event_ButtonAdd_Click(object sender, EventArgs e)
        {
            // ボタンクリック処理
            try
            {
                // 選択したメニューを取得
                AppMenuTreeNode node = (AppMenuTreeNode)treeView_Basis.SelectedNode;
                // Nothing happens when the tree has no selection. The 15-item cap is checked
                // before duplicates, so a full list reports the over-count error even for a node
                // already listed; for example, with 14 items a new node becomes the 15th and the
                // next Add is refused. Contains compares node objects, which works because the
                // list box holds the same instances as the tree.
                if (node != null)
                {
                    // 選択数が登録最大数以下の場合
                    if (listBox_Selected.Items.Count < 15)
                    {
                        // 選択したメニューが登録済みでない場合
                        if (!listBox_Selected.Items.Contains(node))
                        {
                            // マイメニューリストに追加
                            listBox_Selected.Items.Add(node);
                            // リストボックスにフォーカスを移動
                            listBox_Selected.Focus();
                            // 追加したメニューを選択状態にする
                            listBox_Selected.SelectedIndex = 
                                listBox_Selected.Items.Count - 1;
                        }
                        else
                        {
                            // マイメニュー重複エラー
                            MesBox.Show(Mobile.App.Properties.Resources.ErrorMyMenuAlreadyExist, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        // マイメニュー個数エラー
                        MesBox.Show(Mobile.App.Properties.Resources.ErrorMyMenuOverItem, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// 「削除」ボタンをクリックしたとき発生
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクト</param>
        /// <param name="e">イベントに関連づけられたデータ</param>
        private void button_Del_Click(object sender, EventArgs e)
        {
            this.Event_ButtonDel_Click(sender, e);
        }
        /// <summary>
        /// 「削除」ボタンをクリックしたとき発生
        /// 「削除」ボタンの押下処理
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクト</param>
        /// <param name="e">イベントに関連づけられたデータ</param>
        private void Event_ButtonDel_Click(object sender, EventArgs e)
        {
            // ボタンクリック処理
            try
            {
                // 選択したメニューを取得
                AppMenuTreeNode node = (AppMenuTreeNode)listBox_Selected.SelectedItem;
                // With no list selection nothing is removed; the tree keeps its node, so the entry
                // can be added again later.
                if (node != null)
                {
                    // マイメニューリストから削除
                    listBox_Selected.Items.Remove(node);
                    // 削除ボタンにフォーカスを移動
                    button_Del.Focus();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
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
                // マイメニューリストボックスからマイメニュー一覧に項目を抽出
                List<string> selectList = new List<string>();
                // Items are converted in list box order, and that order is what gets written to
                // the file.
                ListBoxToListString(listBox_Selected, ref selectList);
                // Saves to the fixed menu path before subscribers are told and before the form
                // closes. If Write throws, the catch shows the error and the form stays open; if
                // it fails, the failure is told and the form stays open, as on the export path.
                if (!MyMenuXML.Write(MyMenuXML.FullPath, selectList, true))
                {
                    FileTools.ShowFileOutputFailedMessage();
                    return;
                }
                // OKボタンが押下されたことを通知
                if (ButtonOK_Click != null)
                {
                    // Subscribers run only after a successful write, so the file at
                    // MyMenuXML.FullPath already holds the new list when they are called. An
                    // exception thrown by a subscriber is caught below and leaves the form open.
                    ButtonOK_Click(this, EventArgs.Empty);
                }
                // フォームを閉じる
                Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// リストボックスからマイメニュー一覧のリストに変換
        /// </summary>
        /// <param name="listBox">リストボックス</param>
        /// <param name="listData">マイメニュー一覧のデータ</param>
        /// <returns>登録の成功・失敗</returns>
        private static bool ListBoxToListString(ListBox listBox, ref List<string> listData)
        {
            // Returns false only when listBox is null, leaving listData untouched. Otherwise it
            // appends one MenuItemString per item to the caller's list, which is not cleared
            // first.
            if (listBox != null)
            {
                // マイメニューリストからマイメニュー一覧に項目を抽出
                for (int cnt = 0; cnt < listBox.Items.Count; cnt++)
                {
                    // An item that is not an AppMenuTreeNode throws here; both callers catch it
                    // and show the error.
                    AppMenuTreeNode node = (AppMenuTreeNode)listBox.Items[cnt];
                    listData.Add(node.AppMenuItem.MenuItemString);
                }
                return true;
            }
            return false;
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
                // 現在の稼動状態フォームを閉じる
                Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// 対象メニューツリーが選択されたとき発生
        /// 対象メニューツリーの処理
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクト</param>
        /// <param name="e">イベントに関連づけられたデータ</param>
        private void treeView_Basis_GotFocus(object sender, EventArgs e)
        {
            // Clearing the list selection when the tree takes focus means a Delete press right
            // after working in the tree removes nothing.
            this.Event_TreeView_Basis_GotFocus(sender, e);
        }
        /// <summary>
        /// 対象メニューツリーが選択されたとき発生
        /// 対象メニューツリーの処理
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクト</param>
        /// <param name="e">イベントに関連づけられたデータ</param>
        private void Event_TreeView_Basis_GotFocus(object sender, EventArgs e)
        {
            // Gotfocus処理
            try
            {
                // 選択情報をクリア
                listBox_Selected.SelectedItem = null;
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// 「Mymenu読取り」を選択したとき発生
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクト</param>
        /// <param name="e">イベントに関連づけられたデータ</param>
        private void menuItem_Read_Click(object sender, EventArgs e)
        {
            this.Event_MenuItemRead_Click(sender, e);
        }
        /// <summary>
        /// 「Mymenu読取り」を選択したとき発生
        /// Mymenu読取りの処理を行う
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクト</param>
        /// <param name="e">イベントに関連づけられたデータ</param>
        private void Event_MenuItemRead_Click(object sender, EventArgs e)
        {
            // Imports a list from a file chosen in the file dialog. A good read rebuilds both
            // controls and replaces the current unsaved list; a failed read keeps the current list
            // and shows a warning instead.
            try
            {
                // ファイル選択フォームを作成
                FilerForm fileOpen = new FilerForm();
                // ファイル選択フォームの設定
                fileOpen.FileChoice = FilerForm.ChoceType.FileOpen;
                fileOpen.Filter = Mobile.App.Properties.Resources.MyMenuFileFilter;
                fileOpen.InitialDirectory = JobInfoPrmIO.JobPath;
                fileOpen.FileName = string.Empty;
                fileOpen.FilterIndex = 0;
                // ファイル選択フォームをモーダルで表示
                if (DialogResult.OK == fileOpen.ShowDialog())
                {
                    // ファイル選択フォームから参照ファイル名を取得して読込
                    List<string> selectList = new List<string>();
                    bool isDefaultData = false;
                    // The full path is joined from the directory and file name the dialog holds
                    // after it returns OK.
                    string readFileName = System.IO.Path.Combine(
                        fileOpen.InitialDirectory, fileOpen.FileName);

                    // Nothing is saved here; the imported list reaches the fixed menu path only
                    // when OK is pressed.
                    if (MyMenuXML.Read(readFileName, ref selectList, ref isDefaultData))
                    {
                        CreateMenuTree(m_Data.RootModule, selectList,
                            ref treeView_Basis, ref listBox_Selected);
                    }
                    else
                    {
                        // メッセージボックスを表示
                        MesBox.Show(Mobile.App.Properties.Resources.WarMes_NotMyMenuFormat,
                          MessageBoxIcon.Warning);
                    }
                }
                fileOpen.Dispose();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// 「Mymenu書出し」を選択したとき発生
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクト</param>
        /// <param name="e">イベントに関連づけられたデータ</param>
        private void menuItem_Write_Click(object sender, EventArgs e)
        {
            this.Event_MenuItemWrite_Click(sender, e);
        }
        /// <summary>
        /// 「Mymenu書出し」を選択したとき発生
        /// Mymenu書出しの処理を行う
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクト</param>
        /// <param name="e">イベントに関連づけられたデータ</param>
        private void Event_MenuItemWrite_Click(object sender, EventArgs e)
        {
            // Mymenu書出し選択時処理

            try
            {
                // The using block disposes the settings form after ShowDialog returns. The export
                // itself happens in myMenuOutputSetting_ButtonOK_Click while that dialog is still
                // open, so the dialog can stay open after a failed write.
                using (MyMenuOutputSettingForm form = new MyMenuOutputSettingForm())
                {
                    form.InitialDirectory = JobInfoPrmIO.JobPath;
                    form.ButtonOK_Click += new EventHandler(myMenuOutputSetting_ButtonOK_Click);
                    form.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// 「OK」ボタンをクリックしたとき発生
        /// 「OK」ボタンの押下処理
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクト</param>
        /// <param name="e">イベントに関連づけられたデータ</param>
        private void myMenuOutputSetting_ButtonOK_Click(object sender, EventArgs e)
        {
            // ボタンクリック処理

            try
            {
                // sender is the settings form itself, because its OK handler raises the event with
                // this. CheckFileName runs again on the file part and CheckOverWrite gets the full
                // path; if either returns false, nothing is written and the dialog stays open.
                MyMenuOutputSettingForm form = (MyMenuOutputSettingForm)sender;
                // ファイル名の取得
                string writefilename = System.IO.Path.GetFileName(form.FullPath);
                // 入力値の検査をクリアした場合
                if (FileTools.CheckFileName(writefilename)
                    && FileTools.CheckOverWrite(form.FullPath))
                {
                    // マイメニューリストボックスからマイメニュー一覧に項目を抽出
                    List<string> selectList = new List<string>();
                    // Exports the current list box contents, including edits not yet saved with
                    // OK; the fixed menu path is not touched.
                    ListBoxToListString(listBox_Selected, ref selectList);
                    // ファイル出力
                    if (MyMenuXML.Write(form.FullPath, selectList, true))
                    {
                        // ファイル出力正常終了メッセージを表示
                        FileTools.ShowFileOutputMessage();
                        // フォームを閉じる
                        form.CloseOK();
                    }
                    else
                    {
                        // ファイル出力異常終了メッセージを表示
                        FileTools.ShowFileOutputFailedMessage();
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion
        #region 初期化
        /// <summary>
        /// マイメニュー編集フォークラス
        /// </summary>
        private MyMenuEditForm()
        {
            // Builds the controls only; m_Data stays null, so only the public constructor supplies
            // the menu data that OnPageLoad reads.
            this.InitializeComponent();
        }
        /// <summary>
        /// マイメニュー編集フォームクラス
        /// </summary>
        /// <param name="data">アプリケーションのメインデータ</param>
        public MyMenuEditForm(AppMainData data)
        {
            try
            {
                // m_Data is stored before the controls are built. A failure in either step is
                // shown, and the constructor still returns an instance.
                m_Data = data;
                this.InitializeComponent();
                this.InitializeInstance();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// インスタンス変数の初期化
        /// </summary>
        private void InitializeInstance()
        {
            // ボタンのアイコンを設定
            button_Add.Icon = AppResources.LoadIcon(IconType.ArrowRightL);
            button_Del.Icon = AppResources.LoadIcon(IconType.ArrowLeftL);
        }
        /// <summary>
        /// TreeViewとListBoxを作成する
        /// </summary>
        /// <param name="rootModule">メインモジュールデータ</param>
        /// <param name="list">登録リスト</param>
        /// <param name="treeView">TreeView</param>
        /// <param name="listBox">ListBox</param>
        private static void CreateMenuTree(
            RootModule[][] rootModule, List<string> list,
            ref TreeView treeView, ref ListBox listBox)
        {
            // Any null argument leaves the controls as they were; otherwise both are cleared so
            // that a rebuild never stacks onto old nodes.
            if (rootModule != null && treeView != null && listBox != null)
            {
                treeView.Nodes.Clear();
                listBox.Items.Clear();

                // Walks the categories, then the modules within each category, and adds each
                // module's menu items to the tree in that order; a module whose item array is null
                // is skipped.
                int menuCount = MyMenuTool.GetLength(rootModule);
                for (int categoryNumber = 0;
                    categoryNumber < menuCount; categoryNumber++)
                {
                    int moduleCount = MyMenuTool.GetLength(rootModule[categoryNumber]);
                    for (int moduleNumber = 0;
                        moduleNumber < moduleCount; moduleNumber++)
                    {
                        AppMenuItem[] amis 
                            = MyMenuTool.GetAppMenuItems(
                                rootModule, categoryNumber, moduleNumber);
                        if (amis != null)
                        {
                            if (!CreateMenuTreeMain(amis, categoryNumber, moduleNumber, 
                                list, ref treeView, ref listBox))
                            {
                                // CreateMenuTreeMain returns false only for a null argument, and
                                // the checks above already rule that out for everything except
                                // list. A null list therefore stops at the first module with both
                                // controls left empty.
                                return;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// TreeViewとListBoxを作成する
        /// 処理本体
        /// </summary>
        /// <param name="amis">メニュー一覧</param>
        /// <param name="category">命令カテゴリ番号</param>
        /// <param name="moduleNum">モジュール番号</param>
        /// <param name="list">登録リスト</param>
        /// <param name="treeView">TreeView</param>
        /// <param name="listBox">ListBox</param>
        private static bool CreateMenuTreeMain(
            AppMenuItem[] amis, int category, int moduleNum,
            List<string> list, ref TreeView treeView, ref ListBox listBox)
        {
            // Adds each item as a top-level tree node and its ChildMenu entries as that node's
            // children. Only one level of children is walked.
            if (amis != null && list != null && treeView != null && listBox != null)
            {
                for (int cnt = 0; cnt < amis.Length; cnt++)
                {
                    AppMenuTreeNode node = new AppMenuTreeNode(amis[cnt]);
                    treeView.Nodes.Add(node);
                    // The list box receives the same node object as the tree, which is what lets
                    // the Add button's Contains check recognise it.
                    if (IsIncludeMyMenu(amis[cnt], list))
                    {
                        listBox.Items.Add(node);
                    }
                    AppMenuItem[] childAppMenuItems = amis[cnt].ChildMenu;
                    if (childAppMenuItems != null)
                    {
                        for (int childCnt = 0; childCnt < childAppMenuItems.Length;
                            childCnt++)
                        {
                            AppMenuTreeNode childNode 
                                = new AppMenuTreeNode(childAppMenuItems[childCnt]);
                            node.Nodes.Add(childNode);
                            if (IsIncludeMyMenu(childAppMenuItems[childCnt], list))
                            {
                                listBox.Items.Add(childNode);
                            }
                        }
                    }
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// 指定したAppMenuItemがリストに含まれるか判定
        /// </summary>
        /// <param name="appMenuItem">AppMenuItem</param>
        /// <param name="list">リスト</param>
        /// <returns>
        /// true：含まれる
        /// false：含まれない
        /// </returns>
        private static bool IsIncludeMyMenu(AppMenuItem appMenuItem, List<string> list)
        {
            // Scans the list with ordinal string equality and returns false for a null item or
            // list. For example, 15 saved names cost up to 15 comparisons per menu item.
            if (list != null && appMenuItem != null)
            {
                for (int count = 0; count < list.Count; count++)
                {
                    if (appMenuItem.MenuItemString == list[count])
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion
    }
}
