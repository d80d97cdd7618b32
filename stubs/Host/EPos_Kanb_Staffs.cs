// Stands in for the maker's card-terminal library (EPos_Kanb_Staffs). The terminal is a billing
// service: it declines every charge unless a test sets FLoading.TestApproves.
using System;
using System.Data;
using System.Data.SqlClient;
using PluginForms;
using PluginInterface;

namespace EPos_Kanb_Staffs
{
    public class Common_Output
    {
        public bool is_succeeded;
        public string msg = string.Empty;
        public object data;
    }

    public class Transaction_Output
    {
        public class Response
        {
            public string db_ref_no = string.Empty;
        }

        public Response response = new Response();
    }

    /// <summary>The terminal dialog: runs which_action once shown and closes itself.</summary>
    public class FLoading : FormPlugin
    {
        public enum EPOS_ACTION { PUT, VOID, QREGISTER_REGISTRATION_CARD_CHECK }

        /// <summary>Set only by a test: the terminal then approves charges and card checks.</summary>
        public static bool TestApproves;

        public EPOS_ACTION which_action;
        public decimal amount;
        public int vatps_bill_type;
        public int warehouse_id;
        public string full_id = string.Empty;
        public string db_ref_no_for_void = string.Empty;
        public bool resp_is_transaction_succeeded;
        public int epos_row_id = -1;
        public EPos_Kanb_Staffs.Common_Output ress_transaction = new EPos_Kanb_Staffs.Common_Output();
        public EPos_Kanb_Staffs.Common_Output ress_void = new EPos_Kanb_Staffs.Common_Output();

        public FLoading()
        {
            StandIn.RunOnShown(this, () => "Card terminal: " + which_action + " " + amount.ToString("N2"), () =>
            {
                if (which_action == EPOS_ACTION.VOID)
                {
                    var cmd = new SqlCommand("UPDATE Table_payment_service SET is_void=1 WHERE service='epos' AND is_void=0 AND ref_no=@ref_no", Conn);
                    cmd.Parameters.Add("@ref_no", SqlDbType.NVarChar, 50).Value = db_ref_no_for_void ?? string.Empty;
                    ress_void.is_succeeded = cmd.ExecuteNonQuery() > 0;
                    if (!ress_void.is_succeeded) ress_void.msg = "Card terminal: no transaction to void.";
                    return;
                }
                if (!TestApproves)
                {
                    ress_transaction.msg = "Card terminal: declined.";
                    SetOrShowErrMsg(ress_transaction.msg);
                    return;
                }
                if (which_action == EPOS_ACTION.PUT)
                {
                    var output = new Transaction_Output();
                    output.response.db_ref_no = "EPOS" + DateTime.Now.Ticks;
                    epos_row_id = StandIn.Record(Conn, "epos", amount, output.response.db_ref_no, full_id);
                    ress_transaction.data = output;
                    // The terminal issues the sale's VAT receipt itself (vatps_bill_type).
                    EBarimt_Staffs.Actions.vatDataResult = new EBarimt_Staffs.VatDataResult { billId = output.response.db_ref_no };
                }
                ress_transaction.is_succeeded = resp_is_transaction_succeeded = true;
            });
        }
    }
}
