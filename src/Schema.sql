-- Database schema of the module's screens (SQLite). The business-object stand-in runs this file on a
-- new database file; every statement is CREATE TABLE IF NOT EXISTS, so running it again is harmless.
-- One table for each table that the screens read or write, with the columns their fields need.

-- Store settings: password policy (read by the POS engine and the user card), rounding, database level.
CREATE TABLE IF NOT EXISTS Store (
    ID INTEGER PRIMARY KEY,
    ComplexityRequired BOOLEAN NOT NULL DEFAULT 0,
    NoOfUpperCase INTEGER NOT NULL DEFAULT 0,
    NoOfNumeric INTEGER NOT NULL DEFAULT 0,
    NoOfSpecialChar INTEGER NOT NULL DEFAULT 0,
    PasswordLength INTEGER NOT NULL DEFAULT 0,
    KeepPasswordHistory INTEGER NOT NULL DEFAULT 0,
    PriceDecimals INTEGER NOT NULL DEFAULT 2,
    CostDecimals INTEGER NOT NULL DEFAULT 2,
    AmountDecimals INTEGER NOT NULL DEFAULT 2,
    RMSNumber INTEGER NOT NULL DEFAULT 2
);

-- Users (cashiers) of the store.
CREATE TABLE IF NOT EXISTS Cashier (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    HQID INTEGER NOT NULL DEFAULT 0,
    StoreID INTEGER NOT NULL DEFAULT 0,
    LastUpdated DATETIME,
    Number TEXT NOT NULL UNIQUE,
    Name TEXT,
    Password TEXT,
    Telephone TEXT,
    EmailAddress TEXT,
    FloorLimit DOUBLE NOT NULL DEFAULT 0,
    ReturnLimit DOUBLE NOT NULL DEFAULT 0,
    CashDrawerNumber INTEGER NOT NULL DEFAULT 0,
    SecurityLevel INTEGER NOT NULL DEFAULT 0,
    Privileges INTEGER NOT NULL DEFAULT 0,
    FailedLogonAttempts INTEGER NOT NULL DEFAULT 0,
    MaxOverShortAmount DOUBLE NOT NULL DEFAULT 0,
    MaxOverShortPercent DOUBLE NOT NULL DEFAULT 0,
    OverShortLimitType INTEGER NOT NULL DEFAULT 0,
    PasswordResetFlag BOOLEAN NOT NULL DEFAULT 0,
    PasswordChangedDate DATETIME,
    Inactive BOOLEAN NOT NULL DEFAULT 0,
    POSTaskpad INTEGER NOT NULL DEFAULT 1,
    POSRoleID INTEGER NOT NULL DEFAULT 0,
    StoreManagerID INTEGER NOT NULL DEFAULT 0,
    LoginID INTEGER NOT NULL DEFAULT 0
);

-- Roles a user can take: RoleType 0 = store manager role, 1 = POS role (with its privileges and over/short limits).
CREATE TABLE IF NOT EXISTS UserRole (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Code TEXT NOT NULL,
    Name TEXT,
    RoleType INTEGER NOT NULL DEFAULT 0,
    Privileges INTEGER NOT NULL DEFAULT 0,
    OverShortLimitType INTEGER NOT NULL DEFAULT 0,
    MaxOverShortAmount DOUBLE NOT NULL DEFAULT 0,
    MaxOverShortPercent DOUBLE NOT NULL DEFAULT 0
);

