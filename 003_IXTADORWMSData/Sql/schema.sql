-- IXTADOR WMS database (SQL Server): the tables and columns the screens' data-access calls use,
-- typed as ReaderHelper.GetValue<T> reads them, and the rows the client needs to start:
-- the admin user (password abc123, stored as UserDAL.ResetPwd stores one: the SHA-1 hash),
-- the resources named by the menu Tags and UserRightCheck, and a role holding all of them.
-- Unqualified tables live in dbo.

CREATE SCHEMA BL
GO
CREATE SCHEMA MD
GO
CREATE SCHEMA M2
GO

CREATE TABLE BL.FSMaterial (
    ColorCode nvarchar(200) NULL,
    IncomDate datetime NULL,
    MtrID uniqueidentifier NULL,
    NewMtrCode nvarchar(200) NULL,
    PrdCode nvarchar(200) NULL,
    PrintTime datetime NULL,
    PrintUserID nvarchar(200) NULL,
    Qty decimal(18,4) NULL,
    SN nvarchar(200) NULL,
    SNID uniqueidentifier NULL
)
GO

CREATE TABLE BL.FSMaterialInStockRec (
    ModifyTime datetime NULL,
    MtrID uniqueidentifier NULL,
    SNID uniqueidentifier NULL,
    StkPos nvarchar(200) NULL,
    StkPosTime datetime NULL,
    StkPosUserID nvarchar(200) NULL,
    UserID nvarchar(200) NULL
)
GO

CREATE TABLE BL.FSMaterialStock (
    MtrID uniqueidentifier NULL,
    StkQty decimal(18,4) NULL,
    UserID nvarchar(200) NULL
)
GO

CREATE TABLE BL.FSMaterialStockOpeRec (
    ModifyTime datetime NULL,
    ModifyUserID nvarchar(200) NULL,
    OpeType nvarchar(200) NULL,
    SNID uniqueidentifier NULL
)
GO

CREATE TABLE BL.GlueHeadActualAmount (
    ModelNo nvarchar(200) NULL,
    ModifyTime datetime NULL,
    OrderNo nvarchar(200) NULL,
    RecID uniqueidentifier NULL,
    UserID nvarchar(200) NULL,
    Weight decimal(18,4) NULL
)
GO

CREATE TABLE BL.MtrRealTimeStock (
    MtrID uniqueidentifier NULL,
    StkID uniqueidentifier NULL,
    StkQty decimal(18,4) NULL,
    UpdateTime datetime NULL,
    UserID nvarchar(200) NULL
)
GO

CREATE TABLE BL.MtrRequirement (
    AuditTime datetime NULL,
    AuditUser nvarchar(200) NULL,
    BillNo nvarchar(200) NULL,
    IsAudit bit NULL,
    ModifyTime datetime NULL,
    ReqBillNo nvarchar(200) NULL,
    ReqID uniqueidentifier NOT NULL PRIMARY KEY,
    SFID uniqueidentifier NULL,
    UserID nvarchar(200) NULL
)
GO

-- Delete removes only the header; its lines go with it.
CREATE TABLE BL.MtrRequirementDetail (
    DetailID uniqueidentifier NULL,
    MtrID uniqueidentifier NULL,
    ReqID uniqueidentifier NULL,
    ReqQty decimal(18,4) NULL,
    FOREIGN KEY (ReqID) REFERENCES BL.MtrRequirement (ReqID) ON DELETE CASCADE
)
GO

CREATE TABLE BL.MtrReturn (
    ModifyTime datetime NULL,
    RecID uniqueidentifier NULL,
    ReturnNo nvarchar(200) NULL,
    ReturnReson nvarchar(max) NULL,
    UserID nvarchar(200) NULL
)
GO

CREATE TABLE BL.MtrReturnDetail (
    DetailID uniqueidentifier NULL,
    MtrID uniqueidentifier NULL,
    Qty decimal(18,4) NULL,
    RecID uniqueidentifier NULL,
    SNID uniqueidentifier NULL
)
GO

CREATE TABLE BL.MtrStockInRec (
    BillNo nvarchar(200) NULL,
    ConfirmStatus bit NULL,
    ConfirmTime datetime NULL,
    ConfirmUserID nvarchar(200) NULL,
    CreateListStatus bit NULL,
    ModifyTime datetime NULL,
    PayStatus bit NULL,
    RecID uniqueidentifier NULL,
    StockCode nvarchar(200) NULL,
    UserID nvarchar(200) NULL
)
GO

CREATE TABLE BL.MtrStockInRecDetail (
    DetailID uniqueidentifier NULL,
    MtrID uniqueidentifier NULL,
    RecID uniqueidentifier NULL,
    SNID uniqueidentifier NULL,
    StkPos nvarchar(200) NULL,
    StkPosTime datetime NULL,
    StkPosUserID nvarchar(200) NULL
)
GO

