/*
 * Shows a table of practices in a grid and, when the user picks one, writes the chosen practice's
 * display name and identifying values into static fields on PreAuth for the caller to read after
 * the form closes. The caller sets xMultiHCPTable before showing the form. If the form closes
 * without a selection, xDrName stays null because the constructor cleared it.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace iTooth_PreAuth
{
    /// <summary>Lets the user pick one of several practices that share a practice number.</summary>
    public partial class MultiplePractice : Form
    {
        public MultiplePractice()
        {
            InitializeComponent();
            PreAuth.xDrName = null;
        }

        public DataTable xMultiHCPTable
        {
            get { return (DataTable)dataGridView1.DataSource; }
            set { dataGridView1.DataSource = value; }
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            // With no current row, for example when the table is empty, the click does nothing and
            // the form stays open.
            if (dataGridView1.CurrentRow == null)
            {
                return;
            }
            // The grid is bound to a DataTable, so each bound item is a DataRowView whose Row
            // exposes the columns.
            DataRow oDr = ((DataRowView)dataGridView1.CurrentRow.DataBoundItem).Row;
            if (oDr["tPracticeName"] != System.DBNull.Value)
            {
                PreAuth.xDrName = oDr["tPracticeName"].ToString();
            }
            else
            {
                // When the row has no practice name, the display name is built from title,
                // initials and surname, separated by spaces.
                PreAuth.xDrName = oDr["tTitle"].ToString() + " " + oDr["tInitials"].ToString() + " " + oDr["tSurname"].ToString();
            }
            // xlist is cleared and refilled in this fixed order: practice number, group practice
            // number, discipline, id.
            PreAuth.xlist.Clear();
            PreAuth.xlist.Add(oDr["tPracticeNo"].ToString());
            PreAuth.xlist.Add(oDr["nGrpPracNo"].ToString());
            PreAuth.xlist.Add(oDr["FK_Values_Dicipline"].ToString());
            PreAuth.xlist.Add(oDr["id"].ToString());
            Close();
        }
    }
}
