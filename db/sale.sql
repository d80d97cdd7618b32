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