CREATE TABLE BL.MtrStockOut (
    ConfirmStatus bit NULL,
    ConfirmTime datetime NULL,
    ConfirmUserID nvarchar(200) NULL,
    ModifyTime datetime NULL,
    MSNo nvarchar(200) NULL,
    MSOID uniqueidentifier NULL,
    NewLineStock nvarchar(200) NULL,
    UserID nvarchar(200) NULL
)
GO

CREATE TABLE BL.MtrStockOutDetail (
    DetailID uniqueidentifier NULL,
    MSOID uniqueidentifier NULL,
    MtrID uniqueidentifier NULL,
    Qty decimal(18,4) NULL,
    SNID uniqueidentifier NULL
)
GO

CREATE TABLE BL.PurchaseOrder (
    AuditTime datetime NULL,
    AuditUser nvarchar(200) NULL,
    BillNo nvarchar(200) NULL,
    Currency nvarchar(200) NULL,
    IsAudit bit NULL,
    ModifyTime datetime NULL,
    MtrReqID uniqueidentifier NULL,
    PaymentCycle int NULL,
    POID uniqueidentifier NOT NULL PRIMARY KEY,
    PurchaseDate datetime NULL,
    UnAuditTime datetime NULL,
    UnAuditUserID nvarchar(200) NULL,
    UserID nvarchar(200) NULL
)
GO

-- Delete removes only the header; its lines go with it.
CREATE TABLE BL.PurchaseOrderDetail (
    Amount decimal(18,4) NULL,
    DetailID uniqueidentifier NULL,
    MtrID uniqueidentifier NULL,
    POID uniqueidentifier NULL,
    Price decimal(18,4) NULL,
    PurchaseQty decimal(18,4) NULL,
    FOREIGN KEY (POID) REFERENCES BL.PurchaseOrder (POID) ON DELETE CASCADE
)
GO

CREATE TABLE BL.SalesFocus (
    AuditTime datetime NULL,
    AuditUserID nvarchar(200) NULL,
    BillNo nvarchar(200) NULL,
    FocusDate nvarchar(200) NULL,
    IsAudit bit NULL,
    ModifyTime datetime NULL,
    SalesMan nvarchar(200) NULL,
    SFID uniqueidentifier NOT NULL PRIMARY KEY,
    SName nvarchar(200) NULL,
    UnAuditTime datetime NULL,
    UnAuditUserID nvarchar(200) NULL,
    UserID nvarchar(200) NULL
)
GO

-- Delete removes only the header; its lines go with it.
CREATE TABLE BL.SalesFocusDetail (
    Amount decimal(18,4) NULL,
    DetailID uniqueidentifier NULL,
    FocusQty decimal(18,4) NULL,
    PrdCode nvarchar(200) NULL,
    SFID uniqueidentifier NULL,
    FOREIGN KEY (SFID) REFERENCES BL.SalesFocus (SFID) ON DELETE CASCADE
)
GO

CREATE TABLE BL.SalesOrder (
    AuditTime datetime NULL,
    AuditUserID nvarchar(200) NULL,
    DeliveryDate datetime NULL,
    IsAudit bit NULL,
    ModifyTime datetime NULL,
    SFID uniqueidentifier NULL,
    SOID uniqueidentifier NOT NULL PRIMARY KEY,
    SONO nvarchar(200) NULL,
    TodayPO nvarchar(200) NULL,
    UnAuditTime datetime NULL,
    UnAuditUserID nvarchar(200) NULL,
    UserID nvarchar(200) NULL
)
GO

-- Delete removes only the header; its lines go with it.
CREATE TABLE BL.SalesOrderDetail (
    BoxNum decimal(18,4) NULL,
    DetailID uniqueidentifier NULL,
    OutAmount decimal(18,4) NULL,
    PalletNum decimal(18,4) NULL,
    PrdCode nvarchar(200) NULL,
    ReqQty decimal(18,4) NULL,
    SOID uniqueidentifier NULL,
    FOREIGN KEY (SOID) REFERENCES BL.SalesOrder (SOID) ON DELETE CASCADE
)
GO

CREATE TABLE BL.WarningNotice (
    ModifyTime datetime NULL,
    UserID nvarchar(200) NULL,
    WarnID uniqueidentifier NOT NULL PRIMARY KEY,
    WarningDetail nvarchar(max) NULL,
    WarningName nvarchar(200) NULL
)
GO

-- Delete removes only the header; its lines go with it.
CREATE TABLE BL.WarningNoticeDetail (
    DetailID uniqueidentifier NULL,
    UserName nvarchar(200) NULL,
    WarnID uniqueidentifier NULL,
    FOREIGN KEY (WarnID) REFERENCES BL.WarningNotice (WarnID) ON DELETE CASCADE
)
GO

