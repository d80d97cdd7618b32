-- Tables and procedures the plug-in calls. A procedure named by a placeholder (q + ten digits)
-- serves the hidden SQL text of that placeholder; values glued after it are its first parameters.
CREATE TABLE Table_settings (id INTEGER PRIMARY KEY, q2020308520 bit, q2020307289 bit, q2020304759 nvarchar(50), auto_ebarimt_date datetime);
CREATE TABLE Table_device (id INTEGER PRIMARY KEY, which_pc nvarchar(100), warehouse_id int,
  q2020309364 bit, q2020309337 bit, q2020309432 bit, q2020309404 bit, q2020309498 bit);
CREATE TABLE Table_warehouse (id INTEGER PRIMARY KEY, name nvarchar(100), dis_type int, q2020304684 nvarchar(50));
CREATE TABLE where_pos (id INTEGER PRIMARY KEY, warehouse_id int, pos_machine_id int, name nvarchar(100));
CREATE TABLE Table_partner (id INTEGER PRIMARY KEY, name nvarchar(200), q2020327497 decimal(18,2), q2020327615 nvarchar(50));
CREATE TABLE Table_user_right (id INTEGER PRIMARY KEY, user_id int, module nvarchar(100));
CREATE TABLE Table_tulult_log (id INTEGER PRIMARY KEY, kind nvarchar(20), full_id nvarchar(50), user_id int, guid nvarchar(50),
  d datetime, receipt_date datetime, note nvarchar(1000));
CREATE TABLE Table_district (id INTEGER PRIMARY KEY, name nvarchar(1000), d datetime, suulgats_id int);
CREATE TABLE Table_qpay_merchant (id INTEGER PRIMARY KEY, merchant_id int, warehouse_id int, which_pc nvarchar(50), mcc_code nvarchar(20), name nvarchar(200));
CREATE TABLE Table_qpay_merchant_account (id INTEGER PRIMARY KEY, merchant_id int, bank_account nvarchar(50), bank_name nvarchar(100), is_active bit);
CREATE TABLE Table_role_3 (id INTEGER PRIMARY KEY, ehealth_get_staffs nvarchar(500), not_ebarimt bit);
CREATE TABLE Table_patient_id (full_id nvarchar(50), patient_jor_key nvarchar(100));
CREATE TABLE Table_patient_history (full_id int, patient_id nvarchar(50));
CREATE TABLE Table_out_list (dep_id int, jor_key nvarchar(100), product_id int, main_unit_price decimal(18,2), in_cost_amount decimal(18,4),
  in_amount decimal(18,4), order_by_depart_1_id int, patient_history_id int, is_ehealth_send bit);
CREATE TABLE Table_out_list_archive (dep_id int, jor_key nvarchar(100), product_id int, main_unit_price decimal(18,2), in_cost_amount decimal(18,4),
  in_amount decimal(18,4), order_by_depart_1_id int, patient_history_id int, is_ehealth_send bit);
