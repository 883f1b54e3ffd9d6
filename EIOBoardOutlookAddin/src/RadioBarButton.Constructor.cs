using CydeDor;
using Microsoft.Office.Core;

namespace EIOBoard_Outlook_Addin
{
    public partial class RadioBarButton
    {
        /// <summary>
        /// Wraps button; its clicks come out as this wrapper's Click. From Outlook 10 on the state is
        /// drawn as the status colour (newVersion); before, as a caption mark.
        /// </summary>
        public RadioBarButton(Microsoft.Office.Core.CommandBarButton button)
        {
            this.button = button;
            this.newVersion = EIOBoardData.Actions.CompareOutlookVersion(10) != -1;
            button.Click += new _CommandBarButtonEvents_ClickEventHandler(button_Click);
        }
    }
}
