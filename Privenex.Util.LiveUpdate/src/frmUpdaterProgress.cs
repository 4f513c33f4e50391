/*
 * Modal progress window that runs a list of script files on a BackgroundWorker as soon as it
 * loads, and closes itself when the worker finishes. ListSqlUpdater must be set before ShowDialog.
 * The files run in list order, and each one's progress events become a percentage shown in the bar
 * and label. The first file that returns false stops the run and leaves Error true for the caller.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Privenex.Util.Log;
using System.Collections.Generic;
using System.Data.SqlClient;
namespace Privenex.Util.LiveUpdate
{

    public class frmUpdaterProgress : Form
    {
        private Label lblPorcentaje;
        private Label lblArchivo;
        private ProgressBar pbCopiandoArchivo;
        private BackgroundWorker backgroundWorker1;
        private bool _error = false;
        SqlConnection _conn = null;
        List<AFileSqlUpdate> listSqlUpdater = null;
        public bool Error
        {
            get { return _error; }
            set { _error = value; }
        }
        public SqlConnection Conexion
        {
            get { return _conn; }
            set { _conn = value; }
        }

        public List<AFileSqlUpdate> ListSqlUpdater
        {
            get { return listSqlUpdater; }
            set { listSqlUpdater = value; }
        }

        public frmUpdaterProgress()
        {
            InitializeComponent();
           
        }
        private void frmUpdaterProgress_Load(object sender, EventArgs e)
        {
            // Started from Load so the scripts run off the UI thread while the window stays
            // responsive.
            backgroundWorker1.RunWorkerAsync();            
        }

        public void GenerateProgressEventHandler(object sender, GenerateProgressEventArgs e)
        {
            
            int porcentaje = 0;
           // Index 0 short-circuits to 0%, which also keeps a script with no batches away from the
           // division.
           if (e.TotalProcesado == 0)
            {
                porcentaje = 0;
            }
            else
            {

                // The batch index is scaled by the batch count times the file count: with 2 files,
                // 5 batches and index 3 this gives 300 / 10 = 30.
                porcentaje = (e.TotalProcesado * 100) / (e.TotalCampos * e.TotalOperaciones);
            }
            
            backgroundWorker1.ReportProgress(porcentaje);
            
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            
            try
            {
                
                foreach (AFileSqlUpdate afsu in listSqlUpdater)
                {
                    // Each file gets this form's handler before it runs, so its events arrive on
                    // the worker thread and go out through ReportProgress.
                    afsu.GenerateProgress += new AFileSqlUpdate.CopyProgressEventHandler(GenerateProgressEventHandler);
                    if (!afsu.ActualizarBD(listSqlUpdater.Count))
                    {
                        MessageBox.Show("No se pudo actualizar la base de datos. Por favor comuniquese con soporte técnico de Privenex2000 al 555-0100.", "Actualizacion Base De Datos Seguimiento", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        throw new Exception("Error al actualizar la base de datos PrivenexSeguimiento");
                    }
                }
                _error = false;
            }
            catch (Exception err)
            {
                MyLog.getLog().Error("Error:" + err.Message);
                MessageBox.Show(err.Message, "frmUpdaterProgress->backgroundWorker1_DoWork");
                _error = true;
                // Rethrowing ends the worker with an error; RunWorkerCompleted still runs and
                // closes the window, and _error, already true, tells frmUpdate that the run
                // failed.
                throw err;
            }
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Close();
        }

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try{
                // ProgressBar.Value throws outside its 0 to 100 range; the try shows that error
                // instead of letting it escape the handler.
                pbCopiandoArchivo.Value = e.ProgressPercentage;
                lblPorcentaje.Text = e.ProgressPercentage.ToString() + " %";
           }catch(Exception err)
           {
               MessageBox.Show(err.Message);
           }
        }

        #region Windows Forms Designer generated code

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

         private void InitializeComponent()
        {
            this.lblPorcentaje = new System.Windows.Forms.Label();
            this.lblArchivo = new System.Windows.Forms.Label();
            this.pbCopiandoArchivo = new System.Windows.Forms.ProgressBar();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // lblPorcentaje
            // 
            this.lblPorcentaje.AutoSize = true;
            this.lblPorcentaje.Location = new System.Drawing.Point(301, 35);
            this.lblPorcentaje.Name = "lblPorcentaje";
            this.lblPorcentaje.Size = new System.Drawing.Size(33, 13);
            this.lblPorcentaje.TabIndex = 6;
            this.lblPorcentaje.Text = "100%";
            // 
            // lblArchivo
            // 
            this.lblArchivo.AutoSize = true;
            this.lblArchivo.Location = new System.Drawing.Point(22, 8);
            this.lblArchivo.Name = "lblArchivo";
            this.lblArchivo.Size = new System.Drawing.Size(42, 13);
            this.lblArchivo.TabIndex = 5;
            this.lblArchivo.Text = "archivo";
            // 
            // pbCopiandoArchivo
            // 
            this.pbCopiandoArchivo.Location = new System.Drawing.Point(23, 28);
            this.pbCopiandoArchivo.Name = "pbCopiandoArchivo";
            this.pbCopiandoArchivo.Size = new System.Drawing.Size(272, 20);
            this.pbCopiandoArchivo.TabIndex = 4;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            // 
            // frmUpdaterProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(362, 72);
            this.Controls.Add(this.lblPorcentaje);
            this.Controls.Add(this.lblArchivo);
            this.Controls.Add(this.pbCopiandoArchivo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "frmUpdaterProgress";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmGenerarReporte";
            this.Load += new System.EventHandler(this.frmUpdaterProgress_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
