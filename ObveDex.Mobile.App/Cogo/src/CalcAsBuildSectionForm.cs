/*
 * Lets the user pick the start and end points of a road section and stores them, with their
 * stations on the centre line, into the shared CogoRoadData only when OK passes its checks. Each
 * end has a CoordSelectModule bound to its combo box. List, map and measure choices all come back
 * through ChooseBP or ChooseEP. These ask StationOf for the point's station, then SetBP or SetEP
 * update the page's own copy, the combo and the station label. OnPageLoad must run before any
 * choice, since it fills m_Default, which StationOf and the Default button read. A choice that
 * yields no station puts the previous one back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// The page of CalcAsBuildPageManage: the start (BP) and the end (EP) of the section of the
    /// road, each a job point chosen in its combo box, from the list or on the map, or measured,
    /// with its station on the centre line shown beneath it. Default takes the centre line's own
    /// start and end again. OK accepts the section when BP comes before EP.
    /// </summary>
    internal sealed class CalcAsBuildSectionForm : BaseFormNextPrev
    {
        /// <summary>
        /// Controls built in InitializeComponent; each end has a combo, a list button, a map button
        /// and a station label beneath it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label_BP;
        private System.Windows.Forms.Label label_EP;
        private System.Windows.Forms.Label label_StationBP;
        private System.Windows.Forms.Label label_StationEP;
        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_BP;
        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_EP;
        private ObveDex.Mobile.UIParts.BaseButton button_ListBP;
        private ObveDex.Mobile.UIParts.BaseButton button_MapBP;
        private ObveDex.Mobile.UIParts.BaseButton button_ListEP;
        private ObveDex.Mobile.UIParts.BaseButton button_MapEP;
        private ObveDex.Mobile.UIParts.BaseButton button_Default;
        private System.Windows.Forms.MenuItem menuItem_StationSetup;

        /// <summary>
        /// Shared with the caller: OnPageLoad reads the current section from it, only a passing OK
        /// writes back, and DataCenter and StationSetup come from it too.
        /// </summary>
        private CogoRoadData m_Data;

        /// <summary>
        /// One selector per end, each bound to its own combo in InitializeSelectCoord; both work on
        /// the same DataCenter.
        /// </summary>
        private CoordSelectModule m_CoordSelectBP;
        private CoordSelectModule m_CoordSelectEP;

        /// <summary>
        /// The section as chosen on the page; it goes into the data only on OK.
        /// </summary>
        private SurveyCoordinate m_CoordBP = new SurveyCoordinate();
        private SurveyCoordinate m_CoordEP = new SurveyCoordinate();
        /// <summary>
        /// DataEmpty until a station is known; StationText then shows nothing, and OK refuses that
        /// end while HasValue is false.
        /// </summary>
        private Distance m_CumulativeBP = Distance.DataEmpty;
        private Distance m_CumulativeEP = Distance.DataEmpty;

        /// <summary>
        /// The centre line's own start and end, which Default gives and which stand for the names
        /// "BP" and "EP" when no job point is there.
        /// </summary>
        private BaseCalcAsBuildModule m_Default;

        /// <summary>
        /// InitializeComponent must come first because InitializeSelectCoord and SetIconButton use
        /// the controls it creates.
        /// </summary>
        public CalcAsBuildSectionForm(CogoRoadData data)
        {
            m_Data = data;
            InitializeComponent();
            InitializeSelectCoord();
            SetIconButton();
        }

        #region 初期化

        /// <summary>
        /// Wires each selector to its combo and to the handlers that turn its result into a chosen
        /// end; both combos get the same list from Cogo.GetComoboBoxList added to their items.
        /// </summary>
        private void InitializeSelectCoord()
        {
            m_CoordSelectBP = new CoordSelectModule(m_Data.DataCenter);
            m_CoordSelectBP.ComboBox = comboBox_BP;
            m_CoordSelectBP.ButtonOKClick += coordSelectBP_ButtonOK_Click;
            m_CoordSelectBP.SelectedIndexChangedSecond += coordSelectBP_SelectedIndexChangedSecond;

            m_CoordSelectEP = new CoordSelectModule(m_Data.DataCenter);
            m_CoordSelectEP.ComboBox = comboBox_EP;
            m_CoordSelectEP.ButtonOKClick += coordSelectEP_ButtonOK_Click;
            m_CoordSelectEP.SelectedIndexChangedSecond += coordSelectEP_SelectedIndexChangedSecond;

            List<string> list = Cogo.GetComoboBoxList();
            comboBox_BP.SetAddString(list);
            comboBox_EP.SetAddString(list);
        }

        private void SetIconButton()
        {
            button_ListBP.Icon = AppResources.LoadIcon(IconType.MENU_List);
            button_MapBP.Icon = AppResources.LoadIcon(IconType.MENU_Map);
            button_ListEP.Icon = AppResources.LoadIcon(IconType.MENU_List);
            button_MapEP.Icon = AppResources.LoadIcon(IconType.MENU_Map);
        }

        /// <summary>
        /// The page starts from the section the data holds.
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();

                // m_Default is set back to null when FindDefaultBPEP fails, which turns off both
                // the Default button and the name lookup in StationOf.
                m_Default = new BaseCalcAsBuildModule(m_Data.DataCenter);
                if (!m_Default.FindDefaultBPEP())
                {
                    m_Default = null;
                }

                // Shown as stored, without going through StationOf, so an empty station from the
                // data shows a blank label and must be replaced before OK will pass.
                SetBP(m_Data.CoordBP, m_Data.CumulativeBP);
                SetEP(m_Data.CoordEP, m_Data.CumulativeEP);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #endregion

        #region 点の選択

        private void comboBox_BP_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // While the static SelectedIndexChangeBlock is set, the change is ignored and no
                // new end is chosen.
                if (!CoordSelectModule.SelectedIndexChangeBlock)
                {
                    ChooseBP(m_CoordSelectBP.SelectedIndexChanged());
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void comboBox_EP_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (!CoordSelectModule.SelectedIndexChangeBlock)
                {
                    ChooseEP(m_CoordSelectEP.SelectedIndexChanged());
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void coordSelectBP_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The point picked from the list or map arrives here as the selector's
                // SurveyCoordinate and goes through the same path as a combo choice.
                ChooseBP(m_CoordSelectBP.SurveyCoordinate);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void coordSelectEP_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                ChooseEP(m_CoordSelectEP.SurveyCoordinate);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Measuring a point needs a set-up station.
        /// </summary>
        private bool coordSelectBP_SelectedIndexChangedSecond(ref SurveyCoordinate coord)
        {
            // The && skips MsrForm when CheckStationSetup fails, so no measurement starts without
            // a set-up station; the measured point comes back through coord.
            return m_Data.StationSetup.CheckStationSetup() && m_CoordSelectBP.MsrForm(m_Data.StationSetup.Station, ref coord);
        }

        private bool coordSelectEP_SelectedIndexChangedSecond(ref SurveyCoordinate coord)
        {
            return m_Data.StationSetup.CheckStationSetup() && m_CoordSelectEP.MsrForm(m_Data.StationSetup.Station, ref coord);
        }

        private void button_ListBP_Click(object sender, EventArgs e)
        {
            SelectCoord(m_CoordSelectBP, m_CoordBP, false);
        }

        private void button_MapBP_Click(object sender, EventArgs e)
        {
            SelectCoord(m_CoordSelectBP, m_CoordBP, true);
        }

        private void button_ListEP_Click(object sender, EventArgs e)
        {
            SelectCoord(m_CoordSelectEP, m_CoordEP, false);
        }

        private void button_MapEP_Click(object sender, EventArgs e)
        {
            SelectCoord(m_CoordSelectEP, m_CoordEP, true);
        }

        /// <summary>
        /// Passes the end's current point so the list or map can start from it; the choice itself
        /// reaches the page only through the ButtonOKClick handlers, not through this call.
        /// </summary>
        private void SelectCoord(CoordSelectModule module, SurveyCoordinate coord, bool map)
        {
            try
            {
                if (map)
                {
                    module.SelectMapCoord(this, coord);
                }
                else
                {
                    module.SelectListCoord(this, coord);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Default: the centre line's own start and end.
        /// </summary>
        private void button_Default_Click(object sender, EventArgs e)
        {
            try
            {
                // Without a centre-line start and end found in OnPageLoad the button does nothing
                // and shows no message.
                if (m_Default != null)
                {
                    SetBP(m_Default.CoordBP, m_Default.CumulativeBP);
                    SetEP(m_Default.CoordEP, m_Default.CumulativeEP);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// coord goes by ref because StationOf may swap in the centre line's own point. On failure
        /// SetBP gets the current values, which puts the combo and label back on the earlier BP.
        /// </summary>
        private void ChooseBP(SurveyCoordinate coord)
        {
            Distance station;
            if (StationOf(ref coord, out station))
            {
                SetBP(coord, station);
            }
            else
            {
                SetBP(m_CoordBP, m_CumulativeBP);
            }
        }

        private void ChooseEP(SurveyCoordinate coord)
        {
            Distance station;
            if (StationOf(ref coord, out station))
            {
                SetEP(coord, station);
            }
            else
            {
                SetEP(m_CoordEP, m_CumulativeEP);
            }
        }

        /// <summary>
        /// The station of the chosen point on the centre line. The names of the centre line's own
        /// start and end stand for them when the job has no point of that name. False, after
        /// telling the user why, when the point has no coordinates or is not beside the centre
        /// line.
        /// </summary>
        private bool StationOf(ref SurveyCoordinate coord, out Distance station)
        {
            // Starts empty so every false return leaves no station behind.
            station = Distance.DataEmpty;
            // The name lookup applies only to a point without 2D coordinates; BP's name is tried
            // before EP's, so if both share one name BP wins.
            if (coord != null && !coord.IsExist2D() && m_Default != null)
            {
                if (coord.PointName == m_Default.CoordBP.PointName && !m_Default.CoordBP.IsEmpty())
                {
                    coord = m_Default.CoordBP;
                    station = m_Default.CumulativeBP;
                    return true;
                }
                if (coord.PointName == m_Default.CoordEP.PointName && !m_Default.CoordEP.IsEmpty())
                {
                    coord = m_Default.CoordEP;
                    station = m_Default.CumulativeEP;
                    return true;
                }
            }

            // A point failing CheckSelectCoord returns false before any road calculation is made.
            if (!BaseCalcAsBuildModule.CheckSelectCoord(coord, true))
            {
                return false;
            }

            // Places the point on the centre line of DataCenter; null means no position was found
            // for it, otherwise its CumulativeDist is the station.
            RoadPosition position = RoadCalc.CalcAsBuilt(m_Data.DataCenter, coord.Coordinate, Distance.DataEmpty, Distance.DataEmpty, true);
            if (position == null)
            {
                return false;
            }

            station = position.CumulativeDist;
            return true;
        }

        /// <summary>
        /// Keeps a new SurveyCoordinate built from coord, and refreshes the combo and the label at
        /// the same time so page state and display stay in step.
        /// </summary>
        private void SetBP(SurveyCoordinate coord, Distance station)
        {
            m_CoordBP = new SurveyCoordinate(coord);
            m_CumulativeBP = station;
            m_CoordSelectBP.SetComboBoxItems(m_CoordBP);
            label_StationBP.Text = StationText(station);
        }

        private void SetEP(SurveyCoordinate coord, Distance station)
        {
            m_CoordEP = new SurveyCoordinate(coord);
            m_CumulativeEP = station;
            m_CoordSelectEP.SetComboBoxItems(m_CoordEP);
            label_StationEP.Text = StationText(station);
        }

        /// <summary>
        /// Gives an empty label for a station without value; otherwise RoadCalc.StationName formats
        /// it.
        /// </summary>
        private static string StationText(Distance station)
        {
            return station.HasValue ? RoadCalc.StationName(station) : string.Empty;
        }

        #endregion

        #region OK・キャンセル・器械設定

        /// <summary>
        /// OK: the section goes into the data when both ends are known and BP comes before EP.
        /// </summary>
        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Each end needs both a station and a point passing CheckSelectCoord. On failure
                // the result of the second call with null is not used, and focus goes to the combo
                // at fault. BP is checked before EP.
                if (!m_CumulativeBP.HasValue || !BaseCalcAsBuildModule.CheckSelectCoord(m_CoordBP, false))
                {
                    BaseCalcAsBuildModule.CheckSelectCoord(null, true);
                    comboBox_BP.Focus();
                    return;
                }

                if (!m_CumulativeEP.HasValue || !BaseCalcAsBuildModule.CheckSelectCoord(m_CoordEP, false))
                {
                    BaseCalcAsBuildModule.CheckSelectCoord(null, true);
                    comboBox_EP.Focus();
                    return;
                }

                // The order is strict. BP 120.000 with EP 80.000 fails, and so do equal stations
                // such as 50.000 and 50.000, so a section of zero length is refused.
                if (m_CumulativeBP >= m_CumulativeEP)
                {
                    MesBox.Show("BP must come before EP on the centre line.", MessageBoxIcon.Warning);
                    comboBox_EP.Focus();
                    return;
                }

                // All four values are written only after every check, so a refused OK leaves
                // m_Data as it was.
                m_Data.CoordBP = m_CoordBP;
                m_Data.CoordEP = m_CoordEP;
                m_Data.CumulativeBP = m_CumulativeBP;
                m_Data.CumulativeEP = m_CumulativeEP;

                CloseAll(true);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closes without writing anything to m_Data.
                CloseAll(false);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void menuItem_StationSetup_Click(object sender, EventArgs e)
        {
            try
            {
                // A set-up made here is what the measure path later tests with CheckStationSetup.
                m_Data.StationSetup.StationSetupModule();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #endregion

        /// <summary>
        /// Disposes the designer's container before the base form's own disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout: both combos are drop-down lists of coordinates wired to their
        /// SelectedIndexChanged handlers, and the form's OK and Cancel events go to
        /// form_ButtonOK_Click and form_ButtonCancel_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalcAsBuildSectionForm));
            this.label_BP = new System.Windows.Forms.Label();
            this.label_EP = new System.Windows.Forms.Label();
            this.label_StationBP = new System.Windows.Forms.Label();
            this.label_StationEP = new System.Windows.Forms.Label();
            this.comboBox_BP = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.comboBox_EP = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.button_ListBP = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_MapBP = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_ListEP = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_MapEP = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_Default = new ObveDex.Mobile.UIParts.BaseButton();
            this.menuItem_StationSetup = new System.Windows.Forms.MenuItem();
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.button_Default);
            this.panel_Top.Controls.Add(this.label_StationEP);
            this.panel_Top.Controls.Add(this.button_MapEP);
            this.panel_Top.Controls.Add(this.button_ListEP);
            this.panel_Top.Controls.Add(this.comboBox_EP);
            this.panel_Top.Controls.Add(this.label_EP);
            this.panel_Top.Controls.Add(this.label_StationBP);
            this.panel_Top.Controls.Add(this.button_MapBP);
            this.panel_Top.Controls.Add(this.button_ListBP);
            this.panel_Top.Controls.Add(this.comboBox_BP);
            this.panel_Top.Controls.Add(this.label_BP);
            // 
            // BaseFormMenu
            // 
            this.BaseFormMenu.MenuItems.Add(this.menuItem_StationSetup);
            // 
            // label_BP
            // 
            resources.ApplyResources(this.label_BP, "label_BP");
            this.label_BP.Name = "label_BP";
            // 
            // comboBox_BP
            // 
            this.comboBox_BP.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_BP.JobDepend = true;
            resources.ApplyResources(this.comboBox_BP, "comboBox_BP");
            this.comboBox_BP.Name = "comboBox_BP";
            this.comboBox_BP.TwoByte = ObveDex.Mobile.UIParts.StringType.NotAllow;
            this.comboBox_BP.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Coordinate;
            this.comboBox_BP.SelectedIndexChanged += new System.EventHandler(this.comboBox_BP_SelectedIndexChanged);
            // 
            // button_ListBP
            // 
            this.button_ListBP.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Image;
            this.button_ListBP.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
            resources.ApplyResources(this.button_ListBP, "button_ListBP");
            this.button_ListBP.Name = "button_ListBP";
            this.button_ListBP.Click += new System.EventHandler(this.button_ListBP_Click);
            // 
            // button_MapBP
            // 
            this.button_MapBP.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Image;
            this.button_MapBP.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
            resources.ApplyResources(this.button_MapBP, "button_MapBP");
            this.button_MapBP.Name = "button_MapBP";
            this.button_MapBP.Click += new System.EventHandler(this.button_MapBP_Click);
            // 
            // label_StationBP
            // 
            resources.ApplyResources(this.label_StationBP, "label_StationBP");
            this.label_StationBP.Name = "label_StationBP";
            // 
            // label_EP
            // 
            resources.ApplyResources(this.label_EP, "label_EP");
            this.label_EP.Name = "label_EP";
            // 
            // comboBox_EP
            // 
            this.comboBox_EP.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_EP.JobDepend = true;
            resources.ApplyResources(this.comboBox_EP, "comboBox_EP");
            this.comboBox_EP.Name = "comboBox_EP";
            this.comboBox_EP.TwoByte = ObveDex.Mobile.UIParts.StringType.NotAllow;
            this.comboBox_EP.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Coordinate;
            this.comboBox_EP.SelectedIndexChanged += new System.EventHandler(this.comboBox_EP_SelectedIndexChanged);
            // 
            // button_ListEP
            // 
            this.button_ListEP.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Image;
            this.button_ListEP.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
            resources.ApplyResources(this.button_ListEP, "button_ListEP");
            this.button_ListEP.Name = "button_ListEP";
            this.button_ListEP.Click += new System.EventHandler(this.button_ListEP_Click);
            // 
            // button_MapEP
            // 
            this.button_MapEP.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Image;
            this.button_MapEP.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
            resources.ApplyResources(this.button_MapEP, "button_MapEP");
            this.button_MapEP.Name = "button_MapEP";
            this.button_MapEP.Click += new System.EventHandler(this.button_MapEP_Click);
            // 
            // label_StationEP
            // 
            resources.ApplyResources(this.label_StationEP, "label_StationEP");
            this.label_StationEP.Name = "label_StationEP";
            // 
            // button_Default
            // 
            resources.ApplyResources(this.button_Default, "button_Default");
            this.button_Default.Name = "button_Default";
            this.button_Default.Click += new System.EventHandler(this.button_Default_Click);
            // 
            // menuItem_StationSetup
            // 
            resources.ApplyResources(this.menuItem_StationSetup, "menuItem_StationSetup");
            this.menuItem_StationSetup.Click += new System.EventHandler(this.menuItem_StationSetup_Click);
            // 
            // CalcAsBuildSectionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Cancel;
            this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.OK;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "cogo_roadrefpt";
            this.MenuItemEndVisible = false;
            this.Name = "CalcAsBuildSectionForm";
            this.PanelBottom = false;
            this.PanelButton = false;
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
