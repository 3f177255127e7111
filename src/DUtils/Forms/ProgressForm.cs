/*
 * Shows the progress of an IOperation in a fixed-size window with a bar, a percentage label and a
 * header panel, and ends the application when the operation finishes. The caller sets operation,
 * ProgressFormModel and optionally Style, then shows the form. Load subscribes to the operation's
 * events and starts it. Progress events update the bar and the window title. Complete and Error
 * events either close only this form (the Hide code) or store the static ExitCode and exit through
 * Finish.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using System.Windows.Forms;
using DUtils.Threads;
using DUtils.DTOs;
using DUtils.LoggerD;

namespace DUtils.Forms
{
    /// <summary>
    /// Modal host for an IOperation. Operation events may come from worker threads, and each
    /// handler marshals back to the UI thread with Invoke.
    /// </summary>
    public class ProgressForm : Form
    {

        public IOperation operation
        {
            get;
            set;
        }

        public ProgressFormModel ProgressFormModel{
            get;set;
        }
        private ProgressBar progressBar1;
        /// <summary>
        /// Read when the form loads and on every progress update, so it must be set before the form
        /// is shown. Marquee shows a text label instead of a percentage.
        /// </summary>
        public ProgressBarStyle Style = ProgressBarStyle.Blocks;
        private Label lblPorcentaje;
        private Panel panel1;
        private Label label1;
        private ImageList imageList1;
        private PictureBox pictureBox1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Static, so every ProgressForm in the process shares it. Finish writes it before
        /// Application.Exit, which lets the host read it after Application.Run returns.
        /// </summary>
        public static int ExitCode { get; set; }

        #region resources

        public enum CompleteCode
        {
            /// <summary>
            /// A sentinel code that closes only this form and does not end the application.
            /// </summary>
            Hide = -1000
        }

        #endregion

        public ProgressForm()
        {
            InitializeComponent();
            FormBorderStyle = FormBorderStyle.FixedSingle;
            // Hiding the control box removes the close button. The window then closes only through
            // a Complete event with the Hide code, or when the application exits.
            ControlBox = false;
        }

        private void Operation_Complete(string message, int code)
        {
            if (this.InvokeRequired)
            {
                // Invoke blocks the worker until the UI thread has run this same method. On the UI
                // thread InvokeRequired is false, so the else branch runs there.
                this.Invoke(new IOperation.CompleteDelegate (Operation_Complete), new object[] {message , code });

            }
            else
            {
                SimpleLogger.Info("Proggres form: Operacion completada.Mensaje:" + message + ".  codigo:" + code, true);

                // Hide and Close leave ExitCode unchanged, so its value stays whatever was set
                // before.
                if (code == (int)CompleteCode.Hide)
                {
                    this.Hide();
                    this.Close();
                }
                else
                {
                    if (code == 0)
                    {
                        SimpleLogger.Info("Progress:Operacion exitosa");
                    }

                    ExitCode = code;

                    // Every code other than Hide ends the process through Finish, including 0 for
                    // success.
                    Finish(code);


                }

            }
        }

        public void DisplayProgess(string message, int percent)
        {

            if(this.InvokeRequired)
            {
                this.Invoke(new IOperation.ProgressDelegate(DisplayProgess), new object[] { message, percent });

            }
            else
            {
                this.Text = message;
                // The ProgressBar throws ArgumentOutOfRangeException for values above 100, so an
                // operation that reports too many steps fails here after the warning and message
                // box.
                if (percent > 100)
                {
                    SimpleLogger.Warning("DisplayProgess el porcentaje ha sobrepasado el 100", false);
                }



                if (percent > 100)
                {
                    MessageBox.Show("Actuliza el codigo con el numero de sentencias que tiene el sccript,aqui viene la excepcion", "Hey tu ,si tu el de sistemas");
                }

                // With the designer's default range of 0 to 100, a negative percent also throws
                // here.
                progressBar1.Value = percent;

                if (Style == ProgressBarStyle.Blocks)
                {
                    lblPorcentaje.Text = percent + "%";
                }
                else
                {
                    lblPorcentaje.Text = "Cargando";
                }

                
            }
        }

        /// <summary>
        /// The handlers are attached before Start, so no early event is missed. ProgressFormModel
        /// and operation must be set before the form loads, or a NullReferenceException follows.
        /// </summary>
        private void ProgressForm_Load(object sender, EventArgs e)
        {
            SimpleLogger.Info("Onload-Begin-", true);
            // The Style field is copied to the bar here, so changing Style after Load affects only
            // the label text.
            progressBar1.Style = this.Style;
          

            operation.Progress += DisplayProgess;
            operation.Complete += Operation_Complete;
            operation.Error += Operation_Error;
            operation.Start();

            if (Style == ProgressBarStyle.Blocks)
            {
                lblPorcentaje.Text = 0 + "%";
            }
            else
            {
                lblPorcentaje.Text = "Trabajando";
            }

            SimpleLogger.Info("Onload-End",true);


            panel1.BackColor =Color.FromArgb(24,84,160);
            label1.BackColor = Color.FromArgb(24, 84, 160);
            label1.Text = this.ProgressFormModel.Subtitle;
            this.Text = this.ProgressFormModel.Title;
        


        }

        private void Operation_Error(string message, int error)
        {

            if (this.InvokeRequired)
            {
                this.Invoke(new IOperation.ErrorDelegate(Operation_Error), new object[] { message, error });

            }
            else
            {
                // A negative error is fatal and is turned into a positive exit code, so -3 exits
                // with 3. A code of 0 or more is only logged.
                if (error < 0)
                {
                    SimpleLogger.Error("Progress form:: No se pudo completar la operacion, descripcion de error: " + message, false);

                    Finish(error * -1);

                }
                else
                {
                    // No finalizar, solo se registra el error sin cerrar el programa
                    SimpleLogger.Error("Progress form::error en operacion:" + message, false);
                }
            }
        }

        private void Finish(int code)
        {

            ExitCode = code;
            // Application.Exit is used when a message loop is running. Otherwise the process is
            // killed at once with ExitCode.
            if (Application.MessageLoop)
            {
                SimpleLogger.Info(" ProgreesForm Application.MessageLoop", true);
                // Application.Exit returns to the caller, so the handler that called Finish runs
                // to its end. Environment.Exit below does not return.
                Application.Exit();

            }
            else
            {
                SimpleLogger.Info("ProgreesForm Environment.Exit(ExitCode);", true);
                
                Environment.Exit(ExitCode);
            }
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {

        }

        private void ProgressForm_SizeChanged(object sender, EventArgs e)
        {
            Form sen = sender as Form;
            // The handler is wired only to this form's SizeChanged, so sender is this form. The
            // header panel is stretched to the full window width.
            panel1.Width = sen.Width;
            // Leaves a margin of 12 + 8 pixels beside the bar.
            progressBar1.Width = sen.Width-(12+8);
        }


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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressForm));
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lblPorcentaje = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(9, 95);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(491, 23);
            this.progressBar1.TabIndex = 0;
            // 
            // lblPorcentaje
            // 
            this.lblPorcentaje.AutoSize = true;
            this.lblPorcentaje.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblPorcentaje.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPorcentaje.Location = new System.Drawing.Point(428, 75);
            this.lblPorcentaje.Name = "lblPorcentaje";
            this.lblPorcentaje.Size = new System.Drawing.Size(45, 16);
            this.lblPorcentaje.TabIndex = 1;
            this.lblPorcentaje.Text = "label1";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.HotTrack;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(515, 38);
            this.panel1.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.SystemColors.HotTrack;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.Control;
            this.label1.Location = new System.Drawing.Point(20, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(159, 24);
            this.label1.TabIndex = 0;
            this.label1.Text = "Bralador Progresando";
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::DUtils.Properties.Resources.IRIMG4_trans_90;
            this.pictureBox1.Location = new System.Drawing.Point(12, 44);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(100, 50);
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            // 
            // ProgressForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(512, 129);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblPorcentaje);
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ProgressForm";
            this.Text = "ProgressForm";
            this.Load += new System.EventHandler(this.ProgressForm_Load);
            this.SizeChanged += new System.EventHandler(this.ProgressForm_SizeChanged);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
