/*
 * Builds the page forms for one coordinate geometry task and hands them to the base page manager.
 * The public constructor stores the CogoData and runs the designer setup. Init then picks one
 * builder by m_Data.CogoType. Each builder creates its input pages and, except for area, a results
 * page. It passes them to Add in the order shown and then calls MoveToTheStartPage(0). Every page
 * is constructed with the same CogoData instance, so the pages share state through that one
 * object.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    internal sealed class CogoPageManage : BaseFormPageManage
    {
        #region 変数

        /// <summary>
        /// コンポーネント
        /// </summary>
        private System.ComponentModel.IContainer components;


        /// <summary>
        /// cogoデータクラス
        /// </summary>
        private CogoData m_Data;


        /// <summary>
        /// 点１・２定義
        /// </summary>
        private DefinitionLineForm m_DefLine1;
        /// <summary>
        /// m_DefLine2 is built only for the line-line intersection; every other type that needs a
        /// line uses m_DefLine1 alone, always with 0 as its second constructor argument.
        /// </summary>
        private DefinitionLineForm m_DefLine2;

        /// <summary>
        /// 点１－２・３－４定義
        /// </summary>
        private DefinitionLineLineForm m_DefLineLine;

        /// <summary>
        /// 中心点・半径定義
        /// </summary>
        private DefinitionCircleForm m_DefCircle;

        /// <summary>
        /// オフセット・長さ定義
        /// </summary>
        private OffsetLengthForm m_OffsetLength;

        /// <summary>
        /// cogo結果
        /// </summary>
        private CogoResultsForm m_Results;
        /// <summary>
        /// These four fields are used only by the area and angle-distance builders. Like every page
        /// field, they stay null unless Init picks the matching type.
        /// </summary>
        private AreaForm m_Area;
        private AngleDistance_AngleForm m_AngleDistance_Angle;
        private AngleDistance_CoordForm m_AngleDistance_Coord;
        private OffsetAngleForm m_OffsetAngle;

        #endregion


        #region InitializeComponent

        /// <summary> 
        /// 使用されているリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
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
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogoPageManage));
            this.SuspendLayout();
            // 
            // panel_Top
            // 
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // panel_Bottom
            // 
            resources.ApplyResources(this.panel_Bottom, "panel_Bottom");
            // 
            // CogoPageManage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Name = "CogoPageManage";
            this.ResumeLayout(false);

        }

        #endregion


        #region public メソッド ＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private CogoPageManage()
        {
            // initialize
            InitializeComponent();
        }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="data">[in] 交点計算データクラス</param>
        public CogoPageManage(CogoData data)
        {
            // The wait cursor covers the data assignment and the whole page build. An exception
            // from either is shown to the user and not rethrown, so the caller still receives the
            // instance.
            try
            {
                // cursor
                Cursor.Current = Cursors.WaitCursor;

                // data setting
                m_Data = data;


                // initialize
                InitializeComponent();
                // Init must come after the m_Data assignment, since it reads m_Data.CogoType and
                // passes m_Data to every page it creates.
                Init();
            }
            catch (Exception ex)
            {
                // The cursor is reset before the message is shown; finally resets it again so the
                // success path also ends with the default cursor.
                Cursor.Current = Cursors.Default;
                ExceptionMessage.Show(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }


        /// <summary>
        /// 初期化
        /// </summary>
        private void Init()
        {
            // page form生成
            switch (m_Data.CogoType)
            {
                // 交点
                // 4 点
                case CogoType.CrossPoint_4Point:
                    // Each case calls exactly one builder. A CogoType with no case here adds no
                    // pages at all.
                    Init_CrossPoint_4Point();
                    break;

                // 直線 - 直線
                case CogoType.CrossPoint_LineLine:
                    Init_CrossPoint_LineLine();
                    break;

                // 直線 - 円
                case CogoType.CrossPoint_LineCircle:
                    Init_CrossPoint_LineCircle();
                    break;

                // 円 - 円
                case CogoType.CrossPoint_CircleCircle:
                    Init_CrossPoint_CircleCircle();
                    break;

                // 直線オフセット
                case CogoType.CrossPoint_Line_Perpendicurars:
                    Init_CrossPoint_Line_Perpendicurars();
                    break;

                // オフセット
                case CogoType.Offset:
                    Init_Offset();
                    break;

                // 方位計算　距離
                case CogoType.AngleDistance_Angle:
                    Init_AngleDistance_Angle();
                    break;

                // 方位計算　座標
                case CogoType.AngleDistance_Coord:
                    Init_AngleDistance_Coord();
                    break;

                // 面積計算
                case CogoType.Areas:
                    Init_Area();
                    break;
            }
        }


        /// <summary>
        /// 交点 - 4点 - 画面構成の取得
        /// </summary>
        private void Init_CrossPoint_4Point()
        {
            // The four-point type defines both lines on the single DefinitionLineLineForm, so it
            // has two pages: that form and the results.
            if (m_DefLineLine == null)
            {
                m_DefLineLine = new DefinitionLineLineForm(m_Data);
                Add(m_DefLineLine);
            }

            // The null checks create and add each page at most once per field. Init is called only
            // from the public constructor, so each builder runs once per manager.
            if (m_Results == null)
            {
                m_Results = new CogoResultsForm(m_Data);
                Add(m_Results);
            }

            // 最初のページへ移動
            MoveToTheStartPage(0);
        }


        /// <summary>
        /// 交点 - 直線 - 直線 - 画面構成の取得
        /// </summary>
        private void Init_CrossPoint_LineLine()
        {
            // Line-line uses two DefinitionLineForm pages that differ only in the second argument,
            // 0 for the first line and 1 for the second. The results page follows, making three
            // pages.
            if (m_DefLine1 == null)
            {
                m_DefLine1 = new DefinitionLineForm(m_Data, 0);
                Add(m_DefLine1);
            }

            if (m_DefLine2 == null)
            {
                m_DefLine2 = new DefinitionLineForm(m_Data, 1);
                Add(m_DefLine2);
            }

            if (m_Results == null)
            {
                m_Results = new CogoResultsForm(m_Data);
                Add(m_Results);
            }

            // 最初のページへ移動
            MoveToTheStartPage(0);
        }


        /// <summary>
        /// 交点 - 直線 - 円 - 画面構成の取得
        /// </summary>
        private void Init_CrossPoint_LineCircle()
        {
            // One line page with argument 0, then the circle page, then results.
            if (m_DefLine1 == null)
            {
                m_DefLine1 = new DefinitionLineForm(m_Data, 0);
                Add(m_DefLine1);
            }

            if (m_DefCircle == null)
            {
                m_DefCircle = new DefinitionCircleForm(m_Data);
                Add(m_DefCircle);
            }

            if (m_Results == null)
            {
                m_Results = new CogoResultsForm(m_Data);
                Add(m_Results);
            }

            // 最初のページへ移動
            MoveToTheStartPage(0);
        }


        /// <summary>
        /// 交点 - 円 - 円 - 画面構成の取得
        /// </summary>
        private void Init_CrossPoint_CircleCircle()
        {
            // Both circles go through the single m_DefCircle field; no second circle page is
            // created, so this type has two pages.
            if (m_DefCircle == null)
            {
                m_DefCircle = new DefinitionCircleForm(m_Data);
                Add(m_DefCircle);
            }

            if (m_Results == null)
            {
                m_Results = new CogoResultsForm(m_Data);
                Add(m_Results);
            }

            // 最初のページへ移動
            MoveToTheStartPage(0);
        }


        /// <summary>
        /// 交点 - 直線オフセット - 点１・２定義 - 画面構成の取得
        /// </summary>
        private void Init_CrossPoint_Line_Perpendicurars()
        {
            // The line offset needs only the first line page and the results page.
            if (m_DefLine1 == null)
            {
                m_DefLine1 = new DefinitionLineForm(m_Data, 0);
                Add(m_DefLine1);
            }

            if (m_Results == null)
            {
                m_Results = new CogoResultsForm(m_Data);
                Add(m_Results);
            }

            // 最初のページへ移動
            MoveToTheStartPage(0);
        }


        /// <summary>
        /// オフセット - 点１・２定義 - 画面構成の取得
        /// </summary>
        private void Init_Offset()
        {
            if (m_DefLine1 == null)
            {
                m_DefLine1 = new DefinitionLineForm(m_Data, 0);
                Add(m_DefLine1);
            }

            // OffsetLengthForm sits between the line page and the results page, so the offset and
            // length come after the line is defined.
            if (m_OffsetLength == null)
            {
                m_OffsetLength = new OffsetLengthForm(m_Data);
                Add(m_OffsetLength);
            }

            if (m_Results == null)
            {
                m_Results = new CogoResultsForm(m_Data);
                Add(m_Results);
            }

            // 最初のページへ移動
            MoveToTheStartPage(0);
        }

        /// <summary>
        /// 方位計算・距離 - 画面構成の取得
        /// </summary>
        private void Init_AngleDistance_Angle()
        {
            // One input page, then results.
            if (m_AngleDistance_Angle == null)
            {
                m_AngleDistance_Angle = new AngleDistance_AngleForm(m_Data);
                Add(m_AngleDistance_Angle);
            }
            if (m_Results == null)
            {
                m_Results = new CogoResultsForm(m_Data);
                Add(m_Results);
            }
            // 最初のページへ移動
            MoveToTheStartPage(0);
        }

        /// <summary>
        /// 方位計算・座標 - 画面構成の取得
        /// </summary>
        private void Init_AngleDistance_Coord()
        {
            if (m_AngleDistance_Coord == null)
            {
                m_AngleDistance_Coord = new AngleDistance_CoordForm(m_Data);
                Add(m_AngleDistance_Coord);
            }
            // OffsetAngleForm follows AngleDistance_CoordForm, giving three pages with the results
            // last.
            if (m_OffsetAngle == null)
            {
                m_OffsetAngle = new OffsetAngleForm(m_Data);
                Add(m_OffsetAngle);
            }
            if (m_Results == null)
            {
                m_Results = new CogoResultsForm(m_Data);
                Add(m_Results);
            }
            // 最初のページへ移動
            MoveToTheStartPage(0);
        }

        /// <summary>
        /// 面積計算
        /// </summary>
        private void Init_Area()
        {
            // Area is the only type without a results page; AreaForm is its single page.
            if (m_Area == null)
            {
                m_Area = new AreaForm(m_Data);
                Add(m_Area);
            }
            // Only the area builder sets the cancel button type, and it does so before moving to
            // the start page. Every other builder leaves ButtonCancelType as the base sets it.
            ButtonCancelType = ButtonCancelType.Cancel;

            // 最初のページへ移動
            MoveToTheStartPage(0);
        }

        #endregion
    }
}
