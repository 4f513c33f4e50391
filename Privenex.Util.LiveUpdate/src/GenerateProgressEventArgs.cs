/*
 * Progress data passed from a running script to frmUpdaterProgress: the number of script files,
 * the number of batches in the current file, and the index of the current batch.
 */
using System;

namespace Privenex.Util.LiveUpdate
{
    public class GenerateProgressEventArgs : EventArgs
    {
        private int _totalScripts = 0;
        private int _totalSqls = 0;
        private int _procesado = 0;     
        private bool _cancel = false;
        public GenerateProgressEventArgs(int totalScripts, int totalSqls, int procesado)
        {

            _totalScripts = totalScripts;
            _totalSqls = totalSqls;
            _procesado = procesado;
        }
        /// <summary>
        /// TotalOperaciones holds the script-file count passed as totalScripts, and TotalCampos
        /// holds the batch count passed as totalSqls.
        /// </summary>
        public int TotalOperaciones
        {
            get { return _totalScripts; }
            set { _totalScripts = value; }
        }

        public int TotalCampos
        {
            get { return _totalSqls; }
            set { _totalSqls = value; }
        }
        public int TotalProcesado
        {
            get { return _procesado; }
            set { _procesado = value; }
        }
        public bool Cancel
        {
            get { return _cancel; }
            set { _cancel = value; }
        }
    }
}