-- POS task pads a user can be given (ID 1 = the register's default).
CREATE TABLE IF NOT EXISTS POSTaskpad (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Name TEXT
);

-- Earlier passwords of each user (encrypted), newest last.
CREATE TABLE IF NOT EXISTS PasswordHistory (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    CashierID INTEGER NOT NULL,
    Password TEXT,
    LastUpdated DATETIME
);

-- Logins (database accounts) that users can be linked to.
CREATE TABLE IF NOT EXISTS Login (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Code TEXT NOT NULL,
    Name TEXT,
    Indirect BOOLEAN NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS Currency (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    HQID INTEGER NOT NULL DEFAULT 0,
    Code TEXT,
    Description TEXT,
    ExchangeRate DOUBLE NOT NULL DEFAULT 1,
    ConversionRate DOUBLE NOT NULL DEFAULT 1,
    LocaleID INTEGER NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS AccountType (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    HQID INTEGER NOT NULL DEFAULT 0,
    Code TEXT,
    Description TEXT,
    DateDueType INTEGER NOT NULL DEFAULT 2,
    GracePeriod INTEGER NOT NULL DEFAULT 0,
    MinimumFinanceCharge DOUBLE NOT NULL DEFAULT 0,
    AnnualInterestRate DOUBLE NOT NULL DEFAULT 0,
    ApplyFinanceChargesOnFinanceCharges BOOLEAN NOT NULL DEFAULT 0,
    MinimumPayment DOUBLE NOT NULL DEFAULT 0
);

-- Weekly schedules and their time slots (StartDay/EndDay 1 = Sunday .. 7 = Saturday).
CREATE TABLE IF NOT EXISTS Schedule (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    HQID INTEGER NOT NULL DEFAULT 0,
    Description TEXT,
    Increment INTEGER NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS ScheduleEntry (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    ScheduleID INTEGER NOT NULL,
    HQID INTEGER NOT NULL DEFAULT 0,
    StartDay INTEGER NOT NULL,
    EndDay INTEGER NOT NULL,
    StartTime DATETIME,
    EndTime DATETIME
);

-- Stored card tokens of the payment profiles.
CREATE TABLE IF NOT EXISTS Token (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    ProfileID INTEGER NOT NULL DEFAULT 0,
    AccountNumber TEXT,
    CardNumber TEXT,
    CardType TEXT,
    CardTypeId INTEGER NOT NULL DEFAULT 0,
    TokenType INTEGER NOT NULL DEFAULT 0,
    ExpDate TEXT,
    FirstName TEXT,
    LastName TEXT,
    TranDate DATETIME,
    Store TEXT,
    IsDefault BOOLEAN NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS Department (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Code TEXT,
    Name TEXT
);

CREATE TABLE IF NOT EXISTS Category (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    DepartmentID INTEGER NOT NULL DEFAULT 0,
    Code TEXT,
    Name TEXT
);

CREATE TABLE IF NOT EXISTS ItemTax (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Code TEXT,
    Name TEXT
);

CREATE TABLE IF NOT EXISTS QuantityDiscount (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Code TEXT
);

CREATE TABLE IF NOT EXISTS Supplier (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Code TEXT,
    Name TEXT,
    Contact TEXT,
    Address1 TEXT,
    Address2 TEXT,
    City TEXT,
    State TEXT,
    Zip TEXT,
    Country TEXT,
    PhoneNumber TEXT,
    EMail TEXT,
    LastUpdated DATETIME
);

CREATE TABLE IF NOT EXISTS ItemMessage (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Title TEXT,
    Message TEXT
);

CREATE TABLE IF NOT EXISTS Item (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    HQID INTEGER NOT NULL DEFAULT 0,
    ItemLookupCode TEXT NOT NULL,
    ItemType INTEGER NOT NULL DEFAULT 0,
    Description TEXT,
    SubDescription1 TEXT,
    SubDescription2 TEXT,
    SubDescription3 TEXT,
    ExtendedDescription TEXT,
    Quantity DOUBLE NOT NULL DEFAULT 0,
    QuantityCommitted DOUBLE NOT NULL DEFAULT 0,
    Cost DOUBLE NOT NULL DEFAULT 0,
    ReplacementCost DOUBLE NOT NULL DEFAULT 0,
    Price DOUBLE NOT NULL DEFAULT 0,
    PriceA DOUBLE NOT NULL DEFAULT 0,
    PriceB DOUBLE NOT NULL DEFAULT 0,
    PriceC DOUBLE NOT NULL DEFAULT 0,
    SalePrice DOUBLE NOT NULL DEFAULT 0,
    SaleType INTEGER NOT NULL DEFAULT 0,
    SaleStartDate DATETIME,
    SaleEndDate DATETIME,
    SaleScheduleID INTEGER NOT NULL DEFAULT 0,
    PriceLowerBound DOUBLE NOT NULL DEFAULT 0,
    PriceUpperBound DOUBLE NOT NULL DEFAULT 0,
    BarcodeFormat INTEGER NOT NULL DEFAULT 0,
    UnitOfMeasure TEXT,
    DepartmentID INTEGER NOT NULL DEFAULT 0,
    CategoryID INTEGER NOT NULL DEFAULT 0,
    TaxID INTEGER NOT NULL DEFAULT 0,
    SupplierID INTEGER NOT NULL DEFAULT 0,
    MessageID INTEGER NOT NULL DEFAULT 0,
    QuantityDiscountID INTEGER NOT NULL DEFAULT 0,
    ReorderPoint DOUBLE NOT NULL DEFAULT 0,
    RestockLevel DOUBLE NOT NULL DEFAULT 0,
    BinLocation TEXT,
    Weight DOUBLE NOT NULL DEFAULT 0,
    TareWeight DOUBLE NOT NULL DEFAULT 0,
    TareWeightPercent DOUBLE NOT NULL DEFAULT 0,
    CommissionMode INTEGER NOT NULL DEFAULT 0,
    CommissionAmount DOUBLE NOT NULL DEFAULT 0,
    CommissionMaximum DOUBLE NOT NULL DEFAULT 0,
    CommissionPercentProfit DOUBLE NOT NULL DEFAULT 0,
    CommissionPercentSale DOUBLE NOT NULL DEFAULT 0,
    PriceMustBeEntered BOOLEAN NOT NULL DEFAULT 0,
    QuantityEntryNotAllowed BOOLEAN NOT NULL DEFAULT 0,
    FoodStampable BOOLEAN NOT NULL DEFAULT 0,
    ItemNotDiscountable BOOLEAN NOT NULL DEFAULT 0,
    WebItem BOOLEAN NOT NULL DEFAULT 0,
    DoNotOrder BOOLEAN NOT NULL DEFAULT 0,
    Inactive BOOLEAN NOT NULL DEFAULT 0,
    PictureName TEXT,
    Notes TEXT,
    LastReceived DATETIME,
    LastSold DATETIME,
    LastUpdated DATETIME
);

-- Item classes (matrices) and the items that make them up, with each item's dimension values.
CREATE TABLE IF NOT EXISTS ItemClass (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    ItemLookupCode TEXT NOT NULL,
    Description TEXT,
    ClassType INTEGER NOT NULL DEFAULT 0,
    Dimensions INTEGER NOT NULL DEFAULT 0,
    Title1 TEXT,
    Title2 TEXT,
    Title3 TEXT
);

CREATE TABLE IF NOT EXISTS ItemClassComponent (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    ItemClassID INTEGER NOT NULL,
    ItemID INTEGER NOT NULL,
    Detail1 TEXT,
    Detail2 TEXT,
    Detail3 TEXT
);

-- New items staged by the item creation wizard, before they are committed to Item.
CREATE TABLE IF NOT EXISTS ICWItem (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    ItemLookupCode TEXT NOT NULL,
    ItemType INTEGER NOT NULL DEFAULT 0,
    Description TEXT,
    SubDescription1 TEXT,
    SubDescription2 TEXT,
    SubDescription3 TEXT,
    ExtendedDescription TEXT,
    Cost DOUBLE NOT NULL DEFAULT 0,
    ReplacementCost DOUBLE NOT NULL DEFAULT 0,
    Price DOUBLE NOT NULL DEFAULT 0,
    PriceA DOUBLE NOT NULL DEFAULT 0,
    PriceB DOUBLE NOT NULL DEFAULT 0,
    PriceC DOUBLE NOT NULL DEFAULT 0,
    ReorderPoint DOUBLE NOT NULL DEFAULT 0,
    RestockLevel DOUBLE NOT NULL DEFAULT 0,
    Weight DOUBLE NOT NULL DEFAULT 0,
    BinLocation TEXT,
    ItemClassCode TEXT,
    ItemClassDetail1 TEXT,
    ItemClassDetail2 TEXT,
    ItemClassDetail3 TEXT
);

CREATE TABLE IF NOT EXISTS Customer (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    AccountNumber TEXT NOT NULL,
    Title TEXT,
    FirstName TEXT,
    LastName TEXT,
    Company TEXT,
    CreditLimit DOUBLE NOT NULL DEFAULT 0,
    AccountBalance DOUBLE NOT NULL DEFAULT 0,
    Address1 TEXT,
    Address2 TEXT,
    City TEXT,
    State TEXT,
    Zip TEXT,
    Country TEXT,
    PhoneNumber TEXT,
    EMail TEXT,
    GlobalCustomer BOOLEAN NOT NULL DEFAULT 0,
    CustomText1 TEXT,
    CustomText2 TEXT,
    CustomText3 TEXT,
    CustomText4 TEXT,
    CustomText5 TEXT,
    CustomNumber1 DOUBLE NOT NULL DEFAULT 0,
    CustomNumber2 DOUBLE NOT NULL DEFAULT 0,
    CustomNumber3 DOUBLE NOT NULL DEFAULT 0,
    CustomNumber4 DOUBLE NOT NULL DEFAULT 0,
    CustomNumber5 DOUBLE NOT NULL DEFAULT 0,
    CustomDate1 DATETIME,
    CustomDate2 DATETIME,
    CustomDate3 DATETIME,
    CustomDate4 DATETIME,
    CustomDate5 DATETIME,
    LastUpdated DATETIME
);

-- SMTP settings of the store (one row, ID 1).
CREATE TABLE IF NOT EXISTS Communication (
    ID INTEGER PRIMARY KEY,
    SmtpServer TEXT,
    SmtpPort INTEGER NOT NULL DEFAULT 25,
    SmtpAuthentication INTEGER NOT NULL DEFAULT 0,
    SmtpUser TEXT,
    SmtpPassword TEXT,
    SmtpDomain TEXT,
    SmtpEMail TEXT
);

-- SQL login used by the POS add-in (one row, ID 1).
CREATE TABLE IF NOT EXISTS POSAddIn (
    ID INTEGER PRIMARY KEY,
    CredentialUser TEXT,
    CredentialPassword TEXT
);

-- Custom POS buttons; the POS add-in reads a button's command by its position.
CREATE TABLE IF NOT EXISTS PosCustomButton (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Caption TEXT,
    Command TEXT
);

-- host framework tables
-- Captions of the custom fields, by owner (101100003 accounts, 101100004 suppliers, 101100005 items) and field key (Text1, Number1, Date1...).
CREATE TABLE IF NOT EXISTS HostCustomField (
    OwnerID INTEGER NOT NULL,
    FieldKey TEXT NOT NULL,
    Caption TEXT,
    PRIMARY KEY (OwnerID, FieldKey)
);

-- Label printer settings, one row per settings key.
CREATE TABLE IF NOT EXISTS HostPrinterSetting (
    ID INTEGER PRIMARY KEY,
    Name TEXT,
    PrinterName TEXT,
    LabelWidth REAL NOT NULL DEFAULT 0,
    LabelHeight REAL NOT NULL DEFAULT 0
);

-- E-mail message settings (one row, ID 1).
CREATE TABLE IF NOT EXISTS HostEmailSetting (
    ID INTEGER PRIMARY KEY,
    SenderAddress TEXT,
    Subject TEXT,
    Body TEXT
);
