using System;
using Microsoft.Office.Tools.Ribbon;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace EIOBoard_Outlook_Addin_Ext
{
    public partial class EBRibbon
    {
        /// <summary>
        /// The appointment's window opened: the ribbon takes its item, saves its choices when the
        /// item is written (currentItem_Write), and loads the statuses and this appointment's
        /// choices in the background, the group marked meanwhile. (The controls stay enabled: the
        /// loader's replay of chkSync_Click enables them as chkSync's own state says.)
        /// </summary>
        private void EBRibbon_Load(object sender, RibbonUIEventArgs e)
        {
            inspector = this.Context as Outlook.Inspector;
            currentItem = inspector != null ? inspector.CurrentItem as Outlook.AppointmentItem : null;
            if (currentItem == null || grpEIOBoard == null)
                return;
            currentItem.Write += new Outlook.ItemEvents_10_WriteEventHandler(currentItem_Write);

            grpEIOBoard.Label = "EIOBoard (loading)";
            bwLoader.WorkerSupportsCancellation = true;
            bwLoader.DoWork += new System.ComponentModel.DoWorkEventHandler(bwLoader_DoWork);
            bwLoader.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(bwLoader_RunWorkerCompleted);
            bwLoader.RunWorkerAsync();
        }

        /// <summary>
        /// The window closes: a load still running is cancelled, the choices are saved one last
        /// time (without touching the item) and the item is let go.
        /// </summary>
        private void EBRibbon_Close(object sender, EventArgs e)
        {
            if (bwLoader.IsBusy)
                bwLoader.CancelAsync();
            if (currentItem != null)
            {
                currentItem.Write -= new Outlook.ItemEvents_10_WriteEventHandler(currentItem_Write);
                if (isLoaded)
                    SaveEBRibbonData(true);
            }
            currentItem = null;
            inspector = null;
        }

        /// <summary>Whether the statuses and the appointment's choices have been loaded.</summary>
        public bool IsLoaded
        {
            get { return isLoaded; }
        }
    }
}
