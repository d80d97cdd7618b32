/*
 * Drives the PMain sale form's customer controls inside a shown dialog and checks what ends up in
 * the customer, discount and company fields. Each test builds the form on Example.Sale() and
 * replaces FormPlugin.ModuleAnswer so the module call returns a scripted answer. It then fires the
 * customer editor's button handler through Button, or calls private methods by name. The reload
 * test inserts its own partner row and deletes it in finally, so the shared database is left as it
 * was found.
 */
using System;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using PluginInterface;
using Xunit;
using Example = FTulultExample.Program;

namespace FTulult.Tests
{
    public class CustomerTests : PluginTest
    {
        public CustomerTests(Servers servers) : base(servers) { }

        /// <summary>
        /// Raises the private Customer_ButtonClick handler directly with a synthetic button of the
        /// given kind, with a null sender, so no mouse input is needed. As the tests below show,
        /// Close runs the module answer and Right clears the customer.
        /// </summary>
        static void Button(PMain form, ButtonPredefines kind)
        {
            Ui.Call(form, "Customer_ButtonClick", null, new ButtonPressedEventArgs(new EditorButton(kind)));
        }

        [Fact]
        public void CustomerModuleButtonSelectsTheCustomerWithItsDiscount()
        {
            // The module answers with customer id 2 and false, so no reload is asked for. The
            // assertions then expect that customer's 10 percent discount and id 2 in the person
            // lookup.
            FormPlugin.ModuleAnswer = (module, prms) => new object[] { 2, false };
            var form = new PMain { dt_grid = Example.Sale() };
            Ui.ShowDialog(form, () =>
            {
                Button(form, ButtonPredefines.Close);
                Assert.Equal(2, Convert.ToInt32(Ui.Get<LookUpEdit>(form, "luContMember").EditValue));
                Assert.Equal(10m, Ui.Get<CalcEdit>(form, "ceDiscountPercent").Value);
                Assert.Equal(2, Convert.ToInt32(Ui.Get<LookUpEdit>(form, "luContMemberPerson").EditValue));
            });
        }

        [Fact]
        public void ModuleAnswerReloadAndClear()
        {
            // Inserts a partner the form has not loaded yet, with 5 in the column that later shows
            // as its 5 percent discount. SCOPE_IDENTITY in the same batch returns the new id.
            object id = Scalar("INSERT INTO Table_partner (name, q2020327497) VALUES ('TD харилцагч', 5); SELECT SCOPE_IDENTITY()");
            // The finally block removes the inserted row even when an assertion fails, so reruns
            // do not pile up partners.
            try
            {
                var form = new PMain { dt_grid = Example.Sale() };
                Ui.ShowDialog(form, () =>
                {
                    var customer = Ui.Get<LookUpEdit>(form, "luContMember");
                    // A customer added in the module shows once the answer asks for a reload.
                    FormPlugin.ModuleAnswer = (module, prms) => new object[] { id, true };
                    Button(form, ButtonPredefines.Close);
                    // Reading the name through GetColumnValue proves the lookup's list was
                    // reloaded; without the reload the new id would not resolve to a row.
                    Assert.Equal("TD харилцагч", customer.GetColumnValue("name"));
                    Assert.Equal(5m, Ui.Get<CalcEdit>(form, "ceDiscountPercent").Value);
                    // Cancelled module: told, the customer stays.
                    FormPlugin.ModuleAnswer = (module, prms) => null;
                    Button(form, ButtonPredefines.Close);
                    // The cancelled module must add exactly one message, and the test must have
                    // shown no other message before it.
                    Assert.Equal(new[] { q.bv(2020329179) }, messages);
                    Assert.Equal(Convert.ToInt32(id), Convert.ToInt32(customer.EditValue));
                    // Right clears the customer, and the discount percent falls back to 0 along
                    // with it.
                    Button(form, ButtonPredefines.Right);
                    Assert.Null(customer.EditValue);
                    Assert.Equal(0m, Ui.Get<CalcEdit>(form, "ceDiscountPercent").Value);
                });
            }
            finally { Scalar("DELETE FROM Table_partner WHERE id = @p0", id); }
        }

        [Fact]
        public void CompanyNameFromRegistrationNumberAndPartnerFill()
        {
            var form = new PMain { dt_grid = Example.Sale() };
            Ui.ShowDialog(form, () =>
            {
                var regno = Ui.Get<TextEdit>(form, "tbRegno");
                var company = Ui.Get<TextEdit>(form, "tbCompanyName");
                var customer = Ui.Get<LookUpEdit>(form, "luContMember");
                // The surrounding spaces must not stop the lookup from finding the company.
                regno.EditValue = " 5317878 ";
                Ui.Call(form, "LookupCompanyName");
                Assert.Equal("Эрүүл Эм ХХК", company.Text);
                Assert.Equal("10000531787", Ui.Get<string>(form, "merchantTin"));
                // An unknown number blanks the company name instead of keeping the previous one.
                regno.EditValue = "9999999";
                Ui.Call(form, "LookupCompanyName");
                Assert.Equal(string.Empty, company.Text);
                // Partner auto-fill: only for IsPartner1, from the customer's registration number.
                customer.EditValue = 2;
                // While IsPartner1 is false, the fill leaves the registration number at 9999999.
                Ui.Call(form, "FillCompanyFromCustomer1");
                Assert.Equal("9999999", regno.Text);
                form.IsPartner1 = true;
                Ui.Call(form, "FillCompanyFromCustomer1");
                Assert.Equal("5317878", regno.Text);
                Assert.Equal("Эрүүл Эм ХХК", company.Text);
                // The company text is blanked first, so the empty result for customer 3 cannot be
                // hidden by a leftover value.
                company.Text = string.Empty;
                customer.EditValue = 3;
                Ui.Call(form, "FillCompanyFromCustomer1");
                Assert.Equal(string.Empty, regno.Text + company.Text);
            });
        }
    }
}
