-- Seed data of the SQL Server stand-in for the example and the tests: settings, the device "PC-001",
-- warehouses 1 (three card terminals) and 2 (one), customers, discount cards, user 1 and its rights,
-- QPay merchant accounts (no merchant for PC-001), a patient of the example's first sale (full_id 1)
-- with out-list rows for the e-health send, settlement accounts and the company registry.
INSERT INTO Table_settings (q2020308520, q2020307289, q2020304759, auto_ebarimt_date) VALUES (1, 1, '1001', NULL);
INSERT INTO Table_device (which_pc, warehouse_id, q2020309364, q2020309337, q2020309432, q2020309404, q2020309498)
VALUES ('PC-001', NULL, 0, 0, 0, 0, 0);
INSERT INTO Table_warehouse (id, name, dis_type, q2020304684) VALUES (1, 'Төв салбар', 1, NULL), (2, 'Салбар 2', NULL, '2002');
INSERT INTO where_pos (warehouse_id, pos_machine_id, name) VALUES
(1, 101, 'Хаан банк'), (1, 102, 'Голомт'), (1, 103, 'ХХБ'), (2, 201, 'Хаан банк');
INSERT INTO Table_partner (id, name, q2020327497, q2020327615) VALUES
(1, 'Бат-Эрдэнэ Б.', 0, NULL), (2, 'Эрүүл Эм ХХК', 10, '5317878'), (3, 'Сараа Д.', NULL, NULL);
INSERT INTO Table_tulult_cart (code, partner_id, tulbur1, tulbur2, pass_code, is_active, niit_used) VALUES
('CARD-1001', 2, 1000, 500, '1234', 1, 0), ('CARD-2002', NULL, 2000, 0, '0000', 1, 0);
INSERT INTO Table_role_3 (id, ehealth_get_staffs, not_ebarimt) VALUES (1, 'ehealth-token-1', 0);
INSERT INTO Table_user_right (user_id, module) VALUES (1, 'partner');
INSERT INTO Table_qpay_merchant_account (merchant_id, bank_account, bank_name, is_active) VALUES
(1, '5001234567', 'Хаан банк', 1), (1, '1105001234', 'Голомт банк', 1);
INSERT INTO Table_patient_id (full_id, patient_jor_key) VALUES ('1', 'JOR-0001');
INSERT INTO Table_patient_history (full_id, patient_id) VALUES (1, '1');
INSERT INTO Table_product (id, barcode, branch_id) VALUES (1, '8650000000011', 2), (2, '8650000000028', 2), (3, '8650000000035', 2);
INSERT INTO Table_out_list VALUES (1, 'JOR-0001', 1, 1500, 3, 1, 0, 1, 0), (1, 'JOR-0001', 2, 800, 2, 2, 0, 1, 0);
INSERT INTO Table_out_list_archive VALUES (1, 'JOR-0001', 3, 2500, 1, 0, 0, 1, 0);
INSERT INTO Table_account (name, acc_kind, tulbur_helber) VALUES
('Хаан банк 5001234567', 'Settlement', 'Khanbank'),
('Хаан банк 5007654321', 'Settlement', 'Khanbank'),
('Зээл 1001', 'Settlement', 'Zengin'),
('Хөнгөлөлт 2001', 'Settlement', 'Discount');
INSERT INTO Table_company_registry (regno, company_name, tin) VALUES
('5317878', 'Эрүүл Эм ХХК', '10000531787'),
('2012345', 'Түвшин Трейд ХХК', '10000201234');
GO