CREATE TABLE MD.Color (
    AuditTime datetime NULL,
    AuditUserID nvarchar(200) NULL,
    CID uniqueidentifier NULL,
    ColorName nvarchar(200) NULL,
    IsAudit bit NULL,
    ModifyTime datetime NULL,
    UserID nvarchar(200) NULL
)
GO

CREATE TABLE MD.Customer (
    AuditTime datetime NULL,
    AuditUserID nvarchar(200) NULL,
    ContractPhoneNo nvarchar(200) NULL,
    ContractUser nvarchar(200) NULL,
    Currency nvarchar(200) NULL,
    IsAudit bit NULL,
    ModifyTime datetime NULL,
    PaymentCycle int NULL,
    ReceiveAddr nvarchar(200) NULL,
    ReceivePhoneNo nvarchar(200) NULL,
    ReceiveUser nvarchar(200) NULL,
    SCode nvarchar(200) NULL,
    SID uniqueidentifier NULL,
    SName nvarchar(200) NULL,
    TaxRate decimal(18,4) NULL,
    UnAuditTime datetime NULL,
    UnAuditUserID nvarchar(200) NULL,
    UserID nvarchar(200) NULL
)
GO

CREATE TABLE MD.Material (
    AuditTime datetime NULL,
    AuditUserID nvarchar(200) NULL,
    Color nvarchar(200) NULL,
    IsAudit bit NULL,
    MaterialType nvarchar(200) NULL,
    ModifyTime datetime NULL,
    MtrCode nvarchar(200) NULL,
    MtrID uniqueidentifier NULL,
    MtrName nvarchar(200) NULL,
    MtrSpec nvarchar(200) NULL,
    SID uniqueidentifier NULL,
    UnAuditTime datetime NULL,
    UnAuditUserID nvarchar(200) NULL,
    UserID nvarchar(200) NULL
)
GO

CREATE TABLE MD.MtrPrice (
    AuditTime datetime NULL,
    AuditUserID nvarchar(200) NULL,
    IsAudit bit NULL,
    ModifyTime datetime NULL,
    MtReason nvarchar(max) NULL,
    MtrID uniqueidentifier NULL,
    PID uniqueidentifier NULL,
    Price decimal(18,4) NULL,
    Type nvarchar(200) NULL,
    UnAuditTime datetime NULL,
    UnAuditUserID nvarchar(200) NULL,
    UserID nvarchar(200) NULL
)
GO

CREATE TABLE MD.MtrPriceHistory (
    ModifyTime datetime NULL,
    MtReason nvarchar(max) NULL,
    MtrID uniqueidentifier NULL,
    PID uniqueidentifier NULL,
    Price decimal(18,4) NULL,
    UserID nvarchar(200) NULL,
    VersionID uniqueidentifier NULL
)
GO

CREATE TABLE MD.MtrType (
    RecID uniqueidentifier NULL,
    Type nvarchar(200) NULL
)
GO

CREATE TABLE MD.PBOM (
    AuditTime datetime NULL,
    AuditUserID nvarchar(200) NULL,
    BID uniqueidentifier NOT NULL PRIMARY KEY,
    IsAble bit NULL,
    IsAudit bit NULL,
    ModifyTime datetime NULL,
    PrdCode nvarchar(200) NULL,
    UnAuditTime datetime NULL,
    UnAuditUserID nvarchar(200) NULL,
    UserID nvarchar(200) NULL,
    VersonNo nvarchar(200) NULL
)
GO

-- Delete removes only the header; its lines go with it.
CREATE TABLE MD.PBOMDetail (
    AllWeight decimal(18,4) NULL,
    BID uniqueidentifier NULL,
    DetailID uniqueidentifier NULL,
    LossRate decimal(18,4) NULL,
    LossWeight decimal(18,4) NULL,
    MtrID uniqueidentifier NULL,
    StdReqQty decimal(18,4) NULL,
    WaterGateWeight decimal(18,4) NULL,
    FOREIGN KEY (BID) REFERENCES MD.PBOM (BID) ON DELETE CASCADE
)
GO

CREATE TABLE MD.PrdPrice (
    PID uniqueidentifier NOT NULL PRIMARY KEY,
    AuditTime datetime NULL,
    AuditUserID nvarchar(200) NULL,
    IsAudit bit NULL,
    ModifyTime datetime NULL,
    MtReason nvarchar(max) NULL,
    PrdCode nvarchar(200) NULL,
    Price decimal(18,4) NULL,
    UnAuditTime datetime NULL,
    UnAuditUserID nvarchar(200) NULL,
    UserID nvarchar(200) NULL
)
GO

CREATE TABLE MD.PrdPriceHistory (
    ModifyTime datetime NULL,
    MtReason nvarchar(max) NULL,
    PID uniqueidentifier NULL,
    PrdCode nvarchar(200) NULL,
    Price decimal(18,4) NULL,
    UserID nvarchar(200) NULL,
    VersionID uniqueidentifier NULL
)
GO

