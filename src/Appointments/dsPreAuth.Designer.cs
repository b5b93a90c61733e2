using System;
using System.Data;
using System.Data.SqlClient;

namespace iTooth_PreAuth
{
    [System.ComponentModel.DesignerCategory("code")]
    public partial class dsPreAuth : DataSet
    {
        public dsPreAuth()
        {
            DataSetName = "dsPreAuth";
            foreach (string name in new[] { "tblMHCP", "Members", "lstMemberDependant", "tblTariff", "tblICDCodes" })
            {
                Tables.Add(name);
            }
        }

        public DataTable tblMHCP
        {
            get { return Tables["tblMHCP"]; }
        }

        public DataTable Members
        {
            get { return Tables["Members"]; }
        }

        public DataTable lstMemberDependant
        {
            get { return Tables["lstMemberDependant"]; }
        }

        public DataTable tblTariff
        {
            get { return Tables["tblTariff"]; }
        }

        public DataTable tblICDCodes
        {
            get { return Tables["tblICDCodes"]; }
        }
    }
}

namespace iTooth_PreAuth.dsPreAuthTableAdapters
{
    /// <summary>What every table adapter of dsPreAuth shares: the EMED connection and running its SQL.</summary>
    [System.ComponentModel.DesignerCategory("code")]
    public abstract class TableAdapterBase : System.ComponentModel.Component
    {
        public bool ClearBeforeFill { get; set; }

        protected static SqlCommand Command(string sql, params object[] namesAndValues)
        {
            SqlCommand cmd = new SqlCommand(sql, new SqlConnection(iTooth_PreAuth.Properties.Settings.Default.conEMED));
            for (int i = 0; i < namesAndValues.Length; i += 2)
            {
                cmd.Parameters.AddWithValue((string)namesAndValues[i], namesAndValues[i + 1] ?? DBNull.Value);
            }
            return cmd;
        }

        protected int Fill(DataTable dataTable, string sql, params object[] namesAndValues)
        {
            if (ClearBeforeFill)
            {
                dataTable.Clear();
            }
            using (SqlCommand cmd = Command(sql, namesAndValues))
            {
                return new SqlDataAdapter(cmd).Fill(dataTable);
            }
        }

        protected static object Run(string sql, params object[] namesAndValues)
        {
            using (SqlCommand cmd = Command(sql, namesAndValues))
            {
                cmd.Connection.Open();
                try
                {
                    return cmd.ExecuteScalar();
                }
                finally
                {
                    cmd.Connection.Close();
                }
            }
        }
    }

    public class tblMHCPTableAdapter : TableAdapterBase
    {
        public int FillByNumber(DataTable dataTable, string tPracticeNo)
        {
            return Fill(dataTable, "SELECT id, tPracticeNo, tPracticeName, tTitle, tInitials, tSurname, nGrpPracNo, FK_Values_Dicipline FROM dbo.tblMHCP WHERE tPracticeNo = @tPracticeNo",
                "@tPracticeNo", tPracticeNo);
        }
    }

    public class MembersTableAdapter : TableAdapterBase
    {
        public int FillByMemNo(DataTable dataTable, string tMemberNo)
        {
            return Fill(dataTable, "SELECT id, tMemberNo, tMM_Name, tMM_Surname, tOtionName FROM dbo.Members WHERE tMemberNo = @tMemberNo",
                "@tMemberNo", tMemberNo);
        }
    }

    public class lstMemberDependantTableAdapter : TableAdapterBase
    {
        public int FillByMemDep(DataTable dataTable, string tMemberNo, int nDepNo)
        {
            return Fill(dataTable, "SELECT MemberDetailsID, tMemberNo, nDepNo, tNames, tSurname, dDOB, FK_SchemeID, tSchemeCode FROM dbo.lstMemberDependant WHERE tMemberNo = @tMemberNo AND nDepNo = @nDepNo",
                "@tMemberNo", tMemberNo, "@nDepNo", nDepNo);
        }
    }

    public class tblTariffTableAdapter : TableAdapterBase
    {
        public int FillByTariffCode(DataTable dataTable, string tTariffCode, string tSchemeCode, string FK_Values_Dicipline)
        {
            return Fill(dataTable, "SELECT id, tTariffCode, tSchemeCode, FK_Values_Dicipline, tDescription, nTariffNHRPLAmt, dInActiveDate FROM dbo.tblTariff WHERE tTariffCode = @tTariffCode AND tSchemeCode = @tSchemeCode AND FK_Values_Dicipline = @FK_Values_Dicipline",
                "@tTariffCode", tTariffCode, "@tSchemeCode", tSchemeCode, "@FK_Values_Dicipline", FK_Values_Dicipline);
        }
    }

    public class tblICDCodesTableAdapter : TableAdapterBase
    {
        public int FillByCode(DataTable dataTable, string tICDCode)
        {
            return Fill(dataTable, "SELECT id, tICDCode, tDescription FROM dbo.tblICDCodes WHERE tICDCode = @tICDCode",
                "@tICDCode", tICDCode);
        }
    }

