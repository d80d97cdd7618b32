/*
 * Runs parameterised SQL commands against the plugin's connection and recomputes the payment
 * summary boxes on the form. Each command binds the same two parameters, an identifier of up to 50
 * characters and the current user ID, and its SQL text comes from q.bv. RunFullIdCommand shows its
 * error itself and returns a bool. The other two commands report failure through a Common_Output
 * and choose their SQL by the is_OF_DB setting.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace FTulult
{
    public partial class PMain : PluginInterface.FormPlugin
    {
        /// <summary>
        /// Reuses the caller's transaction if it is still live, otherwise begins its own on
        /// base.Conn. It returns false once the error message has been shown and true once the
        /// command has run.
        /// </summary>
        private bool RunFullIdCommand(SqlTransaction transaction, string fullId)
        {
            bool hasOpenTransaction = false;
            // SqlTransaction.Connection becomes null after a commit or rollback, so a finished
            // transaction counts as not open and a new one is started.
            if (transaction != null &&
                transaction.Connection != null)
            {
                hasOpenTransaction = true;
            }
            if (!hasOpenTransaction)
            {
                transaction = base.Conn.BeginTransaction();
            }
            var command = new SqlCommand(q.bv(2020291512), base.Conn);
            command.Parameters.Add(q.bv(2020303011), SqlDbType.NVarChar, 50).Value = fullId;
            command.Parameters.Add(q.bv(2020309720), SqlDbType.Int).Value = PluginInterface.FormPlugin.UserID;
            command.Transaction = transaction;
            try
            {
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // Any live transaction is rolled back here, including one the caller passed in.
                // Errors from the rollback itself are swallowed so the message below is still
                // shown.
                if (transaction != null &&
                    transaction.Connection != null)
                {
                    try
                    {
                        transaction.Rollback();
                    }
                    catch
                    {
                    }
                }
                PluginInterface.FormPlugin.SetOrShowErrMsg(q.bv(2020294090) + ex.Message);
                command.Dispose();
                return false;
            }
            command.Dispose();
            // Only a transaction begun in this method is committed; a caller-supplied one is left
            // for the caller to finish.
            if (!hasOpenTransaction)
            {
                transaction.Commit();
            }
            return true;
        }

        /// <summary>
        /// The amount due is computed first because the change is derived from it.
        /// </summary>
        private void RecalculateTotals()
        {
            // With ceLogFullSum=100 and deductions 10, 5 and 0, the amount due is 85. If 50+40 is paid, the
            // total is 90 and the change is 5. A negative change means underpayment.
            tbTuluhDun.Value = ceLogFullSum.Value - ceLineDiscountSum.Value - ceDiscountSum.Value - ceOFSum.Value;
            tbTulsunDun.Value = ceCashSum.Value + ceCardSum.Value + ceQPaySum.Value + ceTransferSum.Value + ceCreditSum.Value;
            tbHariult.Value = tbTulsunDun.Value - tbTuluhDun.Value;
        }

        /// <summary>
        /// Uses the full_id field rather than a parameter and runs without a transaction. The
        /// result starts as success and becomes false with the raw SQL error text only on a
        /// SqlException; other exception types reach the caller.
        /// </summary>
        private PluginInterface.FormPlugin.Common_Output RunPrimaryCommand()
        {
            var result = new PluginInterface.FormPlugin.Common_Output();
            result.is_succeeded = true;
            result.msg = string.Empty;
            var command = new SqlCommand(string.Empty, base.Conn);
            if (!PluginInterface.FormPlugin.DefaultSettings.is_OF_DB)
            {
                command.CommandText = q.bv(2020293745);
            }
            else
            {
                command.CommandText = q.bv(2020293776);
            }
            command.Parameters.Add(q.bv(2020303011), SqlDbType.NVarChar, 50).Value = full_id;
            command.Parameters.Add(q.bv(2020309720), SqlDbType.Int).Value = PluginInterface.FormPlugin.UserID;
            try
            {
                command.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                command.Parameters.Clear();
                command.Dispose();
                result.is_succeeded = false;
                result.msg = ex.Message;
                return result;
            }
            command.Parameters.Clear();
            command.Dispose();
            return result;
        }

        /// <summary>
        /// Follows the same pattern as RunPrimaryCommand, with its own pair of command texts chosen
        /// by is_OF_DB.
        /// </summary>
        private PluginInterface.FormPlugin.Common_Output RunSecondaryCommand()
        {
            var result = new PluginInterface.FormPlugin.Common_Output();
            result.is_succeeded = true;
            result.msg = string.Empty;
            var command = new SqlCommand(string.Empty, base.Conn);
            if (!PluginInterface.FormPlugin.DefaultSettings.is_OF_DB)
            {
                command.CommandText = q.bv(2020294250);
            }
            else
            {
                command.CommandText = q.bv(2020294396);
            }
            command.Parameters.Add(q.bv(2020303011), SqlDbType.NVarChar, 50).Value = full_id;
            command.Parameters.Add(q.bv(2020309720), SqlDbType.Int).Value = PluginInterface.FormPlugin.UserID;
            try
            {
                command.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                command.Parameters.Clear();
                command.Dispose();
                result.is_succeeded = false;
                // Unlike RunPrimaryCommand, the returned message puts a fixed prefix before the
                // SQL error text.
                result.msg = q.bv(2020292687) + ex.Message;
                return result;
            }
            command.Parameters.Clear();
            command.Dispose();
            return result;
        }
    }
}