CREATE TABLE MD.Supplier (
    Addr nvarchar(200) NULL,
    AuditTime datetime NULL,
    AuditUserID nvarchar(200) NULL,
    ContractPhoneNo nvarchar(200) NULL,
    ContractUser nvarchar(200) NULL,
    Currency nvarchar(200) NULL,
    IsAudit bit NULL,
    ModifyTime datetime NULL,
    PaymentCycle int NULL,
    SCode nvarchar(200) NULL,
    SID uniqueidentifier NULL,
    SName nvarchar(200) NULL,
    TaxRate decimal(18,4) NULL,
    UnAuditTime datetime NULL,
    UnAuditUserID nvarchar(200) NULL,
    UserID nvarchar(200) NULL
)
GO

CREATE TABLE dbo.BillNo (
    BizDate datetime NULL,
    BizName nvarchar(200) NULL,
    Counter int NULL,
    RowID uniqueidentifier NULL
)
GO

CREATE TABLE dbo.BoxInRec (
    BizTime datetime NULL,
    BoxCount int NULL,
    BoxNo nvarchar(200) NULL,
    Model nvarchar(200) NULL,
    RecID uniqueidentifier NULL,
    UserID nvarchar(200) NULL
)
GO

CREATE TABLE dbo.BoxOutRec (
    BizTime datetime NULL,
    BoxCount int NULL,
    BoxNo nvarchar(200) NULL,
    Model nvarchar(200) NULL,
    RecID uniqueidentifier NULL,
    UserID nvarchar(200) NULL
)
GO

CREATE TABLE dbo.BoxSNLabelPrintRec (
    BizTime datetime NULL,
    Model nvarchar(200) NULL,
    SN nvarchar(200) NULL,
    UserID nvarchar(200) NULL
)
GO

CREATE TABLE dbo.Currency (
    Currency nvarchar(200) NULL
)
GO

CREATE TABLE dbo.CurrMsgNoticeRec (
    CreateTime datetime NULL,
    CreateUserID nvarchar(200) NULL,
    FuncID uniqueidentifier NULL,
    RecID uniqueidentifier NULL
)
GO

CREATE TABLE dbo.DocInfo (
    DocID uniqueidentifier NULL,
    DocName nvarchar(200) NULL,
    FileName nvarchar(200) NULL,
    ModifyTime datetime NULL,
    PrdCode nvarchar(200) NULL,
    RecStatus bit NULL,
    UserID nvarchar(200) NULL
)
GO

CREATE TABLE dbo.GoodsPrepareDetail (
    BoxNo nvarchar(200) NULL,
    DtRowID uniqueidentifier NULL,
    Qty int NULL
)
GO

CREATE TABLE dbo.IssueDocRec (
    BizTime datetime NULL,
    KBID uniqueidentifier NULL,
    PrdCode nvarchar(200) NULL,
    RecID uniqueidentifier NULL,
    UserID nvarchar(200) NULL
)
GO

CREATE TABLE dbo.KanbanInfo (
    IPAddr nvarchar(200) NULL,
    KBID uniqueidentifier NULL,
    KBName nvarchar(200) NULL,
    ModifyTime datetime NULL,
    RecStatus bit NULL,
    UserID nvarchar(200) NULL
)
GO

CREATE TABLE dbo.MsgNoticeReadStatusRec (
    IsRead bit NULL,
    NoticeRecID uniqueidentifier NULL,
    ReadTime datetime NULL,
    RecID uniqueidentifier NULL,
    UserID nvarchar(200) NULL
)
GO

CREATE TABLE dbo.MsgNoticeUserRec (
    FuncCode nvarchar(200) NULL,
    FuncDesc nvarchar(200) NULL,
    FuncID uniqueidentifier NULL,
    ModifyTime datetime NULL,
    ModifyUserID nvarchar(200) NULL
)
GO

CREATE TABLE dbo.MsgNoticeUserRecDetail (
    DetailID uniqueidentifier NULL,
    FuncID uniqueidentifier NULL,
    NoticeUserID nvarchar(200) NULL
)
GO

CREATE TABLE dbo.MtrLablePrint (
    BatchNo nvarchar(200) NULL,
    ColorCode nvarchar(200) NULL,
    InComDate datetime NULL,
    ModifyTime datetime NULL,
    PODetailID uniqueidentifier NULL,
    PrdCode nvarchar(200) NULL,
    Qty decimal(18,4) NULL,
    SN nvarchar(200) NULL,
    SNID uniqueidentifier NULL,
    UserID nvarchar(200) NULL
)
GO

