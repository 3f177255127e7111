namespace bralador.db.alters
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
            this.txbLogger = new System.Windows.Forms.TextBox();
            this.btnAplicarIndices = new System.Windows.Forms.Button();
            this.btnProbarConexion = new System.Windows.Forms.Button();
            this.cmbDbNames = new System.Windows.Forms.ComboBox();
            this.lstbTables = new System.Windows.Forms.ListBox();
            this.btnVerificarTablas = new System.Windows.Forms.Button();
            this.lsbOk = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblBasesDeDatosFacti = new System.Windows.Forms.Label();
            this.txbServer = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txbUsername = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txbPassword = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txbPort = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.grbConexion = new System.Windows.Forms.GroupBox();
            this.btnGenerarCreates = new System.Windows.Forms.Button();
            this.btnVerArchivoLog = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.grbConexion.SuspendLayout();
            this.SuspendLayout();
            // 
            // txbLogger
            // 
            this.txbLogger.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.txbLogger.Location = new System.Drawing.Point(-1, 277);
            this.txbLogger.Multiline = true;
            this.txbLogger.Name = "txbLogger";
            this.txbLogger.ReadOnly = true;
            this.txbLogger.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txbLogger.Size = new System.Drawing.Size(901, 130);
            this.txbLogger.TabIndex = 0;
            // 
            // btnAplicarIndices
            // 
            this.btnAplicarIndices.Enabled = false;
            this.btnAplicarIndices.Location = new System.Drawing.Point(729, 229);
            this.btnAplicarIndices.Name = "btnAplicarIndices";
            this.btnAplicarIndices.Size = new System.Drawing.Size(161, 33);
            this.btnAplicarIndices.TabIndex = 1;
            this.btnAplicarIndices.Text = "Aplicar indices";
            this.btnAplicarIndices.UseVisualStyleBackColor = true;
            this.btnAplicarIndices.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnProbarConexion
            // 
            this.btnProbarConexion.Location = new System.Drawing.Point(35, 197);
            this.btnProbarConexion.Name = "btnProbarConexion";
            this.btnProbarConexion.Size = new System.Drawing.Size(161, 30);
            this.btnProbarConexion.TabIndex = 2;
            this.btnProbarConexion.Text = "Probar Conexion";
            this.btnProbarConexion.UseVisualStyleBackColor = true;
            this.btnProbarConexion.Click += new System.EventHandler(this.btnProbarConexion_Click);
            // 
            // cmbDbNames
            // 
            this.cmbDbNames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDbNames.Enabled = false;
            this.cmbDbNames.FormattingEnabled = true;
            this.cmbDbNames.Location = new System.Drawing.Point(10, 35);
            this.cmbDbNames.Name = "cmbDbNames";
            this.cmbDbNames.Size = new System.Drawing.Size(175, 21);
            this.cmbDbNames.TabIndex = 3;
            this.cmbDbNames.SelectedValueChanged += new System.EventHandler(this.cmbDbNames_SelectedValueChanged);
            // 
            // lstbTables
            // 
            this.lstbTables.FormattingEnabled = true;
            this.lstbTables.Location = new System.Drawing.Point(10, 97);
            this.lstbTables.Name = "lstbTables";
            this.lstbTables.Size = new System.Drawing.Size(187, 147);
            this.lstbTables.TabIndex = 4;
            // 
            // btnVerificarTablas
            // 
            this.btnVerificarTablas.Enabled = false;
            this.btnVerificarTablas.Location = new System.Drawing.Point(217, 28);
            this.btnVerificarTablas.Name = "btnVerificarTablas";
            this.btnVerificarTablas.Size = new System.Drawing.Size(174, 32);
            this.btnVerificarTablas.TabIndex = 5;
            this.btnVerificarTablas.Text = "VerificarTablas";
            this.btnVerificarTablas.UseVisualStyleBackColor = true;
            this.btnVerificarTablas.Click += new System.EventHandler(this.btnVerificarTablas_Click);
            // 
            // lsbOk
            // 
            this.lsbOk.FormattingEnabled = true;
            this.lsbOk.Location = new System.Drawing.Point(203, 97);
            this.lsbOk.Name = "lsbOk";
            this.lsbOk.Size = new System.Drawing.Size(188, 147);
            this.lsbOk.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 73);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Tablas sin indice";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(200, 73);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Tablas con indices";
            // 
            // lblBasesDeDatosFacti
            // 
            this.lblBasesDeDatosFacti.AutoSize = true;
            this.lblBasesDeDatosFacti.Location = new System.Drawing.Point(8, 19);
            this.lblBasesDeDatosFacti.Name = "lblBasesDeDatosFacti";
            this.lblBasesDeDatosFacti.Size = new System.Drawing.Size(103, 13);
            this.lblBasesDeDatosFacti.TabIndex = 9;
            this.lblBasesDeDatosFacti.Text = "Bases de datos facti";
            // 
            // txbServer
            // 
            this.txbServer.Location = new System.Drawing.Point(35, 35);
            this.txbServer.Name = "txbServer";
            this.txbServer.Size = new System.Drawing.Size(162, 20);
            this.txbServer.TabIndex = 10;
            this.txbServer.Text = "localhost";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(35, 19);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(46, 13);
            this.label3.TabIndex = 11;
            this.label3.Text = "Servidor";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(35, 59);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(43, 13);
            this.label4.TabIndex = 13;
            this.label4.Text = "Usuario";
            // 
            // txbUsername
            // 
            this.txbUsername.Location = new System.Drawing.Point(35, 75);
            this.txbUsername.Name = "txbUsername";
            this.txbUsername.Size = new System.Drawing.Size(162, 20);
            this.txbUsername.TabIndex = 12;
            this.txbUsername.Text = "root";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(35, 98);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 13);
            this.label5.TabIndex = 15;
            this.label5.Text = "Password";
            // 
            // txbPassword
            // 
            this.txbPassword.Location = new System.Drawing.Point(35, 114);
            this.txbPassword.Name = "txbPassword";
            this.txbPassword.Size = new System.Drawing.Size(162, 20);
            this.txbPassword.TabIndex = 14;
            this.txbPassword.Text = "PASSWORD_PLACEHOLDER";
            this.txbPassword.UseSystemPasswordChar = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(35, 138);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(38, 13);
            this.label6.TabIndex = 17;
            this.label6.Text = "Puerto";
            // 
            // txbPort
            // 
            this.txbPort.Location = new System.Drawing.Point(35, 154);
            this.txbPort.Name = "txbPort";
            this.txbPort.Size = new System.Drawing.Size(162, 20);
            this.txbPort.TabIndex = 16;
            this.txbPort.Text = "3306";
            this.txbPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txbPort_KeyPress);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lsbOk);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.btnVerificarTablas);
            this.groupBox1.Controls.Add(this.lblBasesDeDatosFacti);
            this.groupBox1.Controls.Add(this.lstbTables);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.cmbDbNames);
            this.groupBox1.Location = new System.Drawing.Point(247, 18);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(433, 253);
            this.groupBox1.TabIndex = 18;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Base de datos";
            // 
            // grbConexion
            // 
            this.grbConexion.Controls.Add(this.txbServer);
            this.grbConexion.Controls.Add(this.label3);
            this.grbConexion.Controls.Add(this.label6);
            this.grbConexion.Controls.Add(this.txbUsername);
            this.grbConexion.Controls.Add(this.txbPort);
            this.grbConexion.Controls.Add(this.btnProbarConexion);
            this.grbConexion.Controls.Add(this.label4);
            this.grbConexion.Controls.Add(this.label5);
            this.grbConexion.Controls.Add(this.txbPassword);
            this.grbConexion.Location = new System.Drawing.Point(12, 18);
            this.grbConexion.Name = "grbConexion";
            this.grbConexion.Size = new System.Drawing.Size(218, 244);
            this.grbConexion.TabIndex = 19;
            this.grbConexion.TabStop = false;
            this.grbConexion.Text = "Datos de conexion";
            // 
            // btnGenerarCreates
            // 
            this.btnGenerarCreates.Enabled = false;
            this.btnGenerarCreates.Location = new System.Drawing.Point(719, 26);
            this.btnGenerarCreates.Name = "btnGenerarCreates";
            this.btnGenerarCreates.Size = new System.Drawing.Size(161, 52);
            this.btnGenerarCreates.TabIndex = 20;
            this.btnGenerarCreates.Text = "GenerarTablasSql";
            this.btnGenerarCreates.UseVisualStyleBackColor = true;
            this.btnGenerarCreates.Visible = false;
            this.btnGenerarCreates.Click += new System.EventHandler(this.btnGenerarCreates_Click);
            // 
            // btnVerArchivoLog
            // 
            this.btnVerArchivoLog.Enabled = false;
            this.btnVerArchivoLog.Location = new System.Drawing.Point(729, 172);
            this.btnVerArchivoLog.Name = "btnVerArchivoLog";
            this.btnVerArchivoLog.Size = new System.Drawing.Size(161, 33);
            this.btnVerArchivoLog.TabIndex = 21;
            this.btnVerArchivoLog.Text = "Ver archivo Log";
            this.btnVerArchivoLog.UseVisualStyleBackColor = true;
            this.btnVerArchivoLog.Click += new System.EventHandler(this.btnVerArchivoLog_Click);
            // 
            // button1
            // 
            this.button1.Enabled = false;
            this.button1.Location = new System.Drawing.Point(719, 91);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(171, 38);
            this.button1.TabIndex = 22;
            this.button1.Text = "btnEliminarTablasOld";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(902, 405);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btnVerArchivoLog);
            this.Controls.Add(this.btnGenerarCreates);
            this.Controls.Add(this.grbConexion);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnAplicarIndices);
            this.Controls.Add(this.txbLogger);
            this.MinimumSize = new System.Drawing.Size(600, 300);
            this.Name = "Form1";
            this.Text = "Optimizador Plus";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Resize += new System.EventHandler(this.Form1_Resize);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.grbConexion.ResumeLayout(false);
            this.grbConexion.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txbLogger;
        private System.Windows.Forms.Button btnAplicarIndices;
        private System.Windows.Forms.Button btnProbarConexion;
        private System.Windows.Forms.ComboBox cmbDbNames;
        private System.Windows.Forms.ListBox lstbTables;
        private System.Windows.Forms.Button btnVerificarTablas;
        private System.Windows.Forms.ListBox lsbOk;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblBasesDeDatosFacti;
        private System.Windows.Forms.TextBox txbServer;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txbUsername;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txbPassword;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txbPort;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox grbConexion;
        private System.Windows.Forms.Button btnGenerarCreates;
        private System.Windows.Forms.Button btnVerArchivoLog;
        private System.Windows.Forms.Button button1;
    }
}
