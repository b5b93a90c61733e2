namespace iTooth_PreAuth
{
    partial class PreAuth
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.panel1 = new System.Windows.Forms.Panel();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tbtblMHCPid = new System.Windows.Forms.TextBox();
            this.tbGroupPracticeNo = new System.Windows.Forms.TextBox();
            this.btn_Save = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.dspPreAuthNo = new System.Windows.Forms.Label();
            this.dspDependant = new System.Windows.Forms.Label();
            this.dspMember = new System.Windows.Forms.Label();
            this.dspTreatPract = new System.Windows.Forms.Label();
            this.dspReqPractice = new System.Windows.Forms.Label();
            this.btnAllocatePANumber = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textBox5 = new System.Windows.Forms.TextBox();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Tariff = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ICD = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Teeth = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Units = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UnitPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Amt_Req = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Amt_SchemeAllow = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RemarkCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Notes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tblPADetailTableAdapter1 = new iTooth_PreAuth.dsPreAuthTableAdapters.tblPADetailTableAdapter();
            this.tblPAHeaderTableAdapter1 = new iTooth_PreAuth.dsPreAuthTableAdapters.tblPAHeaderTableAdapter();
            this.tblMHCPTableAdapter1 = new iTooth_PreAuth.dsPreAuthTableAdapters.tblMHCPTableAdapter();
            this.dsPreAuth1 = new iTooth_PreAuth.dsPreAuth();
            this.tableAdapterManager1 = new iTooth_PreAuth.dsPreAuthTableAdapters.TableAdapterManager();
            this.membersTableAdapter1 = new iTooth_PreAuth.dsPreAuthTableAdapters.MembersTableAdapter();
            this.lstMemberDependantTableAdapter1 = new iTooth_PreAuth.dsPreAuthTableAdapters.lstMemberDependantTableAdapter();
            this.tblTariffTableAdapter1 = new iTooth_PreAuth.dsPreAuthTableAdapters.tblTariffTableAdapter();
            this.tblICDCodesTableAdapter1 = new iTooth_PreAuth.dsPreAuthTableAdapters.tblICDCodesTableAdapter();
            this.textBox6 = new System.Windows.Forms.TextBox();
            this.textBox7 = new System.Windows.Forms.TextBox();
            this.tblPANotesTableAdapter1 = new iTooth_PreAuth.dsPreAuthTableAdapters.tblPANotesTableAdapter();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsPreAuth1)).BeginInit();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Location = new System.Drawing.Point(0, 473);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1019, 22);
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "..";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Honeydew;
            this.panel1.Controls.Add(this.comboBox1);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.tbtblMHCPid);
            this.panel1.Controls.Add(this.tbGroupPracticeNo);
            this.panel1.Controls.Add(this.btn_Save);
            this.panel1.Controls.Add(this.btn_Cancel);
            this.panel1.Controls.Add(this.dspPreAuthNo);
            this.panel1.Controls.Add(this.dspDependant);
            this.panel1.Controls.Add(this.dspMember);
            this.panel1.Controls.Add(this.dspTreatPract);
            this.panel1.Controls.Add(this.dspReqPractice);
            this.panel1.Controls.Add(this.btnAllocatePANumber);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.textBox5);
            this.panel1.Controls.Add(this.textBox4);
            this.panel1.Controls.Add(this.textBox3);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.textBox2);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.textBox1);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(0, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1007, 209);
            this.panel1.TabIndex = 1;
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "Yes",
            "No"});
            this.comboBox1.Location = new System.Drawing.Point(767, 138);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(58, 21);
            this.comboBox1.TabIndex = 8;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(594, 141);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(154, 13);
            this.label6.TabIndex = 20;
            this.label6.Text = "In Hospital procedure (Yes/No)";
            // 
            // tbtblMHCPid
            // 
            this.tbtblMHCPid.Location = new System.Drawing.Point(408, 50);
            this.tbtblMHCPid.Name = "tbtblMHCPid";
            this.tbtblMHCPid.Size = new System.Drawing.Size(117, 20);
            this.tbtblMHCPid.TabIndex = 19;
            this.tbtblMHCPid.Visible = false;
            // 
            // tbGroupPracticeNo
            // 
            this.tbGroupPracticeNo.Location = new System.Drawing.Point(269, 50);
            this.tbGroupPracticeNo.Name = "tbGroupPracticeNo";
            this.tbGroupPracticeNo.Size = new System.Drawing.Size(117, 20);
            this.tbGroupPracticeNo.TabIndex = 18;
            this.tbGroupPracticeNo.Visible = false;
            // 
            // btn_Save
            // 
            this.btn_Save.Location = new System.Drawing.Point(298, 177);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new System.Drawing.Size(240, 23);
            this.btn_Save.TabIndex = 17;
            this.btn_Save.Text = "Save record";
            this.btn_Save.UseVisualStyleBackColor = true;
            this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Location = new System.Drawing.Point(585, 177);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(240, 23);
            this.btn_Cancel.TabIndex = 16;
            this.btn_Cancel.Text = "Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // dspPreAuthNo
            // 
            this.dspPreAuthNo.AutoSize = true;
            this.dspPreAuthNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dspPreAuthNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dspPreAuthNo.Location = new System.Drawing.Point(546, 26);
            this.dspPreAuthNo.Name = "dspPreAuthNo";
            this.dspPreAuthNo.Size = new System.Drawing.Size(279, 33);
            this.dspPreAuthNo.TabIndex = 15;
            this.dspPreAuthNo.Text = "No Pre Auth number";
            // 
            // dspDependant
            // 
            this.dspDependant.AutoSize = true;
            this.dspDependant.Location = new System.Drawing.Point(286, 141);
            this.dspDependant.Name = "dspDependant";
            this.dspDependant.Size = new System.Drawing.Size(10, 13);
            this.dspDependant.TabIndex = 14;
            this.dspDependant.Text = ".";
            // 
            // dspMember
            // 
            this.dspMember.AutoSize = true;
            this.dspMember.Location = new System.Drawing.Point(286, 112);
            this.dspMember.Name = "dspMember";
            this.dspMember.Size = new System.Drawing.Size(10, 13);
            this.dspMember.TabIndex = 13;
            this.dspMember.Text = ".";
            // 
            // dspTreatPract
            // 
            this.dspTreatPract.AutoSize = true;
            this.dspTreatPract.Location = new System.Drawing.Point(286, 82);
            this.dspTreatPract.Name = "dspTreatPract";
            this.dspTreatPract.Size = new System.Drawing.Size(10, 13);
            this.dspTreatPract.TabIndex = 12;
            this.dspTreatPract.Text = ".";
            // 
            // dspReqPractice
            // 
            this.dspReqPractice.AutoSize = true;
            this.dspReqPractice.Location = new System.Drawing.Point(286, 53);
            this.dspReqPractice.Name = "dspReqPractice";
            this.dspReqPractice.Size = new System.Drawing.Size(10, 13);
            this.dspReqPractice.TabIndex = 11;
            this.dspReqPractice.Text = ".";
            // 
            // btnAllocatePANumber
            // 
            this.btnAllocatePANumber.Location = new System.Drawing.Point(12, 177);
            this.btnAllocatePANumber.Name = "btnAllocatePANumber";
            this.btnAllocatePANumber.Size = new System.Drawing.Size(240, 23);
            this.btnAllocatePANumber.TabIndex = 10;
            this.btnAllocatePANumber.Text = "Allocate Pre Auth number";
            this.btnAllocatePANumber.UseVisualStyleBackColor = true;
            this.btnAllocatePANumber.Click += new System.EventHandler(this.btnAllocatePANumber_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 141);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(98, 13);
            this.label5.TabIndex = 9;
            this.label5.Text = "Dependant number";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 112);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(83, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "Member number";
            // 
            // textBox5
            // 
            this.textBox5.Location = new System.Drawing.Point(135, 138);
            this.textBox5.Name = "textBox5";
            this.textBox5.Size = new System.Drawing.Size(117, 20);
            this.textBox5.TabIndex = 7;
            this.textBox5.TextChanged += new System.EventHandler(this.textBox5_TextChanged);
            this.textBox5.Validating += new System.ComponentModel.CancelEventHandler(this.textBox5_Validating);
            // 
            // textBox4
            // 
            this.textBox4.Location = new System.Drawing.Point(135, 109);
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new System.Drawing.Size(117, 20);
            this.textBox4.TabIndex = 6;
            this.textBox4.TextChanged += new System.EventHandler(this.textBox4_TextChanged);
            this.textBox4.Validating += new System.ComponentModel.CancelEventHandler(this.textBox4_Validating);
            // 
            // textBox3
            // 
            this.textBox3.Location = new System.Drawing.Point(135, 79);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(117, 20);
            this.textBox3.TabIndex = 5;
            this.textBox3.TextChanged += new System.EventHandler(this.textBox3_TextChanged);
            this.textBox3.Validating += new System.ComponentModel.CancelEventHandler(this.textBox3_Validating);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 82);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(95, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Treating pratitioner";
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(135, 50);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(117, 20);
            this.textBox2.TabIndex = 3;
            this.textBox2.TextChanged += new System.EventHandler(this.textBox2_TextChanged);
            this.textBox2.Validating += new System.ComponentModel.CancelEventHandler(this.textBox2_Validating);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(102, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Requesting practice";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(135, 23);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(117, 20);
            this.textBox1.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Date Received";
            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Tariff,
            this.ICD,
            this.Teeth,
            this.Units,
            this.UnitPrice,
            this.Amt_Req,
            this.Amt_SchemeAllow,
            this.RemarkCode,
            this.Notes});
            this.dataGridView1.Enabled = false;
            this.dataGridView1.Location = new System.Drawing.Point(26, 235);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(981, 201);
            this.dataGridView1.TabIndex = 2;
            this.dataGridView1.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridView1_CellValidating);
            this.dataGridView1.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridView1_ColumnWidthChanged);
            this.dataGridView1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
            // 
            // Tariff
            // 
            this.Tariff.HeaderText = "Tariff Code";
            this.Tariff.Name = "Tariff";
            // 
            // ICD
            // 
            this.ICD.HeaderText = "ICD10codes";
            this.ICD.Name = "ICD";
            // 
            // Teeth
            // 
            this.Teeth.HeaderText = "Teeth numbers";
            this.Teeth.Name = "Teeth";
            // 
            // Units
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Units.DefaultCellStyle = dataGridViewCellStyle1;
            this.Units.HeaderText = "Units";
            this.Units.Name = "Units";
            // 
            // UnitPrice
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.UnitPrice.DefaultCellStyle = dataGridViewCellStyle2;
            this.UnitPrice.HeaderText = "Unit Price";
            this.UnitPrice.Name = "UnitPrice";
            // 
            // Amt_Req
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Amt_Req.DefaultCellStyle = dataGridViewCellStyle3;
            this.Amt_Req.HeaderText = "Amount required";
            this.Amt_Req.Name = "Amt_Req";
            // 
            // Amt_SchemeAllow
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Amt_SchemeAllow.DefaultCellStyle = dataGridViewCellStyle4;
            this.Amt_SchemeAllow.HeaderText = "Scheme amount allowed";
            this.Amt_SchemeAllow.Name = "Amt_SchemeAllow";
            // 
            // RemarkCode
            // 
            this.RemarkCode.HeaderText = "Remark code";
            this.RemarkCode.Name = "RemarkCode";
            // 
            // Notes
            // 
            this.Notes.HeaderText = "Notes";
            this.Notes.Name = "Notes";
            // 
            // tblPADetailTableAdapter1
            // 
            this.tblPADetailTableAdapter1.ClearBeforeFill = true;
            // 
            // tblPAHeaderTableAdapter1
            // 
            this.tblPAHeaderTableAdapter1.ClearBeforeFill = true;
            // 
            // tblMHCPTableAdapter1
            // 
            this.tblMHCPTableAdapter1.ClearBeforeFill = true;
            // 
            // dsPreAuth1
            // 
            this.dsPreAuth1.DataSetName = "dsPreAuth";
            this.dsPreAuth1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // tableAdapterManager1
            // 
            this.tableAdapterManager1.BackupDataSetBeforeUpdate = false;
            this.tableAdapterManager1.tblICDCodesTableAdapter = null;
            this.tableAdapterManager1.tblMHCPTableAdapter = this.tblMHCPTableAdapter1;
            this.tableAdapterManager1.tblPADetailTableAdapter = this.tblPADetailTableAdapter1;
            this.tableAdapterManager1.tblPAHeaderTableAdapter = this.tblPAHeaderTableAdapter1;
            this.tableAdapterManager1.tblPANotesTableAdapter = null;
            this.tableAdapterManager1.tblTariffTableAdapter = null;
            this.tableAdapterManager1.UpdateOrder = iTooth_PreAuth.dsPreAuthTableAdapters.TableAdapterManager.UpdateOrderOption.InsertUpdateDelete;
            // 
            // membersTableAdapter1
            // 
            this.membersTableAdapter1.ClearBeforeFill = true;
            // 
            // lstMemberDependantTableAdapter1
            // 
            this.lstMemberDependantTableAdapter1.ClearBeforeFill = true;
            // 
            // tblTariffTableAdapter1
            // 
            this.tblTariffTableAdapter1.ClearBeforeFill = true;
            // 
            // tblICDCodesTableAdapter1
            // 
            this.tblICDCodesTableAdapter1.ClearBeforeFill = true;
            // 
            // textBox6
            // 
            this.textBox6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox6.Location = new System.Drawing.Point(568, 442);
            this.textBox6.Name = "textBox6";
            this.textBox6.Size = new System.Drawing.Size(100, 20);
            this.textBox6.TabIndex = 10;
            this.textBox6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBox7
            // 
            this.textBox7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox7.Location = new System.Drawing.Point(674, 442);
            this.textBox7.Name = "textBox7";
            this.textBox7.Size = new System.Drawing.Size(100, 20);
            this.textBox7.TabIndex = 11;
            this.textBox7.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tblPANotesTableAdapter1
            // 
            this.tblPANotesTableAdapter1.ClearBeforeFill = true;
            // 
            // PreAuth
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1019, 495);
            this.Controls.Add(this.textBox7);
            this.Controls.Add(this.textBox6);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.statusStrip1);
            this.Name = "PreAuth";
            this.Text = "PreAuth";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsPreAuth1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.StatusStrip statusStrip1;
        private iTooth_PreAuth.dsPreAuthTableAdapters.tblPADetailTableAdapter tblPADetailTableAdapter1;
        private iTooth_PreAuth.dsPreAuthTableAdapters.tblPAHeaderTableAdapter tblPAHeaderTableAdapter1;
        private iTooth_PreAuth.dsPreAuthTableAdapters.tblMHCPTableAdapter tblMHCPTableAdapter1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label dspDependant;
        private System.Windows.Forms.Label dspMember;
        private System.Windows.Forms.Label dspTreatPract;
        private System.Windows.Forms.Label dspReqPractice;
        private System.Windows.Forms.Button btnAllocatePANumber;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBox5;
        private System.Windows.Forms.TextBox textBox4;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label1;
        private dsPreAuth dsPreAuth1;
        private iTooth_PreAuth.dsPreAuthTableAdapters.TableAdapterManager tableAdapterManager1;
        private iTooth_PreAuth.dsPreAuthTableAdapters.MembersTableAdapter membersTableAdapter1;
        private iTooth_PreAuth.dsPreAuthTableAdapters.lstMemberDependantTableAdapter lstMemberDependantTableAdapter1;
        private System.Windows.Forms.Label dspPreAuthNo;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.DataGridView dataGridView1;
        private iTooth_PreAuth.dsPreAuthTableAdapters.tblTariffTableAdapter tblTariffTableAdapter1;
        private iTooth_PreAuth.dsPreAuthTableAdapters.tblICDCodesTableAdapter tblICDCodesTableAdapter1;
        private System.Windows.Forms.Button btn_Save;
        private System.Windows.Forms.TextBox tbtblMHCPid;
        private System.Windows.Forms.TextBox tbGroupPracticeNo;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Tariff;
        private System.Windows.Forms.DataGridViewTextBoxColumn ICD;
        private System.Windows.Forms.DataGridViewTextBoxColumn Teeth;
        private System.Windows.Forms.DataGridViewTextBoxColumn Units;
        private System.Windows.Forms.DataGridViewTextBoxColumn UnitPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn Amt_Req;
        private System.Windows.Forms.DataGridViewTextBoxColumn Amt_SchemeAllow;
        private System.Windows.Forms.DataGridViewTextBoxColumn RemarkCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn Notes;
        private System.Windows.Forms.TextBox textBox6;
        private System.Windows.Forms.TextBox textBox7;
        private iTooth_PreAuth.dsPreAuthTableAdapters.tblPANotesTableAdapter tblPANotesTableAdapter1;
    }
}
