-- Tables of the point-of-sale host and of the maker's libraries that their stand-ins (stubs/Host) use:
-- the settlement accounts FChooseAccount lists, the company registry FGetComnameFromTatvar reads,
-- and the rows of the payment services (card terminal, QPay, DigiPay) when a test makes them pay.
CREATE TABLE Table_account (id INTEGER PRIMARY KEY, name nvarchar(200), acc_kind nvarchar(50), tulbur_helber nvarchar(50))
GO
INSERT INTO Table_account (name, acc_kind, tulbur_helber) VALUES
('Хаан банк 5001234567', 'Settlement', 'Khanbank'),
('Хаан банк 5007654321', 'Settlement', 'Khanbank'),
('Зээл 1001', 'Settlement', 'Zengin'),
('Хөнгөлөлт 2001', 'Settlement', 'Discount')
GO
CREATE TABLE Table_company_registry (id INTEGER PRIMARY KEY, regno nvarchar(20), company_name nvarchar(200), tin nvarchar(20))
GO
INSERT INTO Table_company_registry (regno, company_name, tin) VALUES
('5317878', 'Эрүүл Эм ХХК', '10000531787'),
('2012345', 'Түвшин Трейд ХХК', '10000201234')
GO
CREATE TABLE Table_payment_service (id INTEGER PRIMARY KEY, service nvarchar(20), amount decimal(18,2), ref_no nvarchar(50), full_id nvarchar(50), is_void bit, d datetime)
GO