    public class tblPAHeaderTableAdapter : TableAdapterBase
    {
        public object InsertGetID(string tClaimNo, string tMemberNo, string tPracticeNo, string tBatchID, string tCaptureDate, decimal tClaimAmt, string tUserID, DateTime dDateAdd,
            int FK_SchemeID, string tPracticeNo_Treat, int FK_Members_MainID, string tReason, string tGrpPracticeNo, int tId, bool InHospital)
        {
            return Run("INSERT INTO dbo.tblPAHeader (tClaimNo, tMemberNo, tPracticeNo, tBatchID, tCaptureDate, tClaimAmt, tUserID, dDateAdd, FK_SchemeID, tPracticeNo_Treat, FK_Members_MainID, tReason, tGrpPracticeNo, tId, InHospital) " +
                "VALUES (@tClaimNo, @tMemberNo, @tPracticeNo, @tBatchID, @tCaptureDate, @tClaimAmt, @tUserID, @dDateAdd, @FK_SchemeID, @tPracticeNo_Treat, @FK_Members_MainID, @tReason, @tGrpPracticeNo, @tId, @InHospital); " +
                "SELECT SCOPE_IDENTITY()",
                "@tClaimNo", tClaimNo, "@tMemberNo", tMemberNo, "@tPracticeNo", tPracticeNo, "@tBatchID", tBatchID, "@tCaptureDate", tCaptureDate, "@tClaimAmt", tClaimAmt,
                "@tUserID", tUserID, "@dDateAdd", dDateAdd, "@FK_SchemeID", FK_SchemeID, "@tPracticeNo_Treat", tPracticeNo_Treat, "@FK_Members_MainID", FK_Members_MainID,
                "@tReason", tReason, "@tGrpPracticeNo", tGrpPracticeNo, "@tId", tId, "@InHospital", InHospital);
        }
    }

    public class tblPADetailTableAdapter : TableAdapterBase
    {
        public object InsertGetID(int PA_Number, int nLineNo, string tDepNo, string tDepName, DateTime dServIn, DateTime dServOut, string tTariffCode, decimal nUnits,
            string tBatchClosed, string tToothNo, string tICD, decimal tLineAmt, string tStatus, string tUserID, DateTime dLastUpdate, string tRemarkCode,
            decimal nLineAmt_Paid, decimal nLineAmt_Benefit, int nDaysInHospital, DateTime dDOB, string tSource, int FK_MemberDetailsID)
        {
            return Run("INSERT INTO dbo.tblPADetail (PA_Number, nLineNo, tDepNo, tDepName, dServIn, dServOut, tTariffCode, nUnits, tBatchClosed, tToothNo, tICD, tLineAmt, tStatus, tUserID, dLastUpdate, tRemarkCode, nLineAmt_Paid, nLineAmt_Benefit, nDaysInHospital, dDOB, tSource, FK_MemberDetailsID) " +
                "VALUES (@PA_Number, @nLineNo, @tDepNo, @tDepName, @dServIn, @dServOut, @tTariffCode, @nUnits, @tBatchClosed, @tToothNo, @tICD, @tLineAmt, @tStatus, @tUserID, @dLastUpdate, @tRemarkCode, @nLineAmt_Paid, @nLineAmt_Benefit, @nDaysInHospital, @dDOB, @tSource, @FK_MemberDetailsID); " +
                "SELECT SCOPE_IDENTITY()",
                "@PA_Number", PA_Number, "@nLineNo", nLineNo, "@tDepNo", tDepNo, "@tDepName", tDepName, "@dServIn", dServIn, "@dServOut", dServOut, "@tTariffCode", tTariffCode,
                "@nUnits", nUnits, "@tBatchClosed", tBatchClosed, "@tToothNo", tToothNo, "@tICD", tICD, "@tLineAmt", tLineAmt, "@tStatus", tStatus, "@tUserID", tUserID,
                "@dLastUpdate", dLastUpdate, "@tRemarkCode", tRemarkCode, "@nLineAmt_Paid", nLineAmt_Paid, "@nLineAmt_Benefit", nLineAmt_Benefit,
                "@nDaysInHospital", nDaysInHospital, "@dDOB", dDOB, "@tSource", tSource, "@FK_MemberDetailsID", FK_MemberDetailsID);
        }
    }

    public class tblPANotesTableAdapter : TableAdapterBase
    {
        public int Insert(int FK_PADetailID, string tNote)
        {
            Run("INSERT INTO dbo.tblPANotes (FK_PADetailID, tNote) VALUES (@FK_PADetailID, @tNote)", "@FK_PADetailID", FK_PADetailID, "@tNote", tNote);
            return 1;
        }
    }

    /// <summary>Holds the table adapters of dsPreAuth, as the form's designer sets them.</summary>
    [System.ComponentModel.DesignerCategory("code")]
    public class TableAdapterManager : System.ComponentModel.Component
    {
        public enum UpdateOrderOption
        {
            InsertUpdateDelete = 0,
            UpdateInsertDelete = 1,
        }

        public UpdateOrderOption UpdateOrder { get; set; }

        public bool BackupDataSetBeforeUpdate { get; set; }

        public tblICDCodesTableAdapter tblICDCodesTableAdapter { get; set; }

        public tblMHCPTableAdapter tblMHCPTableAdapter { get; set; }

        public tblPADetailTableAdapter tblPADetailTableAdapter { get; set; }

        public tblPAHeaderTableAdapter tblPAHeaderTableAdapter { get; set; }

        public tblPANotesTableAdapter tblPANotesTableAdapter { get; set; }

        public tblTariffTableAdapter tblTariffTableAdapter { get; set; }
    }
}
