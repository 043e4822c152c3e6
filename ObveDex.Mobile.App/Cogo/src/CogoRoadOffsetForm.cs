/*
 * Provides a road offset form built on BaseCogoRoadOffsetForm. Its designer part wires the OK and
 * Cancel button events to the Event_ handlers here. The data constructor stores CogoRoadOffsetData
 * and then prepares coordinate selection. OK closes the form only when the base check passes.
 * Cancel and the End menu close one page or the whole chain, and every handler shows exceptions
 * instead of throwing them.
 */
using System;
using System.Windows.Forms;

namespace ObveDex.Mobile.App
{
    sealed partial class CogoRoadOffsetForm : BaseCogoRoadOffsetForm
    {
        /// <summary>
        /// This constructor leaves m_Data unset and skips InitializeSelectCoord.
        /// </summary>
        public CogoRoadOffsetForm()
            : base()
        {
            this.InitializeComponent();
        }

        public CogoRoadOffsetForm(CogoRoadOffsetData data)
            : base()
        {
            this.InitializeComponent();
            // m_Data must be assigned before InitializeSelectCoord, and that call follows
            // InitializeComponent so the controls already exist.
            this.m_Data = data;
            this.InitializeSelectCoord();
        }

        #region Confirms Event

        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // When the base check returns false, the form stays open for correction.
                if (!ButtonOK_Click(sender, e)) return;
                CloseOK();
            }
            catch (Exception exception)
            {
                UIParts.ExceptionMessage.Show(exception);
            }
        }

        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // On the first page, Cancel closes the whole page chain with CloseAll(false). On
                // later pages it closes only this form, which returns to the previous page.
                if (Page == 0)
                {
                    CloseAll(false);
                }
                else
                {
                    this.Close();
                }
            }
            catch (Exception exception)
            {
                UIParts.ExceptionMessage.Show(exception);
            }
        }

        #endregion

        #region MenuItem Event

        /// <summary>
        /// MenuItemEndが押されたときに発生するイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                // Only a Yes answer ends the survey. It uses CloseAll(true), unlike the false
                // passed by Cancel on the first page.
                DialogResult result = UIParts.MesBox.Show(Properties.Resources.QueMes_EndSurvey, MessageBoxIcon.Question);
                if (DialogResult.Yes == result)
                {
                    CloseAll(true);
                }
            }
            catch (Exception exception)
            {
                UIParts.ExceptionMessage.Show(exception);
            }
        }

        #endregion

        protected override void OnPageLoad()
        {
            try
            {
                // The base load runs first, so the button types set afterwards are the ones that
                // take effect.
                base.OnPageLoad();
                ButtonOKType = UIParts.ButtonOKType.Create;
                ButtonCancelType = UIParts.ButtonCancelType.EndAdd;
            }
            catch (Exception exception)
            {
                UIParts.ExceptionMessage.Show(exception);
            }
        }
    }
}
