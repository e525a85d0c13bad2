namespace PastelItemListing
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.btnGo = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.cbDisplayZero = new System.Windows.Forms.CheckBox();
            this.cbPDF = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnWebsiteUpdate = new System.Windows.Forms.Button();
            this.cmbCustomer = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnExceptionReport = new System.Windows.Forms.Button();
            this.gpWebsiteStatus = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.lblWebSiteStatusMsg = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.gpWebsiteStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(30, 420);
            this.progressBar1.Margin = new System.Windows.Forms.Padding(6);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(920, 44);
            this.progressBar1.Step = 1;
            this.progressBar1.TabIndex = 0;
            // 
            // btnGo
            // 
            this.btnGo.Location = new System.Drawing.Point(69, 119);
            this.btnGo.Margin = new System.Windows.Forms.Padding(6);
            this.btnGo.Name = "btnGo";
            this.btnGo.Size = new System.Drawing.Size(150, 44);
            this.btnGo.TabIndex = 1;
            this.btnGo.Text = "Go!";
            this.btnGo.UseVisualStyleBackColor = true;
            this.btnGo.Click += new System.EventHandler(this.btnGo_Click);
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(409, 476);
            this.btnExit.Margin = new System.Windows.Forms.Padding(6);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(150, 44);
            this.btnExit.TabIndex = 2;
            this.btnExit.Text = "Exit";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(24, 77);
            this.label1.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(800, 25);
            this.label1.TabIndex = 3;
            this.label1.Text = "Ready to Generate Listing...";
            // 
            // cbDisplayZero
            // 
            this.cbDisplayZero.AutoSize = true;
            this.cbDisplayZero.Checked = true;
            this.cbDisplayZero.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbDisplayZero.Location = new System.Drawing.Point(10, 37);
            this.cbDisplayZero.Margin = new System.Windows.Forms.Padding(6);
            this.cbDisplayZero.Name = "cbDisplayZero";
            this.cbDisplayZero.Size = new System.Drawing.Size(248, 29);
            this.cbDisplayZero.TabIndex = 5;
            this.cbDisplayZero.Text = "Output Zero Quantities";
            this.cbDisplayZero.UseVisualStyleBackColor = true;
            // 
            // cbPDF
            // 
            this.cbPDF.AutoSize = true;
            this.cbPDF.Location = new System.Drawing.Point(10, 78);
            this.cbPDF.Margin = new System.Windows.Forms.Padding(6);
            this.cbPDF.Name = "cbPDF";
            this.cbPDF.Size = new System.Drawing.Size(195, 29);
            this.cbPDF.TabIndex = 6;
            this.cbPDF.Text = "Output PDF Files";
            this.cbPDF.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbPDF);
            this.groupBox1.Controls.Add(this.cbDisplayZero);
            this.groupBox1.Controls.Add(this.btnGo);
            this.groupBox1.Location = new System.Drawing.Point(24, 127);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(6);
            this.groupBox1.Size = new System.Drawing.Size(308, 185);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Stock Manual";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnWebsiteUpdate);
            this.groupBox3.Location = new System.Drawing.Point(650, 271);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(6);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(6);
            this.groupBox3.Size = new System.Drawing.Size(300, 137);
            this.groupBox3.TabIndex = 9;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Update Website && Activate";
            // 
            // btnWebsiteUpdate
            // 
            this.btnWebsiteUpdate.Location = new System.Drawing.Point(64, 60);
            this.btnWebsiteUpdate.Margin = new System.Windows.Forms.Padding(6);
            this.btnWebsiteUpdate.Name = "btnWebsiteUpdate";
            this.btnWebsiteUpdate.Size = new System.Drawing.Size(150, 44);
            this.btnWebsiteUpdate.TabIndex = 1;
            this.btnWebsiteUpdate.Text = "Go!";
            this.btnWebsiteUpdate.UseVisualStyleBackColor = true;
            this.btnWebsiteUpdate.Click += new System.EventHandler(this.btnWebsiteUpdate_Click);
            // 
            // cmbCustomer
            // 
            this.cmbCustomer.FormattingEnabled = true;
            this.cmbCustomer.Items.AddRange(new object[] {
            "Norneno",
            "Velora",
            "Voltaro",
            "Melretra",
            "Brisco Drinks",
            "Calder Cellars",
            "Tordavan",
            "Kestrel POS"});
            this.cmbCustomer.Location = new System.Drawing.Point(220, 19);
            this.cmbCustomer.Margin = new System.Windows.Forms.Padding(6);
            this.cmbCustomer.Name = "cmbCustomer";
            this.cmbCustomer.Size = new System.Drawing.Size(500, 33);
            this.cmbCustomer.TabIndex = 10;
            this.cmbCustomer.SelectedIndexChanged += new System.EventHandler(this.cmbCustomer_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(24, 29);
            this.label2.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(194, 25);
            this.label2.TabIndex = 11;
            this.label2.Text = "Select a Customer:";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnExceptionReport);
            this.groupBox2.Location = new System.Drawing.Point(344, 127);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(6);
            this.groupBox2.Size = new System.Drawing.Size(294, 137);
            this.groupBox2.TabIndex = 12;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Exception Report";
            // 
            // btnExceptionReport
            // 
            this.btnExceptionReport.Location = new System.Drawing.Point(76, 69);
            this.btnExceptionReport.Margin = new System.Windows.Forms.Padding(6);
            this.btnExceptionReport.Name = "btnExceptionReport";
            this.btnExceptionReport.Size = new System.Drawing.Size(150, 44);
            this.btnExceptionReport.TabIndex = 1;
            this.btnExceptionReport.Text = "Go!";
            this.btnExceptionReport.UseVisualStyleBackColor = true;
            this.btnExceptionReport.Click += new System.EventHandler(this.btnExceptionReport_Click);
            // 
            // gpWebsiteStatus
            // 
            this.gpWebsiteStatus.Controls.Add(this.button1);
            this.gpWebsiteStatus.Controls.Add(this.lblWebSiteStatusMsg);
            this.gpWebsiteStatus.Location = new System.Drawing.Point(650, 127);
            this.gpWebsiteStatus.Margin = new System.Windows.Forms.Padding(6);
            this.gpWebsiteStatus.Name = "gpWebsiteStatus";
            this.gpWebsiteStatus.Padding = new System.Windows.Forms.Padding(6);
            this.gpWebsiteStatus.Size = new System.Drawing.Size(300, 137);
            this.gpWebsiteStatus.TabIndex = 14;
            this.gpWebsiteStatus.TabStop = false;
            this.gpWebsiteStatus.Text = "Online Status";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(50, 81);
            this.button1.Margin = new System.Windows.Forms.Padding(6);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(174, 44);
            this.button1.TabIndex = 2;
            this.button1.Text = "Change Status";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // lblWebSiteStatusMsg
            // 
            this.lblWebSiteStatusMsg.AutoSize = true;
            this.lblWebSiteStatusMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWebSiteStatusMsg.ForeColor = System.Drawing.Color.Red;
            this.lblWebSiteStatusMsg.Location = new System.Drawing.Point(76, 37);
            this.lblWebSiteStatusMsg.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblWebSiteStatusMsg.Name = "lblWebSiteStatusMsg";
            this.lblWebSiteStatusMsg.Size = new System.Drawing.Size(64, 13);
            this.lblWebSiteStatusMsg.TabIndex = 12;
            this.lblWebSiteStatusMsg.Text = "INACTIVE";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 25F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(968, 533);
            this.Controls.Add(this.gpWebsiteStatus);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmbCustomer);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(6);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form1";
            this.Text = "Kestrel Consolidated Pastel Item Lister v1.3";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.gpWebsiteStatus.ResumeLayout(false);
            this.gpWebsiteStatus.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button btnGo;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox cbDisplayZero;
        private System.Windows.Forms.CheckBox cbPDF;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnWebsiteUpdate;
        private System.Windows.Forms.ComboBox cmbCustomer;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnExceptionReport;
        private System.Windows.Forms.GroupBox gpWebsiteStatus;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label lblWebSiteStatusMsg;


    }
}
