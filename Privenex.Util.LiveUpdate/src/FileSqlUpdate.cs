/*
 * Runs one SQL script file against the database. The text is split into batches at GO separator
 * lines, and each batch goes in order to UtilSql.ExecuteNonQuerySeguimiento, with a progress event
 * before it. The shared UtilSql transaction is then committed, or rolled back on any exception.
 * UtilSql.SqlTran and SqlConn are closed, disposed and set to null on both paths.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Text.RegularExpressions;
using Privenex.Util.Log;
namespace Privenex.Util.LiveUpdate
{
    public class FileSqlUpdate : AFileSqlUpdate
    {        
        public override bool ActualizarBD(int totalScript)
        {
            try
            {
                
                int i = 0;
                using (StreamReader reader = new StreamReader(FullPath))
                {
                    string SqlScript = reader.ReadToEnd();
                    // Every GO line in the listed line-break forms becomes the marker string that
                    // Split uses below. For "select 1\r\nGO\r\nselect 2" the \n form matches,
                    // leaving "select 1\r" and "select 2" as the batches.
                    SqlScript = SqlScript.Replace("\rgo\r\n", "1478963214789632147896321");
                    SqlScript = SqlScript.Replace("\rgO\r\n", "1478963214789632147896321");
                    SqlScript = SqlScript.Replace("\rGo\r\n", "1478963214789632147896321");
                    SqlScript = SqlScript.Replace("\rGO\r\n", "1478963214789632147896321");

                    SqlScript = SqlScript.Replace("\ngo\r\n", "1478963214789632147896321");
                    SqlScript = SqlScript.Replace("\ngO\r\n", "1478963214789632147896321");
                    SqlScript = SqlScript.Replace("\nGo\r\n", "1478963214789632147896321");
                    SqlScript = SqlScript.Replace("\nGO\r\n", "1478963214789632147896321");

                    SqlScript = SqlScript.Replace("\r\ngo\r\n", "1478963214789632147896321");
                    SqlScript = SqlScript.Replace("\r\ngO\r\n", "1478963214789632147896321");
                    SqlScript = SqlScript.Replace("\r\nGo\r\n", "1478963214789632147896321");
                    SqlScript = SqlScript.Replace("\r\nGO\r\n", "1478963214789632147896321");
                    // A GO line with spaces around it, a bare line break or none at the end of the script.
                    SqlScript = Regex.Replace(SqlScript, @"^[ \t]*go[ \t]*(\r?\n|\z)", "1478963214789632147896321", RegexOptions.Multiline | RegexOptions.IgnoreCase);

                    // RemoveEmptyEntries drops the empty pieces left by a marker at the start or
                    // end, or by two markers in a row.
                    string[] sqls = SqlScript.Split(new string[] { "1478963214789632147896321" }, StringSplitOptions.RemoveEmptyEntries);
                    // Events carry the count of script files, this file's batch count and the
                    // batch index. The first event and the first batch both report 0, so three
                    // batches report 0, 0, 1, 2.
                    GenerateProgressEventArgs args = new GenerateProgressEventArgs(totalScript, sqls.GetLength(0),0 );
                    InvokeGenerateProgress(args);
                    foreach (string sql in sqls)
                    {
                        args = new GenerateProgressEventArgs(totalScript, sqls.GetLength(0), i);
                        InvokeGenerateProgress(args);
                        i++;
                        MyLog.getLog().Debug(sql);
                        
                        UtilSql.ExecuteNonQuerySeguimiento(sql);
                            
                    }

                    // Commit is reached only after every batch succeeded; any exception skips it
                    // and goes to the rollback in the catch.
                    UtilSql.SqlTran.Commit();
                    UtilSql.SqlConn.Close();
                    UtilSql.SqlTran.Dispose();
                    UtilSql.SqlTran = null;
                    UtilSql.SqlConn.Dispose();
                    UtilSql.SqlConn = null;
                    
                }
                return true;
                
            }
            catch (Exception err)
            {
                // Returns false instead of rethrowing; frmUpdaterProgress stops at the first
                // false.
                MyLog.getLog().Error(err.Message);
                UtilSql.SqlTran.Rollback();
                UtilSql.SqlConn.Close();
                UtilSql.SqlTran.Dispose();
                UtilSql.SqlTran = null;
                UtilSql.SqlConn.Dispose();
                UtilSql.SqlConn = null;
                return false; 
            }
        }
    }
}