CREATE TABLE dbo.MtrPayInfo (
    Amount decimal(18,4) NULL,
    AuditListTime datetime NULL,
    AuditListUserID nvarchar(200) NULL,
    AuditPayTime datetime NULL,
    AuditPayUserID nvarchar(200) NULL,
    Currency nvarchar(200) NULL,
    InvoiceInfo nvarchar(max) NULL,
    ListStatus int NULL,
    OpInvoiceTime datetime NULL,
    OpInvoiceUserID nvarchar(200) NULL,
    OpPayInfoTime datetime NULL,
    OpPayInfoUserID nvarchar(200) NULL,
    OpTime datetime NULL,
    OpUserID nvarchar(200) NULL,
    PayInfo nvarchar(max) NULL,
    PayTime datetime NULL,
    RowID uniqueidentifier NULL,
    SName nvarchar(200) NULL
)
GO

CREATE TABLE dbo.MtrPayInfoDetail (
    Amount decimal(18,4) NULL,
    BillNo nvarchar(200) NULL,
    Currency nvarchar(200) NULL,
    ModifyTime datetime NULL,
    PayListRowID uniqueidentifier NULL,
    PaymentCycle int NULL,
    PayTime datetime NULL,
    POBillNo nvarchar(200) NULL,
    RecID uniqueidentifier NULL,
    SName nvarchar(200) NULL,
    StockCode nvarchar(200) NULL
)
GO

CREATE TABLE dbo.MtrStkInPayDetail (
    Amount decimal(18,4) NULL,
    MtrCode nvarchar(200) NULL,
    MtrName nvarchar(200) NULL,
    Price decimal(18,4) NULL,
    Qty decimal(18,4) NULL,
    RecID uniqueidentifier NULL
)
GO

CREATE TABLE dbo.PrdReceivablesDetail (
    Amount decimal(18,4) NULL,
    CatID uniqueidentifier NULL,
    CreditingListRowID uniqueidentifier NULL,
    CreditingTime datetime NULL,
    Currency nvarchar(200) NULL,
    Customer nvarchar(200) NULL,
    PaymentCycle int NULL,
    RecID uniqueidentifier NULL,
    StkOutBillNo nvarchar(200) NULL,
    StkOutTime datetime NULL
)
GO

CREATE TABLE dbo.PrdReceivablesInfo (
    Amount decimal(18,4) NULL,
    AuditBillingTime datetime NULL,
    AuditBillingUserID nvarchar(200) NULL,
    AuditListTime datetime NULL,
    AuditListUserID nvarchar(200) NULL,
    CreditingTime datetime NULL,
    Currency nvarchar(200) NULL,
    Customer nvarchar(200) NULL,
    InvoiceInfo nvarchar(max) NULL,
    ListStatus int NULL,
    OpInvoiceTime datetime NULL,
    OpInvoiceUserID nvarchar(200) NULL,
    OpReceivablesTime datetime NULL,
    OpReceivablesUserID nvarchar(200) NULL,
    OpTime datetime NULL,
    OpUserID nvarchar(200) NULL,
    ReceivablesInfo nvarchar(max) NULL,
    RowID uniqueidentifier NULL
)
GO

CREATE TABLE dbo.PrdReceivablesStkOutDetail (
    Amount decimal(18,4) NULL,
    CatID uniqueidentifier NULL,
    PrdCode nvarchar(200) NULL,
    Price decimal(18,4) NULL,
    Qty decimal(18,4) NULL
)
GO

CREATE TABLE dbo.PrdReturnGoods (
    AuditStatus bit NULL,
    AuditTime datetime NULL,
    AuditUserID nvarchar(200) NULL,
    BillNo nvarchar(200) NULL,
    Customer nvarchar(200) NULL,
    OpTime datetime NULL,
    OpUserID nvarchar(200) NULL,
    PrdCode nvarchar(200) NULL,
    Qty int NULL,
    ReceivablesStatus bit NULL,
    RowID uniqueidentifier NULL,
    SCode nvarchar(200) NULL
)
GO

-- LowStkQty/HighStkQty/StkExpiredDay: decimal as PrdStdInfoDAL reads and writes them; the stock queries read them as int.
CREATE TABLE dbo.PrdStdInfo (
    PrdCode nvarchar(200) NOT NULL PRIMARY KEY,
    Access nvarchar(200) NULL,
    AuditTime datetime NULL,
    AuditUserID nvarchar(200) NULL,
    BoxModel nvarchar(200) NULL,
    BoxStdQty decimal(18,4) NULL,
    Color nvarchar(200) NULL,
    Cost decimal(18,4) NULL,
    FormingMachineTons decimal(18,4) NULL,
    FormingPriceCycle nvarchar(200) NULL,
    Gate nvarchar(200) NULL,
    HighStkQty decimal(18,4) NULL,
    IsAudit bit NULL,
    LowStkQty decimal(18,4) NULL,
    ModelingPrice decimal(18,4) NULL,
    ModelName nvarchar(200) NULL,
    ModifyTime datetime NULL,
    PackagingMaterialPrice decimal(18,4) NULL,
    Pallet nvarchar(200) NULL,
    PrdName nvarchar(200) NULL,
    PrdPriceWeight decimal(18,4) NULL,
    Profile nvarchar(200) NULL,
    RecStatus bit NULL,
    RecyclingRatio decimal(18,4) NULL,
    RunnerQuoteWeight decimal(18,4) NULL,
    SalePrice decimal(18,4) NULL,
    SName nvarchar(200) NULL,
    Spec nvarchar(200) NULL,
    StkExpiredDay decimal(18,4) NULL,
    UnAuditTime datetime NULL,
    UnAuditUserID nvarchar(200) NULL,
    UserID nvarchar(200) NULL
)
GO

