/*
 * Drives the PreAuth form through its named controls against the StandIn database, much as a user
 * would. It checks the displayed values, the message texts gathered in Dialogs.Messages, the rows
 * read back with StandIn.Sql and the letter files in the save folder. The helpers fill in a
 * practice, member and dependant, allocate a pre-auth number and edit grid cells. Most tests need
 * a complete form and an allocated number before they reach the grid or saving.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using iTooth_PreAuth;
using Xunit;

/// <summary>
/// xUnit builds one StandIn for all tests of this class and passes it to the constructor, so the
/// tests share the same data.
/// </summary>
public class PreAuthTests : IClassFixture<StandIn>
{
    readonly StandIn db;

    public PreAuthTests(StandIn db)
    {
        this.db = db;
    }

    /// <summary>
    /// Searches the whole control tree by name. Single throws when no control, or more than one,
    /// has that name, so a renamed control fails the test at once.
    /// </summary>
    static T Get<T>(Form form, string name) where T : Control
    {
        return (T)form.Controls.Find(name, true).Single();
    }

    static string Shown(Form form, string name)
    {
        return Get<Control>(form, name).Text;
    }

    /// <summary>Types into a text box and tabs out of it, as the user does.</summary>
    static void Type(Form form, string name, string text)
    {
        // The box gets focus first and then loses it to textBox1, so its leave checks run as they
        // would after a tab out.
        Get<TextBox>(form, name).Focus();
        Get<TextBox>(form, name).Text = text;
        Get<TextBox>(form, "textBox1").Focus();
    }

    /// <summary>
    /// Uses the same practice number for both the requesting and the treating practice, with member
    /// M100 and dependant 1. The form is shown so that the focus changes in Type take effect.
    /// </summary>
    static PreAuth Filled(string practice = "1000")
    {
        var form = new PreAuth();
        form.Show();
        Type(form, "textBox2", practice);
        Type(form, "textBox3", practice);
        Type(form, "textBox4", "M100");
        Type(form, "textBox5", "1");
        return form;
    }

    /// <summary>
    /// int.Parse throws when dspPreAuthNo still holds its text instead of a number, so callers must
    /// fill the form first.
    /// </summary>
    static int Allocate(Form form)
    {
        Get<Button>(form, "btnAllocatePANumber").PerformClick();
        return int.Parse(Shown(form, "dspPreAuthNo"));
    }

    /// <summary>Types into a grid cell and leaves it. Mono makes the grid's new row a real row only when
    /// its first edit is committed (Windows does it at the first keystroke), so a line starts with Rows.Add.</summary>
    static void Edit(DataGridView grid, int column, string value)
    {
        // A count of 1 means only the grid's new row exists, so a real row is added. Every edit
        // here goes to row 0.
        if (grid.Rows.Count == 1)
        {
            grid.Rows.Add();
        }
        grid.CurrentCell = grid.Rows[0].Cells[column];
        // Beginning the edit, setting the editor's text, marking the cell dirty and ending the
        // edit commits the value as a user edit would, which fires the form's cell checks.
        grid.BeginEdit(true);
        grid.EditingControl.Text = value;
        grid.NotifyCurrentCellDirty(true);
        grid.EndEdit();
    }

    /// <summary>
    /// Column indexes as the tests use them: 0 tariff, 1 ICD, 2 tooth, 3 units, 5 amount required.
    /// Column 6 holds the computed amount, 7 the remark code and 8 the note.
    /// </summary>
    static DataGridView Line(Form form, string tariff, string units, string amount)
    {
        var grid = Get<DataGridView>(form, "dataGridView1");
        Edit(grid, 0, tariff);
        Edit(grid, 1, "K02.1");
        Edit(grid, 2, "11");
        Edit(grid, 3, units);
        Edit(grid, 5, amount);
        return grid;
    }

    [Fact]
    public void Start_ShowsTodayAsDateReceived()
    {
        using (var form = new PreAuth())
        {
            // The form is never shown here, so the date is already filled when the form is built.
            Assert.Equal(DateTime.Now.ToShortDateString(), Shown(form, "textBox1"));
        }
    }

    [Fact]
    public void Practices_ShowNameOrTitleInitialsSurname_AndUnknownIsRefusedOnLeaving()
    {
        using (var dialogs = new Dialogs())
        using (var form = new PreAuth())
        {
            form.Show();
            Type(form, "textBox2", "1000");
            Assert.Equal("Smile Dental", Shown(form, "dspReqPractice"));
            Type(form, "textBox3", "2000");
            Assert.Equal("Dr A B Jones", Shown(form, "dspTreatPract"));
            Assert.Equal("901", Shown(form, "tbGroupPracticeNo"));
            Assert.Empty(dialogs.Messages);
            Type(form, "textBox2", "9999");
            // The unknown number leaves "." in the display. It adds the only message, because the
            // two valid numbers before it added none.
            Assert.Equal(".", Shown(form, "dspReqPractice"));
            Assert.Equal(new[] { "Invalid Practice Please correct" }, dialogs.Messages);
        }
    }

    [Fact]
    public void SharedPracticeNumber_OpensChooser_PickKeepsItsValues_CloseClearsField()
    {
        // Dialogs runs this on the chooser when it opens: it selects the second row and clicks
        // Select. The later block passes no action and expects textBox3 to be emptied.
        var pickSecond = new Action<Form>(chooser =>
        {
            var grid = Get<DataGridView>(chooser, "dataGridView1");
            grid.CurrentCell = grid.Rows[1].Cells[0];
            Get<Button>(chooser, "btnSelect").PerformClick();
        });
        using (new Dialogs(pickSecond))
        using (var form = new PreAuth())
        {
            // Setting Text on a form that is not shown is enough to run the lookup and open the
            // chooser.
            Get<TextBox>(form, "textBox3").Text = "3000";
            Assert.Equal("South Clinic", Shown(form, "dspTreatPract"));
            Assert.Equal("932", Shown(form, "tbGroupPracticeNo"));
            // Practice 3000 matches several rows. The name, group number 932, row id and
            // discipline 62 checked here all belong to South Clinic, the second row.
            Assert.Equal(StandIn.Sql("SELECT id FROM tblMHCP WHERE tPracticeName = 'South Clinic'").ToString(), Shown(form, "tbtblMHCPid"));
            // xDicipline is a private field, so reflection reads it.
            Assert.Equal("62", typeof(PreAuth).GetField("xDicipline", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
            Get<TextBox>(form, "textBox2").Text = "3000";
            Assert.Equal("South Clinic", Shown(form, "dspReqPractice"));
        }
        using (new Dialogs())
        using (var form = new PreAuth())
        {
            Get<TextBox>(form, "textBox3").Text = "3000";
            Assert.Equal("", Shown(form, "textBox3"));
        }
    }

    [Fact]
    public void MemberAndDependant_ShowTheirNames_AndUnknownAreRefusedOnLeaving()
    {
        using (var dialogs = new Dialogs())
        using (var form = Filled())
        {
            Assert.Equal("Anna Smith[Gold]", Shown(form, "dspMember"));
            // The expected text builds the birth date with DateTime's current-culture ToString,
            // the same way the display does.
            Assert.Equal("Ben Smith[" + new DateTime(2010, 5, 1) + "]", Shown(form, "dspDependant"));
            Type(form, "textBox5", "1a");
            Assert.Equal(".", Shown(form, "dspDependant"));
            Type(form, "textBox5", "7");
            Assert.Equal(".", Shown(form, "dspDependant"));
            Type(form, "textBox4", "X");
            Assert.Equal(".", Shown(form, "dspMember"));
            // A non-numeric dependant "1a" and an unknown dependant 7 are both refused. The three
            // messages come in the order the boxes were left.
            Assert.Equal(new[] { "Invalid Dependant Please correct", "Invalid Dependant Please correct", "Invalid Member Please correct" }, dialogs.Messages);
        }
    }

    [Fact]
    public void Allocate_ReservesNumberWithFormValues_OrAsksForMissingFields()
    {
        // the first pre-auth of a new database
        StandIn.Sql("DELETE FROM tblPAHeader; DELETE FROM sqlite_sequence WHERE name = 'tblPAHeader'");
        using (var dialogs = new Dialogs())
        using (var form = Filled())
        {
            Get<ComboBox>(form, "comboBox1").Text = "Yes";
            int number = Allocate(form);
            // Checks that tClaimNo is Reserve, both practice numbers are 1000, the scheme is 1 and
            // the group practice is 900. The comparison gives 1 when tId equals the practice's row
            // id, and InHospital is 1 because the combo box says Yes.
            Assert.Equal("Reserve|M100|1000|1000|1|900|1|1", StandIn.Sql("SELECT tClaimNo || '|' || tMemberNo || '|' || tPracticeNo || '|' || tPracticeNo_Treat || '|' || FK_SchemeID || '|' || tGrpPracticeNo || '|' || (tId = (SELECT id FROM tblMHCP WHERE tPracticeNo = '1000')) || '|' || InHospital FROM tblPAHeader WHERE PA_Number = " + number));
            Assert.True(Get<DataGridView>(form, "dataGridView1").Enabled);
            Assert.Empty(dialogs.Messages);
        }
        using (var dialogs = new Dialogs())
        using (var form = new PreAuth())
        {
            form.Show();
            Get<Button>(form, "btnAllocatePANumber").PerformClick();
            Assert.Equal("No Pre Auth number", Shown(form, "dspPreAuthNo"));
            Assert.Equal(new[] { "All fields must be completed before an authorisation number will be issued" }, dialogs.Messages);
        }
    }

    [Fact]
    public void Grid_PricesActiveTariffTimesUnits_LowerAmountRequiredIsAllowed_TotalsFollowColumns()
    {
        using (var dialogs = new Dialogs())
        using (var form = Filled())
        {
            Allocate(form);
            // The line is priced at 300 from the tariff times 2 units, which implies a tariff
            // amount of 150. The amount "2x" is refused with a message and leaves that price in
            // place.
            var grid = Line(form, "8101", "2", "2x");
            Assert.Equal(300m, grid.Rows[0].Cells[6].Value);
            Assert.Equal(new[] { "Must enter numeric value" }, dialogs.Messages);
            // 250 is lower than the 300 priced, so it is accepted and becomes both the line amount
            // and the two totals.
            Edit(grid, 5, "250");
            Assert.Equal(250m, grid.Rows[0].Cells[6].Value);
            Assert.Equal("250", Shown(form, "textBox6"));
            Assert.Equal("250", Shown(form, "textBox7"));
            // Widening column 0 must move the total boxes: textBox6 to the left edge of the
            // Amt_Req column and textBox7 106 pixels further right.
            grid.Columns[0].Width += 40;
            Assert.Equal(form.nColumnLeft("Amt_Req"), Get<TextBox>(form, "textBox6").Left);
            Assert.Equal(form.nColumnLeft("Amt_Req") + 106, Get<TextBox>(form, "textBox7").Left);
            Edit(grid, 3, "x");
            Assert.Equal(new[] { "Must enter numeric value", "Must enter numeric value" }, dialogs.Messages);
        }
    }

    [Fact]
    public void Grid_RefusesUnknownTariffAndIcd_AndRemarkCodeOverThreeCharacters()
    {
        using (var dialogs = new Dialogs())
        using (var form = Filled())
        {
            Allocate(form);
            var grid = Get<DataGridView>(form, "dataGridView1");
            Edit(grid, 0, "8999");
            Edit(grid, 1, "Z99");
            Edit(grid, 3, "2");
            Edit(grid, 7, "ABCD");
            // The unknown tariff leaves the amount at 0, and the four-character remark is cleared
            // back to null. Each refusal adds one message.
            Assert.Equal(0m, grid.Rows[0].Cells[6].Value);
            Assert.Equal(new[] { "The tariff code was not found", "The ICD code was not found", "Remark code can only be 3 characters long" }, dialogs.Messages);
            Assert.Null(grid.Rows[0].Cells[7].Value);
        }
    }

    [Fact]
    public void Save_WritesLinesAndNotes_MakesLetter_AndEmptiesForm()
    {
        using (var dialogs = new Dialogs())
        using (var form = Filled())
        {
            int number = Allocate(form);
            var grid = Line(form, "8101", "2", "250");
            Edit(grid, 8, "Upper left");
            grid.CurrentCell = grid.Rows[0].Cells[1];
            // leaving the ICD cell unedited: Windows validates it, Mono does not
            typeof(DataGridView).GetMethod("OnCellValidating", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(DataGridViewCellValidatingEventArgs) }, null)
                .Invoke(grid, new[] { Activator.CreateInstance(typeof(DataGridViewCellValidatingEventArgs), BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { 1, 0, "K02.1" }, null) });
            Get<Button>(form, "btn_Save").PerformClick();
            Assert.Equal(new[] { "Saved", "Provider letters created and saved" }, dialogs.Messages);
            // The joined string starts with "|", so the saved header's tClaimNo is empty. The note
            // from column 8 is reached through the detail row's id.
            Assert.Equal("|8101|K02.1|11|2|250|250|1|Upper left", StandIn.Sql("SELECT h.tClaimNo || '|' || tTariffCode || '|' || tICD || '|' || tToothNo || '|' || nUnits || '|' || tLineAmt || '|' || nLineAmt_Benefit || '|' || FK_MemberDetailsID || '|' || tNote FROM tblPAHeader h JOIN tblPADetail d ON d.PA_Number = h.PA_Number JOIN tblPANotes n ON n.FK_PADetailID = d.id WHERE h.PA_Number = " + number));
            // The letter name ends with the number padded to seven digits: for example, 42 gives
            // A_*_0000042.docx.
            Assert.Single(Directory.GetFiles(db.SaveFolder, "A_*_" + number.ToString().PadLeft(7, '0') + ".docx"));
            Assert.Equal("No Pre Auth number", Shown(form, "dspPreAuthNo"));
            Assert.Equal("", Shown(form, "textBox2") + Shown(form, "textBox4"));
            Assert.True(Get<Button>(form, "btnAllocatePANumber").Enabled);
            // After the save the form has no number again, so a second click adds no message and
            // the count stays 2.
            Get<Button>(form, "btn_Save").PerformClick(); // no number: nothing to save
            Assert.Equal(2, dialogs.Messages.Count);
        }
    }

    [Fact]
    public void FailingSave_RollsBackAndCloses()
    {
        using (var dialogs = new Dialogs())
        using (var form = Filled())
        {
            int number = Allocate(form);
            var grid = Get<DataGridView>(form, "dataGridView1");
            // A line holding only a tariff code makes the save fail. The test expects one rollback
            // message, the header marked Cancelled and the form disposed.
            Edit(grid, 0, "8101");
            Get<Button>(form, "btn_Save").PerformClick();
            Assert.StartsWith("Error when trying to save the new pre-Auth - Rolling back", dialogs.Messages.Single());
            Assert.Equal("Cancelled", StandIn.Sql("SELECT tClaimNo FROM tblPAHeader WHERE PA_Number = " + number));
            Assert.True(form.IsDisposed);
        }
    }

    [Fact]
    public void Letter_WritesProviderMemberAndLines_AsDocxAndPdf_AndStoresLink()
    {
        // The header is inserted directly; SCOPE_IDENTITY returns its new PA_Number, and the lines
        // below use that number.
        int number = Convert.ToInt32(StandIn.Sql(@"INSERT INTO tblPAHeader (tClaimNo, tMemberNo, tPracticeNo, FK_SchemeID, FK_Members_MainID, InHospital) VALUES ('', 'M100', '1000', 1, 1, 1);
            SELECT SCOPE_IDENTITY()"));
        StandIn.Sql("INSERT INTO tblErrCodeAdditional (tErrCode, tErrDesc) VALUES ('E1', 'Tooth already treated'), ('E2', 'No X-ray'); " +
            "INSERT INTO tblPADetail (PA_Number, nLineNo, tDepNo, tDepName, tTariffCode, nUnits, tToothNo, tICD, tLineAmt, nLineAmt_Benefit, dLastUpdate, bErr) VALUES " +
            "(" + number + ", 1, '1', 'Ben Smith', '8101', 2, '11', 'K02.1', 250, 250, '2026-01-02', NULL), (" + number + ", 2, '1', 'Ben Smith', '8102', 1, '12', 'K02.1', 90, 0, '2026-01-02', 'E1'), " +
            "(" + number + ", 3, '1', 'Ben Smith', '8103', 1, '13', 'K02.1', 90, 0, '2026-01-02', 'E1'), (" + number + ", 4, '1', 'Ben Smith', '8104', 1, '14', 'K02.1', 90, 0, '2026-01-02', 'E2')");
        using (var dialogs = new Dialogs())
        {
            PreAuth.ProvPALetterDriver(number.ToString(), true);
            Assert.Equal(new[] { "Provider letters created and saved" }, dialogs.Messages);
        }
        string link = (string)StandIn.Sql("SELECT FileLink FROM tblPAHeader WHERE PA_Number = " + number);
        // FileLink holds a path with backslashes. The part after the last backslash that comes
        // before "A_" is the file name, looked up in the save folder.
        string file = Path.Combine(db.SaveFolder, link.Substring(link.LastIndexOf("\\A_") + 1));
        Assert.True(File.Exists(Path.ChangeExtension(file, ".pdf")));
        using (var letter = ZipFile.OpenRead(file))
        using (var reader = new StreamReader(letter.GetEntry("word/document.xml").Open()))
        {
            string text = reader.ReadToEnd();
            foreach (string expected in new[] { "Smile Dental", "1 Main Road", "Member number: M100", "Patient: Ben Smith (1)", "Option: Gold", "1 - Ben Smith  Tariff 8101  Teeth 11  Units 2", "Tariff 8102  Teeth 12", "In hospital procedure: Yes", "A benefit is given", "E2 - No X-ray" })
            {
                Assert.Contains(expected, text);
            }
            // Splitting on E1's text and skipping the first piece leaves one piece for each
            // occurrence, so Single asserts that the text appears exactly once.
            Assert.Single(text.Split(new[] { "E1 - Tooth already treated" }, StringSplitOptions.None).Skip(1));
        }
    }

    [Fact]
    public void Letter_ForUnknownOrOrthodonticNumber_SaysSo()
    {
        StandIn.Sql("INSERT INTO tblMemOrthodontics (tAuth) VALUES ('777')");
        using (var dialogs = new Dialogs())
        {
            // 778 is expected to match nothing, while 777 exists only as an orthodontic
            // authorisation. Each case gives its own message.
            PreAuth.ProvPALetterDriver("778", false);
            PreAuth.ProvPALetterDriver("777", false);
            Assert.Equal(new[] { "This authorisation was not found - No letters were created", "This was not an authorisation.  An ortho was found.  To view the ortho go to the member screen" }, dialogs.Messages);
        }
    }

    [Fact]
    public void Cancel_OrGridDataError_CancelsHeaderDeletesLinesAndCloses()
    {
        using (var dialogs = new Dialogs())
        using (var form = Filled())
        {
            int number = Allocate(form);
            // A detail row is added under the allocated number so the test can check that
            // cancelling deletes it.
            StandIn.Sql("INSERT INTO tblPADetail (PA_Number, tTariffCode) VALUES (" + number + ", '8101')");
            Get<Button>(form, "btn_Cancel").PerformClick();
            Assert.Equal("Cancelled|0", StandIn.Sql("SELECT tClaimNo || '|' || (SELECT count(*) FROM tblPADetail WHERE PA_Number = " + number + ") FROM tblPAHeader WHERE PA_Number = " + number));
            Assert.True(form.IsDisposed);
        }
        using (var dialogs = new Dialogs())
        using (var form = Filled())
        {
            int number = Allocate(form);
            var grid = Get<DataGridView>(form, "dataGridView1");
            // OnDataError is protected, so it is called by reflection to act like a grid data
            // error on commit.
            typeof(DataGridView).GetMethod("OnDataError", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(grid, new object[] { false, new DataGridViewDataErrorEventArgs(new FormatException(), 0, 0, DataGridViewDataErrorContexts.Commit) });
            Assert.Equal(new[] { "Errors found - Rolling back" }, dialogs.Messages);
            Assert.Equal("Cancelled", StandIn.Sql("SELECT tClaimNo FROM tblPAHeader WHERE PA_Number = " + number));
            Assert.True(form.IsDisposed);
        }
    }
}
