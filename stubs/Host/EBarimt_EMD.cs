// Stands in for the maker's e-receipt libraries: EBarimt_Staffs (VAT receipt state) and
// EMD_Staffs (health-insurance receipt state and the dialog that issues a sale's receipt).
using System;
using System.Collections.Generic;
using PluginInterface;

namespace EBarimt_Staffs
{
    public static class Actions
    {
        public static VatDataResult vatDataResult;
        public static bool is_vat_disabled_by_orion;
    }

    public class VatDataResult
    {
        public string billId = string.Empty;
    }
}

namespace EMD_Staffs
{
    public static class Actions
    {
        public static EMD_Receipt emd_receipt;
        public static bool is_EMDJOR100_approved;
        public static string EMDJOR100_regno = string.Empty;
        public static bool is_forced_jor_sending_running;
    }

    public class EMD_Receipt
    {
        public List<EMD_ReceiptDetail> receiptDetails = new List<EMD_ReceiptDetail>();
        public bool is_turshilt;
    }

    public class EMD_ReceiptDetail
    {
        public string group_num = string.Empty;
        public decimal deed_une;
        public decimal daatgal;
        public int tbltId;
    }

    /// <summary>Issues the receipt of full_id once shown: sets the VAT result with a bill id.</summary>
    public class FEMD_loading : FormPlugin
    {
        public string which_action = string.Empty;
        public string full_id = string.Empty;
        public bool is_delete_VatDataResult_after_PUTVAT;
        public bool is_from_hucheer_ilgeeh;
        public bool is_succeeded;

        public FEMD_loading()
        {
            PluginForms.StandIn.RunOnShown(this, () => "Receipt " + full_id, () =>
            {
                if (full_id == string.Empty) return;
                EBarimt_Staffs.Actions.vatDataResult = new EBarimt_Staffs.VatDataResult { billId = full_id + DateTime.Now.ToString("yyyyMMddHHmmss") };
                is_succeeded = true;
                if (is_delete_VatDataResult_after_PUTVAT) EBarimt_Staffs.Actions.vatDataResult = null;
            });
        }
    }
}
