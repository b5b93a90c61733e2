using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using iTooth_PreAuth;

/// <summary>Runs the SQL Server stand-in on a new database for the tests and points the program's settings at it.</summary>
public sealed class StandIn : IDisposable
{
    public static readonly string Folder = AppDomain.CurrentDomain.BaseDirectory;
    /// <summary>
    /// Reads the static Default property by reflection, and assigning through the indexer changes
    /// only the in-memory values unless Save is called.
    /// </summary>
    static readonly ApplicationSettingsBase Settings = (ApplicationSettingsBase)typeof(PreAuth).Assembly.GetType("iTooth_PreAuth.Properties.Settings").GetProperty("Default").GetValue(null);
    public readonly string SaveFolder = Path.Combine(Path.GetTempPath(), "preauth-letters-" + Guid.NewGuid().ToString("N"));
    readonly Process server;

    public StandIn()
    {
        // Port 0 makes the OS pick a free port, which is released so the server process can bind
        // it.
        var free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        int port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        string root = Folder;
        // Walks up the parent folders until one holds "stubs"; TrimEnd is needed because
        // BaseDirectory ends with a separator and GetDirectoryName would otherwise return the same
        // folder.
        while (!Directory.Exists(Path.Combine(root, "stubs")))
        {
            root = Path.GetDirectoryName(root.TrimEnd('/'));
        }
        string project = Path.Combine(root, "stubs", "SqlServer");
        Directory.CreateDirectory(SaveFolder);
        // Waits for the build so the DLL exists before it is started.
        Process.Start(new ProcessStartInfo("dotnet", "build \"" + project + "\"") { UseShellExecute = false }).WaitForExit();
        // Passes the port, a database file inside the temporary save folder, and the schema script
        // copied next to the tests.
        server = Process.Start(new ProcessStartInfo("dotnet", string.Format("\"{0}\" {1} \"{2}\" \"{3}\"",
            Path.Combine(project, "bin", "Debug", "net10.0", "SqlServer.dll"), port, Path.Combine(SaveFolder, "EMED.db"), Path.Combine(Folder, "Database", "EMED.sql"))) { UseShellExecute = false });
        Settings["conEMED"] = "Data Source=localhost," + port + ";Initial Catalog=EMED;User ID=test;Password=test";
        Settings["strSaveFolder"] = SaveFolder;
        // Tries to connect every 500 ms and stops at the first success; after 3 minutes the filter
        // lets SocketException escape, so the constructor fails.
        for (var started = DateTime.Now; ; System.Threading.Thread.Sleep(500))
        {
            try
            {
                using (new TcpClient("localhost", port)) break;
            }
            catch (SocketException) when (DateTime.Now - started < TimeSpan.FromMinutes(3))
            {
            }
        }
        // Practice 3000 appears twice with different disciplines, and tariff 8101 varies by
        // scheme, discipline and inactive date.
        Sql(@"INSERT INTO tblSchemeTable (tSchemeCode, tSchemeName) VALUES ('DS1', 'Dental Scheme');
            INSERT INTO tblMHCP (tPracticeNo, tPracticeName, tTitle, tInitials, tSurname, nGrpPracNo, FK_Values_Dicipline, tPosAd1, tPosCode) VALUES
              ('1000', 'Smile Dental', 'Dr', 'S', 'Molar', '900', '54', '1 Main Road', '8001'),
              ('2000', NULL, 'Dr', 'A B', 'Jones', '901', '54', NULL, NULL),
              ('3000', 'North Clinic', NULL, NULL, NULL, '931', '54', NULL, NULL),
              ('3000', 'South Clinic', NULL, NULL, NULL, '932', '62', NULL, NULL);
            INSERT INTO Members (tMemberNo, tMM_Name, tMM_Surname, tOtionName) VALUES ('M100', 'Anna', 'Smith', 'Gold');
            INSERT INTO lstMemberDependant (tMemberNo, nDepNo, tNames, tSurname, dDOB, FK_SchemeID, tSchemeCode) VALUES ('M100', 1, 'Ben', 'Smith', '2010-05-01', 1, 'DS1');
            INSERT INTO tblTariff (tTariffCode, tSchemeCode, FK_Values_Dicipline, nTariffNHRPLAmt, dInActiveDate) VALUES
              ('8101', 'DS1', '62', 300, '2099-12-31'), ('8101', 'DS2', '54', 500, '2099-12-31'), ('8101', 'DS1', '54', 99, '2000-01-01'),
              ('8101', 'DS1', '54', 150, '2099-12-31'), ('8999', 'DS1', '54', 80, '2000-01-01');
            INSERT INTO tblICDCodes (tICDCode, tDescription) VALUES ('K02.1', 'Caries of dentine');");
    }

    /// <summary>
    /// Opens a new connection per call; ExecuteScalar gives the first column of the first row, or
    /// null when there are no rows.
    /// </summary>
    public static object Sql(string sql)
    {
        using (var cnn = new SqlConnection((string)Settings["conEMED"]))
        using (var cmd = new SqlCommand(sql, cnn))
        {
            cnn.Open();
            return cmd.ExecuteScalar();
        }
    }

    public void Dispose()
    {
        try
        {
            // Kill throws InvalidOperationException if the server has already exited, which is
            // ignored.
            server.Kill();
        }
        catch (InvalidOperationException)
        {
        }
    }
}

/// <summary>Answers the message boxes and dialogs that a form opens, keeping the messages' texts.</summary>
public sealed class Dialogs : IDisposable
{
    public readonly List<string> Messages = new List<string>();
    /// <summary>
    /// This Forms timer ticks on the UI thread, so it runs while ShowDialog or MessageBox pumps
    /// messages.
    /// </summary>
    readonly Timer timer = new Timer { Interval = 50 };

    /// <param name="answer">what to do with a dialog other than a message box; closing it when null</param>
    public Dialogs(Action<Form> answer = null)
    {
        timer.Tick += (sender, e) =>
        {
            // ToList takes a snapshot because closing a form changes OpenForms during the loop.
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
            {
                // Only forms with a private msgbox_text field count as message boxes.
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text != null)
                {
                    Messages.Add((string)text.GetValue(form));
                }
                if (text == null && answer != null)
                {
                    answer(form);
                }
                // Every modal form is closed after the callback, even one the callback has already
                // answered.
                form.Close();
            }
        };
        timer.Start();
    }

    public void Dispose()
    {
        timer.Dispose();
    }
}
