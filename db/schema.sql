-- The Pastel tables that the item lister reads, with only the columns its SQL names.
CREATE TABLE InventoryCategory (
    ICCode varchar(10) PRIMARY KEY,
    ICDesc varchar(60) NOT NULL
);

CREATE TABLE Inventory (
    ItemCode varchar(20) PRIMARY KEY,
    Description varchar(60) NOT NULL,
    Picture varchar(100),
    Category varchar(10),
    Blocked integer NOT NULL DEFAULT 0
);

CREATE TABLE BOMHeader (
    BOMCode varchar(20) PRIMARY KEY
);

CREATE TABLE BOMLines (
    BomCode varchar(20) NOT NULL,
    ItemCode varchar(20) NOT NULL
);

CREATE TABLE HistoryLines (
    ItemCode varchar(20) NOT NULL,
    MultiStore varchar(3) NOT NULL,
    DocumentType integer NOT NULL,
    DocumentNumber varchar(20),
    Qty integer NOT NULL,
    DDate date NOT NULL
);

CREATE TABLE MultiStoreTrn (
    ItemCode varchar(20) NOT NULL,
    StoreCode varchar(3) NOT NULL,
    OpeningQty integer NOT NULL DEFAULT 0,
    QtyAdjustLast integer NOT NULL DEFAULT 0,
    QtyAdjustThis01 integer NOT NULL DEFAULT 0,
    QtyAdjustThis02 integer NOT NULL DEFAULT 0,
    QtyAdjustThis03 integer NOT NULL DEFAULT 0,
    QtyAdjustThis04 integer NOT NULL DEFAULT 0,
    QtyAdjustThis05 integer NOT NULL DEFAULT 0,
    QtyAdjustThis06 integer NOT NULL DEFAULT 0,
    QtyAdjustThis07 integer NOT NULL DEFAULT 0,
    QtyAdjustThis08 integer NOT NULL DEFAULT 0,
    QtyAdjustThis09 integer NOT NULL DEFAULT 0,
    QtyAdjustThis10 integer NOT NULL DEFAULT 0,
    QtyAdjustThis11 integer NOT NULL DEFAULT 0,
    QtyAdjustThis12 integer NOT NULL DEFAULT 0,
    QtyAdjustThis13 integer NOT NULL DEFAULT 0,
    PRIMARY KEY (ItemCode, StoreCode)
);
