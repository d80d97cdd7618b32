// Stands in for the maker's DigiPay library (Digipay_Staffs). DigiPay is a billing service: the
// order is created but stays unpaid unless a test sets FLoading.TestPays.
using System;
using PluginForms;
using PluginInterface;

namespace Digipay_Staffs
{
    /// <summary>The DigiPay dialog: creates the order once shown, records a paid one, closes itself.</summary>
    public class FLoading : FormPlugin
    {
        public enum EPOS_ACTION { Nemegdleh }

        /// <summary>Set only by a test: the order is then paid.</summary>
        public static bool TestPays;

        public DateTime systemdate;
        public EPOS_ACTION which_action;
        public decimal amount;
        public bool resp_is_create_order_succeeded;
        public bool resp_is_payment_succeeded;
        public int digipay_row_id = -1;

        public FLoading()
        {
            StandIn.RunOnShown(this, () => "DigiPay: " + amount.ToString("N2"), () =>
            {
                resp_is_create_order_succeeded = amount > 0;
                if (!resp_is_create_order_succeeded || !TestPays)
                {
                    SetOrShowErrMsg("DigiPay: the order is not paid.");
                    return;
                }
                digipay_row_id = StandIn.Record(Conn, "digipay", amount, "DIGI" + DateTime.Now.Ticks, string.Empty);
                resp_is_payment_succeeded = true;
            });
        }
    }
}
