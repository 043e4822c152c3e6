/*
 * Collects the four survey coordinates P1 to P4 for a line-line cross-point calculation and runs
 * it on the CogoData the form is given. Each point has a combo box plus a list button and a map
 * button, and all three go through that point's CoordSelectModule. Every path that yields a
 * coordinate writes it into m_Data.CoordP1 to CoordP4. Map selection screens report back through
 * MapSelectFormCadDraw, which draws on a CAD layer; every exit path that runs without error
 * deletes that layer. Next checks all four points in order, saves each combo's stack, calls
 * m_Data.CalcCrossPoint and closes. Prev and the End menu delete the layer and call CloseAll.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// LineLine定義画面
    /// </summary>
    internal sealed  partial class DefinitionLineLineForm : BaseFormNextPrevPicture
    {
        /// <summary>
        /// Cogoデータ
        /// </summary>
        private CogoData m_Data;

        /// <summary>
        /// 座標選択モジュールP1
        /// </summary>
        private CoordSelectModule m_CoordSelectP1;

        /// <summary>
        /// 座標選択モジュールP2
        /// </summary>
        private CoordSelectModule m_CoordSelectP2;

        /// <summary>
        /// 座標選択モジュールP3
        /// </summary>
        private CoordSelectModule m_CoordSelectP3;

        /// <summary>
        /// 座標選択モジュールP4
        /// </summary>
        private CoordSelectModule m_CoordSelectP4;

        /// <summary>
        /// ﾏｯﾌﾟ選択画面とCadDrawとの命令実行クラス
        /// </summary>
        private MapSelectFormCadDraw m_MapCadDraw;

        #region イベント
        /// <summary>
        /// comboBox_P1_SelectedIndexChanged
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void comboBox_P1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each designer-wired handler in this region only forwards to the matching Event_
            // method further down, which holds the try/catch and the real work, so a renamed
            // control needs both its designer hookup and its wrapper kept in step.
            Event_comboBoxP1_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// comboBox_P2_SelectedIndexChanged
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void comboBox_P2_SelectedIndexChanged(object sender, EventArgs e)
        {
            Event_comboBoxP2_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// comboBox_P3_SelectedIndexChanged
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void comboBox_P3_SelectedIndexChanged(object sender, EventArgs e)
        {
            Event_comboBoxP3_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// comboBox_P4_SelectedIndexChanged
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void comboBox_P4_SelectedIndexChanged(object sender, EventArgs e)
        {
            Event_comboBoxP4_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// ButtonListP1_Click
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void button_ListP1_Click(object sender, EventArgs e)
        {
            Event_ButtonListP1_Click(sender, e);
        }

        /// <summary>
        /// ButtonListP2_Click
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void button_ListP2_Click(object sender, EventArgs e)
        {
            Event_ButtonListP2_Click(sender, e);
        }

        /// <summary>
        /// ButtonListP3_Click
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void button_ListP3_Click(object sender, EventArgs e)
        {
            Event_ButtonListP3_Click(sender, e);
        }

        /// <summary>
        /// ButtonListP4_Click
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void button_ListP4_Click(object sender, EventArgs e)
        {
            Event_ButtonListP4_Click(sender, e);
        }

        /// <summary>
        /// ButtonMapP1_Click
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void button_MapP1_Click(object sender, EventArgs e)
        {
            Event_ButtonMapP1_Click(sender, e);
        }

        /// <summary>
        /// button_MapP2_Click
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void button_MapP2_Click(object sender, EventArgs e)
        {
            Event_ButtonMapP2_Click(sender, e);
        }

        /// <summary>
        /// button_MapP3_Click
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void button_MapP3_Click(object sender, EventArgs e)
        {
            Event_ButtonMapP3_Click(sender, e);
        }

        /// <summary>
        /// button_MapP4_Click
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void button_MapP4_Click(object sender, EventArgs e)
        {
            Event_ButtonMapP4_Click(sender, e);
        }

        /// <summary>
        /// ButtonNext_Click
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void button_Next_Click(object sender, EventArgs e)
        {
            Event_ButtonNext_Click(sender, e);
        }

        /// <summary>
        /// button_Prev_Click
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void button_Prev_Click(object sender, EventArgs e)
        {
            Event_ButtonPrev_Click(sender, e);
        }

        /// <summary>
        /// menuItem_StationSetup_Click
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void menuItem_StationSetup_Click(object sender, EventArgs e)
        {
            Event_MenuItemStationSetup_Click(sender, e);
        }
        #endregion

        #region 初期化
        /// <summary>
        /// コンストラクタ
        /// </summary>
        private DefinitionLineLineForm()
        {
            //// ﾃﾞｻﾞｲﾅｰのｲﾆｼｬﾗｲｽﾞ
            InitializeComponent();

            //// ｺｸﾞﾃﾞｰﾀｸﾗｽ
            m_Data = new CogoData();
            // Unlike the public constructor, this one creates its own CogoData and never builds
            // the coordinate modules, m_MapCadDraw, icons or combo items, so the handlers that use
            // those fields have nothing to work with on a form made this way.
            m_Data.CogoType = CogoType.CrossPoint_LineLine;

            //// ｲﾏｰｼﾞとMessageの設定
            SetBitmapAndMsg();
        }
        
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="data">ｺｸﾞﾃﾞｰﾀ</param>
        public DefinitionLineLineForm(CogoData data)
        {
            // The order matters. m_Data must be set first because the modules take
            // m_Data.DataCenter and MapSelectFormCadDraw takes m_Data. InitializeComponent must
            // run before InitializeSelectCoord, which hands comboBox_P1 to P4 to the modules.
            // InitializeSelectCoord must run before InitializeMapSelectForm, which subscribes to
            // events on those modules.
            try
            {
                //// 定義ﾌｧｲﾙCogodataの参照を取得する
                m_Data = data;

                //// ﾃﾞｻﾞｲﾅｰのｲﾆｼｬﾗｲｽﾞ
                InitializeComponent();

                //// 座標ｾﾚｸﾄﾓｼﾞｭｰﾙの初期化
                InitializeSelectCoord();

                //// ﾏｯﾌﾟ選択画面初期化
                InitializeMapSelectForm();

                //// Cad描画ｸﾗｽ
                m_MapCadDraw = new MapSelectFormCadDraw(m_Data);

                //// ｲﾏｰｼﾞとMessageの設定
                SetBitmapAndMsg();

                //// ｱｲｺﾝの設定
                SetIconButton();

                //// ｺﾝﾎﾞﾎﾞｯｸｽ項目初期化
                SetComboBoxItems();
            }
            catch (Exception ex)
            {
                // The exception is only displayed, so the constructor still returns, and the form
                // may be only partly set up: any step after the failing one never ran.
                ExceptionMessage.Show(ex);
            }
        }
        
        /// <summary>
        /// ｲﾏｰｼﾞとMessageの設定
        /// </summary>
        private void SetBitmapAndMsg()
        {
            //// Resourcesの位置に注意 BaseUIPartsの静的アクセスとかにしてない為
            textBox_Mes.Text = Properties.Resources.Help_LineLine;
            // Puts the caret at the start of the help text just assigned, so the message box opens
            // at its beginning.
            textBox_Mes.SelectionStart = 0;
        }
        
        /// <summary>
        /// ｱｲｺﾝの設定
        /// </summary>
        private void SetIconButton()
        {
            // Eight separate LoadIcon calls, one per button. Every list button gets IconType.List
            // and every map button gets IconType.Map, so point n's pair matches point m's pair.
            this.button_List1.Icon = AppResources.LoadIcon(IconType.List);
            this.button_Map1.Icon = AppResources.LoadIcon(IconType.Map);
            this.button_List2.Icon = AppResources.LoadIcon(IconType.List);
            this.button_Map2.Icon = AppResources.LoadIcon(IconType.Map);
            this.button_List3.Icon = AppResources.LoadIcon(IconType.List);
            this.button_Map3.Icon = AppResources.LoadIcon(IconType.Map);
            this.button_List4.Icon = AppResources.LoadIcon(IconType.List);
            this.button_Map4.Icon = AppResources.LoadIcon(IconType.Map);
        }
        
        /// <summary>
        /// 座標選択モジュールの初期化
        /// </summary>
        private void InitializeSelectCoord()
        {
            //// CoordSelectP1
            m_CoordSelectP1 = new CoordSelectModule(m_Data.DataCenter);
            // For each point the module is bound to one combo box, reports a confirmed coordinate
            // through ButtonOKClick, and asks this form through SelectedIndexChangedSecond whether
            // a measurement may be taken. Copy all three lines when adding a point, or that point
            // loses one of these paths.
            m_CoordSelectP1.ButtonOKClick += coordSelectP1_ButtonOK_Click;
            m_CoordSelectP1.ComboBox = comboBox_P1;
            m_CoordSelectP1.SelectedIndexChangedSecond += coordSelectP1_SelectedIndexChangedSecond;

            //// CoordSelectP2
            m_CoordSelectP2 = new CoordSelectModule(m_Data.DataCenter);
            m_CoordSelectP2.ButtonOKClick += coordSelectP2_ButtonOK_Click;
            m_CoordSelectP2.ComboBox = comboBox_P2;
            m_CoordSelectP2.SelectedIndexChangedSecond += coordSelectP2_SelectedIndexChangedSecond;

            //// CoordSelectP3
            m_CoordSelectP3 = new CoordSelectModule(m_Data.DataCenter);
            m_CoordSelectP3.ButtonOKClick += coordSelectP3_ButtonOK_Click;
            m_CoordSelectP3.ComboBox = comboBox_P3;
            m_CoordSelectP3.SelectedIndexChangedSecond += coordSelectP3_SelectedIndexChangedSecond;

            //// CoordSelectP4
            m_CoordSelectP4 = new CoordSelectModule(m_Data.DataCenter);
            m_CoordSelectP4.ButtonOKClick += coordSelectP4_ButtonOK_Click;
            m_CoordSelectP4.ComboBox = comboBox_P4;
            m_CoordSelectP4.SelectedIndexChangedSecond += coordSelectP4_SelectedIndexChangedSecond;

        }
        
        /// <summary>
        /// ｺﾝﾎﾞﾎﾞｯｸｽ項目初期化
        /// </summary>
        private void SetComboBoxItems()
        {
            // The same extra entries from Cogo.GetComoboBoxList go into all four combos. Each
            // combo then reloads its own stack (StackCoordP1 to StackCoordP4), so earlier entries
            // are kept separately per point. Event_ButtonNext_Click writes the stacks back with
            // WriteStack.
            var addStr = Cogo.GetComoboBoxList();
            this.comboBox_P1.SetAddString(addStr);
            this.comboBox_P2.SetAddString(addStr);
            this.comboBox_P3.SetAddString(addStr);
            this.comboBox_P4.SetAddString(addStr);
            this.comboBox_P1.ReadStack(Cogo.StackCoordP1, string.Empty);
            this.comboBox_P2.ReadStack(Cogo.StackCoordP2, string.Empty);
            this.comboBox_P3.ReadStack(Cogo.StackCoordP3, string.Empty);
            this.comboBox_P4.ReadStack(Cogo.StackCoordP4, string.Empty);
        }
        
        /// <summary>
        /// ﾏｯﾌﾟ選択画面初期化
        /// </summary>
        private void InitializeMapSelectForm()
        {
            //// ﾏｯﾌﾟ選択画面がActivatedしたときに呼ばれるｲﾍﾞﾝﾄを関連付ける
            m_CoordSelectP1.MapSelectForm_Activated += CoordSelect_MapForm_Activated;
            // All four modules share one activation handler, which always draws with -1. The
            // per-point entity handlers below pass 1 to 4 instead.
            m_CoordSelectP2.MapSelectForm_Activated += CoordSelect_MapForm_Activated;
            m_CoordSelectP3.MapSelectForm_Activated += CoordSelect_MapForm_Activated;
            m_CoordSelectP4.MapSelectForm_Activated += CoordSelect_MapForm_Activated;

            //// ﾏｯﾌﾟ選択画面のCad制御でCad図形を選択した時に呼ばれるｲﾍﾞﾝﾄを関連付ける
            m_CoordSelectP1.MapSelectForm_CadDraw_SelectEntity += CoordSelectP1_CadDrawSelectEntity;
            // Each point gets its own entity-selection handler, so MapSelectFormCadDraw.Draw is
            // told which point (1 to 4) the selection belongs to.
            m_CoordSelectP2.MapSelectForm_CadDraw_SelectEntity += CoordSelectP2_CadDrawSelectEntity;
            m_CoordSelectP3.MapSelectForm_CadDraw_SelectEntity += CoordSelectP3_CadDrawSelectEntity;
            m_CoordSelectP4.MapSelectForm_CadDraw_SelectEntity += CoordSelectP4_CadDrawSelectEntity;
        }
        #endregion

        #region イベント
        /// <summary>
        /// comboBox_P1_SelectedIndexChanged
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void Event_comboBoxP1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The module turns the new combo selection into a coordinate. If it throws, the
            // assignment never happens and m_Data.CoordP1 keeps its previous value.
            try
            {
                //// 選択された座標をﾛｰｶﾙ変数に取得
                m_Data.CoordP1 = m_CoordSelectP1.SelectedIndexChanged();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// comboBox_P2_SelectedIndexChanged
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void Event_comboBoxP2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same as P1. On an exception m_Data.CoordP2 is left unchanged, because the throw
            // happens before the assignment.
            try
            {
                //// 選択された座標をﾛｰｶﾙ変数に取得
                m_Data.CoordP2 = m_CoordSelectP2.SelectedIndexChanged();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// comboBox_P3_SelectedIndexChanged
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void Event_comboBoxP3_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same as P1. On an exception m_Data.CoordP3 keeps its previous value.
            try
            {
                //// 選択された座標をﾛｰｶﾙ変数に取得
                m_Data.CoordP3 = m_CoordSelectP3.SelectedIndexChanged();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// comboBox_P4_SelectedIndexChanged
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void Event_comboBoxP4_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same as P1. On an exception m_Data.CoordP4 keeps its previous value.
            try
            {
                //// 選択された座標をﾛｰｶﾙ変数に取得
                m_Data.CoordP4 = m_CoordSelectP4.SelectedIndexChanged();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// ButtonListP1_Click
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void Event_ButtonListP1_Click(object sender, EventArgs e)
        {
            // This form is passed as owner and the current CoordP1 as the starting value. The
            // handler stores nothing itself: within this form, CoordP1 only changes through the
            // combo handler or coordSelectP1_ButtonOK_Click.
            try
            {
                //// 座標一覧ボタンを押した時の処理
                m_CoordSelectP1.SelectListCoord(this, m_Data.CoordP1);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// ButtonListP2_Click
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void Event_ButtonListP2_Click(object sender, EventArgs e)
        {
            // Same pattern for P2: the current CoordP2 goes in, and nothing is written back here.
            try
            {
                //// 座標一覧ボタンを押した時の処理
                m_CoordSelectP2.SelectListCoord(this, m_Data.CoordP2);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// ButtonListP3_Click
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void Event_ButtonListP3_Click(object sender, EventArgs e)
        {
            // Same pattern for P3: the current CoordP3 goes in, and nothing is written back here.
            try
            {
                //// 座標一覧ボタンを押した時の処理
                m_CoordSelectP3.SelectListCoord(this, m_Data.CoordP3);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// ButtonListP4_Click
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void Event_ButtonListP4_Click(object sender, EventArgs e)
        {
            // Same pattern for P4: the current CoordP4 goes in, and nothing is written back here.
            try
            {
                //// 座標一覧ボタンを押した時の処理
                m_CoordSelectP4.SelectListCoord(this, m_Data.CoordP4);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// ButtonMapP1_Click
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void Event_ButtonMapP1_Click(object sender, EventArgs e)
        {
            // Opens the map route for P1 with the current CoordP1. During map selection, drawing
            // happens through the MapSelectForm_Activated and MapSelectForm_CadDraw_SelectEntity
            // handlers wired in InitializeMapSelectForm.
            try
            {
                //// 座標ﾏｯﾌﾟﾎﾞﾀﾝを押した時の処理
                m_CoordSelectP1.SelectMapCoord(this, m_Data.CoordP1);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// button_MapP2_Click
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void Event_ButtonMapP2_Click(object sender, EventArgs e)
        {
            // Map route for P2. The CAD selection callback for this module draws with point number
            // 2.
            try
            {
                //// 座標ﾏｯﾌﾟﾎﾞﾀﾝを押した時の処理
                m_CoordSelectP2.SelectMapCoord(this, m_Data.CoordP2);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// button_MapP3_Click
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void Event_ButtonMapP3_Click(object sender, EventArgs e)
        {
            // Map route for P3. The CAD selection callback for this module draws with point number
            // 3.
            try
            {
                //// 座標ﾏｯﾌﾟﾎﾞﾀﾝを押した時の処理
                m_CoordSelectP3.SelectMapCoord(this, m_Data.CoordP3);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// button_MapP4_Click
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void Event_ButtonMapP4_Click(object sender, EventArgs e)
        {
            // Map route for P4. The CAD selection callback for this module draws with point number
            // 4.
            try
            {
                //// 座標ﾏｯﾌﾟﾎﾞﾀﾝを押した時の処理
                m_CoordSelectP4.SelectMapCoord(this, m_Data.CoordP4);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// OKボタン押下
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void coordSelectP1_ButtonOK_Click(object sender, EventArgs e)
        {
            // Raised by m_CoordSelectP1's ButtonOKClick. The module's SurveyCoordinate is stored
            // in m_Data first, and the same value is then passed to SetComboBoxItems, so the combo
            // is filled from what m_Data now holds.
            try
            {
                //// 入力値を取得
                m_Data.CoordP1 = m_CoordSelectP1.SurveyCoordinate;

                //// コンボボックス項目追加
                this.m_CoordSelectP1.SetComboBoxItems(m_Data.CoordP1);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// OKボタン押下
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void coordSelectP2_ButtonOK_Click(object sender, EventArgs e)
        {
            // Same as P1: the module's SurveyCoordinate goes into CoordP2 first, then into the
            // combo items.
            try
            {
                //// 入力値を取得
                m_Data.CoordP2 = m_CoordSelectP2.SurveyCoordinate;

                //// コンボボックス項目追加
                this.m_CoordSelectP2.SetComboBoxItems(m_Data.CoordP2);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// OKボタン押下
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void coordSelectP3_ButtonOK_Click(object sender, EventArgs e)
        {
            // Same as P1: the module's SurveyCoordinate goes into CoordP3 first, then into the
            // combo items.
            try
            {
                //// 入力値を取得
                m_Data.CoordP3 = m_CoordSelectP3.SurveyCoordinate;

                //// コンボボックス項目追加
                this.m_CoordSelectP3.SetComboBoxItems(m_Data.CoordP3);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// OKボタン押下
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void coordSelectP4_ButtonOK_Click(object sender, EventArgs e)
        {
            // Same as P1: the module's SurveyCoordinate goes into CoordP4 first, then into the
            // combo items.
            try
            {
                //// 入力値を取得
                m_Data.CoordP4 = m_CoordSelectP4.SurveyCoordinate;

                //// コンボボックス項目追加
                this.m_CoordSelectP4.SetComboBoxItems(m_Data.CoordP4);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        
        /// <summary>
        /// SelectedIndexChangedSecond
        /// </summary>
        /// <param name="coord">coord</param>
        /// <returns>成功</returns>
        private bool coordSelectP1_SelectedIndexChangedSecond(ref SurveyCoordinate coord)
        {
            // The && short-circuits. If CheckStationSetup returns false, MsrForm is never called,
            // coord is left untouched and false is returned. Only with a valid station setup does
            // MsrForm get the station and the chance to fill coord by ref; its bool becomes the
            // result.
            return m_Data.StationSetup.CheckStationSetup() && m_CoordSelectP1.MsrForm(m_Data.StationSetup.Station, ref coord);
        }

        /// <summary>
        /// SelectedIndexChangedSecond
        /// </summary>
        /// <param name="coord">coord</param>
        /// <returns>成功</returns>
        private bool coordSelectP2_SelectedIndexChangedSecond(ref SurveyCoordinate coord)
        {
            // Same gate as P1. The station setup must pass before m_CoordSelectP2.MsrForm may fill
            // coord.
            return m_Data.StationSetup.CheckStationSetup() && m_CoordSelectP2.MsrForm(m_Data.StationSetup.Station, ref coord);
        }

        /// <summary>
        /// SelectedIndexChangedSecond
        /// </summary>
        /// <param name="coord">coord</param>
        /// <returns>成功</returns>
        private bool coordSelectP3_SelectedIndexChangedSecond(ref SurveyCoordinate coord)
        {
            // Same gate as P1. The station setup must pass before m_CoordSelectP3.MsrForm may fill
            // coord.
            return m_Data.StationSetup.CheckStationSetup() && m_CoordSelectP3.MsrForm(m_Data.StationSetup.Station, ref coord);
        }

        /// <summary>
        /// SelectedIndexChangedSecond
        /// </summary>
        /// <param name="coord">coord</param>
        /// <returns>成功</returns>
        private bool coordSelectP4_SelectedIndexChangedSecond(ref SurveyCoordinate coord)
        {
            // Same gate as P1. The station setup must pass before m_CoordSelectP4.MsrForm may fill
            // coord.
            return m_Data.StationSetup.CheckStationSetup() && m_CoordSelectP4.MsrForm(m_Data.StationSetup.Station, ref coord);
        }

        /// <summary>
        /// マップ選択画面Activatedイベント
        /// </summary>
        /// <param name="e">Activatedイベント引数</param>
        private void CoordSelect_MapForm_Activated(MapSelectFormEventArgs e)
        {
            // Shared by all four modules, so the map redraws the same way no matter which point's
            // map was opened, always passing -1 rather than a point number.
            try
            {
                //// Cad描画
                m_MapCadDraw.Draw(e, -1);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// マップ選択画面でCad描画を行った座標P1
        /// </summary>
        /// <param name="e">Activatedイベント引数</param>
        private void CoordSelectP1_CadDrawSelectEntity(MapSelectFormEventArgs e)
        {
            // Passes 1, tying this selection to P1. The P2 to P4 handlers pass 2, 3 and 4 to the
            // same Draw call.
            try
            {
                //// Cad描画
                m_MapCadDraw.Draw(e, 1);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// マップ選択画面でCad描画を行ったときによばれるｲﾍﾞﾝﾄ
        /// </summary>
        /// <param name="e">Activatedイベント引数</param>
        private void CoordSelectP2_CadDrawSelectEntity(MapSelectFormEventArgs e)
        {
            // Passes 2 so the drawing is tied to P2.
            try
            {
                //// Cad描画
                m_MapCadDraw.Draw(e, 2);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// マップ選択画面でCad描画を行ったときによばれるｲﾍﾞﾝﾄ
        /// </summary>
        /// <param name="e">Activatedイベント引数</param>
        private void CoordSelectP3_CadDrawSelectEntity(MapSelectFormEventArgs e)
        {
            // Passes 3 so the drawing is tied to P3.
            try
            {
                //// Cad描画
                m_MapCadDraw.Draw(e, 3);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// マップ選択画面でCad描画を行ったときによばれるｲﾍﾞﾝﾄ
        /// </summary>
        /// <param name="e">Activatedイベント引数</param>
        private void CoordSelectP4_CadDrawSelectEntity(MapSelectFormEventArgs e)
        {
            // Passes 4 so the drawing is tied to P4.
            try
            {
                //// Cad描画
                m_MapCadDraw.Draw(e, 4);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// OKボタン押下
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void Event_ButtonNext_Click(object sender, EventArgs e)
        {
            // The steps run in a fixed order: validate, save the combo stacks, delete the CAD
            // layer, calculate, then close. Stacks are saved only once all four points pass, so a
            // rejected attempt leaves the saved history unchanged.
            try
            {
                //// ﾁｪｯｸ
                if (!CheckInputCoord())
                {
                    // The form stays open. CheckInputCoord has already moved focus to the combo of
                    // the first point that failed.
                    return;
                }

                //// コンボボックスのスタック値更新
                this.comboBox_P1.WriteStack();
                // All four stacks are written before CalcCrossPoint, so they are saved even if the
                // calculation later throws.
                this.comboBox_P2.WriteStack();
                this.comboBox_P3.WriteStack();
                this.comboBox_P4.WriteStack();

                //// Cad描画削除
                m_MapCadDraw.DeleteLayer();

                //// 計算
                m_Data.CalcCrossPoint();

                //// Form終了
                CloseOK();
            }
            catch (BasicCalc2DException ex)
            {
                // A BasicCalc2DException is shown as a message box and the form still closes with
                // CloseOK, just like a successful run. Any other exception only shows
                // ExceptionMessage and leaves the form open.
                MesBox.Show(ex.Message, MessageBoxIcon.Hand);
                
                //// Form終了
                CloseOK();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 座標入力されているかﾁｪｯｸ
        /// </summary>
        /// <returns>true:OK</returns>
        private bool CheckInputCoord()
        {
            // Points are checked strictly from P1 to P4, and each check gets its own warning text.
            // If P1 and P3 are both missing, only P1's check runs; it focuses comboBox_P1 and
            // returns, and P3 is not checked until P1 passes.
            if (!m_Data.CheckSelectCoord(m_Data.CoordP1,Properties.Resources.WarMes_SelectStartP1Coord))
            {
                // Focus goes to the failing point's combo so the user can correct that point
                // straight away.
                this.comboBox_P1.Focus();
                return false;
            }
            if (!m_Data.CheckSelectCoord(m_Data.CoordP2, Properties.Resources.WarMes_SelectEndP2Coord))
            {
                this.comboBox_P2.Focus();
                return false;
            }
            if (!m_Data.CheckSelectCoord(m_Data.CoordP3, Properties.Resources.WarMes_SelectStartP3Coord))
            {
                this.comboBox_P3.Focus();
                return false;
            }
            if (!m_Data.CheckSelectCoord(m_Data.CoordP4, Properties.Resources.WarMes_SelectEndP4Coord))
            {
                this.comboBox_P4.Focus();
                return false;
            }
            
            // Reached only when all four CheckSelectCoord calls return true.
            return true;
        }

        /// <summary>
        /// button_Prev_Click
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void Event_ButtonPrev_Click(object sender, EventArgs e)
        {
            // Deletes the CAD layer before closing, as Next and End also do, and closes with
            // CloseAll(false) instead of the End menu's CloseAll(true).
            try
            {
                //// Cad描画削除
                m_MapCadDraw.DeleteLayer();

                //// 終了
                CloseAll(false);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// menuItem_StationSetup_Click
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void Event_MenuItemStationSetup_Click(object sender, EventArgs e)
        {
            try
            {
                // Runs station setup on m_Data.StationSetup, the same object the
                // SelectedIndexChangedSecond callbacks check before allowing a measurement.
                m_Data.StationSetup.StationSetupModule();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
           
        }

        /// <summary>
        /// 終了
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                // If Cogo.AskEndModule returns false nothing happens: the layer stays and the form
                // remains open.
                if (Cogo.AskEndModule())
                {
                    //// Cad描画削除
                    m_MapCadDraw.DeleteLayer();

                    //// 終了
                    CloseAll(true);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 画面ﾛｰﾄﾞ
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                // Calls the base page load first, then clears all four combo selections so the
                // page opens with no point chosen.
                base.OnPageLoad();

                //// 初期化
                this.comboBox_P1.SelectedIndex = -1;
                this.comboBox_P2.SelectedIndex = -1;
                this.comboBox_P3.SelectedIndex = -1;
                this.comboBox_P4.SelectedIndex = -1;
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 描画
        /// </summary>
        /// <param name="draw">描画ｸﾗｽ</param>
        protected override void OnPaintDraw(DrawDraw draw)
        {
            // Called with the drawing object on each paint. CogoDraw.Draw renders from m_Data, so
            // the picture reflects whatever coordinates are currently stored there.
            try
            {
                //// 描画
                CogoDraw.Draw(draw, m_Data);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion
    }
}
