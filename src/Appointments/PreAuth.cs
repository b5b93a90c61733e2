/*
 * Records a pre-authorisation request on a form. The number fields each look up their record as
 * they change and show a name in a matching label, where "." means not found. Allocating inserts a
 * header row marked "Reserve" and unlocks the line grid. Cell validation looks up tariff and ICD
 * codes, derives the scheme-allowed amount and keeps totals under the grid. Saving clears the
 * marker, inserts one detail row per grid line and then builds provider letters through
 * ProvPALetterDriver. Cancelling, or a failed save or grid data error, marks the header
 * "Cancelled" and deletes its details.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Security.Principal;
using System.Windows.Forms;
using iToothSharedCode;

namespace iTooth_PreAuth
{
    public partial class PreAuth : Form
    {
        /// <summary>
        /// Start-up discipline and scheme codes used by the tariff lookup. A single-match
        /// treating-practice lookup (or a practice chosen through the dialog) replaces xDicipline,
        /// and a single-match dependant lookup replaces xSchemeCode, so tariff validation depends
        /// on those lookups having run first.
        /// </summary>
        private string xDicipline = "54";
        private string xSchemeCode = "12";

        /// <summary>
        /// Set only when the member and dependant lookups find exactly one row. A later failed
        /// lookup does not reset them, so they keep the last value found (0 before any match) and
        /// are written as-is by allocate and save.
        /// </summary>
        private int MainMemberID;
        private int DependantID;
        private int SchemeID;
        /// <summary>
        /// Rate from the most recent tariff-code validation in the grid. Units and amount
        /// validation multiply by it, so it belongs to whichever row last validated its tariff
        /// column, and it is 0 after a code that was not found.
        /// </summary>
        private decimal xCurrentTariffRate;
        /// <summary>
        /// Kept as the text of the dependant row's dDOB and parsed with DateTime.Parse for every
        /// grid row at save time; a null or unparsable value throws there and sends the save into
        /// its rollback path.
        /// </summary>
        private string xDepDOB;
        /// <summary>
        /// Public static and read right after the MultiplePractice dialog closes: a non-null value
        /// is taken as the chosen practice's display name, and null means no choice, which clears
        /// the number box.
        /// </summary>
        public static string xDrName = null;

        public PreAuth()
        {
            InitializeComponent();
            GetConnectionStringByName("conEMED");
            // Prefills the received date as a short date string in the current culture; btn_Save
            // parses this text back with DateTime.Parse, so a hand-typed date must also parse in
            // that culture.
            textBox1.Text  =  System.DateTime.Now.ToShortDateString();

        }
        /// <summary>
        /// Reads the named entry of the application configuration's connectionStrings section and
        /// returns its connection string, or null when no entry has that name.
        /// </summary>
        private static string GetConnectionStringByName(string name)
        {
            // Assume failure.
            string returnValue = null;

            // Look for the name in the connectionStrings section.
            System.Configuration.ConnectionStringSettings settings =
                System.Configuration.ConfigurationManager.ConnectionStrings[name];

            // If found, return the connection string.
            if (settings != null)
                returnValue = settings.ConnectionString;

            return returnValue;
        }

        /// <summary>
        /// Each change to the treating practice number refills tblMHCP by that number. With one
        /// row, the label shows the practice name, or title, initials and surname when the practice
        /// name is DBNull. The group practice number, row id and discipline are also kept; allocate
        /// later parses the id with int.Parse. Several rows open the MultiplePractice dialog; no
        /// row leaves the label at ".".
        /// </summary>
        private void textBox3_TextChanged( object  sender , EventArgs e)
        {
            // Reset before the lookup so that any outcome other than a found practice leaves the
            // "." marker, which the Validating handler and the allocate button both test.
            dspTreatPract.Text  =  ".";
            tblMHCPTableAdapter1.FillByNumber( dsPreAuth1.tblMHCP , textBox3.Text);
            int iRows  =  dsPreAuth1.tblMHCP.Rows.Count;
            if (iRows == 1)
            {
                DataRow oDr  =  dsPreAuth1.tblMHCP.Rows[ 0 ];
                if (oDr["tPracticeName"] != System.DBNull.Value)
                {
                    dspTreatPract.Text  =  oDr["tPracticeName"].ToString();
                    tbGroupPracticeNo.Text  =  oDr["nGrpPracNo"].ToString();
                    tbtblMHCPid.Text  =  oDr["id"].ToString();
                    xDicipline  =  oDr["FK_Values_Dicipline"].ToString();
                }
                else
                {
                    dspTreatPract.Text  =  oDr["tTitle"].ToString() + " " + oDr["tInitials"].ToString() + " " + oDr["tSurname"].ToString();
                    tbGroupPracticeNo.Text  =  oDr["nGrpPracNo"].ToString();
                    tbtblMHCPid.Text  =  oDr["id"].ToString();
                    xDicipline  =  oDr["FK_Values_Dicipline"].ToString();
                }
                 
                // Emptied only after a single match; in the multiple-match branch the filled table
                // is handed to the dialog instead. Each FillByNumber replaces the rows anyway,
                // because the designer sets ClearBeforeFill.
                dsPreAuth1.tblMHCP.Clear();
            }
            else
            {
                if (iRows > 1)
                {
                    MultiplePractice xFrmMultiHCP  =  new MultiplePractice();
                    xFrmMultiHCP.xMultiHCPTable  =  dsPreAuth1.tblMHCP;
                    xFrmMultiHCP.ShowDialog();
                    if (xDrName != null)
                    {
                        dspTreatPract.Text  =  xDrName;
                        // Reads the shared list by position: index 1 is the group practice number,
                        // 3 the row id and 2 the discipline. Clearing it afterwards means the next
                        // dialog pick starts from an empty list.
                        tbGroupPracticeNo.Text  =  xlist[ 1 ].ToString();
                        tbtblMHCPid.Text  =  xlist[ 3 ].ToString();
                        xDicipline  =  xlist[ 2 ].ToString();
                        xlist.Clear();
                    }
                    else
                    {
                        // Assigning Text raises this same handler again with an empty number,
                        // which resets the label to "." before running the lookup.
                        textBox3.Text  =  "";
                    }
                }
            }
        }

      

        /// <summary>
        /// Requesting practice lookup, with the same one-row and several-row logic as the treating
        /// practice. It only sets the display label, however; the group practice number, id and
        /// discipline come from the treating practice alone.
        /// </summary>
        private void textBox2_TextChanged( object  sender , EventArgs e)
        {
            dspReqPractice.Text  =  ".";
            tblMHCPTableAdapter1.FillByNumber( dsPreAuth1.tblMHCP , textBox2.Text);
            int iRows  =  dsPreAuth1.tblMHCP.Rows.Count;
            if (iRows == 1)
            {
                DataRow oDr  =  dsPreAuth1.tblMHCP.Rows[ 0 ];
                if (oDr["tPracticeName"] != System.DBNull.Value)
                {
                    dspReqPractice.Text  =  oDr["tPracticeName"].ToString();
                }
                else
                {
                    dspReqPractice.Text  =  oDr["tTitle"].ToString() + " " + oDr["tInitials"].ToString() + " " + oDr["tSurname"].ToString();
                }
            }
            else
            {
                if (iRows > 1)
                {
                    MultiplePractice xFrmMultiHCP  =  new MultiplePractice();
                    xFrmMultiHCP.xMultiHCPTable  =  dsPreAuth1.tblMHCP;
                    xFrmMultiHCP.ShowDialog();
                    if (xDrName != null)
                    {
                        dspReqPractice.Text  =  xDrName;
                    }
                    else
                    {
                        textBox2.Text  =  "";
                    }
                }
            }
        }

        /// <summary>
        /// Refills Members by member number on every keystroke. Exactly one row shows name, surname
        /// and the option name in brackets and sets MainMemberID; zero or several rows leave ".".
        /// Changing the member does not rerun the dependant lookup.
        /// </summary>
        private void textBox4_TextChanged( object  sender , EventArgs e)
        {
            dspMember.Text  =  ".";
            membersTableAdapter1.FillByMemNo( dsPreAuth1.Members , textBox4.Text);
            int iRows  =  dsPreAuth1.Members.Rows.Count;
            if (iRows == 1)
            {
                DataRow oDr  =  dsPreAuth1.Members.Rows[ 0 ];
                dspMember.Text  =  oDr["tMM_Name"].ToString() + " " + oDr["tMM_Surname"].ToString() + "[" + oDr["tOtionName"].ToString() + "]";
                MainMemberID  =  int.Parse(oDr["id"].ToString());
            }
        }

        private void textBox5_TextChanged( object  sender , EventArgs e)
        {
            // An empty dependant box returns before the label is reset, so clearing the box leaves
            // the previous dependant name showing.
            if (string.IsNullOrEmpty(textBox5.Text))
            {
                return;
            }

            dspDependant.Text  =  ".";
            int xDepNo;
            // The lookup needs both a member number and an integer dependant number. For example
            // "02" parses to 2, while "A" returns early with the label left at ".".
            if (textBox4.Text == "" || ! int.TryParse(textBox5.Text, out xDepNo))
            {
                return;
            }
            lstMemberDependantTableAdapter1.FillByMemDep( dsPreAuth1.lstMemberDependant , textBox4.Text, xDepNo);
            int iRows  =  dsPreAuth1.lstMemberDependant.Rows.Count;
            if (iRows == 1)
            {
                DataRow oDr  =  dsPreAuth1.lstMemberDependant.Rows[ 0 ];
                // The "[" before the date of birth matters: btn_Save takes the text before the
                // first "[" as the dependant name, so "tNames tSurname[dDOB]" gives "tNames
                // tSurname".
                dspDependant.Text  =  oDr["tNames"].ToString() + " " + oDr["tSurname"].ToString() + "[" + oDr["dDOB"].ToString() + "]";
                SchemeID  =  int.Parse(oDr["FK_SchemeID"].ToString());
                xDepDOB  =  oDr["dDOB"].ToString();
                DependantID  =  int.Parse(oDr["MemberDetailsID"].ToString());
                xSchemeCode  =  oDr["tSchemeCode"].ToString();
            }
        }

        /// <summary>
        /// Issues a number only when the date box is filled and none of the four lookup labels is
        /// still ".". The in-hospital flag is true only for the exact text "Yes", so a blank or any
        /// other value gives false. The id that the insert returns is shown as the pre-auth number,
        /// the grid is unlocked, and the button stays disabled until a successful save enables it
        /// again.
        /// </summary>
        private void btnAllocatePANumber_Click( object  sender , EventArgs e)
        {
            if (textBox1.Text != System.String.Empty && dspReqPractice.Text != "." && dspTreatPract.Text != "." && dspMember.Text != "." && dspDependant.Text != ".")
            {
                bool xFlag  =  false;
                if (comboBox1.Text == "Yes")
                {
                    xFlag  =  true;
                }
                 
                // "Reserve" in tClaimNo marks the header as held; btn_Save replaces it with an
                // empty string and btn_Cancel with "Cancelled". Argument order must match the
                // adapter's InsertGetID parameters, as the trailing notes list.
                object xPANo  =  tblPAHeaderTableAdapter1.InsertGetID("Reserve", // tClaimNo
                 textBox4.Text, // tMemberNo
                 textBox2.Text, // tPracticeNo
                 "", // tBatchID
                 "", // tCaptureDate
                 0, // tClaimAmt
                 WindowsIdentity.GetCurrent().Name, // tUserID
                 System.DateTime.Today, //  dDateAdd
                 SchemeID, // FK_SchemeID
                 textBox3.Text, // tPracticeNo_Treat
                 MainMemberID, // FK_Members_MainID
                 "", //  tReason
                 tbGroupPracticeNo.Text, // tGrpPracticeNo
                 int.Parse(tbtblMHCPid.Text), // tId
                 xFlag); // In hospital flag
                int iPANo  =  int.Parse(xPANo.ToString()) ;
                dspPreAuthNo.Text  =  iPANo.ToString();
                dataGridView1.Enabled  =  true;
                btnAllocatePANumber.Enabled  =  false;
            }
            else
            {
                MessageBox.Show("All fields must be completed before an authorisation number will be issued");
            }
        }

        /// <summary>
        /// Acts on the database only when the displayed text parses as an integer, so the "No Pre
        /// Auth number" placeholder skips straight to Close. The header is marked "Cancelled"
        /// before its detail rows are deleted, and both run on one open connection. btn_Save's
        /// error path and the grid's DataError handler also call this, so the form closes in those
        /// cases too.
        /// </summary>
        private void btn_Cancel_Click( object  sender , EventArgs e)
        {
            int xPANo;
            if (int.TryParse(dspPreAuthNo.Text, out xPANo))
            {
                string strSql  =  "Update tblPAHeader Set tClaimNo = 'Cancelled' where PA_Number = " + xPANo;
                SqlConnection cnn  =  new SqlConnection(iTooth_PreAuth.Properties.Settings.Default.conEMED);
                SqlCommand cmd  =  new SqlCommand(strSql, cnn);
                cnn.Open();
                // Cancel the header and remove the child records - the detail
                cmd.ExecuteNonQuery();
                strSql  =  "Delete from tblPADetail where PA_Number = " + xPANo;
                cmd.CommandText  =  strSql;
                cmd.ExecuteNonQuery();
                cnn.Close();
            }
            Close();
        }

        /// <summary>
        /// Nothing is saved until a number has been allocated. The reserve marker is cleared first,
        /// and then each grid row except the trailing new row becomes a tblPADetail insert. If any
        /// step throws, the cancel path runs, which marks the header cancelled, removes details
        /// already inserted and closes the form.
        /// </summary>
        private void btn_Save_Click( object  sender , EventArgs e)
        {
            int xPANo;
            if (! int.TryParse(dspPreAuthNo.Text, out xPANo))
            {
                return;
            }
            string strSql  =  "Update tblPAHeader Set tClaimNo = '' where PA_Number = " + xPANo;
            SqlConnection cnn  =  new SqlConnection(iTooth_PreAuth.Properties.Settings.Default.conEMED);
            SqlCommand cmd  =  new SqlCommand(strSql, cnn);
            cnn.Open();
            // need to update the header record to remove the resreve caption add in the ClaimNo section
            try
            {
                cmd.ExecuteNonQuery();
                foreach (DataGridViewRow r in dataGridView1.Rows)
                {
                    // Records are added here.
                    DateTime xDepDOBConverted  =  System.DateTime.Parse(xDepDOB);
                    DateTime xCaptureDateConverted  =  System.DateTime.Parse(textBox1.Text);
                    string xRemarkCode;
                    // An empty edited remark is stored as an empty string; otherwise the cell's
                    // committed Value is used.
                    if (string.IsNullOrEmpty(r.Cells[7].EditedFormattedValue.ToString()))
                    {
                        xRemarkCode  =  "" ;
                    }
                    else
                    {
                        xRemarkCode  =  r.Cells[7].Value.ToString() ;
                    }
                    string xICD  =  r.Cells[1].EditedFormattedValue.ToString() ;
                    string xTeeth  =  r.Cells[2].EditedFormattedValue.ToString() ;
                    string xnotes  =  r.Cells[8].EditedFormattedValue.ToString() ;

                    // The grid's blank entry row is skipped, although its cells were already read
                    // above.
                    if ( !r.IsNewRow )
                    {
                        int xIndexofBrace  =  dspDependant.Text.IndexOf('[' ,  0 );
                        string xNames  =  dspDependant.Text.Substring(0, xIndexofBrace);
                        int xPAdetailID  =  int.Parse(tblPADetailTableAdapter1.InsertGetID(xPANo,
                         r.Index + 1, // position in list
                         textBox5.Text, // dependant number
                         xNames,
                         xCaptureDateConverted,
                         xCaptureDateConverted,
                         r.Cells[0].Value.ToString(), //  
                         decimal.Parse(r.Cells[3].Value.ToString()), //  
                         "Y", //  Batch closed
                         xTeeth, // teeth
                         xICD, //  ICD10
                         decimal.Parse(r.Cells[5].Value.ToString()), //  line amt
                         "Open", //  
                         "TestUser", //  
                         System.DateTime.Now, // date last update
                         xRemarkCode,
                         0,
                         decimal.Parse(r.Cells[6].Value.ToString()), // benefit limited              
                        0, // days in hospi
                        xDepDOBConverted, // date of birth
                        "TE", //  
                        DependantID).ToString());
                        // A note row is added only when the Notes text is non-empty, and it is
                        // keyed to the detail id just returned.
                        if ( ! string.IsNullOrEmpty(xnotes) )
                        {
                            tblPANotesTableAdapter1.Insert(xPAdetailID, r.Cells[8].Value.ToString()  );
                        }

                    }
                }
            }
            catch (System.Exception ex)
            {
                // After this call returns the form has already been closed by the cancel handler;
                // the connection is closed afterwards.
                System.Windows.Forms.MessageBox.Show("Error when trying to save the new pre-Auth - Rolling back" + ex.Message.ToString());
                btn_Cancel_Click(sender, e);
                cnn.Close();
                return;
            }
            MessageBox.Show("Saved");
            // Print the letter at this point
            ProvPALetterDriver(dspPreAuthNo.Text, true);
            dataGridView1.Rows.Clear();
            textBox2.Text  =  "";
            textBox3.Text  =  "";
            textBox3.Text  =  "";
            textBox4.Text  =  "";
            textBox5.Text  =  "";
            statusStrip1.Text  =  "Pre-Auth number " + dspPreAuthNo.Text + " was saved";
            dspPreAuthNo.Text  =  "No Pre Auth number";
            btnAllocatePANumber.Enabled  =  true;
            cnn.Close();
        }

        /// <summary>
        /// Validates the current cell by column. Tariff codes load their rate, ICD codes must
        /// exist, units and requested amount must be numeric, and remark codes are limited to 3
        /// characters. It then recomputes both totals. It reads CurrentCell and CurrentRow rather
        /// than the event's indexes, and the trailing new row is skipped entirely.
        /// </summary>
        private void dataGridView1_CellValidating( object  sender , DataGridViewCellValidatingEventArgs e)
        {
            DataGridViewCell cell  =  dataGridView1.CurrentCell ;
            DataGridViewRow r  =  dataGridView1.CurrentRow ;
            if (r.IsNewRow)
            {
                return;
            }
            if (cell.ColumnIndex == 0)
            {
                // Tariff rows are filtered by code, the scheme code from the dependant lookup and
                // the discipline from the treating practice lookup.
                tblTariffTableAdapter1.FillByTariffCode(dsPreAuth1.tblTariff, cell.EditedFormattedValue.ToString(), xSchemeCode, xDicipline);
                System.DateTime xCaptureNow  =  System.DateTime.Now ;

                foreach (DataRow prdr in dsPreAuth1.tblTariff.Rows)
                {
                    // A tariff whose inactive date is before today is dropped; one whose inactive
                    // date is today is kept.
                    System.DateTime xDateToCheck  =  System.DateTime.Parse(prdr["dInActiveDate"].ToString());
                    if (xCaptureNow.Date > xDateToCheck.Date)
                    {
                        prdr.Delete();
                    }
                }
                // Delete only marks rows, so AcceptChanges is needed to remove them. Without it
                // Rows.Count would still include expired tariffs and Rows[0] could be a deleted
                // row.
                dsPreAuth1.tblTariff.AcceptChanges();

                int record  =  dsPreAuth1.tblTariff.Rows.Count ;
                if (record == 0) // empty
                {
                    MessageBox.Show("The tariff code was not found");
                    // A code that is not found does not cancel the edit; it leaves the rate at 0,
                    // so units validation gives an allowed amount of 0.
                    xCurrentTariffRate  =  0;
                }
                else
                {
                    xCurrentTariffRate  =  decimal.Parse(dsPreAuth1.tblTariff.Rows[ 0 ]["nTariffNHRPLAmt"].ToString());
                }
            }
            if (cell.ColumnIndex == 1 )
            {
                tblICDCodesTableAdapter1.FillByCode(dsPreAuth1.tblICDCodes, cell.EditedFormattedValue.ToString());
                int icdrecCount  =  dsPreAuth1.tblICDCodes.Rows.Count ;
                if (icdrecCount == 0) // empty
                {
                    MessageBox.Show("The ICD code was not found");
                    cell.Value  =  "";
                }
            }
            // An empty units cell becomes 1, and non-numeric text keeps the user in the cell. The
            // allowed amount is units times the current rate, for example 2 units at a rate of
            // 150.00 gives 300.00.
            if (cell.ColumnIndex == 3)
            {
                decimal xUnits  =  new decimal(1);
                if (! string.IsNullOrEmpty(cell.EditedFormattedValue.ToString()))
                {
                    if (! decimal.TryParse(cell.EditedFormattedValue.ToString(), out xUnits))
                    {
                        e.Cancel  =  true;
                        MessageBox.Show("Must enter numeric value");
                        return;
                    }
                }
                else
                {
                    xUnits  =  1;
                    cell.Value  =  1;
                }
                dataGridView1.CurrentRow.Cells[ 6 ].Value  =  xUnits * xCurrentTariffRate;
            }
            // When the requested amount is below units times rate, it also becomes the allowed
            // amount. For example, with 2 units at 150.00, a request of 250 sets the allowed
            // amount to 250, while a request of 400 leaves it at 300. The units cell is parsed
            // with decimal.Parse, so it must hold a value.
            if (cell.ColumnIndex == 5)
            {
                decimal xAmt;
                if (! decimal.TryParse(cell.EditedFormattedValue.ToString(), out xAmt))
                {
                    e.Cancel  =  true;
                    MessageBox.Show("Must enter numeric value");
                    return;
                }
                if (xAmt < (decimal.Parse(dataGridView1.CurrentRow.Cells[ 3 ].Value.ToString()) * xCurrentTariffRate))
                {
                    dataGridView1.CurrentRow.Cells[ 6 ].Value  =  xAmt;
                }
            }
            if (cell.ColumnIndex == 7)
            {
                if (cell.EditedFormattedValue.ToString().Length > 3)
                {
                    e.Cancel  =  true;
                    MessageBox.Show("Remark code can only be 3 characters long");
                    return;
                }
            }
            if (cell.ColumnIndex == 7)
            {
                // A DBNull remark is replaced with an empty string so the cell holds text.
                if (cell.FormattedValue == System.DBNull.Value)
                {
                    cell.Value  =  "";
                }
            }
            // Totals are rebuilt from every row on each validation. EditedFormattedValue is used
            // so the cell being edited counts with its pending text; for example, requested
            // amounts of 300 and 250 show 550 in textBox6.
            decimal xEstAmt  =  new decimal(0) ;
            decimal xBenLimit  =  new decimal(0) ;
            for (int ii  =  0; ii < dataGridView1.Rows.Count; ii++)
            {
                if (dataGridView1.Rows[ ii ].Cells["Amt_Req"].EditedFormattedValue.ToString() != "" )
                {
                    xEstAmt  =  xEstAmt + System.Convert.ToDecimal(dataGridView1.Rows[ ii ].Cells["Amt_Req"].EditedFormattedValue) ;
                }
                if (dataGridView1.Rows[ ii ].Cells["Amt_SchemeAllow"].EditedFormattedValue.ToString() != "" )
                {
                    xBenLimit  =  xBenLimit + System.Convert.ToDecimal(dataGridView1.Rows[ ii ].Cells["Amt_SchemeAllow"].EditedFormattedValue) ;
                }
            }
            textBox6.Text  =  xEstAmt.ToString();
            textBox7.Text  =  xBenLimit.ToString();        
        }
        /// <summary>
        /// Looks up the header rows for the number, with the in-hospital flag, from lstPADetails.
        /// If there are none, it reports whether the number belongs to an orthodontic record and
        /// stops. Otherwise, for each header row it loads the claim, provider address and detail
        /// lines, builds the ordered lists that WordDocCreator.CreatePAProviderLetter takes, and
        /// stores the letter path in the header's FileLink.
        /// </summary>
        public static void ProvPALetterDriver(string xPANumber, bool xPDF)
        {
            {
                string strSql0  =  "Select Distinct PA_Number, InHospital from lstPADetails where PA_Number = @PA_Number";
                SqlConnection cnn0  =  new SqlConnection(iTooth_PreAuth.Properties.Settings.Default.conEMED);
                SqlCommand cmd0  =  new SqlCommand(strSql0, cnn0);
                cmd0.Parameters.AddWithValue("@PA_Number", xPANumber);
                SqlDataAdapter adapter0  =  new SqlDataAdapter(cmd0);
                DataSet Drs  =  new DataSet();
                DataSet Drs1  =  new DataSet();

                adapter0.Fill(Drs, "HeaderInfo");
                int iDrs  =  Drs.Tables[ "HeaderInfo" ].Rows.Count ;
                if (iDrs == 0)
                {
                    // The number must be integer text, or int.Parse throws here; btn_Save passes
                    // label text that has already parsed as an integer.
                    string strSqlOrtho  =  "Select tAuth from tblMemOrthodontics where tAuth = '" + int.Parse(xPANumber) + "'";
                    SqlConnection cnnOrtho  =  new SqlConnection(iTooth_PreAuth.Properties.Settings.Default.conEMED);
                    SqlCommand cmdOrtho  =  new SqlCommand(strSqlOrtho, cnnOrtho);
                    SqlDataAdapter adapterOrtho  =  new SqlDataAdapter(cmdOrtho);
                    adapterOrtho.Fill(Drs, "Ortho");
                    if (Drs.Tables["Ortho"].Rows.Count == 0)
                    {
                        System.Windows.Forms.MessageBox.Show( "This authorisation was not found - No letters were created" );
                        return;
                    }
                    System.Windows.Forms.MessageBox.Show( "This was not an authorisation.  An ortho was found.  To view the ortho go to the member screen" );
                    return;
                }
                ArrayList copyList  =  new ArrayList();
                // Distinct applies to the pair PA_Number and InHospital, so one number gives one
                // pass per distinct InHospital value among its rows.
                for (int iI  =  0; iI <= iDrs - 1; iI++ )
                {
                    int xPANo  =  int.Parse( Drs.Tables["HeaderInfo"].Rows[iI]["PA_Number"].ToString() );
                    string strSql  =  "Select * from lstPADetails where PA_Number = " + xPANo ;
                    SqlConnection cnn  =  new SqlConnection(iTooth_PreAuth.Properties.Settings.Default.conEMED);
                    SqlCommand cmd  =  new SqlCommand(strSql, cnn);
                    SqlDataAdapter adapter  =  new SqlDataAdapter(cmd);

                    // Fill appends to Drs1. The Drs1.Clear call at the end of each pass keeps
                    // Rows[0] here pointing at the current number's data.
                    adapter.Fill(Drs1, "ClaimInfo");

                    // Provider
                    string xProvNo  =  Drs1.Tables["ClaimInfo"].Rows[0]["tPracticeNo"].ToString() ;
                    strSql  =  "Select tTitle, NameofPractice, nPracNo, tPosAd1, tPosAd2, tPosAd3, tPosAd4, tPosCode,tPracticeName FROM lstHCPAddress where npracno = @PracNo" ;

                    SqlCommand cmd1  =  new SqlCommand(strSql, cnn);
                    cmd1.Parameters.AddWithValue("@PracNo", xProvNo);
                    SqlDataAdapter adapter1  =  new SqlDataAdapter(cmd1);
                    adapter1.Fill(Drs1, "ProvInfo");

                    // Claim Detail
                    string xClaimno  =  Drs1.Tables["ClaimInfo"].Rows[0]["PA_Number"].ToString() ;
                    strSql  =  "SELECT dServIn, tblPADetail.tDepNo, tDepname, dbo.tblPADetail.tTariffCode, dbo.tblPADetail.tICD, dbo.tblPADetail.tLineAmt, dbo.tblPAErr.tErrCode, tErrDesc, dbo.tblPAErr.tErrReason, dbo.tblPAErr.tErrMsg, tToothNo, bErr, nUnits, nLineAmt_Benefit FROM   dbo.tblPAHeader INNER JOIN dbo.tblPADetail ON dbo.tblPAHeader.PA_Number = dbo.tblPADetail.PA_Number INNER JOIN dbo.tblSchemeTable ON dbo.tblPAHeader.FK_SchemeID = dbo.tblSchemeTable.id LEFT OUTER JOIN dbo.tblErrCodeAdditional ON dbo.tblPADetail.bErr = dbo.tblErrCodeAdditional.tErrCode LEFT OUTER JOIN dbo.tblPAErr ON dbo.tblPADetail.id = dbo.tblPAErr.FK_PADetailID WHERE (dbo.tblPADetail.PA_Number = @PA_Number) Order by nLineNo";

                    SqlCommand cmd2  =  new SqlCommand(strSql, cnn);
                    cmd2.Parameters.AddWithValue("@PA_Number", xClaimno);
                    SqlDataAdapter adapter2  =  new SqlDataAdapter(cmd2);
                    adapter2.Fill(Drs1, "DetInfo");

                    ArrayList arProvDetails  =  new ArrayList();
                    // Copies the first provider row's columns in select order (tTitle,
                    // NameofPractice, nPracNo and so on). The bare practice number is then
                    // appended at index 9 and index 2 is given a label. For example, nPracNo
                    // 1234567 becomes "Practice Number: 1234567" at index 2 and 1234567 at index
                    // 9.
                    for (int I  =  0; I <= Drs1.Tables[ "ProvInfo" ].Columns.Count - 1 ; I++)
                    {
                        arProvDetails.Add( Drs1.Tables["ProvInfo"].Rows[ 0 ][ I ] );
                    }
                    arProvDetails.Add( arProvDetails[ 2 ] );
                    arProvDetails[ 2 ]  =  "Practice Number: " + arProvDetails[ 2 ];

                    ArrayList arClaimDetails  =  new ArrayList();
                    // Claim list order: 0 last-update date, 1 member number, 2 dependant name, 3
                    // dependant number, 4 practice number, 5 PA number, 6 scheme code, 7 option
                    // name. The file name below uses indexes 4, 1 and 3.
                    DateTime dt1  =  System.DateTime.Parse(Drs1.Tables["ClaimInfo"].Rows[ 0 ]["dLastUpdate"].ToString());
                    string xDt1  =  dt1.ToShortDateString() ; // [ 0 ] date first seen
                    arClaimDetails.Add(xDt1);
                    arClaimDetails.Add( Drs1.Tables["ClaimInfo"].Rows[ 0 ]["tMemberNo"] );
                    arClaimDetails.Add( Drs1.Tables["ClaimInfo"].Rows[ 0 ]["tDepName"] );
                    arClaimDetails.Add( Drs1.Tables["ClaimInfo"].Rows[ 0 ]["tDepNo"] );
                    arClaimDetails.Add( Drs1.Tables["ClaimInfo"].Rows[ 0 ]["tPracticeNo"] );
                    arClaimDetails.Add( Drs1.Tables["ClaimInfo"].Rows[ 0 ]["PA_Number"] ); // [ 5 ] PANumbertext
                    arClaimDetails.Add( Drs1.Tables["ClaimInfo"].Rows[ 0 ]["tSchemeCode"] );
                    arClaimDetails.Add( Drs1.Tables["ClaimInfo"].Rows[ 0 ]["tOtionName"] );

                    // Services
                    int iCount  =  Drs1.Tables["DetInfo"].Rows.Count ;
                    ArrayList arClaimList  =  new ArrayList();
                    ArrayList arClaimErr  =  new ArrayList();
                    // Construct the ClaimLine and populate the arClaimList and arClaimErr
                    for (int I  =  0; I <= iCount - 1; I++)
                    {
                        // Each detail line adds nine entries: a "ClaimLine n" marker, then
                        // dependant, tariff, tooth, units, ICD, line amount, benefit and error
                        // code. Lines with a non-empty error code are also collected for the error
                        // text.
                        arClaimList.Add("ClaimLine " + I);

                        arClaimList.Add( Drs1.Tables["DetInfo"].Rows[ I ]["tDepNo"] + " - " + Drs1.Tables["DetInfo"].Rows[ I ]["tDepName"] );
                        arClaimList.Add( Drs1.Tables["DetInfo"].Rows[ I ]["tTariffCode"] );

                        arClaimList.Add( Drs1.Tables["DetInfo"].Rows[ I ]["tToothNo"] );
                        arClaimList.Add( Drs1.Tables["DetInfo"].Rows[ I ]["nUnits"] );
                        arClaimList.Add( Drs1.Tables["DetInfo"].Rows[ I ]["tICD"] );
                        arClaimList.Add( Drs1.Tables["DetInfo"].Rows[ I ]["tLineAmt"] );
                        arClaimList.Add( Drs1.Tables["DetInfo"].Rows[ I ]["nLineAmt_Benefit"] );
                        arClaimList.Add( Drs1.Tables["DetInfo"].Rows[ I ]["bErr"] );
                        if (Drs1.Tables["DetInfo"].Rows[ I ]["bErr"].ToString().Length > 0 )
                        {
                            arClaimErr.Add( Drs1.Tables["DetInfo"].Rows[ I ] );
                        }

                    }

                    ArrayList arClaimErrText  =  new ArrayList();
                    // Error entries are DataRows and become "code|description" text, for example
                    // "E1|Description", before WordDocCreator.MakeArUnique processes the list.
                    foreach (object Val in arClaimErr)
                    {
                        if (Val != System.DBNull.Value)
                        {
                            string xErrVal  =  ((DataRow)Val)["bErr"].ToString() + "|" + ((DataRow)Val)["tErrDesc"].ToString() ;
                            arClaimErrText.Add(xErrVal);
                        }
                        else
                        {
                            arClaimErrText.Add(arClaimList.Add("||"));
                        }
                    }

                    cnn.Close();
                    cnn0.Close();

                    // Pads month and day to two digits, so the 3rd of March gives "0303". The name
                    // is practice_YYYYMMDD_1_member_dependant_PA, with the PA number padded to 7
                    // digits (4821 becomes 0004821), and "/" is replaced with "_" so the text
                    // cannot act as a path separator.
                    string xMonth  =  System.DateTime.Now.Month.ToString() ;
                    if (xMonth.Length == 1 )
                    {
                        xMonth  =  "0" + xMonth;
                    }
                    string xDay  =  System.DateTime.Now.Day.ToString() ;
                    if (xDay.Length == 1 )
                    {
                        xDay  =  "0" + xDay;
                    }
                    string xFileName  =  arClaimDetails[ 4 ] + "_" + System.DateTime.Now.Year.ToString() + xMonth + xDay + "_1_" + arClaimDetails[ 1 ] + "_" + arClaimDetails[ 3 ] + "_" + xPANumber.PadLeft(7, '0') ;
                    xFileName  =  xFileName.Replace("/", "_");
                    for (int ii  =  0; ii <= copyList.Count - 1; ii++ )
                    {
                        if (copyList[ii].ToString() == xFileName)
                        {
                            xFileName  =  arClaimDetails[ 4 ] + "_" + System.DateTime.Now.Year.ToString() + xMonth + xDay + "_1_" + arClaimDetails[ 1 ] + "_" + arClaimDetails[ 3 ] + "_" + xPANumber.PadLeft(7, '0');
                            xFileName  =  xFileName.Replace("/", "_");
                        }
                    }
                    ArrayList arErrors  =  WordDocCreator.MakeArUnique(arClaimErrText);

                    bool xInHospi  =  false;
                    // The in-hospital flag comes from the first header row, and DBNull counts as
                    // false.
                    if (Drs.Tables["HeaderInfo"].Rows[ 0 ]["InHospital"] != System.DBNull.Value)
                    {
                        if (System.Convert.ToBoolean(Drs.Tables["HeaderInfo"].Rows[ 0 ]["InHospital"]))
                        {
                            xInHospi  =  true;
                        }
                    }
                    bool xBenefit  =  false;
                    decimal xClaimLineAmtBen  =  new decimal(0) ;
                    // The benefit flag is set when any line's benefit amount is above zero.
                    // DataTable column lookup also matches names case-insensitively, so
                    // "nLineamt_Benefit" finds nLineAmt_Benefit.
                    for (int ii  =  0; ii <= Drs1.Tables[ "DetInfo" ].Rows.Count - 1; ii++)
                    {
                        if (decimal.Parse(Drs1.Tables["DetInfo"].Rows[ii]["nLineamt_Benefit"].ToString()) > 0)
                        {
                            xClaimLineAmtBen  =  xClaimLineAmtBen + decimal.Parse(Drs1.Tables["DetInfo"].Rows[ii]["nLineamt_Benefit"].ToString()) ;
                            xBenefit  =  true;
                        }
                    }
                    WordDocCreator.CreatePAProviderLetter(arProvDetails, arClaimDetails, arClaimList, arErrors, xFileName, xInHospi, xBenefit, xPDF, iTooth_PreAuth.Properties.Settings.Default.strTemplateFolder, iTooth_PreAuth.Properties.Settings.Default.strSaveFolder);
                    copyList.Add(xFileName);
                    Drs1.Clear();
                    string xLinkName, strSqlLink;
                    // The stored link assumes the letter is saved in the save folder with an "A_"
                    // prefix and a .docx extension; it is written to the header with a parameter.
                    xLinkName  =  iTooth_PreAuth.Properties.Settings.Default.strSaveFolder + "\\A_" + xFileName + ".docx";

                    strSqlLink  =  "Update tblPAHeader set FileLink = @FileLink where PA_Number = " + xPANo;
                    {
                        SqlConnection cnnLink  =  new SqlConnection(iTooth_PreAuth.Properties.Settings.Default.conEMED);
                        SqlCommand cmdLink  =  new SqlCommand(strSqlLink, cnnLink);
                        cmdLink.Parameters.AddWithValue("@FileLink", xLinkName);
                        cnnLink.Open();
                        cmdLink.ExecuteNonQuery();
                        cnnLink.Close();
                    }
                } // end of Authorisation Loop

                System.Windows.Forms.MessageBox.Show( "Provider letters created and saved" );
            }
        }

        /// <summary>
        /// The four Validating handlers only show a message and never set e.Cancel, so focus still
        /// moves on when a lookup label shows ".".
        /// </summary>
        private void textBox2_Validating(object sender , CancelEventArgs e)
        {
            if (dspReqPractice.Text == "."  )
            {
                MessageBox.Show("Invalid Practice Please correct");
            }
        }

        private void textBox4_Validating(object sender, CancelEventArgs e)
        {
            if (dspMember.Text == ".")
            {
                MessageBox.Show("Invalid Member Please correct");
            }
        }

        private void textBox3_Validating(object sender, CancelEventArgs e)
        {
            if (dspTreatPract.Text == ".")
            {
                MessageBox.Show("Invalid Practice Please correct");
            }
        }

        private void textBox5_Validating(object sender, CancelEventArgs e)
        {
            if ( dspDependant.Text == ".")
            {
                MessageBox.Show("Invalid Dependant Please correct");
            }
        }

        /// <summary>
        /// Any grid data error runs the cancel path, which already closes the form, then shows the
        /// message and calls Close again.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // roll back
            btn_Cancel_Click(sender, e);
            MessageBox.Show("Errors found - Rolling back");
            this.Close();
        }
        /// <summary>
        /// Returns the x position of the named column's left edge: the grid's Left plus the row
        /// header width plus the widths of the visible columns before it. For example, with Left
        /// 26, a row header width of 41 and five 100-wide columns before Amt_Req, the result is
        /// 567. An unknown name sums every visible column.
        /// </summary>
        public long nColumnLeft( string cCol )
        {
            long lReturnValue  =  dataGridView1.Left ;
            lReturnValue  =  lReturnValue + dataGridView1.RowHeadersWidth ;

            foreach (DataGridViewColumn dgc in dataGridView1.Columns)
            {
                if (dgc.Name == cCol)
                {
                    break;
                }
                if (dgc.Visible)
                {
                    lReturnValue  =  lReturnValue + dgc.Width;
                }
            }
            return lReturnValue;
        }

        private void dataGridView1_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Keeps the requested total under Amt_Req and places the allowed total 106 pixels to
            // its right, which is textBox6's width of 100 plus the 6-pixel gap set in the
            // designer.
            long xAmtReqLeft  =  nColumnLeft("Amt_Req");
            textBox6.Left  =  (int)xAmtReqLeft;

            textBox7.Left  =  (int)xAmtReqLeft + 106;
        }
        /// <summary>
        /// Shared static list that the treating-practice handler reads by position (1, 2 and 3)
        /// after the practice dialog and then clears.
        /// </summary>
        public static List<string> xlist  =  new List<string>();
    }
}
