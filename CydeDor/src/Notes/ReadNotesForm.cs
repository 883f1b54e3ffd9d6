using System;
using System.Drawing;
using System.Windows.Forms;
using CydeDor.DataAccess;

namespace CydeDor.Notes
{
    /// <summary>
    /// The logged-in user's notes (ReadNotesUC), with a button to write a new one. One window is
    /// kept; opening it again brings it forward.
    /// </summary>
    public class ReadNotesForm : Form
    {
        private static ReadNotesForm current;
        private ReadNotesUC readNotesUC;

        public ReadNotesForm()
        {
            this.readNotesUC = new ReadNotesUC { Dock = DockStyle.Fill };
            Button btnNew = new Button { Text = "&New Note...", Dock = DockStyle.Bottom, Height = 26 };
            btnNew.Click += (s, e) => SendNoteForm.ShowForm();
            this.Controls.Add(this.readNotesUC);
            this.Controls.Add(btnNew);
            this.ClientSize = new Size(640, 440);
            this.Icon = Properties.Resources.Note;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Read Notes";
        }

        /// <summary>
        /// Opens (or brings forward) the notes of the logged-in user.
        /// </summary>
        public static void ShowForm()
        {
            EIOBoardData.PreOpeningForm(current);
            if (current == null || current.IsDisposed)
            {
                current = new ReadNotesForm();
                UserInfo me = DAUser.CurrentObject.FindByContactSys(EIOBoardData.DABoard.CurrentUser.ContactSys);
                current.readNotesUC.LoadNotes(me);
                current.Show();
            }
            else
            {
                current.Activate();
            }
            EIOBoardData.PostOpeningForm(current);
        }
    }
}
