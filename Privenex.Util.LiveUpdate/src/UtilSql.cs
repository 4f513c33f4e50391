/*
 * Runs SQL non-query statements through one static connection and transaction that every caller in
 * the process shares. The first call that finds no connection takes one from Configuracion (or its
 * generic variant), opens it if it is closed, and stores it. The Seguimiento and Generica methods
 * also begin a transaction when none exists, and every later call joins that transaction. No
 * method here commits, rolls back or clears this state, so callers do that through SqlTran and
 * SqlConn. On failure, the Seguimiento and Generica methods log the message and the statement text
 * before rethrowing.
 */
using System;
using System.Data.SqlClient;
using System.Data;

using log4net.Repository.Hierarchy;
using log4net;
using log4net.Config;
using Privenex.Util.Log;

namespace Privenex.Util.LiveUpdate
{
    public static class UtilSql
    {
        /// <summary>
        /// Stays null until a Seguimiento or Generica call begins a transaction. Once it is set,
        /// every later command built here runs inside it.
        /// </summary>
        private static SqlTransaction sqlTran = null;
        /// <summary>
        /// Filled by whichever method runs first, so whether it comes from Connection or
        /// ConnectionGenerica depends on call order.
        /// </summary>
        private static SqlConnection sqlConn = null;

        public static SqlTransaction SqlTran
        {
            get { return UtilSql.sqlTran; }
            set { UtilSql.sqlTran = value; }
        }

        public static SqlConnection SqlConn
        {
            get { return UtilSql.sqlConn; }
            set { UtilSql.sqlConn = value; }
        }

        public static int ExecuteNonQueryWhitoutTrans(String sql)
        {
            try
            {
                if (UtilSql.sqlConn == null)
                {
                    sqlConn = Configuracion.Connection;                
                    if (sqlConn.State == ConnectionState.Closed)
                    {
                        sqlConn.Open();
                    }
                }

                // No transaction is started here. If an earlier call began one, sqlTran is still
                // passed, so this statement joins it. The return value is the affected-row count
                // from ExecuteNonQuery.
                SqlCommand command = new SqlCommand(sql, sqlConn, sqlTran);
                int resultado = command.ExecuteNonQuery();

                return resultado;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// With no connection given, the shared SqlConn is used (fetched and stored there when
        /// there is none), so it stays with the shared transaction begun here and is closed by
        /// whoever ends it.
        /// </summary>
        public static int ExecuteNonQuerySeguimiento(String sql, SqlConnection sqlConn)
        {
            try
            {
                if (sqlConn == null)
                {
                    sqlConn = UtilSql.sqlConn = UtilSql.sqlConn ?? Configuracion.Connection;
                    if (sqlConn.State == ConnectionState.Closed)
                    {
                        sqlConn.Open();
                    }
                }

                if (sqlTran == null)
                {
                    // Begun once and then reused, so later statements join this transaction until
                    // a caller ends it and sets SqlTran back to null.
                    sqlTran = sqlConn.BeginTransaction();                
                }

                SqlCommand command = new SqlCommand(sql, sqlConn, sqlTran);
                int resultado = command.ExecuteNonQuery();

                return resultado;
            }
            catch (Exception e)
            {
                // Logs the SQL text along with the message, so the failing statement can be
                // identified before the exception propagates.
                MyLog.getLog().Error(e.Message);
                MyLog.getLog().Error(sql);
                throw e;
            }
        }

        public static int ExecuteNonQuerySeguimiento(String sql)
        {
            try
            {
                if (sqlConn == null)
                {
                    // Same lazy setup as the overload above, working directly on the shared field.
                    sqlConn = Configuracion.Connection;
                    if (sqlConn.State == ConnectionState.Closed)
                    {
                        sqlConn.Open();
                    }
                }

                if (sqlTran == null)
                {
                    sqlTran = sqlConn.BeginTransaction();                
                }

                SqlCommand command = new SqlCommand(sql, sqlConn, sqlTran);
                int resultado = command.ExecuteNonQuery();

                return resultado;
            }
            catch (Exception e)
            {
                MyLog.getLog().Error(e.Message);
                MyLog.getLog().Error(sql);
                throw e;
            }
        }

        public static int ExecuteNonQueryGenerica(String sql)
        {
            try
            {
                // If an earlier call already set sqlConn, that connection is reused and
                // ConnectionGenerica is not fetched.
                if (sqlConn == null)
                {
                    sqlConn = Configuracion.ConnectionGenerica;                    
                    if (sqlConn.State == ConnectionState.Closed)
                    {
                        sqlConn.Open();
                    }
                }

                if (sqlTran == null)
                {
                    // Joins the same shared transaction the Seguimiento methods use, if one is
                    // already open.
                    sqlTran = sqlConn.BeginTransaction();
                }

                SqlCommand command = new SqlCommand(sql, sqlConn, sqlTran);
                int resultado = command.ExecuteNonQuery();

                return resultado;
            }
            catch (Exception e)
            {
                MyLog.getLog().Error(e.Message);
                MyLog.getLog().Error(sql);
                throw e;
            }
        }
    }
}