CREATE TABLE dbo.ProducePlan (
    AuditStatus bit NULL,
    AuditTime datetime NULL,
    AuditUserID nvarchar(200) NULL,
    EqQty int NULL,
    EqRemark nvarchar(max) NULL,
    ModelTon decimal(18,4) NULL,
    OpTime datetime NULL,
    OpUserID nvarchar(200) NULL,
    PlanWorkTime datetime NULL,
    PrdCode nvarchar(200) NULL,
    ProBillNo nvarchar(200) NULL,
    RowID uniqueidentifier NULL,
    UnAuditTime datetime NULL,
    UnAuditUserID nvarchar(200) NULL
)
GO

CREATE TABLE dbo.S_User (
    CreateTime datetime NULL,
    LinkName nvarchar(200) NULL,
    LinkPhone nvarchar(200) NULL,
    Password nvarchar(200) NULL,
    UserID nvarchar(200) NULL,
    UserName nvarchar(200) NULL
)
GO

CREATE TABLE dbo.StkCheckPlan (
    RecID uniqueidentifier NOT NULL PRIMARY KEY,
    BillNo nvarchar(200) NULL,
    EndTime datetime NULL,
    ModifyTime datetime NULL,
    StartTime datetime NULL,
    StockCode nvarchar(200) NULL,
    UserID nvarchar(200) NULL
)
GO

-- GetFromInStock inserts RowID, RecID and StkInRowID only; a plan delete cascades here.
CREATE TABLE dbo.StkCheckPlanDetail (
    CheckTime datetime NULL,
    CheckUserID nvarchar(200) NULL,
    IsChecked bit NULL DEFAULT (0),
    OutOfPlan bit NULL DEFAULT (0),
    RecID uniqueidentifier NULL,
    RowID uniqueidentifier NULL,
    StkInRowID uniqueidentifier NULL,
    FOREIGN KEY (RecID) REFERENCES dbo.StkCheckPlan (RecID) ON DELETE CASCADE
)
GO

CREATE TABLE dbo.StkOpLog (
    BillNo nvarchar(200) NULL,
    BizTime datetime NULL,
    BoxNo nvarchar(200) NULL,
    LogID uniqueidentifier NULL,
    OpType int NULL,
    PrdCode nvarchar(200) NULL,
    Qty int NULL,
    StkInRowID uniqueidentifier NULL,
    UserID nvarchar(200) NULL
)
GO

CREATE TABLE dbo.StockInRec (
    BillNo nvarchar(200) NULL,
    BoxCount int NULL,
    ConfirmStatus bit NULL,
    ConfirmTime datetime NULL,
    ConfirmUserID nvarchar(200) NULL,
    FQCStatus int NULL,
    FQCTime datetime NULL,
    FQCUserID nvarchar(200) NULL,
    ModifyTime datetime NULL,
    PrdCode nvarchar(200) NULL,
    RecID uniqueidentifier NULL,
    RecStatus bit NULL,
    Stock nvarchar(200) NULL,
    TotalQty int NULL,
    UserID nvarchar(200) NULL
)
GO

CREATE TABLE dbo.StockInRecBoxDetail (
    BoxNo nvarchar(200) NULL,
    CurrentStockPos nvarchar(200) NULL,
    IsOut bit NULL,
    PosChangedTime datetime NULL,
    Qty int NULL,
    RecID uniqueidentifier NULL,
    RowID uniqueidentifier NULL,
    ScanIdx int NULL
)
GO

CREATE TABLE dbo.StockInventory (
    BoxQty int NULL,
    PrdCode nvarchar(200) NULL,
    Qty int NULL,
    Stock nvarchar(200) NULL
)
GO

CREATE TABLE dbo.StockOutPlan (
    RecID uniqueidentifier NOT NULL PRIMARY KEY,
    Addr nvarchar(200) NULL,
    BillNo nvarchar(200) NULL,
    Contact nvarchar(200) NULL,
    Customer nvarchar(200) NULL,
    DeliveryDate datetime NULL,
    ModifyTime datetime NULL,
    PhoneNo nvarchar(200) NULL,
    PlanRemark nvarchar(max) NULL,
    RecStatus bit NULL,
    SaleOrderNo nvarchar(200) NULL,
    UserID nvarchar(200) NULL
)
GO

