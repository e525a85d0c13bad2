-- Sample Pastel data for trying the item lister (loaded by stubs/services after db/schema.sql).
-- Stores: Norneno A15 A16 A17; Velora MCT MJB MDB MCE, booked MCW MJW; Melretra SCD, booked SDW;
-- Voltaro END. Document types: received 7, 12-15; adjusted 4, 11, 16; dispatched 3.
INSERT INTO InventoryCategory (ICCode, ICDesc) VALUES
    ('PAC', 'Packs'), ('SHI', 'Shirts'), ('ZZS', 'ZZ_Samples');

INSERT INTO Inventory (ItemCode, Description, Picture, Category, Blocked) VALUES
    ('PACK1', 'Starter Pack', 'pack1.jpg', 'PAC', 0),
    ('PACK2', 'Travel Pack', 'pack2.jpg', 'PAC', 0),
    ('SHT01', 'Staff Shirt', 'sht01.jpg', 'SHI', 0),
    ('SHT02', 'Office Shirt', 'sht02.jpg', 'SHI', 0),
    ('SHT03', 'Golf Shirt', 'sht03.jpg', 'SHI', 0),
    ('SHT04', 'Polo Shirt', 'sht04.jpg', 'SHI', 0),
    ('SHT05', 'Rugby Shirt', 'sht05.jpg', 'SHI', 0),
    ('SHT06', 'Denim Shirt', 'sht06.jpg', 'SHI', 0),
    ('SHT07', 'Linen Shirt', 'sht07.jpg', 'SHI', 0),
    ('SHT08', 'Flannel Shirt', 'sht08.jpg', 'SHI', 0),
    ('SHT09', 'Tennis Shirt', 'sht09.jpg', 'SHI', 0),
    ('SMP01', 'Sample Banner', 'smp01.jpg', 'ZZS', 0),
    ('BLK01', 'Blocked Shirt', 'blk01.jpg', 'SHI', 1);

-- Starter Pack holds the Staff and Office Shirts; Travel Pack holds the Office Shirt again.
INSERT INTO BOMHeader (BOMCode) VALUES ('PACK1'), ('PACK2');
INSERT INTO BOMLines (BomCode, ItemCode) VALUES ('PACK1', 'SHT01'), ('PACK1', 'SHT02'), ('PACK2', 'SHT02');

INSERT INTO HistoryLines (ItemCode, MultiStore, DocumentType, DocumentNumber, Qty, DDate) VALUES
    ('PACK1', 'A15', 7, 'GRN100', 5, '2025-03-01'),
    ('PACK2', 'A16', 12, 'GRN101', 3, '2025-03-01'),
    ('SHT01', 'A15', 13, 'GRN102', 20, '2025-03-01'),
    ('SHT01', 'A15', 3, 'INV200', 4, '2025-04-01'),
    ('SHT02', 'A15', 7, 'GRN103', 40, '2025-03-01'),
    ('SHT02', 'A16', 14, 'GRN104', 10, '2025-03-01'),
    ('SHT02', 'A16', 3, 'INV201', 2, '2025-04-01'),
    ('SHT03', 'A15', 7, 'GRN105', 50, '2025-03-01'),
    ('SHT03', 'A15', 3, 'INV202', 20, '2025-04-01'),
    ('SHT03', 'A15', 16, 'ADJ300', -5, '2025-05-01'),
    ('SHT03', 'A15', 7, 'GRN999', 1000, '2099-01-01'),
    ('SHT03', 'A17', 4, 'ADJ301', 6, '2025-05-01'),
    ('SHT04', 'A16', 15, 'GRN106', 12, '2025-03-01'),
    ('SHT04', 'A16', 11, 'SO1001', -2, '2025-06-01'),
    ('SHT05', 'A17', 7, 'GRN107', 9, '2025-03-01'),
    ('SHT06', 'A15', 7, 'GRN108', 4, '2025-03-01'),
    ('SHT07', 'A16', 7, 'GRN109', 11, '2025-03-01'),
    ('SHT08', 'A17', 7, 'GRN110', 2, '2025-03-01'),
    ('SHT09', 'A15', 7, 'GRN111', 5, '2025-03-01'),
    ('SHT09', 'A15', 3, 'INV203', 5, '2025-04-01'),
    ('BLK01', 'A15', 7, 'GRN112', 8, '2025-03-01'),
    ('SHT03', 'MCT', 7, 'GRN113', 15, '2025-03-01'),
    ('SHT03', 'MJB', 7, 'GRN114', 6, '2025-03-01'),
    ('SHT03', 'MJB', 11, 'SO2001', 1, '2025-06-01'),
    ('SHT03', 'MCE', 13, 'GRN115', 3, '2025-03-01'),
    ('SHT03', 'MCW', 7, 'GRN116', 2, '2025-03-01'),
    ('SHT03', 'MJW', 7, 'GRN117', 1, '2025-03-01'),
    ('SMP01', 'MCT', 7, 'GRN118', 1, '2025-03-01'),
    ('SHT05', 'SCD', 7, 'GRN119', 7, '2025-03-01'),
    ('SHT05', 'SDW', 7, 'GRN120', 2, '2025-03-01'),
    ('SHT06', 'END', 7, 'GRN121', 9, '2025-03-01');

-- Master quantities agree with the history everywhere but Rugby Shirt in A17 (7 against 9).
INSERT INTO MultiStoreTrn (ItemCode, StoreCode, OpeningQty, QtyAdjustLast, QtyAdjustThis03) VALUES
    ('PACK1', 'A15', 5, 0, 0),
    ('PACK2', 'A16', 3, 0, 0),
    ('SHT01', 'A15', 16, 0, 0),
    ('SHT02', 'A15', 40, 0, 0),
    ('SHT02', 'A16', 8, 0, 0),
    ('SHT03', 'A15', 30, 0, -5),
    ('SHT03', 'A17', 0, 6, 0),
    ('SHT04', 'A16', 10, 0, 0),
    ('SHT05', 'A17', 7, 0, 0),
    ('SHT06', 'A15', 4, 0, 0),
    ('SHT07', 'A16', 11, 0, 0),
    ('SHT08', 'A17', 2, 0, 0),
    ('SHT03', 'MCT', 15, 0, 0),
    ('SHT03', 'MJB', 7, 0, 0),
    ('SHT03', 'MCE', 3, 0, 0),
    ('SHT05', 'SCD', 7, 0, 0),
    ('SHT06', 'END', 9, 0, 0);