CREATE TABLE Table_product (id int, barcode nvarchar(50), branch_id int)
GO
CREATE PROCEDURE Settings_check_which_merchant_by_pc_id @warehouse_id int, @which_pc nvarchar(50) AS
SELECT id, merchant_id, mcc_code FROM Table_qpay_merchant WHERE warehouse_id = @warehouse_id AND which_pc = @which_pc
GO
CREATE PROCEDURE Tulult_check_merchant_account_available AS
SELECT id, merchant_id FROM Table_qpay_merchant_account WHERE is_active = 1
GO
CREATE PROCEDURE Tulult_get_merchant_accounts_by_merchant_id @merchant_id int AS
SELECT a.id, a.merchant_id, a.bank_account, a.bank_name FROM Table_qpay_merchant_account a
WHERE a.is_active = 1 AND a.merchant_id IN (SELECT merchant_id FROM Table_qpay_merchant WHERE id = @merchant_id)
GO
CREATE PROCEDURE q2020308883 AS
SELECT q2020308520, q2020307289 FROM Table_settings
GO
CREATE PROCEDURE q2020308593 @q2020308497 int, @q2020308485 datetime AS
SELECT COUNT(*) AS q2020307311 FROM Table_tulult WHERE warehouse_id = @q2020308497 AND receipt_date >= date(@q2020308485)
GO
CREATE PROCEDURE q2020307384 @warehouse_id int AS
SELECT pos_machine_id, name, CAST(NULL AS decimal(18,2)) AS amt FROM where_pos WHERE warehouse_id = @warehouse_id ORDER BY id
GO
CREATE PROCEDURE q2020306985 @warehouse_id int AS
SELECT dis_type FROM Table_warehouse WHERE id = @warehouse_id AND dis_type IS NOT NULL
GO
CREATE PROCEDURE q2020307817 @q2020307834 int AS
SELECT id, name, q2020327497, q2020327615 FROM Table_partner ORDER BY id
GO
CREATE PROCEDURE q2020327686 AS
SELECT id, name, q2020327497, q2020327615 FROM Table_partner ORDER BY id
GO
CREATE PROCEDURE q2020310908 @warehouse_id int, @q2020310785 nvarchar(100) AS
SELECT * FROM Table_device WHERE which_pc = @q2020310785 AND ISNULL(warehouse_id, @warehouse_id) = @warehouse_id
GO
CREATE PROCEDURE q2020309478 AS
SELECT auto_ebarimt_date FROM Table_settings
GO
CREATE PROCEDURE q2020309937 @q2020309738 datetime, @q2020309720 int, @q2020309707 nvarchar(50), @q2020308485 datetime, @q2020304184 nvarchar(500) AS
INSERT INTO Table_tulult_log (kind, user_id, guid, d, receipt_date, note)
VALUES ('cancel', @q2020309720, @q2020309707, @q2020309738, @q2020308485, @q2020304184)
GO
CREATE PROCEDURE q2020304101 @warehouse_id int AS
SELECT (SELECT q2020304684 FROM Table_warehouse WHERE id = @warehouse_id) AS q2020304684
GO
CREATE PROCEDURE q2020304671 AS
SELECT q2020304759 FROM Table_settings
GO
CREATE PROCEDURE q2020304606 AS
SELECT GETDATE() AS server_date
GO
CREATE PROCEDURE q2020291512 @q2020303011 nvarchar(50), @q2020309720 int AS
INSERT INTO Table_tulult_log (kind, full_id, user_id, d) VALUES ('finished', @q2020303011, @q2020309720, GETDATE())
GO
CREATE PROCEDURE q2020293745 @q2020303011 nvarchar(50), @q2020309720 int AS
DELETE FROM Table_tulult_line WHERE tulult_id = @q2020303011;
DELETE FROM Table_tulult WHERE id = @q2020303011;
INSERT INTO Table_tulult_log (kind, full_id, user_id, d) VALUES ('undo', @q2020303011, @q2020309720, GETDATE())
GO
CREATE PROCEDURE q2020293776 @q2020303011 nvarchar(50), @q2020309720 int AS
DELETE FROM Table_tulult_line WHERE tulult_id = @q2020303011;
DELETE FROM Table_tulult WHERE id = @q2020303011;
INSERT INTO Table_tulult_log (kind, full_id, user_id, d) VALUES ('undo', @q2020303011, @q2020309720, GETDATE())
GO
CREATE PROCEDURE q2020294250 @q2020303011 nvarchar(50), @q2020309720 int AS
INSERT INTO Table_tulult_log (kind, full_id, user_id, d) VALUES ('later_receipt', @q2020303011, @q2020309720, GETDATE())
GO
CREATE PROCEDURE q2020294396 @q2020303011 nvarchar(50), @q2020309720 int AS
INSERT INTO Table_tulult_log (kind, full_id, user_id, d) VALUES ('later_receipt', @q2020303011, @q2020309720, GETDATE())
GO
CREATE PROCEDURE q2020331682 @tulult_line_id int AS
SELECT id FROM Table_tulult_line WHERE id = @tulult_line_id
GO
CREATE PROCEDURE q2020334672 @q2020308497 int, @q2020334694 decimal(18,2), @q2020308485 datetime AS
SELECT id AS q2020298923, d AS q2020295914 FROM Table_payment_service
WHERE service = 'epos' AND is_void = 0 AND amount = @q2020334694 AND date(d) = date(@q2020308485)
  AND id NOT IN (SELECT pos_row_id FROM Table_tulult WHERE pos_row_id IS NOT NULL)
GO
CREATE PROCEDURE q2020329368 @user_id int AS
SELECT id FROM Table_user_right WHERE user_id = @user_id AND module = 'partner'
GO
CREATE PROCEDURE q2020327595 @q2020327618 nvarchar(1000), @q2020308485 datetime, @q2020328249 int AS
INSERT INTO Table_district (name, d, suulgats_id) VALUES (@q2020327618, @q2020308485, @q2020328249)
GO
-- The sale that Pay saves (PMain.y.oy) and its lines.
CREATE TABLE Table_tulult (id INTEGER PRIMARY KEY, receipt_date datetime, warehouse_id int, user_id int, partner_id int,
  full_sum decimal(18,2), vat_sum decimal(18,2), discount_sum decimal(18,2), of_sum decimal(18,2),
  cash_sum decimal(18,2), cash_account_id int, card_sum decimal(18,2), pos_row_id int,
  qpay_sum decimal(18,2), qpay_row_id int, digipay_row_id int,
  transfer_sum decimal(18,2), transfer_account_id int, credit_sum decimal(18,2), credit_account_id int,
  note nvarchar(1000), note2 nvarchar(1000), regno nvarchar(50), company_name nvarchar(200), created datetime)