-- Add leaves CreateListStatus out and the receivables query looks for 0; a plan delete cascades here.
CREATE TABLE dbo.StockOutPlanCat (
    CatID uniqueidentifier NOT NULL PRIMARY KEY,
    CatName nvarchar(200) NULL,
    CreateListStatus bit NULL DEFAULT (0),
    RecID uniqueidentifier NULL,
    StkOutBillNo nvarchar(200) NULL,
    StkOutConfirmUserID nvarchar(200) NULL,
    StkOutTime datetime NULL,
    FOREIGN KEY (RecID) REFERENCES dbo.StockOutPlan (RecID) ON DELETE CASCADE
)
GO

-- Qty: int as StockOutPlanCatDetailDAL reads and writes it; PrdReceivablesDetailDAL.Get(Guid) reads it as decimal.
CREATE TABLE dbo.StockOutPlanCatDetail (
    CatID uniqueidentifier NULL,
    DtRemark nvarchar(max) NULL,
    IsFinished bit NULL,
    PrdCode nvarchar(200) NULL,
    PrepareTime datetime NULL,
    PrepareUserID nvarchar(200) NULL,
    Qty int NULL,
    RowID uniqueidentifier NULL,
    FOREIGN KEY (CatID) REFERENCES dbo.StockOutPlanCat (CatID) ON DELETE CASCADE
)
GO

CREATE TABLE dbo.StockOutRec (
    ConfirmStatus bit NULL,
    RecID uniqueidentifier NULL
)
GO

CREATE TABLE dbo.StockOutRecDetail (
    BoxDtRowID uniqueidentifier NULL,
    IsReturn bit NULL,
    RecID uniqueidentifier NULL
)
GO

CREATE TABLE dbo.T_Charactor (
    CharactorName nvarchar(200) NULL,
    CharactorNo nvarchar(200) NULL,
    CreateTime datetime NULL,
    RowID uniqueidentifier NULL,
    UserType nvarchar(200) NULL
)
GO

CREATE TABLE dbo.T_CharactorRole (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    CharactorNo nvarchar(200) NULL,
    ResourceID int NULL
)
GO

CREATE TABLE dbo.T_Log (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    OperDetail nvarchar(max) NULL,
    OperTime datetime NULL,
    OrderNo nvarchar(200) NULL,
    UserID nvarchar(200) NULL,
    UserName nvarchar(200) NULL
)
GO

CREATE TABLE dbo.T_Resource (
    CharactorNo nvarchar(200) NULL,
    ID int NULL,
    ParentID int NULL,
    ResourceName nvarchar(200) NULL,
    ResourceNo nvarchar(200) NULL
)
GO

CREATE TABLE dbo.T_User (
    CharactorNo nvarchar(200) NULL,
    CreateTime datetime NULL,
    DeptName nvarchar(200) NULL,
    DeptNo nvarchar(200) NULL,
    EmployeeType nvarchar(200) NULL,
    Gender nvarchar(200) NULL,
    Hiredate datetime NULL,
    LastLoginTime datetime NULL,
    Leavedate nvarchar(200) NULL,
    Password nvarchar(200) NULL,
    PhoneNo nvarchar(200) NULL,
    Post nvarchar(200) NULL,
    Remark nvarchar(max) NULL,
    ShortCode nvarchar(200) NULL,
    State nvarchar(200) NULL,
    UserID nvarchar(200) NULL,
    UserName nvarchar(200) NULL
)
GO

CREATE TABLE dbo.T_UserRole (
    ResourceID int NULL,
    UserID nvarchar(200) NULL
)
GO

CREATE TABLE dbo.UT_CEFile (
    BIN varbinary(max) NULL,
    FileName nvarchar(200) NULL,
    VersionID uniqueidentifier NULL
)
GO

CREATE TABLE dbo.UT_CEVersion (
    ClientType int NULL,
    PubTime datetime NULL,
    VersionID uniqueidentifier NULL
)
GO

CREATE TABLE dbo.WarningNoticeRec (
    CreateTime datetime NULL,
    CreateUserID nvarchar(200) NULL,
    ReleaseTime datetime NULL,
    ReleaseUserID nvarchar(200) NULL,
    WarnDesc nvarchar(max) NULL,
    WarnID uniqueidentifier NULL,
    WarnName nvarchar(200) NULL
)
GO

