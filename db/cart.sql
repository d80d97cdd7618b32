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
