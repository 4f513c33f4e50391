/*
 * Dialog that lists the SQL scripts newer than Version and, when the user accepts, runs them. On
 * Load it makes sure the Sqls folder under the application path exists, collects matching scripts
 * through FileSqlUpdateDA, sorts them by version and shows their names in the grid. If there are
 * none, it closes at once. Accepting hands the sorted list to frmUpdaterProgress, and
 * UpdateSql.getFrmUpdate reads the Error and cancel flags after ShowDialog returns.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using Privenex.Util.Log;
using System.Data.SqlClient;
namespace Privenex.Util.LiveUpdate
{
    public class frmUpdate : Form
    {
        /// <summary>
        /// Null until Load runs; btnOk_Click and frmUpdate_FormClosing read it only afterwards.
        /// </summary>
        private List<AFileSqlUpdate> _list = null;
        private int _version = 0;
        private String nameFilesUpdate = "";
        private bool _error = false;
        private bool _cancel = false;
        public String NameFilesUpdate
        {
            get { return nameFilesUpdate; }
            set { nameFilesUpdate = value; }
        }
        public int Version
        {
            get { return _version; }
            set { _version = value; }
        }
        public bool Error
        {
            get { return _error; }
            set { _error = value; }
        }
        public bool getCancel()
        {
            return _cancel;
        }
        public void setCancel(bool cancel)
        {
            _cancel = cancel;
        }
        public frmUpdate()
        {
            InitializeComponent();
        }
        
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // With an empty list nothing runs and the dialog still closes with OK.
                if (_list.Count > 0)
                {
                    frmUpdaterProgress frmUpdaterProgress = new frmUpdaterProgress();
                    frmUpdaterProgress.ListSqlUpdater = _list;
                    frmUpdaterProgress.ShowDialog();
                    if (frmUpdaterProgress.Error == true)
                    {
                        MessageBox.Show("No se puedo actualizar la base de datos PrivenexSeguimiento. Comuniquese con soporte. ", "Actualizador Base De Datos Seguimiento", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        _error = true;
                    }

                }
                // Setting OK before Close keeps frmUpdate_FormClosing from marking the run as
                // cancelled.
                DialogResult = DialogResult.OK;
                Close();
            }

            catch (Exception err)
            {
            MyLog.getLog().Error("Error:" + err.Message);
            MessageBox.Show(err.Message, "frmUpdate->btnOk_Click");
            MessageBox.Show(err.Message, "Error actualizando la base de datos.");
            // On an exception the form stays open and is marked cancelled, so getFrmUpdate returns
            // true once it closes.
            setCancel(true);
            }
        }
        private void frmLoadScript(string pathSqlScript)
        {
            _list = FileSqlUpdateDA.getFileSql(pathSqlScript, nameFilesUpdate, _version); 
            if (_list.Count > 0)
            {
                // Sort uses AFileSqlUpdate.CompareTo, so scripts run from the lowest version up.
                _list.Sort();
                llenarGrilla(_list);
            }
        }
        private void frmUpdate_Load(object sender, EventArgs e)
        {
            // The folder comes from the working directory cached by Configuracion.getAppPath;
            // creating it keeps GetFiles from throwing on a missing folder.
            string pathSqlScript = Configuracion.getAppPath() + "\\Sqls";
            if (!Directory.Exists(pathSqlScript))
            {
                Directory.CreateDirectory(pathSqlScript);                 
            }
            doHeaderGrilla();
            frmLoadScript(pathSqlScript);
            // Closing inside Load leaves both flags false, which getFrmUpdate reports as neither
            // cancelled nor failed.
            if(_list.Count == 0){
                this.Close();
            }
                     
        }
        
        private void doHeaderGrilla()
        {

            dgvDirectorio.Rows.Clear();
            dgvDirectorio.Columns.Clear();
            dgvDirectorio.AllowUserToAddRows = false;
            dgvDirectorio.AutoGenerateColumns = false;
            dgvDirectorio.AllowUserToDeleteRows = false;

            DataGridViewTextBoxColumn colNombre = new DataGridViewTextBoxColumn();
            colNombre.DataPropertyName = "Nombre";
            colNombre.HeaderText = "Nombre";
            this.dgvDirectorio.Columns.Add(colNombre);
            colNombre.Width = 200; 
        }

        private void llenarGrilla(List<AFileSqlUpdate> list)
        {

            // AllowUserToAddRows is false, so Rows.Count has no placeholder row and index points
            // at each newly added row; the script object is stored in the row's Tag.
            int index = dgvDirectorio.Rows.Count;            
            foreach (AFileSqlUpdate afsu in list)
            {
                dgvDirectorio.Rows.Add();               
                dgvDirectorio.Rows[index].Tag = afsu;
                int i = 0;                
                dgvDirectorio[i++, index].Value = afsu.NameFile;                
                index++;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
            setCancel(true);
        }

        // Closed from the window with scripts pending (not by Aceptar): counts as cancelled.
        private void frmUpdate_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK && _list != null && _list.Count > 0)
            {
                setCancel(true);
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

        /// <summary>
        /// Builds the two buttons and the grid, and wires the Click, Load and FormClosing handlers
        /// that drive the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.dgvDirectorio = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDirectorio)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(69, 293);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(94, 27);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "&Aceptar";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(236, 293);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 27);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancelar";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // dgvDirectorio
            // 
            this.dgvDirectorio.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDirectorio.Location = new System.Drawing.Point(9, 12);
            this.dgvDirectorio.Name = "dgvDirectorio";
            this.dgvDirectorio.Size = new System.Drawing.Size(394, 265);
            this.dgvDirectorio.TabIndex = 2;
            // 
            // frmUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(415, 324);
            this.Controls.Add(this.dgvDirectorio);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Name = "frmUpdate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Actializador de Base de datos";
            this.Load += new System.EventHandler(this.frmUpdate_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmUpdate_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDirectorio)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.DataGridView dgvDirectorio;
    }
}