GO
CREATE TABLE Table_tulult_line (id INTEGER PRIMARY KEY, tulult_id int,
  q2020296291 decimal(18,2), q2020296695 decimal(18,2), q2020296628 decimal(18,2))
GO
CREATE PROCEDURE Tulult_save_sale @receipt_date datetime, @warehouse_id int, @user_id int, @partner_id int = NULL,
  @full_sum decimal(18,2), @vat_sum decimal(18,2), @discount_sum decimal(18,2), @of_sum decimal(18,2),
  @cash_sum decimal(18,2), @cash_account_id int, @card_sum decimal(18,2), @pos_row_id int,
  @qpay_sum decimal(18,2), @qpay_row_id int, @digipay_row_id int,
  @transfer_sum decimal(18,2), @transfer_account_id int, @credit_sum decimal(18,2), @credit_account_id int,
  @note nvarchar(1000), @note2 nvarchar(1000), @regno nvarchar(50), @company_name nvarchar(200) AS
INSERT INTO Table_tulult (receipt_date, warehouse_id, user_id, partner_id, full_sum, vat_sum, discount_sum, of_sum,
  cash_sum, cash_account_id, card_sum, pos_row_id, qpay_sum, qpay_row_id, digipay_row_id,
  transfer_sum, transfer_account_id, credit_sum, credit_account_id, note, note2, regno, company_name, created)
VALUES (@receipt_date, @warehouse_id, @user_id, @partner_id, @full_sum, @vat_sum, @discount_sum, @of_sum,
  @cash_sum, @cash_account_id, @card_sum, @pos_row_id, @qpay_sum, @qpay_row_id, @digipay_row_id,
  @transfer_sum, @transfer_account_id, @credit_sum, @credit_account_id, @note, @note2, @regno, @company_name, GETDATE());
SELECT SCOPE_IDENTITY() AS full_id
GO
CREATE PROCEDURE Tulult_save_sale_line @tulult_id int, @q2020296291 decimal(18,2), @q2020296695 decimal(18,2),
  @q2020296628 decimal(18,2) AS
INSERT INTO Table_tulult_line (tulult_id, q2020296291, q2020296695, q2020296628)
VALUES (@tulult_id, @q2020296291, @q2020296695, @q2020296628)
GO
-- Discount cards (PMain's card code check, FTulbur_DiscountCart).
CREATE TABLE Table_tulult_cart (kart_id INTEGER PRIMARY KEY, code nvarchar(200), partner_id int, tulbur1 decimal(18,2),
  tulbur2 decimal(18,2), pass_code nvarchar(50), is_active bit, niit_used decimal(18,2))
GO
CREATE PROCEDURE Tulult_check_tulult_cart_by_cart_code_info @code nvarchar(200), @tulultuluh_niit_dun decimal(18,2) AS
SELECT kart_id, code, partner_id, tulbur1, tulbur2 FROM Table_tulult_cart
WHERE code = @code AND is_active = 1 AND @tulultuluh_niit_dun > 0
GO
CREATE PROCEDURE Tulult_get_tulult_carts_by_partner @partner_id int, @niit_dun decimal(18,2) AS
SELECT kart_id, code, tulbur1, tulbur2, pass_code FROM Table_tulult_cart
WHERE partner_id = @partner_id AND is_active = 1 AND @niit_dun > 0
GO
-- Tables of the point-of-sale host and of the maker's libraries that their stand-ins (stubs/Host) use:
-- the settlement accounts FChooseAccount lists, the company registry FGetComnameFromTatvar reads,
-- and the rows of the payment services (card terminal, QPay, DigiPay) when a test makes them pay.
CREATE TABLE Table_account (id INTEGER PRIMARY KEY, name nvarchar(200), acc_kind nvarchar(50), tulbur_helber nvarchar(50))
GO
CREATE TABLE Table_company_registry (id INTEGER PRIMARY KEY, regno nvarchar(20), company_name nvarchar(200), tin nvarchar(20))
GO
CREATE TABLE Table_payment_service (id INTEGER PRIMARY KEY, service nvarchar(20), amount decimal(18,2), ref_no nvarchar(50), full_id nvarchar(50), is_void bit, d datetime)
GO