-- Seed rows. ResourceNo is a menu item's Tag or a name given to UserRightCheck.CheckRight;
-- ParentID groups them by menu (OrderMgrCenter and LabelMgrCenter only group the untagged menus).
INSERT INTO dbo.T_Resource (ID, ResourceNo, ResourceName, ParentID) VALUES
(100, 'BasicDataMgrCenter', N'基础资料管理', 0),
(101, 'UserMgr', N'用户管理', 100),
(102, 'CharactorMgr', N'角色管理', 100),
(103, 'FrmChangePwd', N'修改密码', 100),
(104, 'MsgNoticeUserMgr', N'消息通知人员', 100),
(105, 'DocMgr', N'ESOP文档管理', 100),
(106, 'ColorMgr', N'颜色管理', 100),
(107, 'ColorAduit', N'颜色审核', 106),
(108, 'SupplierMgr', N'供应商管理', 100),
(109, 'SupplierAduit', N'供应商审核', 108),
(110, 'MaterialMgr', N'物料管理', 100),
(111, 'MaterialAduit', N'物料审核', 110),
(112, 'MtrPriceMgr', N'物料价格管理', 100),
(113, 'MtrPriceAduit', N'物料价格审核', 112),
(114, 'CustomerMgr', N'客户管理', 100),
(115, 'CustormerAduit', N'客户审核', 114),
(116, 'PrdStdMgr', N'产品标准管理', 100),
(117, 'PrdAduit', N'产品审核', 116),
(118, 'PrdPrice', N'产品价格管理', 100),
(119, 'PBOM', N'产品BOM管理', 100),
(120, 'PBOMAduit', N'产品BOM审核', 119),
(200, 'OrderMgrCenter', N'单据管理', 0),
(201, 'SalesFocus', N'销售预测', 200),
(202, 'SalesFocusAduit', N'销售预测审核', 201),
(203, 'MtrRequirement', N'物料需求', 200),
(204, 'MtrRequirementAduit', N'物料需求审核', 203),
(205, 'PurchaseOrder', N'采购订单', 200),
(206, 'PurchaseOrderAduit', N'采购订单审核', 205),
(207, 'SalesOrder', N'销售订单', 200),
(208, 'SalesOrderAduit', N'销售订单审核', 207),
(300, 'LabelMgrCenter', N'标签管理', 0),
(301, 'MtrLable', N'物料标签打印', 300),
(302, 'FSMtrLable', N'FS物料标签打印', 300),
(400, 'PlanMgrCenter', N'计划管理', 0),
(401, 'StkOutPlanMgr', N'出库计划管理', 400),
(402, 'ProducePlan', N'生产计划管理', 400),
(500, 'ESOP', N'ESOP', 0),
(501, 'IssueDocs', N'文档下发', 500),
(502, 'KBPowerCtrl', N'看板电源控制', 500),
(600, 'frmReg', N'注册', 0)
GO
-- The Admin role holds every resource; UserRoleDAL.Get('Admin') loads them at login.
INSERT INTO dbo.T_Charactor (RowID, CharactorNo, CharactorName, CreateTime) VALUES
('00000000-0000-0000-0000-000000000001', 'Admin', N'系统管理员', GETDATE())
GO
INSERT INTO dbo.T_CharactorRole (CharactorNo, ResourceID) VALUES
('Admin', 100), ('Admin', 101), ('Admin', 102), ('Admin', 103), ('Admin', 104), ('Admin', 105), ('Admin', 106), ('Admin', 107),
('Admin', 108), ('Admin', 109), ('Admin', 110), ('Admin', 111), ('Admin', 112), ('Admin', 113), ('Admin', 114), ('Admin', 115),
('Admin', 116), ('Admin', 117), ('Admin', 118), ('Admin', 119), ('Admin', 120), ('Admin', 200), ('Admin', 201), ('Admin', 202),
('Admin', 203), ('Admin', 204), ('Admin', 205), ('Admin', 206), ('Admin', 207), ('Admin', 208), ('Admin', 300), ('Admin', 301),
('Admin', 302), ('Admin', 400), ('Admin', 401), ('Admin', 402), ('Admin', 500), ('Admin', 501), ('Admin', 502), ('Admin', 600)
GO
INSERT INTO dbo.T_User (UserID, UserName, Password, CharactorNo, State, CreateTime, LastLoginTime) VALUES
('admin', N'管理员', '6367C48DD193D56EA7B0BAAD25B19455E529F5EE', 'Admin', N'在职人员', GETDATE(), GETDATE())
GO
INSERT INTO dbo.Currency (Currency) VALUES ('RMB'), ('USD')
GO
INSERT INTO MD.MtrType (RecID, Type) VALUES
('00000000-0000-0000-0001-000000000001', 'Material'),
('00000000-0000-0000-0001-000000000002', 'Package'),
('00000000-0000-0000-0001-000000000003', 'Accessory')
GO
-- The notice function MsgNoticeInfo names; its recipients are set in FrmMsgNoticeUserInfo.
INSERT INTO dbo.MsgNoticeUserRec (FuncID, FuncCode, FuncDesc) VALUES
('00000000-0000-0000-0002-000000000001', 'MajorAlarm', N'重大报警')
GO
