/*
 * Shows the instrument point and the surround points of a SlopeData on a CAD view, and lets the
 * user delete chosen surround points. The constructor keeps the data and wraps the CAD control in
 * a CadDraw. OnPageLoad then draws everything into the edit layer and relabels the OK button as
 * delete. A tap on a drawn surround point toggles it in a pending list, and each pending point is
 * marked by an exception icon. The OK button, after confirmation, removes the pending points from
 * the view and from the data's point list, and each of the three close methods first deletes the
 * edit layer.
 */
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.Log;
using ObveDex.Mobile.SharedData;
using ObveDex.Mobile.StationSetup;
using ObveDex.Mobile.UIParts;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ObveDex.Mobile.App{
    /// <summary>
    /// 編集画面
    /// </summary>
    sealed class SlopeEditForm : BaseFormNextPrev{
        #region デザイナ
        /// <summary>必要なデザイナー変数です。</summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox textBox_Mes;
        /// <summary>
        /// Map view whose SelectEntity event, wired in InitializeComponent, drives the selection of
        /// points to delete.
        /// </summary>
        private RoadCadControl roadCadControl;
        private CadButtonControl cadButtonControl;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true</param>
        protected override void Dispose( bool disposing ){
            if( disposing && ( components != null ) ){
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent(){
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( SlopeEditForm ) );
            this.textBox_Mes = new System.Windows.Forms.TextBox();
            this.roadCadControl = new RoadCadControl();
            this.cadButtonControl = new CadButtonControl();
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_First
            // 
            resources.ApplyResources( this.button_First, "button_First" );
            // 
            // button_Second
            // 
            resources.ApplyResources( this.button_Second, "button_Second" );
            // 
            // button_Third
            // 
            resources.ApplyResources( this.button_Third, "button_Third" );
            // 
            // button_Fourth
            // 
            resources.ApplyResources( this.button_Fourth, "button_Fourth" );
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add( this.textBox_Mes );
            resources.ApplyResources( this.panel_Top, "panel_Top" );
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Controls.Add( this.cadButtonControl );
            this.panel_Bottom.Controls.Add( this.roadCadControl );
            resources.ApplyResources( this.panel_Bottom, "panel_Bottom" );
            // 
            // textBox_Mes
            // 
            resources.ApplyResources( this.textBox_Mes, "textBox_Mes" );
            this.textBox_Mes.Name = "textBox_Mes";
            this.textBox_Mes.ReadOnly = true;
            // 
            // roadCadControl
            // 
            this.roadCadControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.roadCadControl.DataCenter = null;
            resources.ApplyResources( this.roadCadControl, "roadCadControl" );
            this.roadCadControl.Name = "roadCadControl";
            this.roadCadControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.Select;
            this.roadCadControl.ShowAzimuth = true;
            this.roadCadControl.SelectEntity += new ObveDex.Mobile.Cad.CadControl.SelectEntityHandler( this.roadCadControl_SelectEntity );
            // 
            // cadButtonControl
            // 
            this.cadButtonControl.ButtonType = CadButtonControl.CadButtonType.Standard;
            this.cadButtonControl.CadControl = this.roadCadControl;
            resources.ApplyResources( this.cadButtonControl, "cadButtonControl" );
            this.cadButtonControl.Name = "cadButtonControl";
            this.cadButtonControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.Select;
            // 
            // SlopeEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources( this, "$this" );
            this.HelpContents = "surv_slope";
            this.Name = "SlopeEditForm";
            this.ButtonCancelClick += new System.EventHandler( this.form_ButtonCancel_Click );
            this.ButtonOKClick += new System.EventHandler( this.form_ButtonOK_Click );
            this.panel_Top.ResumeLayout( false );
            this.panel_Bottom.ResumeLayout( false );
            this.panel_Button.ResumeLayout( false );
            this.ResumeLayout( false );
        }
        #endregion

        #region メンバ変数
        /// <summary>データ</summary>
        private SlopeData m_Data;
        /// <summary>道路CAD</summary>
        private CadDraw m_CadDraw;
        /// <summary>
        /// Pending deletions are separate PointData copies that share the CAD point and coordinate
        /// with entries of m_Data.ListPoint but carry their own exception icon. Because selection
        /// toggles, there is at most one entry per CAD point.
        /// </summary>
        private List<PointData> m_ListDelete = new List<PointData>();
        #endregion

        #region　コンストラクタ
        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        private SlopeEditForm(){
            //  この呼び出しはデザイナーで必要です。
            InitializeComponent();
        }

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        /// <param name="data">データ</param>
        public SlopeEditForm( SlopeData data ){
            // Any exception is shown rather than thrown, so the form is still created even if
            // setup fails partway.
            try{
                //  この呼び出しはデザイナーで必要です。
                InitializeComponent();
                
                m_Data = data;

                // CadDraw works on roadCadControl, which InitializeComponent must already have
                // created.
                m_CadDraw = new CadDraw( roadCadControl );
            }
            catch( Exception exp ){
                ExceptionMessage.Show( exp );
            }
        }
        #endregion

        #region イベントハンドラ
        /// <summary>
        /// ページ初期化
        /// </summary>
        protected override void OnPageLoad(){
            try{
                base.OnPageLoad();

                /** 表示 */     
                DrawCadData();

                /** コントロール初期化 */
                ButtonOK.Text = Resources.View_Button_Delete;
            }
            catch( Exception exp ){
                ExceptionMessage.Show( exp );
            }
        }

        /// <summary>
        /// CAD描画
        /// </summary>
        private void DrawCadData(){
            #region 器械点回復
            // When the current station is set up, its drawing is taken off the control before this
            // form draws the instrument icon into its own layer.
            if( m_Data.DataCenter.CurrentStation.SetupDone )
                roadCadControl.UnDrawStation();
            #endregion

            /** レイヤ設定 */
            m_CadDraw.DeleteLayer( SurveySlope.LayerNameEdit );
            // Deleting the layer and then creating it gives a newly created edit layer on each
            // draw instead of reusing the earlier one.
            m_CadDraw.CreateLayer( SurveySlope.LayerNameEdit, true );

            // Collects every drawn coordinate so that ZoomWindow can fit the view to the
            // instrument point and all surround points.
            List<Coordinate> listAll = new List<Coordinate>();

            /** 器械点 */
            Coordinate instrumentCoord = m_Data.InstrumentCoordinate;
            m_CadDraw.DrawIcon( IconType.Instrument, instrumentCoord );
            listAll.Add( instrumentCoord ); //点の座標集合に追加

            #region 周辺点
            foreach( PointData pointData in m_Data.ListPoint ){
                // Keeping the returned CAD point on each PointData lets FindMsrPointData match a
                // later tap back to its data entry.
                pointData.CadPointEntity = m_CadDraw.DrawPoint( pointData.SurveyCoordinate );
                listAll.Add( pointData.SurveyCoordinate.Coordinate ); //点の座標集合に追加
            }
            #endregion //周辺点

            #region ズーム
            //座標集合からズーム
            m_CadDraw.ZoomWindow( listAll );
            #endregion

            listAll.Clear();
        }

        /// <summary>
        /// 中断ボタン
        /// </summary>
        private void Event_ButtonCancel_Click( object sender, System.EventArgs e ){
            try{
                /** 画面を閉じる */
                Close();
            }
            catch( Exception exp ){
                ExceptionMessage.Show( exp );
            }
        }

        /// <summary>
        /// 削除
        /// </summary>
        private void Event_ButtonOK_Click( object sender, EventArgs e ){
            // An empty pending list only shows a warning. With points chosen, a Yes answer deletes
            // them and closes with CloseOK, while any other answer keeps the selection and the
            // form open.
            try{
                /** 選択確認 */
                if( m_ListDelete.Count == 0 ){
                    //未選択メッセージ表示
                    MesBox.Show( Resources.WarMes_SelectDeleteData, MessageBoxIcon.Warning );
                    return;
                }
                /** 削除しますか */
                if( DialogResult.Yes == MesBox.Show( Resources.QueMes_DeleteSelectedData, MessageBoxIcon.Question ) ){
                    /** 削除 */
                    DeleteData();
                    /** 画面を閉じる */
                    CloseOK();
                }
            }
            catch( Exception exp ){
                ExceptionMessage.Show( exp );
            }
        }

        #region 削除
        /// <summary>
        /// 削除
        /// </summary>
        private void DeleteData(){
            // For each pending entry, the CAD point and the exception icon are removed. The
            // matching entry of m_Data.ListPoint is then found by its CAD point, because the
            // pending entry is a separate copy made by AddToDeleteData.
            foreach( PointData del in m_ListDelete ){
                m_CadDraw.DeletePoint( del.CadPointEntity );
                m_CadDraw.DeleteIcon( del.CadIconEntity );

                #region 周辺点
                PointData data = FindMsrPointData( del.CadPointEntity );
                m_Data.ListPoint.Remove( data );
                #endregion
            }
            // The pending list is emptied so it keeps no entries whose points are gone.
            m_ListDelete.Clear();
        }
        #endregion

        /// <summary>
        /// CAD上の点をクリック時に呼ばれるイベント
        /// </summary>
        /// <param name="sender">呼出し元オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void Event_RoadCadControl_SelectEntity( object sender, CadControl.SelectEntityEventArgs e ){
            try{
                // Decides the feedback sound: a key click when the tap contained a point entity, a
                // buzzer otherwise.
                bool success = false; //Trueのとき成功音を鳴らす、Falseのとき失敗音を鳴らす

                /**- 選択されたエンティティのリストから点のエンティティを探す */
                foreach( CadEntity entity in e.EntityList ){
                    /**- 点のエンティティが見つかった場合 */
                    if( entity != null && entity.Type == CadEntity.EntityType.Point ){
                        // Only the first non-null point entity is handled, and the break stops
                        // there. success is set even when that point is not in m_Data.ListPoint,
                        // in which case the toggle does nothing.
                        CadPointEntity pt = (CadPointEntity)entity;
                        /**- 削除対象の選択を切り替える */
                        SelectEntity_DeletePoint( pt );

                        success = true;
                        break;
                    }
                }

                #region 音再生    
                PlaySound( success );
                #endregion

            }
            catch( Exception exp ){
                ExceptionMessage.Show( exp );
            }
        }

        #region 削除対象の選択切替
        /// <summary>
        /// 削除対象の選択切替
        /// </summary>
        /// <param name="pt">対象のCAD点</param>
        private void SelectEntity_DeletePoint( CadPointEntity pt ){
            // Points not found in m_Data.ListPoint are ignored. Example: a first tap on point P
            // adds a pending entry and draws its icon, and a second tap on P removes both.
            PointData pointData = FindMsrPointData( pt );
            if( pointData != null ){
                #region 削除アイコン
                if( IsDeleteData( pt ) ){
                    RemoveAtFromDeleteData( pt );
                }
                else{
                    AddToDeleteData( pointData );
                }
                #endregion
            }
        }
        #endregion

        #region 周辺点を検索
        /// <summary>Search around point
        /// 周辺点を検索
        /// </summary>
        /// <param name="pt">対象のCAD点</param>
        /// <returns>見つかった周辺点</returns>
        private PointData FindMsrPointData( CadPointEntity pt ){
            // Linear search by CAD point reference that returns null when no surround point was
            // drawn as pt.
            foreach( PointData pointData in m_Data.ListPoint ){
                if( pointData.CadPointEntity == pt ){
                    return pointData;
                }
            }
            return null;
        }
        #endregion

        #region 削除データ検索
        /// <summary>Search for deleted data
        /// 削除データ検索
        /// </summary>
        /// <param name="pt">対象のCAD点</param>
        /// <returns>見つかった削除データ</returns>
        private PointData FindDeletePointData( CadPointEntity pt ){
            // Runs the same search over the pending list and returns the pending copy rather than
            // the data entry.
            foreach( PointData pointData in m_ListDelete ){
                if( pointData.CadPointEntity == pt ){
                    return pointData;
                }
            }
            return null;
        }
        #endregion

        #region 削除データ判定
        /// <summary>
        /// 削除データ判定
        /// </summary>
        /// <param name="pt">対象のCAD点</param>
        /// <returns>削除データに含まれるときtrue</returns>
        private bool IsDeleteData( CadPointEntity pt ){
            // Uses the same match as FindDeletePointData but only reports whether a pending entry
            // exists.
            foreach( PointData pointData in m_ListDelete ){
                if( pointData.CadPointEntity == pt ){
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region 削除データから削除
        /// <summary>
        /// 削除データ削除
        /// </summary>
        /// <param name="pt">対象のCAD点</param>
        private void RemoveAtFromDeleteData( CadPointEntity pt ){
            // Removes the first pending entry for pt together with its icon. Breaking right after
            // RemoveAt avoids reading the shifted list, and toggling keeps matches to at most one.
            for( int ii = 0; ii < m_ListDelete.Count; ii++ ){
                PointData pointData = m_ListDelete[ ii ];
                if( pointData.CadPointEntity == pt ){            
                    //アイコン消去
                    m_CadDraw.DeleteIcon( pointData.CadIconEntity );
                    //削除データ削除
                    m_ListDelete.RemoveAt( ii );
                    break;
                }
            }
        }
        #endregion

        #region 削除データ追加
        /// <summary>
        /// 削除データ追加
        /// </summary>
        /// <param name="input">対象の周辺点</param>
        private void AddToDeleteData( PointData input ){
            // The new entry copies the coordinate and the CAD point but gets its own exception
            // icon, so the data entry's CadIconEntity is left unchanged.
            PointData pointData = new PointData();
            pointData.SurveyCoordinate = input.SurveyCoordinate;
            pointData.CadPointEntity = input.CadPointEntity;
            pointData.CadIconEntity = m_CadDraw.DrawIcon( IconType.Excep, input.SurveyCoordinate );
            m_ListDelete.Add( pointData );
        }
        #endregion

        #region 音
        /// <summary>
        /// 音再生
        /// </summary>
        /// <param name="success">モード</param>
        private static void PlaySound( bool success ){            
            // A key click is played on success and a buzzer on failure, with one Sound built per
            // call.
            Sound sd = null;
            if( success ){  //成功
                sd = new Sound( Sound.CommonSound.KeyClick );
            }
            else{           //失敗
                sd = new Sound( Sound.CommonSound.Buzzer );
            }
            sd.Play();
        }
        #endregion
        #endregion

        #region 画面遷移
        /// <summary>
        /// 画面を閉じる
        /// </summary>
        public void Close(){
            // The edit layer is deleted before the base close, and CloseOK and CloseAll do the
            // same.
            UnVisibleLayer();
            base.Close();
        }

        /// <summary>
        /// 非表示
        /// </summary>
        private void UnVisibleLayer(){
            m_CadDraw.DeleteLayer( SurveySlope.LayerNameEdit );
        }

        /// <summary>
        /// 画面を閉じる
        /// </summary>
        public void CloseOK(){
            UnVisibleLayer();
            base.CloseOK();
        }

        /// <summary>
        /// 全てを閉じる
        /// </summary>
        /// <param name="mode">ズームモード</param>
        public void CloseAll( bool mode ){
            // mode is passed unchanged to the base CloseAll.
            UnVisibleLayer();
            base.CloseAll( mode );
        }
        #endregion

        #region　デザイナで設定したメソッド
        /// <summary>
        /// These designer-wired handlers only forward to the Event_ methods, which hold the logic
        /// and catch exceptions.
        /// </summary>
        private void form_ButtonCancel_Click(object sender, EventArgs e) {
            Event_ButtonCancel_Click(sender, e );
        }

        private void form_ButtonOK_Click(object sender, EventArgs e) {
            Event_ButtonOK_Click(sender, e);
        }

        private void roadCadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e) {
            Event_RoadCadControl_SelectEntity(sender, e);
        }
        #endregion

    }
}
