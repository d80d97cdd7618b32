/*
 * Lets the borderless plugin form be dragged by either of two labels, and sends the current
 * patient's unsent dispensed items to a remote health service over HTTP with a bearer token. It
 * also handles cancel, a role flag lookup, a late-receipt reason module, a registration card check
 * dialog and a button that blinks on a timer. The drag handlers share isDragging, dragX and dragY.
 * send_to_ebarimt reads the token and journal key from the database, posts the items, refreshes
 * the token once or twice on expiry, and flags the rows as sent on success.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft;
using Newtonsoft.Json;

using PluginInterface;
using System.Data;
using System.Text;

namespace FTulult
{
	public partial class PMain : FormPlugin
    {
		/// <summary>
		/// Stores the press point in label coordinates. Later moves measure the form offset from
		/// this point.
		/// </summary>
		private void label1_MouseDown(object sender, MouseEventArgs e)
		{
			isDragging = true;
			dragX = e.X;
			dragY = e.Y;
		}

		/// <summary>
		/// Clears the drag state, so moves after release no longer shift the form.
		/// </summary>
		private void label1_MouseUp(object sender, MouseEventArgs e)
		{
			isDragging = false;
			dragX = -1;
			dragY = -1;
		}

		private void label1_MouseMove(object sender, MouseEventArgs e)
		{
			// The form moves by the cursor's offset from the press point. For a press at X=10 and
			// a move to X=15, Left grows by 5. The label then sits under the cursor at X=10 again,
			// so the anchor stays valid.
			if (isDragging)
			{
				this.Left = this.Left + (e.X - dragX);
				this.Top = this.Top + (e.Y - dragY);
			}
		}

		/// <summary>
		/// Same drag start as label1, sharing the same state, so either label can move the form.
		/// </summary>
		private void label2_MouseDown(object sender, MouseEventArgs e)
		{
			isDragging = true;
			dragX = e.X;
			dragY = e.Y;
		}

		/// <summary>
		/// Same release as label1.
		/// </summary>
		private void label2_MouseUp(object sender, MouseEventArgs e)
		{
			isDragging = false;
			dragX = -1;
			dragY = -1;
		}

		/// <summary>
		/// Same move as label1.
		/// </summary>
		private void label2_MouseMove(object sender, MouseEventArgs e)
		{
			if (isDragging)
			{
				this.Left = this.Left + (e.X - dragX);
				this.Top = this.Top + (e.Y - dragY);
			}
		}
		/// <summary>
		/// Returns true only when the post succeeds. With is_silent set, every failure returns
		/// false without a message, which suits background calls.
		/// </summary>
		private bool send_to_ebarimt(bool is_silent)
		{
			System.Net.Http.HttpResponseMessage hrm;
			DataSet ds;
			string err;
			string err_header = "Системд алдаа гарлаа. №2020341182";

			ds = new DataSet();
			// The user's stored token becomes the bearer header. No role row means no send.
			DBRes.Fill(ds, "SELECT ehealth_get_staffs FROM [Table_role_3] WHERE id=" + UserID.ToString(), "Table_role_3");
			if (ds.Tables["Table_role_3"].Rows.Count == 0)
			{
				if (!is_silent)
				{
					SetOrShowErrMsg("[Table_role_3] хүснэгтэд шалгалт хийжээ. №2020340858");
				}
				return false;
			}
			// The patient's journal key forms the last part of the post URL.
			string ehealth_get_staffs = ds.Tables["Table_role_3"].Rows[0]["ehealth_get_staffs"].ToString();

			DBRes.AddParam(new SqlParameter("@patient_id_full", SqlDbType.NVarChar, 50)).Value = full_id;
			DBRes.Fill(ds, "SELECT patient_jor_key FROM [Table_patient_id] WHERE full_id=@patient_id_full", "Table_patient_id");
			if (ds.Tables["Table_patient_id"].Rows.Count == 0)
			{
				if (!is_silent)
				{
					SetOrShowErrMsg("[Table_patient_id] хүснэгтэд шалгалт хийжээ. №2020340930");
				}
				return false;
			}

			string patient_jor_key = ds.Tables["Table_patient_id"].Rows[0]["patient_jor_key"].ToString();

			EJor_Send_Input item = new EJor_Send_Input();
			item.key = this.ehealth_jor_key;
			item.items = new List<EJor_Send_Input_Item>();

			// The parameter is added again before this query, which uses it twice in the subquery.
			DBRes.AddParam(new SqlParameter("@patient_id_full", SqlDbType.NVarChar, 50)).Value = full_id;
			// count is in_cost_amount minus in_amount, and rows at or below 0.000001 are dropped
			// to absorb decimal remainders. For example 5 - 5 = 0 is skipped and 5 - 3 = 2 is
			// sent. Current and archive rows not yet sent are both read, and UNION drops identical
			// rows.
			DBRes.Fill(ds, @"SELECT ej.product_id id,ep.barcode,ej.cpu-ej.cpu2 count,ej.upu_1 price
FROM (SELECT dep_id,jor_key,product_id,main_unit_price upu_1,in_cost_amount cpu,in_amount cpu2 FROM [Table_out_list] WHERE order_by_depart_1_id=0 AND ISNULL(is_ehealth_send,0)=0 AND patient_history_id IN (SELECT full_id FROM [Table_patient_history] WHERE patient_id=@patient_id_full) 
UNION 
SELECT dep_id,jor_key,product_id,main_unit_price upu_1,in_cost_amount cpu,in_amount cpu2 FROM [Table_out_list_archive] WHERE order_by_depart_1_id=0 AND ISNULL(is_ehealth_send,0)=0 AND patient_history_id IN (SELECT full_id FROM [Table_patient_history] WHERE patient_id=@patient_id_full)) ej
LEFT JOIN Table_product ep ON ej.product_id=ep.id AND ep.branch_id=2
WHERE ej.cpu-ej.cpu2>0.000001", "Table_out_list");
			foreach (DataRow dr in ds.Tables["Table_out_list"].Rows)
			{
				EJor_Send_Input_Item item_detail = new EJor_Send_Input_Item();

				item_detail.id = dr["id"].ToString();
				// A product with no match in the LEFT JOIN has a DBNull barcode, and its ToString
				// gives an empty string. count and price stay raw cell values.
				item_detail.barcode = dr["barcode"].ToString();
				item_detail.count = dr["count"];
				item_detail.price = dr["price"];
				item.items.Add(item_detail);
			}

			HttpClient client = new HttpClient(new System.Net.Http.HttpClientHandler());
			client.Timeout = TimeSpan.FromSeconds(60);
			client.BaseAddress = new Uri(DefaultSettings.ehealth_address);
			client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", ehealth_get_staffs);
			err = string.Empty;

			// Up to three attempts, but only an expired-token 401 with a successful refresh
			// continues, and only while attempt is 0 or 1; every other outcome reaches the break after
			// one attempt.
			for (int attempt = 0; attempt < 3; attempt++)
			{
				try
				{
					// Sets the process-wide protocol to TLS 1.2 on every attempt, so it affects
					// other connections in the process too.
					System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
					StringContent req_conts = new StringContent(JsonConvert.SerializeObject(item), System.Text.Encoding.UTF8, "application/json");
					// Result blocks the calling UI thread until a reply arrives or the 60-second
					// timeout ends.
					hrm = client.PostAsync("/proxy/api/globalError/commonSend/" + patient_jor_key, req_conts).Result;
					if (hrm.IsSuccessStatusCode)
					{
						// Every Table_out_list and archive row of every history of this patient is
						// flagged, so the next send leaves them out. A failed update does not turn
						// the send into a failure.
						SqlCommand cmd = new SqlCommand("UPDATE Table_out_list SET [is_ehealth_send]=1 WHERE patient_history_id IN (SELECT full_id FROM [Table_patient_history] WHERE patient_id=@patient_id_full); UPDATE Table_out_list_archive SET [is_ehealth_send]=1 WHERE patient_history_id IN (SELECT full_id FROM [Table_patient_history] WHERE patient_id=@patient_id_full)", Conn);
						cmd.Parameters.Add("@patient_id_full", SqlDbType.NVarChar, 50).Value = full_id;
						try
						{
							cmd.ExecuteNonQuery();
						}
						catch { }
						cmd.Parameters.Clear();
						cmd.Dispose();
					}
					else
					{
						if (hrm.StatusCode == System.Net.HttpStatusCode.Unauthorized)
						{
                            // HttpResponseMessage.ToString covers status, reason phrase and
                            // headers but not the body, so the expiry text is matched only there.
                            if(hrm.ToString().IndexOf("The token is expired")>=0)
                            {
								Common_Output result = GetOrionSuulgatsToken();
								if (result.is_succeeded)
								{
									// After a successful refresh, the new token is read back from
									// the role row and put on the same client before the loop
									// continues.
									DBRes.AddParam(new SqlParameter("@user_id", SqlDbType.Int)).Value = UserID;
									DBRes.Fill(ds, "SELECT ehealth_get_staffs FROM [Table_role_3] WHERE id=@user_id", "Table_role_3");
									ehealth_get_staffs = ds.Tables["Table_role_3"].Rows[0]["ehealth_get_staffs"].ToString();
									client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", ehealth_get_staffs);
									if(attempt<2)
                                    {
										continue;
                                    }
									// The token was refreshed but no attempt is left, so the error
									// asks for it to be sent again.
									err = err_header + "..:" + "\n" + "E-health рүү дата илгээх үед системд алдаа гарлаа, илгээж чадсангүй" + "\n" + "HTTP KOD : " + ((int)hrm.StatusCode).ToString() + "\n" + "Please re-send token from E-barimt.";
								}
								else
								{
									err = err_header + "..:" + "\n" + "E-health рүү дата илгээх үед системд алдаа гарлаа, илгээж чадсангүй" + "\n" + "HTTP KOD : " + ((int)hrm.StatusCode).ToString() + "\n" + "Please re-send token from E-barimt." + result.msg;
								}
							}
							else
                            {
								err = err_header + "..:" + "\n" + "E-health рүү дата илгээх үед системд алдаа гарлаа, илгээж чадсангүй" + "\n" + "HTTP KOD : " + ((int)hrm.StatusCode).ToString() + "\n" + hrm.ReasonPhrase;
                            }
						}
						else
						{
							// An empty body falls back to the response summary, so the message is
							// never blank.
							string respond = hrm.Content.ReadAsStringAsync().Result;
							if (respond.Trim() == string.Empty)
							{
								respond = hrm.ToString();
							}

							EJor_Send_Output jor_error_result = null;
							try
							{
								// A body that is not valid JSON throws and yields null, so the raw
								// text is shown instead of a parsed message.
								jor_error_result = JsonConvert.DeserializeObject<EJor_Send_Output>(respond);
							}
							catch
							{
								jor_error_result = null;
							}
							if (jor_error_result == null)
							{
								err = err_header + "..:" + "\n" + "E-health рүү дата илгээх үед системд алдаа гарлаа, илгээж чадсангүй" + "\n" + "HTTP KOD : " + ((int)hrm.StatusCode).ToString() + "\n" + respond;
							}
							else
                            {
								err = err_header + "..:" + "\n" + "E-health рүү дата илгээх үед системд алдаа гарлаа, илгээж чадсангүй" + "\n" + "HTTP KOD : " + ((int)hrm.StatusCode).ToString() + "\n" + jor_error_result.message;
                            }
						}
					}
				}
				catch (Exception exc)
				{
					// A cancellation whose token was not requested, a TimeoutException inner
					// exception, or an SSL setup failure all count as a timeout in the message.
					bool timeout = false;
					if (exc is TaskCanceledException)
					{
						if ((exc is TaskCanceledException) && (exc as TaskCanceledException).CancellationToken.IsCancellationRequested)
						{ }
						else
						{
							timeout = true;
						}
					}
					if((exc.InnerException != null) && (exc.InnerException is System.TimeoutException))
					{
						timeout = true;
					}
					string inner = string.Empty;
					if (exc.InnerException != null)
					{
						// The SSL failure text is only marked as a timeout, and its inner message
						// is not added.
						if (exc.InnerException.Message.Contains("The SSL connection could not be established"))
						{
							timeout = true;
						}
						else
						{
							inner = exc.InnerException.Message;
						}
					}
					err=err_header + "..:" + "\n" + "E-health рүү дата илгээх үед системд алдаа гарлаа, илгээж чадсангүй" + "\n" + "HTTP KOD : " + (timeout ? " Хугацаа хэтэрсэн" : string.Empty) + "\nMessage = " + exc.Message + (inner != string.Empty ? "\nInner exception Message = " + inner : string.Empty);
				}
				// Any pass that does not hit the continue above ends the loop here.
				break;
			}
			client.Dispose();
			if (err != string.Empty)
			{
				// When the connection check fails, its own message replaces the detailed error,
				// and the flag records it for callers.
				if(!CheckForInternetConnection())
                {
					is_internet_has_problem = true;
					if (!is_silent)
					{
						SetOrShowErrMsg("Интернэт холболоод байхгүй байна.");
					}
				}
				else if (!is_silent)
				{
					SetOrShowErrMsg(err);
				}
                return false;
			}
			// A successful send clears the connection-problem flag set by an earlier failure.
			is_internet_has_problem = false;
			return true;
		}

        private void Cancel_Click(object sender, EventArgs e)
        {
			// Setting DialogResult closes a modally shown form with Cancel.
			this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Returns true only when the user's role row exists and not_ebarimt is both non-null and
        /// true. A missing row gives false. It fills the shared ds field, not a local set.
        /// </summary>
        private bool propert_load()
        {
			bool is_not_ebarimt = false;

			DBRes.Fill(ds, "SELECT not_ebarimt FROM [Table_role_3] WHERE id=" + UserID.ToString(), "Table_role_3");
			if (ds.Tables["Table_role_3"].Rows.Count > 0)
			{
				if (!NULL.Contains(ds.Tables["Table_role_3"].Rows[0][0]) && Convert.ToBoolean(ds.Tables["Table_role_3"].Rows[0][0]))
				{
					is_not_ebarimt = true;
				}
			}
			return is_not_ebarimt;
		}

		private void LateReceiptReason_Click(object sender, EventArgs e)
        {
			// The module gets the patient id and today's date. Index 0 of its result says whether
			// a reason was chosen, and index 1 holds the reason text.
			object[] ob = new object[] { this.full_id, this.today };
			object[] res = ShowModule("fqpay.dll", ob).resultList;
			// A null list counts as an error, while an empty list means the user left without
			// choosing.
			if (res == null)
			{
				MessageBox.Show("Системд алдаа гарлаа. №2020343126");
				return;
			}
			if (res.Length == 0)
            {
				return;
            }
			if (!NULL.Contains(res[0]) && Convert.ToBoolean(res[0]))
			{
				btnCalcBarimt.Text = "Цаг хоцорч хүлээн авч буй шалтгаан : " + res[1].ToString() + ' ';
			}
		}

        /// <summary>
        /// Passes null sender and args, which the handler does not read.
        /// </summary>
        private void LateReceiptReasonMenu_Click(object sender, EventArgs e)
        {
			LateReceiptReason_Click(null, null);
        }

        private void RegistrationCardCheck_Click(object sender, EventArgs e)
        {
            // Without a loaded patient id there is nothing to check.
            if (full_id == string.Empty)
            {
                return;
            }
			// The dialog uses this form's connection and patient id. It is shown modally and
			// disposed once closed.
			EPos_Kanb_Staffs.FLoading dlg = new EPos_Kanb_Staffs.FLoading();
			dlg.which_action = EPos_Kanb_Staffs.FLoading.EPOS_ACTION.QREGISTER_REGISTRATION_CARD_CHECK;
			dlg.Conn = Conn;
			dlg.full_id = full_id;
			dlg.ShowDialog();
			dlg.Dispose();
		}

        private void bonusPointMsgBoxTimer_Tick(object sender, EventArgs e)
        {
			// The count grows before the parity test, so the first tick is odd and paints yellow.
			tickCount++;
			try
			{
				// Odd ticks paint btnCalcBarimt yellow and even ticks set it back to lbl_nought_from_eb_color. Ticks 1, 3 and 5 are
				// yellow, and tick 6 stops the timer.
				if ((tickCount % 2) == 1)
				{
					btnCalcBarimt.ForeColor = Color.Yellow;
				}
				else
				{
					btnCalcBarimt.ForeColor = lbl_nought_from_eb_color;
				}
			}
			catch
			{
			}
			// tickCount is never reset here, so it must be reset before restarting the timer. Otherwise
			// the first tick stops it.
			if (tickCount >= 6)
			{
				try
				{
					// The colour is set back to lbl_nought_from_eb_color before stopping, so the
					// button never stays yellow. The try guards against a control already
					// disposed.
					btnCalcBarimt.ForeColor = lbl_nought_from_eb_color;
				}
				catch { }
				bonusPointMsgBoxTimer.Stop();
				bonusPointMsgBoxTimer.Enabled = false;
			}
		}

		/// <summary>
		/// Standard designer cleanup, which disposes the container's components before the base
		/// form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
    }
}
