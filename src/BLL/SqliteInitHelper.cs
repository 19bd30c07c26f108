using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SQLite;
using BalancePubLib.DAL;

namespace BalancePubLib.BLL
{
    /// <summary>
    /// Has no fields. Every method works through static SqlLiteDal calls, so an instance carries no
    /// state, and two instances act on the same database. It has no access modifier, so it is
    /// internal to its assembly.
    /// </summary>
    class SqliteInitHelper
    {
        /// <summary>
        /// Every statement here uses create ... if not exists, so a table that already exists keeps
        /// its rows and its old columns untouched. That is why UpdateSql has to follow to add any
        /// columns that are missing. The one table that can be rebuilt is ItemAddendums, which is
        /// dropped when it still has a Mnemonic column. Operators comes from CreateTableOperators.
        /// UpdateSql holds a second copy of that definition for its rebuild, so the two copies have
        /// to be changed together.
        /// </summary>
        public void CreateTables()
        {
            //操作员表
            CreateTableOperators();
            //系统参数表
            SqlLiteDal.ExcuteSQL(@"
                create table if not exists SysParms (
	                TenantId bigint not null,
	                KeyId varchar(30) not null,
	                KeyValue varchar(128),
                    Type varchar(20) null,
                    Menu varchar(50) null,
	                primary key (TenantId, KeyId)
                );
            ");

            //分类表
            SqlLiteDal.ExcuteSQL(@"
                create table if not exists Categories (
						Id bigint not null,
						TenantId bigint not null,
						Code varchar(6) null,
						Name nvarchar(32) null,
						ParentId bigint null,
                    Status int null,
                    SortNo int null,
						constraint PK_Categories primary key (Id) 
					);
					create unique index if not exists Index_Categories on Categories (TenantId ASC,Code ASC); 
            ");
            //品牌表
            SqlLiteDal.ExcuteSQL(@"
                create table if not exists Brands (
						Id  bigint not null,
						TenantId bigint not null,
						Code varchar(6) null,
						Name nvarchar(32) null,
						constraint PK_Brands primary key (Id) 
					);
					create unique index if not exists Index_Brands on Brands (TenantId ASC,Code ASC);
            ");
            //供货单位表
            SqlLiteDal.ExcuteSQL(@"
                create table if not exists Vendors (
						 Id bigint not null,
						 TenantId bigint not null,
						 Code varchar(6) null,
						 Name nvarchar(40) null,
						 Mnemonic varchar(10) null,
						 Type varchar(1) null,
						 Status varchar(1) null,
						 Contacts nvarchar(24) null,
						 Phone varchar(32) null,
						 Address nvarchar(64) null,
						 Memo nvarchar(128) null,
						 constraint PK_Vendors primary key (Id) 
					) ;
            ");
            //1-5商品档案
            SqlLiteDal.ExcuteSQL(@"
                create table if not exists Items (
						 Id                   bigint          not null,
						 TenantId             bigint          not null,
						 Code                 varchar(24)     not null,
						 Name                 nvarchar(64)    not null,
						 ShortName            nvarchar(32)    not null,
						 Mnemonic             varchar(10)     not null,
                     FirstWord            varchar(1)      null,
						 Specification        nvarchar(32)    null,
						 UnitId               bigint          not null,
						 UnitName             nvarchar(12)    not null,
						 CategoryId           bigint          not null,
                     CategoryCode         varchar(9)      not null,
						 BrandId              bigint          null,
						 PurcPrice            decimal(15,2)   not null,
						 SalePrice            decimal(15,2)   not null,
						 VipPrice             decimal(15,2)   not null,
						 VipPrice2            decimal(15,2)   not null,
						 VipPrice3            decimal(15,2)   not null,
						 VipPrice4            decimal(15,2)   not null,
						 VipPrice5            decimal(15,2)   not null,
						 MinPrice             decimal(15,2)   not null,
						 IsDiscount           char(1)         not null,
                     AllowMemberDiscount  bit             not null,
						 AllowPromotion       bit             not null,
                     AllowDiscount        bit             not null,
						 AllowGive            bit             not null,
                     AllowChangePrice     bit             not null,
                     IsJuicing            bit             not null,
                     SelfCode             varchar(100)    null,
						 ItemType             char(1)         not null,
                     MeasureFlag          char(1)         null,
						 PackFactor           decimal(8,2)    not null,
						 DeductType           char(1)         not null,
						 DeductValue          decimal(8,2)    not null,
						 IsStock              char(1)         not null,
                     IsSerialNumberManagement  char(1)    not null,                     
                     IsScore              char(1) DEFAULT ('Y'),
                     ScoreValue           integer         null,
                     ProductionDate       datetime        null,
						 ValidityDays         smallint        not null,
						 Status               char(1)         not null,
						 Description          nvarchar(256)   null,
                     ImagePath            varchar(128) null,
                     UpdateTime           datetime        null,
                     ItemColorId          bigint          null,
                     ItemSizeId           bigint          null,
						 constraint PK_ITEMS primary key (Id) 
					) ;
					create unique index if not exists Index_ItemCode on Items (TenantId ASC,Code ASC) ;
					create index if not exists Index_Category on Items (TenantId ASC,CategoryId ASC) ;
					create index if not exists Index_Name on Items (TenantId ASC,Name ASC) ;
					create index if not exists Index_Mnemonic on Items (TenantId ASC,Mnemonic ASC) ;
                    create index if not exists Index_Status on Items (TenantId ASC,Code ASC, Status ASC);
            ");
            //1-6商品条码管理档案
            SqlLiteDal.ExcuteSQL(@"
                create table if not exists ItemMultcodes (
						 Id           bigint      not null,
						 TenantId     bigint      not null,
						 Code         varchar(24) not null,
						 ItemId       bigint      not null,
                     UpdateTime   datetime    null,
						 constraint PK_ITEMMULTCODES primary key (Id)
					);
					create index if not exists Index_ItemMultcodes on ItemMultcodes (TenantId ASC,Code ASC) ;
            ");
            //1-7商品颜色档案
            SqlLiteDal.ExcuteSQL(@"
                create table if not exists ItemColors (
						 Id           bigint        not null,
						 TenantId     bigint        not null,
						 Code         varchar(8)    not null,
						 Name         nvarchar(64)  not null,
                     Type         tinyint       null,
						 constraint PK_ITEMCOLORS primary key (Id)
					) ;
            ");

            //1-8商品尺码档案
            SqlLiteDal.ExcuteSQL(@"
                create table if not exists ItemSizes (
						 Id           bigint        not null,
						 TenantId     bigint        not null,
						 Code         varchar(8)    not null,
						 Name         nvarchar(64)  not null,
                     TypeId         bigint        null,
						 constraint PK_ITEMSIZES primary key (Id)
					) ;
            ");
            //1-9商品供应商表
            SqlLiteDal.ExcuteSQL(@"
                create table if not exists ItemVendors (
						 Id  bigint  not null,
						 TenantId bigint  not null,
						 BranchId bigint  not null,
						 ItemId bigint  not null,
						 VendorId bigint  not null,
						 ContractPrice decimal(15,2) not null, 
						 constraint PK_ItemVendors primary key (Id)
					) ;
					create index if not exists Index_ItemVendors on ItemVendors (TenantId ASC,BranchId ASC,ItemId ASC,VendorId ASC) ;
            ");
            //1-4支付方式表
            SqlLiteDal.ExcuteSQL(@"
                create table if not exists Payments (
						 Id         bigint  not null,
						 TenantId   bigint  not null,
						 Code       varchar(24) not null,
						 Name       nvarchar(20) not null,
						 CurrencyId bigint  not null,
						 CurrencyCode varchar(3) not null,
						 CurrencyName nvarchar(15) not null,
						 CurrencyRate decimal(8,4) not null,
                     PaymentType integer DEFAULT (0),
						 constraint PK_Payments primary key (Id)
					) ;
					create index if not exists Index_Payments on Payments (TenantId ASC,Code ASC) ;
            ");
            //1-2会员类型表
            SqlLiteDal.ExcuteSQL(@"
                create table if not exists MemberCategories (
						 Id         bigint  not null,
						 TenantId   bigint  not null,
						 Code       varchar(24) not null,
						 Name       nvarchar(20) not null,
						 Scheme char(1)  not null,
						 DiscountRate smallint null,
						 IsCountScore char(1) null,
						 constraint PK_MemberCategories primary key (Id)
					) ;
					create index if not exists Index_TenantId on MemberCategories (TenantId ASC,Code ASC) ;
            ");
            // Id is an integer primary key with autoincrement, so SQLite assigns it on insert and
            // never reuses a value, even after the newest row is deleted. WriteOffType and Status
            // are declared as byte. SQLite does not recognise that as an integer type name, so
            // under its type-affinity rules the columns get numeric affinity, and whole numbers
            // are still stored as integers.
            SqlLiteDal.ExcuteSQL(@"
                create table if not exists MemberWriteOffBills (
						 Id             integer primary key autoincrement,
						 TenantId       bigint not null,
						 MemberId       bigint not null,
						 MemberCode     varchar(32) not null,
						 MemberCardNo   varchar(32) null,
						 MemberName     nvarchar(64) not null,
						 MemberPhone    varchar(32) null,
						 BillNo         varchar(24) not null,
                     Amount         decimal(15,2) not null,
						 OperDate       datetime not null,
						 WriteOffType   byte not null,
                     Status         byte not null,
                     JsonData       nvarchar(4000) null
					) ;
					create index if not exists Index_TenantId on MemberWriteOffBills (TenantId ASC,OperDate DESC) ;
            ");
            //1-10在线销问表
            SqlLiteDal.ExcuteSQL(@"
                create table if not exists BillInfo (
						 Id  integer  primary key autoincrement,
						 TenantId bigint  not null, 
						 BranchId bigint  not null,
						 DataFlag integer  not null, 
						 BillNo varchar(20) null,
						 SaleWay integer not null,
						 SaleMoney decimal(15,2) not null,
                     Memo nvarchar(60) null,
						 SourceBillId bigint  null,
						 SourceBillNo varchar(20) null,
                     WxSheetNo varchar(32) null,
						 OperId bigint  null,   
                     OperatorCode varchar(32) null,
						 MemberId bigint  null,
						 MemberCode varchar(32) null,
                     MemberCardNo varchar(32) null,
						 MemberName nvarchar(20) null,
                     MemberPhone varchar(32) null,
						 Birthday varchar(12) null,
						 AccountScore integer  null,
						 CategoryId bigint  null,
						 CategoryCode varchar(2) null,
						 CategoryName nvarchar(20) null,
						 Scheme varchar(1) null,
						 DiscountRate smallint null,
						 IsCountScore varchar(1) null,
                     IsSaving varchar(1) null,
                     SaleTag varchar(32) null
				) ;
            ");

            //1-11在线销售流水表
            SqlLiteDal.ExcuteSQL(@"
                create table if not exists SaleFlows (
					Id  integer primary key autoincrement,
                    Key varchar(32) null,
					TenantId bigint  not null,
					BranchId bigint  not null,
					DataFlag integer  not null,
					BillNo varchar(20) not null,
					RowNo integer  not null,
					ItemId bigint not null,
					ItemCode varchar(24) not null,
					ColorSizeNo varchar(24) null,
					OriginalPrice decimal(15,2) not null, 
					Price decimal(15,2) not null,
                    AddPrice decimal(15,2) not null,
					Qty decimal(15,2) not null,
                    WeightQty decimal(15,2) null,
					Amount decimal(15,2) not null,
					DiscountType integer  not null,
					DiscountType1 integer null,
					DiscountSheetNo varchar(64) null,
                    SerialNumber varchar(40) null,
					GiftType integer not null,
					DeductType varchar(1)     null,
					DeductValue decimal(15,2) null,
					SalesmanId bigint null,
					SalesmanCode varchar(10) null,
					SalesmanAmt decimal(15,2) null,
					ItemName nvarchar(40) null,
					ColorSizeName nvarchar(40) null,
					IsDiscount varchar(1) null,
                    AllowMemberDiscount bit not null,
                    IsScore char(1) DEFAULT ('Y'),
                    ScoreValue integer null,
					VipPrice decimal(15, 2) null,
					MinPrice decimal(15, 2) null,
					Specification nvarchar(30) null,
					UnitName varchar(12) null,
					CategoryId bigint not null,
					BrandId bigint not null, 
                    MemberTimesCardId bigint null,
					BakDiscountType integer null,
					BakSalePrice decimal(15,2) null, 
					BakSaleMoney decimal(15,2) null, 
					BakDiscountType2 integer null,
					BakSalePrice2 decimal(15,2) null,
					BakSaleMoney2 decimal(15,2) null,
                    MeasureFlag char(1) null,
                    ImagePath varchar(128) NULL,
                    Memo nvarchar(128) NULL,
                    CategoryCode varchar(24) NULL,
                    IsJuicing BIT NULL
				) ;");

            //1-12在线销售支付流水表
            SqlLiteDal.ExcuteSQL(@"
                create table if not exists PayFlows (
					Id  integer  primary key autoincrement,
					TenantId bigint  not null,
					BranchId bigint  not null,
					RowNo integer  not null,
					PayFlag int  not null,
					PaymentId bigint not null,
					PaymentCode varchar(3) null,
					PaymentName nvarchar(20) null,
					CurrencyId bigint not null,
					CurrencyCode varchar(3) null,
					CurrencyName nvarchar(15) null,
					CurrencyRate decimal(8,4) null,
					PayAmt decimal(15,2) null,
                    PayScore integer null,
                    PayMemberId bigint null,
					PayCardNo varchar(64) null,
                    PayOrderNo varchar(64) null,
					ChgAmount decimal(15,2) null,
                    Memo nvarchar(64) null ,
					PayCardType varchar(16) null
				) ;
            ");

            //1-x 销售单口味表
            SqlLiteDal.ExcuteSQL(@"
            CREATE TABLE IF NOT EXISTS SaleItemTastes (
                ItemTasteId          bigint          not null,
                ItemId               bigint          not null,
                RowNo                integer         not null,
                BillNo               varchar(20)     not null,
                DataFlag             integer         not null,
                TenantId             bigint          not null,
				Name                 nvarchar(64)    not null,
                Type                 integer         not null,
                AmountOrDiscount     decimal(12,2)   null
            );");
            //1-13D型客显设定
            SqlLiteDal.ExcuteSQL(@"
            create table if not exists PosDisplaies (
                Id  integer  primary key autoincrement,
                Factory              nvarchar(64)         not null,
                Name                 nvarchar(64)         not null,
                Model                nvarchar(64)         not null,
                Language             smallint             not null,
                Lines                smallint             not null,
                Length               smallint             not null,
                Charset              varchar(12)          null,
                Baudrate             integer              null,
                Parity               char(1)              null,
                Databit              smallint			  null,
                Stopbit              smallint             null,
                FlagDTR              smallint             null,
                FlagRTS              smallint             null,                
                InitCmd              varchar(64)          null,
                Line1Before          varchar(64)          null,
                Line1Display         varchar(64)          null,
                Line1After           varchar(64)          null,
                Line2Before          varchar(64)          null,
                Line2Display         varchar(64)          null,
                Line2After           varchar(64)          null,
                Line3Before          varchar(64)          null,
                Line3Display         varchar(64)          null,
                Line3After           varchar(64)          null,
                LightDisplay         smallint             null,
                LightBlack           varchar(64)          null,
                LightPrice           varchar(64)          null,
                LightTotal           varchar(64)          null,
                LightPaid            varchar(64)          null,
                LightChange          varchar(64)          null,
                SoundFunc            smallint             null,
                SoundCmd1            varchar(64)          null,
                SoundCmd2            varchar(64)          null,
                SoundCmd3            varchar(64)          null
                )");

            //1-14操作员记录日志
            SqlLiteDal.ExcuteSQL(@"
                Create table if not exists OperatorLog(
                [Id] integer  primary key autoincrement
                ,[BillNo] varchar(20)
                ,[ItemCode] varchar(24)
                ,[CashierNo] varchar(30)
                ,[PosID] Varchar(30)
                ,[OperType] varchar(30)
                ,[Money] decimal(15,2)
                ,[MemberId] bigint
                ,[MemberCode] varchar(30)
                ,[Price] decimal(15,2)
                ,[Memo] varchar(100)
                ,[AwardGranter] varchar(30)
                ,[OperDate] datetime
                
                );");


            //1-15商品档案多机构(连锁双架构)
            SqlLiteDal.ExcuteSQL(@"
                CREATE TABLE if not exists [ItemBranch](
	                [flow] [char](6) NULL,
	                [branch_no] [varchar](6) NOT NULL,
	                [partno] [char](6) NOT NULL,
	                [id] [char](6) NOT NULL,
	                [item_no] [char](13) NOT NULL,
	                [weighing] [char](1) NULL,
	                [usedate] [char](3) NULL,
	                [bartype] [char](2) NULL,
	                [unit] [char](1) NULL,
	                [tare] [decimal](14, 4) NULL,
	                [packtype] [char](1) NULL,
	                [packweight] [decimal](14, 4) NULL,
	                [packerror] [char](2) NULL,
	                [account] [varchar](10) NULL,
	                [other1] [varchar](10) NULL,
	                [other2] [varchar](10) NULL,
	                [other3] [varchar](10) NULL,
	                [other4] [varchar](10) NULL,
	                [other5] [varchar](10) NULL,
	                [other6] [varchar](10) NULL,
	                [other7] [varchar](10) NULL,
	                [other8] [varchar](10) NULL

                );");
            //2-0在线销问表（挂起）
            SqlLiteDal.ExcuteSQL(@"
            create table if not exists OffBillInfo (
					Id  integer  primary key autoincrement,
					TenantId bigint  not null, 
					BranchId bigint  not null,
					DataFlag integer  not null, 
					BillNo varchar(24) null,
					SaleWay integer not null,
					SaleMoney decimal(15,2) not null,
                    Memo nvarchar(60) null,
					SourceBillId bigint  null,
					SourceBillNo varchar(20) null,
                    WxSheetNo varchar(32) null,
					OperId bigint  null, 
                    OperatorCode varchar(32) null,  
					MemberId bigint  null,
					MemberCode varchar(32) null,
                    MemberCardNo varchar(32) null,
					MemberName nvarchar(20) null,
                    MemberPhone varchar(32) null,
					Birthday varchar(12) null,
					AccountScore integer  null,
					CategoryId bigint  null,
					CategoryCode varchar(2) null,
					CategoryName nvarchar(20) null,
					Scheme varchar(1) null,
					DiscountRate smallint null,
					IsCountScore varchar(1) null,
                    IsSaving varchar(1) null,  
                    SaleTag varchar(32) null,
                    OperDate datetime,
                    IsUpload integer null,
                    ClientCode varchar(12)

			) ;
        ");

            //2-1在线销售流水表
            SqlLiteDal.ExcuteSQL(@"
            create table if not exists OffSaleFlows (
				Id  integer primary key autoincrement,
				TenantId bigint  not null,
				BranchId bigint  not null,
				DataFlag integer  not null,
				BillNo varchar(24) not null,
				RowNo integer  not null,
				ItemId bigint not null,
				ItemCode varchar(24) not null,
				ColorSizeNo varchar(24) null,
				OriginalPrice decimal(15,2) not null, 
				Price decimal(15,2) not null,
                AddPrice decimal(15,2) not null,
				Qty decimal(15,2) not null,
                WeightQty decimal(15,2) null,
				Amount decimal(15,2) not null,
				DiscountType integer  not null,
				DiscountType1 integer null,
				DiscountSheetNo varchar(64) null,
                SerialNumber varchar(40) null,
				GiftType integer not null,
				DeductType varchar(1)     null,
				DeductValue decimal(15,2) null,
				SalesmanId bigint null,
				SalesmanCode varchar(10) null,
				SalesmanAmt decimal(15,2) null,
				ItemName nvarchar(40) null,
				ColorSizeName nvarchar(40) null,
				IsDiscount varchar(1) null,
                AllowMemberDiscount bit not null,
                IsScore char(1) DEFAULT ('Y'),
                ScoreValue integer null,
				VipPrice decimal(15, 2) null,
				MinPrice decimal(15, 2) null,
				Specification nvarchar(30) null,
				UnitName varchar(12) null,
				CategoryId bigint  not null,
				BrandId bigint  not null, 
                MemberTimesCardId bigint null,
				BakDiscountType integer null,
				BakSalePrice decimal(15,2) null, 
				BakSaleMoney decimal(15,2) null, 
				BakDiscountType2 integer null,
				BakSalePrice2 decimal(15,2) null,
				BakSaleMoney2 decimal(15,2) null,
                MeasureFlag char(1) null,
                ImagePath varchar(128) null,
                OperDate datetime null,
                IsUpload integer null,
                Memo nvarchar(128) null
                ) ;");

            //2-2在线销售支付流水表
            SqlLiteDal.ExcuteSQL(@"
            create table if not exists OffPayFlows (
				Id  integer  primary key autoincrement,
				TenantId bigint  not null,
				BranchId bigint  not null,
                BillNo varchar(24) null,
				RowNo integer  not null,
				PayFlag int  not null,
				PaymentId bigint not null,
				PaymentCode varchar(3) null,
				PaymentName nvarchar(20) null,
				CurrencyId bigint not null,
				CurrencyCode varchar(3) null,
				CurrencyName nvarchar(15) null,
				CurrencyRate decimal(8,4) null,
                OperDate datetime null,
				PayAmt decimal(15,2) null,
                PayScore integer null,
                PayMemberId bigint null,
				PayCardNo varchar(64) null,
                PayOrderNo varchar(64) null,
				ChgAmount decimal(15,2) null,
                Memo nvarchar(64) null, 
			    BillInfoId integer not null,
                IsUpload integer null,
			    PayCardType varchar(16) null
	        ) ;
        ");
            //1-16促销工作活动档案
            SqlLiteDal.ExcuteSQL(@"
                create table if not exists PromotionWorkings (
                    Id                 bigint          not null,
                    TenantId           bigint          not null,
                    MasterId           bigint          not null,
                    SheetNo            varchar(24)     not null,
                    Name               nvarchar(64)    not null,
                    ModeType           smallint        not null,
                    RangeFlag          smallint        null,
                    MemberCategoryId   integer         null,
                    BeginDate          datetime        null,
                    EndDate            datetime        null,
                    BeginTime          smallint        null,
                    EndTime            smallint        null,
                    Week               byte            null,
                    CategoryId         bigint          null,
                    CategoryCode       varchar(9)      null,
                    BrandId            bigint          null,
                    ItemId             bigint          null,
                    SpecialPrice       decimal(15,2)   null,
                    SatisfyLimit       decimal(15,2)   null,
                    MaxSatisfyRate     int             null,
                    WelfareValue       decimal(15,2)   null,
                    SaleLimited        decimal(15,2)   null,
                    MemberLimited      decimal(15,2)   null,
                    Description        nvarchar(128)   null,
                    EffTimeType            int         null,
                    Day            int         null,
					constraint PK_PROMOTIONWORKINGS primary key (Id) 
				) ;
				
            ");
            //1-17下发计划计划书表头
            SqlLiteDal.ExcuteSQL("CREATE TABLE IF NOT EXISTS PubPlanSheets (\r\n\t                Id bigint IDENTITY(1,1) NOT NULL,\r\n\t                TenantId bigint NOT NULL,\r\n\t                PlanNo varchar(20) NOT NULL,\r\n\t                PlanName varchar(64) NOT NULL,\r\n\t                PlanMemo varchar(200) NOT NULL,\r\n\t                BeginDate datetime NOT NULL,\r\n\t                EndDate datetime NOT NULL,\r\n\t                Week varchar(7) NOT NULL,\r\n\t                VipType varchar(255) NOT NULL,\r\n\t                OperDate datetime NOT NULL,\r\n\t                OperId bigint NOT NULL,\r\n\t                ApproveDate datetime NULL,\r\n\t                ApproveOperId bigint NOT NULL,\r\n\t                StopDate datetime NULL,\r\n\t                StopOperId bigint NOT NULL,\r\n\t                ApproveFlag varchar(1) NOT NULL,\r\n\t                RuleNo varchar(2) NOT NULL,\r\n\t                RangeFlag varchar(1) NOT NULL,\r\n\t                OperBranchId bigint NOT NULL,\r\n\t                MultipleFlag char(1) NULL,\r\n\t                Amt numeric(16,4) NULL,\r\n\t                ExAmt numeric(16,4) NULL,\r\n\t                IsTime char(1) NULL,\r\n\t                TimeBegin varchar(8) NULL,\r\n\t                TimeEnd varchar(8) NULL,\r\n\t                CardLimit char(1) NULL,\r\n\t                CrossFlag char(1) NULL,\r\n\t                SalePrice numeric(16,4) NULL,\r\n\t                ExAmt1 numeric(16,4) NULL,\r\n\t                GiftType varchar(4) NULL,\r\n\t                SectDis varchar(1) NULL,\r\n\t                OverNodis varchar(1) NULL,\r\n\t                EtGiveQty numeric(16,2) NULL,\r\n\t                OrgiCond char(1) NULL,\r\n\t                OrgiCompute char(1) NULL,\r\n\t                Other1 varchar(10) NULL,\r\n\t                Other2 varchar(10) NULL,\r\n\t                Other3 varchar(10) NULL,\r\n                    CONSTRAINT PK_PubPlanSheets PRIMARY KEY(Id)\r\n                );");
            //1-18下发计划明细（指定类别敏感项)
            SqlLiteDal.ExcuteSQL("CREATE TABLE IF NOT EXISTS PubPlanDetailBs2 (            \r\n\t                Id bigint IDENTITY(1,1) NOT NULL,\r\n\t                TenantId bigint NOT NULL,\r\n                    MasterId bigint NOT NULL,\r\n                    RowNo int NOT NULL,\r\n\t                RangeFlag varchar(2) NOT NULL,\r\n                    ItemId bigint NULL,\r\n                    Value numeric(16, 4)  NULL,\r\n                    ExtValue numeric(16, 4)  NULL,\r\n                    LimitQty numeric(16, 4)  NULL,\r\n                    GroupNo int NULL,\r\n                    BeginTime char(8)  NULL,\r\n                    EndTime char(8)  NULL,\r\n                    NewJointRate numeric(16, 4)  NULL,\r\n                  \tOther2 varchar(64) NULL,\r\n\t                Other3 varchar(64) NULL,\r\n\t                Memo varchar(256) NULL\r\n                );");

            //1-19促销赠品表
            SqlLiteDal.ExcuteSQL(@"
                create table if not exists PromotionGifts (
                    TenantId           bigint          not null,
                    MasterId           bigint          not null,
                    GiftId             bigint          not null,
                    Qty                decimal(9,4)    not null,
					constraint PK_PROMOTIONGIFTS primary key (TenantId,MasterId,GiftId) 
				) ;
				
            ");
            //1-20促销例外表
            SqlLiteDal.ExcuteSQL(@"
                create table if not exists PromotionExcepts (
                    TenantId     bigint          not null,
                    MasterId     bigint          not null,
                    ExceptId     bigint          not null,
					constraint PK_PROMOTIONEXCEPTS primary key (TenantId,MasterId,ExceptId) 
				) ;
            ");
            //1-21业务员表
            SqlLiteDal.ExcuteSQL(@"
                create table if not exists Salesmans (
	                Id bigint not null,
	                Code varchar(30) not null,
	                Name nvarchar(32)  null,
	                constraint PK_Salesmans primary key (Id) 
                );
               
            ");



            //POS刷卡流水表
            SqlLiteDal.ExcuteSQL(@"
                create table if not exists PosFlows (
					Id  integer  primary key autoincrement,
					TenantId bigint not null,
 					BranchId bigint  not null,
                    MasterId bigint not null,
                    SerialNum nvarchar(6) null,
                    CardNum nvarchar(20) not null,
                    PayMoney decimal(15,2) not null,
                    TradingDate datetime not null,
                    MerchantNum varchar(20) null,
                    TerminalNum varchar(10) null,
                    ReferenceNum varchar(12) not null
	            ) ;
            ");



            //1-22 登录信息表
            SqlLiteDal.ExcuteSQL(@"
                create table if not exists LoginLogs (
	                TenantCode varchar(20) not null,
	                OperatorCode varchar(30) not null,
                    LoginType  varchar(2)   null,
	                primary key (TenantCode, OperatorCode)
                );
            ");


            //1-23外卖门店信息表
            SqlLiteDal.ExcuteSQL(@"
                create table if not exists TakeawayBranchs (
						 Id  integer  primary key autoincrement,
						 TenantId bigint  not null,
						 PoiId bigint  not null,
						 Token varchar(128)  not null,
						 Type varchar(64)  not null
					) ;
            ");

            //1-24外卖菜品信息表
            SqlLiteDal.ExcuteSQL(@"
                create table if not exists TakeawayItems (
						 Id  integer  primary key autoincrement,
						 TenantId bigint  not null,
						 EItemId bigint  not null,
						 ItemId bigint  not null,
						 Type varchar(64)  not null
					) ;
					create index if not exists Index_TakeawayItems on TakeawayItems (TenantId ASC, EItemId ASC) ;
            ");
            //1-25储值卡流水表
            SqlLiteDal.ExcuteSQL(@"
                CREATE TABLE IF NOT EXISTS SavingFlows (
                    Id INTEGER PRIMARY KEY AUTOINCREMENT,
                    TenantId BIGINT NOT NULL,
                    BranchId BIGINT NOT NULL,
                    MemberId BIGINT NOT NULL,
                    SaleWay BIGINT NOT NULL,
                    TransType BIGINT NULL,
                    PaymentId BIGINT NOT NULL,
                    RefId BIGINT NULL,
                    PayBillNo VARCHAR(24) NULL,
                    SavingAmount DECIMAL(15,2) NOT NULL,
                    RealAmount DECIMAL(15,2) NULL,
                    RemainSavingAmount DECIMAL(15,2) NULL,
                    OperCode BIGINT NOT NULL,
                    OperDate DATETIME NOT NULL,
                    PayCardNo VARCHAR(64) NULL,
                    Memo NVARCHAR(32) NULL
                );");
            //1-26次卡消费流水表
            SqlLiteDal.ExcuteSQL(@"
                CREATE TABLE IF NOT EXISTS TimesCardFlows (
                Id INTEGER PRIMARY KEY AUTOINCREMENT,
                TenantId BIGINT NOT NULL,
                BranchId BIGINT NOT NULL,
                MemberTimesCardId BIGINT NULL,
                RefId BIGINT NULL,
                ConsumeType INT NOT NULL,
                PaymentId BIGINT NOT NULL,
                CurrentCount INT BULL,
                CurrentAmount DECIMAL(15,2) NOT NULL,
                RemainCount INT NULL,
                RemainAmount DECIMAL(15,2) NULL,
                OperCode BIGINT NOT NULL,
                OperDate DATETIME NOT NULL,
                PayCardNo NVARCHAR(64) NULL,
                Memo NVARCHAR(64) NULL
            );");
            //1-27次卡事务流水表

            SqlLiteDal.ExcuteSQL(@"
                CREATE TABLE IF NOT EXISTS ServiceMattersFlows (
                Id INTEGER PRIMARY KEY AUTOINCREMENT,
                TenantId BIGINT NOT NULL,
                BranchId BIGINT NOT NULL,
                PaymentId BIGINT NOT NULL,
                PaymentCode NVARCHAR(64) NULL,
                PaymentName NVARCHAR(64) NULL,
                SaleWay INT NOT NULL,
                PayAmt DECIMAL(15,2) NOT NULL,
                OperCode BIGINT NOT NULL,
                OperDate DATETIME NOT NULL,
                Memo NVARCHAR(64) NOT NULL);");

            // Has no primary key or index, so nothing stops two rows with the same Id and
            // TenantId, and a lookup by Id scans the whole table. SaleItemTastes, created earlier,
            // stores Name, Type and AmountOrDiscount again for each BillNo, RowNo and DataFlag. A
            // sale row there therefore still reads correctly if the matching entry here is later
            // changed or removed.
            SqlLiteDal.ExcuteSQL(@"
            CREATE TABLE IF NOT EXISTS ItemTastes (
                Id                   bigint          not null,
                TenantId             bigint          not null,
				Name                 nvarchar(64)    not null,
                Type                 integer         not null,
                AmountOrDiscount     decimal(12,2)   null,
                Memo                 nvarchar(128)   null
            );");


            //扩展云发送存储临时表
            SqlLiteDal.ExcuteSQL(@"
                create table if not exists SysSendCloudParms (
	                Name varchar(64) not null,
                    OperDate datetime not null,
                    OccurrenceCountToday integer not null,
	                primary key (Name)
                );");

            // This create statement has no ReMark column; UpdateSql adds it. A new database
            // reaches the table's full shape only after UpdateSql has run. FirstClickDate and
            // LastClickDate are both not null, so every insert has to supply both dates, even for
            // a first click.
            SqlLiteDal.ExcuteSQL(@"
                create table if not exists PosMenuClickStatistics (
						 Id  integer  primary key autoincrement,
						 TenantId bigint  not null,
						 MenuId int  not null,
						 MenuName varchar(128)  not null,
                     ClickCount int  not null,
                    FirstClickDate datetime not null,
                    LastClickDate datetime not  null
					) ;
            ");


            //批量打印设置档案头
            SqlLiteDal.ExcuteSQL(@"
                    create table if not exists PrintSets(
                        SetId bigint not null,
                        SetName varchar(50) not null,
                        TenantId bigint not null,
                        BranchId bigint not null,
                        CreatorId bigint null,
                        CreatorName varchar(50) null,
                        CreateTime varchar(20) null,
                        UpdatorId bigint null,
                        UpdatorName varchar(50) null,
                        UpdateTime varchar(20) null,
                        constraint PK_PrintSet primary key (SetId)
                    );
                    create unique index if not exists Index_PrintSets on PrintSets (SetName);");

            //批量打印设置档案明细
            SqlLiteDal.ExcuteSQL(@"
				create table if not exists PrintSetDetails(
					[Id] INTEGER PRIMARY KEY AUTOINCREMENT
					,[SetId] bigint NOT NULL
					,[TenantId] bigint NOT NULL
					,[BranchId] bigint NOT NULL
					,[ItemId] bigint NOT NULL
					,[Checked] varchar(2)
					,[PrintCount] int
					,[ItemCode] varchar(24) NOT NULL
					,[Multcode] varchar(24)
					,[ItemName] varchar(64)
					,[Producer] varchar(64)
					,[Specification] varchar(32)
					,[UnitName] varchar(32)
					,[SalePrice] decimal(15,2)
					,[WeighSalePrice] decimal(15,2)
					,[SpecialPrice] decimal(15,2)
					,[WeighSpecialPrice] decimal(15,2)
					,[SpecialBeginDate] varchar(20)
					,[SpecialEndDate] varchar(20)
					,[VipPrice] decimal(15,2)
					,[VipSpecialPrice] decimal(15,2)
					,[VipSpecialBeginDate] varchar(20)
					,[VipSpecialEndDate] varchar(20)
					,[BrandName] varchar(32)
					,[SelfCode] varchar(24)
					,[Level] varchar(64)
					,[ValidityDays] int
                    ,[Color] varchar(64)
                    ,[Size] varchar(64)
                 )");
            // SaleAmt and HandAmt use the type name money, which SQLite maps to numeric affinity.
            // UpLaodFlag defaults to the text '0' when an insert leaves it out. StartTime,
            // EndTime, OperDate and UpLaodDate are all not null, so a row cannot be written until
            // every one of these times is known.
            SqlLiteDal.ExcuteSQL(@"
                CREATE TABLE IF NOT EXISTS PosAccont(
	                Id integer  primary key autoincrement,
	                TenantId  bigint not null,  
	                BranchId  bigint  not null, 
	                PosCode  varchar(5)  not null,   
	                PosType  varchar(5) not null,    
	                OperId   bigint  not null,   
	                OperDate datetime not null,   
	                UpLaodDate datetime not null,   
	                StartTime datetime not null,   
	                EndTime  datetime not null,    
	                SaleAmt  money not null, 
	                HandAmt  money not null,       
	                UpLaodFlag  char(1) default'0', 
	                Memo  varchar(200) null  
                );
            ");
            // The scale-transfer tables from here on are written as ordinary strings with \r\n
            // escapes rather than verbatim strings, and SQLite ignores that whitespace either way.
            // Their indexes are not part of these statements. CreateIndex adds them, including a
            // unique index on TransferId for this table, so CreateIndex must run after
            // CreateTables.
            SqlLiteDal.ExcuteSQL("create table if not exists TransferInfo (\r\n                        Id          integer   primary key autoincrement,\r\n                        TransferId  int,\r\n                        TransferNo   varchar(50),\r\n                        TransferType  varchar(10),\r\n                        TimeCreate     datetime,\r\n                        TimeExcute     datetime,\r\n                        IsClearScale   varchar(5),                        \r\n                        Statu     varchar(5)                                             \r\n                        )");
            // ScaleCode is already declared here, so UpdateSql's ScaleCode check changes only a
            // ScaleInfo table that lacks it. The status and ScaleMemo columns exist only after
            // UpdateSql. CreateIndex puts a unique index on ScaleId, so two rows sharing a
            // non-null ScaleId make that index creation fail.
            SqlLiteDal.ExcuteSQL("create table if not exists ScaleInfo (\r\n                        Id          integer   primary key autoincrement,\r\n                        ScaleName varchar(20),\r\n                        ScaleId  int,\r\n                        ScaleIp     varchar(10),\r\n                        ScalePort        int,\r\n                        ScaleCode  varchar(10),\r\n                        ScaleIdentity   varchar(10),\r\n                        ScaleDepartmentNo     varchar(10),\r\n                        ScaleBarcodeType      varchar(10),                        \r\n                        ScaleType   varchar(10)                        \r\n                        )");
            // Has no key at all, so the same DepartmentNo and ClsNo pair can be stored more than
            // once. Only the hidden rowid tells such rows apart, and deleting one pair by its
            // column values removes every copy.
            SqlLiteDal.ExcuteSQL("create table if not exists ScaleItemCls (\r\n                        DepartmentNo   varchar(2),\r\n                        ClsNo  varchar(20)\r\n                       )");
            // CreateIndex makes TransferTaskId unique here. Once that index exists, inserting a
            // second row with the same non-null TransferTaskId fails, though SQLite still lets
            // several NULLs through a unique index. Id is the autoincrement rowid and is assigned
            // by SQLite.
            SqlLiteDal.ExcuteSQL("create table if not exists ScaleTransTask (\r\n                        Id\t    integer primary key autoincrement,\r\n                        ScaleName varchar(20),\r\n                        ScaleCode varchar(20),\r\n                        ScaleId varchar(20),\r\n                        ScaleIP varchar(20),\r\n                        ScalePort varvhar(10),\r\n                        ScaleDepartment varchar(10),\r\n                        ScaleIdentity varchar(10),\r\n                        BranchName varchar(20),\r\n                        TransferId\tint,\r\n                        TransferTaskId int,\r\n                        TransferTaskType varchar(10),                        \r\n                        CreateDate\tdatetime,                        \r\n                        Remarks\t    nvarchar(100),\r\n                        ExcuteDate\tdatetime,\r\n                        EndDate   datetime,\r\n                        Status   varchar(5))");
            // Details link to their task through TransferTaskId. CreateIndex adds only a
            // non-unique index on that column, so one task can own any number of detail rows, and
            // a lookup of a task's details can use the index.
            SqlLiteDal.ExcuteSQL("create table if not exists ScaleTransTaskDetails (\r\n                        Id          integer   primary key autoincrement ,\r\n                        TransferId int,\r\n                        TransferTaskId int,\r\n                        ItemNo varchar(20),\r\n                        ItemName varchar(20),\r\n                        ItemScaleNo\tvarchar(20),\r\n                        ItemPrice\t    varchar(20),\r\n                        ItemCountType\tvarchar(10),\r\n                        ItemValidDate int,\r\n                        ItemUint    varchar(5),\r\n                        ItemPackType  varchar(10),\r\n                        ItemPackWeight varchae(10),\r\n                        ItemClsNo varchar(5),\r\n                        ItemDepartmentNo varchar(5))");
            // Every column besides Id is not null, so a log row can be written only once the
            // transfer ids, Status, TimeStart and TimeEnd are all known. There is no way to record
            // a task that is still running.
            SqlLiteDal.ExcuteSQL("create table if not exists ScaleTransTaskLog (\r\n                        Id     integer primary key autoincrement,\r\n                        TransferId   int     NOT NULL,\r\n                        TransferTaskId    int      NOT NULL,\r\n                        Status     varchar(10)   NOT NULL,\r\n                        TimeStart    datetime   NOT NULL,\r\n                        TimeEnd      datetime          NOT NULL\r\n                        )");
            // Id is a bigint primary key rather than an integer one, so it is not the rowid and is
            // never filled in by SQLite; each insert must supply it. An insert that repeats an Id
            // fails, so each Id holds exactly one ScaleNo.
            SqlLiteDal.ExcuteSQL(@"
                create table if not exists LastTransferItems (
					 Id     bigint not null,					 				 
                     ScaleNo            varchar(24)      not null,			
                     constraint PK_ITEMS primary key (Id) 
				) ;
               ");
            // Keyed on TenantCode and BranchId together, so each branch of a tenant holds exactly
            // one row of these settings, and a second insert for the same pair fails. The flag
            // columns are short text fields, not integers, so comparisons against them are string
            // comparisons.
            SqlLiteDal.ExcuteSQL("create table if not exists ScaleInformations (\r\n\t                    TenantCode varchar(20) not null,\r\n\t                    BranchId bigint not null,\r\n                        BlanceWeightBarcodeType varchar(20),                        \r\n                        PosPluBarcode varchar(2),\r\n                        PluFreshAmtFlag varchar(2),\r\n                        PosPluFreshQty varchar(2),\r\n                        PosPluFreshCount varchar(2),\r\n                        IsPluBarWght varchar(2),\r\n                        primary key (TenantCode, BranchId)\r\n                );\r\n            ");


            // 门店商品档案附表
            if (HasField("Mnemonic", "ItemAddendums"))
            {
                // The create statement below has no Mnemonic column. When the existing table still
                // has one, it is dropped so the next statement rebuilds it in the current layout,
                // and every row it held is lost. When the table is missing or already lacks
                // Mnemonic, HasField returns false and nothing is dropped.
                SqlLiteDal.ExcuteSQL(" DROP TABLE ItemAddendums; ");
            }
            // Recreates ItemAddendums after the drop above, or does nothing when the table already
            // exists. Id is the autoincrement rowid. MasterId and BranchId carry no index and no
            // uniqueness, so the schema does not stop one item from appearing several times for a
            // branch.
            SqlLiteDal.ExcuteSQL(@"
                create table if not exists ItemAddendums (
	                Id integer  primary key autoincrement,
                    TenantId BIGINT NOT NULL,
                    BranchId BIGINT NOT NULL,
                    MasterId BIGINT NOT NULL,
                    SelfCode VARCHAR(24) NULL,
                    ShortName NVARCHAR(32) NOT NULL,
                    Status CHAR(1) NOT NULL,
                    OrgStatus CHAR(1) NULL,
                    PurcPrice DECIMAL(12, 4) NOT NULL,
                    SalePrice DECIMAL(12, 4) NOT NULL,
                    MinPrice DECIMAL(12, 4) NOT NULL,
                    VipPrice DECIMAL(12, 4) NOT NULL,
                    VipPrice2 DECIMAL(12, 4) NULL,
                    VipPrice3 DECIMAL(12, 4) NULL,
                    VipPrice4 DECIMAL(12, 4) NULL,
                    VipPrice5 DECIMAL(12, 4) NULL,
                    TradePrice DECIMAL(12, 4) NOT NULL,
                    TradePrice2 DECIMAL(12, 4) NULL,
                    TradePrice3 DECIMAL(12, 4) NULL,
                    TradePrice4 DECIMAL(12, 4) NULL,
                    TradePrice5 DECIMAL(12, 4) NULL,
                    ScoreValue INT NULL, 
                    DeductType CHAR(1) NULL,
                    DeductValue DECIMAL(12, 4) NULL,
                    DistributionPrice DECIMAL(12, 4) NULL,
                    BranchMainVendorId BIGINT NULL
                );
            ");

            //1-15收银机客户端类表(连锁双架构)
            SqlLiteDal.ExcuteSQL(@"
                create table if not exists PosClients (
	                Id integer  primary key autoincrement,
                    TenantId BIGINT NOT NULL,
                    BranchId BIGINT NOT NULL,
                    Guid VARCHAR(32) NOT NULL,
                    Code VARCHAR(2) NULL,
                    Name VARCHAR(32) NULL,
                    OperId BIGINT NULL,
                    OperDate DATETIME NULL,
                    Grant TINYINT NULL,
                    ApproverId BIGINT NULL,
                    ApproveDate DATETIME NULL,
                    Status TINYINT NOT NULL,
                    Memo VARCHAR(50) NULL,
                    LastLoginTime DATETIME NULL,
                    LastLoginId BIGINT NULL,
                    LimitsRequest TINYINT NULL,
                    LoginIP VARCHAR(32) NULL,
                    AppVersion VARCHAR(32) NULL,
                    AppName VARCHAR(64) NULL,
                    PosStatus BIGINT NULL,
                    UnionPayStatus TINYINT NULL,
                    JalvinoPayCode VARCHAR(64) NULL,
                    WarehouseId BIGINT NOT NULL
                );
            ");

            // Nothing here makes TenantId, BranchId and MemberCategoryId unique, so the schema
            // does not hold one setting per member category and branch. The Is... and ...AddScore
            // flags are single characters rather than bits. EverydayBeginTime and EverydayEndTime
            // are full datetimes even though only the time of day varies.
            SqlLiteDal.ExcuteSQL(@"
                create table if not exists ScoreSettings (
	                Id integer  primary key autoincrement,
                    TenantId BIGINT NOT NULL,
                    BranchId BIGINT NOT NULL,
                    MemberCategoryId BIGINT NOT NULL,
                    ScoreWay TINYINT NOT NULL,
                    IsAddScoreOnBirthday CHAR(1) NULL,
                    TimesOnBirthday SMALLINT NULL,
                    IsAddScoreOnBirthmonth CHAR(1) NULL,
                    TimesOnBirthmonth SMALLINT NULL,
                    IsAddScoreEveryday CHAR(1) NULL,
                    EverydayBeginTime DATETIME NULL,
                    EverydayEndTime DATETIME NULL,
                    TimesEveryday SMALLINT NULL,
                    IsAddScoreEveryweek CHAR(1) NULL,
                    WhichDayOfWeek TINYINT NULL,
                    TimesEveryweek SMALLINT NULL,
                    IsAddScoreEverymonth CHAR(1) NULL,
                    WhichDayOfMonth NVARCHAR(32) NULL,
                    TimesEverymonth SMALLINT NULL,
                    DiscountPriceAddScore CHAR(1) NULL,
                    SpecialPriceAddScore CHAR(1) NULL,
                    AddScoreByInt CHAR(1) NULL,
                    NoScorePaidByScore CHAR(1) NULL,
                    ParentScoreSet VARCHAR(32) NULL,
                    IsPaidByScore CHAR(1) NULL,
                    ScoreChangeMoneySet VARCHAR(32) NULL,
                    NoStoredValuePaymentScore CHAR(1) NULL,
                    NoGiftCertificatePaymentScore CHAR(1) NULL,
                    MaximumUsageRatio INT NULL,
                    DaysOfWeek TINYINT NULL,
                    ChangePriceOneAddScore CHAR(1) NULL
                );
            ");


            // 门店会员积分设置积分送算式明细
            SqlLiteDal.ExcuteSQL(@"
                create table if not exists ScoreWayDetail (
	                Id integer  primary key autoincrement,
                    TenantId BIGINT NOT NULL,
                    BranchId BIGINT NOT NULL,
                    MasterId BIGINT NOT NULL,
                    ScoreWay TINYINT NOT NULL,
                    ItemCategoryOrBrandId BIGINT NULL,
                    Consume DECIMAL(18, 2) NULL,
                    Score DECIMAL(18, 2) NULL
                );
            ");

            // 断点续传记录表
            SqlLiteDal.ExcuteSQL(@"
                CREATE TABLE if not exists BreakPoint
                (
                    Id integer  primary key autoincrement,
                    TenantId BIGINT NOT NULL,
                    TableName   varchar(40)  not NULL collate nocase,
                    Timestamp     decimal(16)  null,
                    MaxDeleteId decimal(16)  null
                );
            ");
        }
        /// <summary>
        /// 创建公平外置所需单据表
        /// </summary>
        public void CreatePubIDataTables()
        {
            // sqlite_master holds one row per schema object, and type = 'table' keeps only tables,
            // so index and view names never satisfy the checks below. The list is read once,
            // before any create runs, and is not refreshed; order by only sorts it and does not
            // affect the lookups.
            string tableListSql = @"SELECT name FROM sqlite_master where type = 'table' order by name";
            // Each guard below tests this list with List.Contains, which is an exact,
            // case-sensitive match. A stored table name has to match the literal in both spelling
            // and case for its script to be skipped.
            List<string> tableNames = SqlLiteDal.GetList<string>(tableListSql);
            //本地派发市场传过来的商品主档信息
            string sSQL = @"
                create table if not exists t_bd_item_info (
	                item_no varchar(32) NOT NULL,
	                item_name varchar(64)  NULL,
	                item_clsno varchar(40)  NULL,
                    item_brand varchar(40)  NULL,
                    item_size varchar(32) NULL,
                    sale_price numeric(16,4) NULL,
                    item_subno varchar(100) null,
	                constraint PK_t_pub_item_info primary key(item_no)
                );
                CREATE INDEX t_bd_item_info_index_2 on t_bd_item_info(item_no,item_brand);
                CREATE INDEX t_bd_item_info_index_3 on t_bd_item_info(item_no,item_clsno);
                CREATE INDEX t_bd_item_info_index_4 on t_bd_item_info(item_brand);
                CREATE INDEX t_bd_item_info_index_5 on t_bd_item_info(item_clsno);
            ";
            // The guard matters because the CREATE INDEX statements in this script have no if not
            // exists. Run against an existing table, they would meet indexes that already exist,
            // even though the create table part on its own would do nothing.
            if (!tableNames.Contains("t_bd_item_info"))
            {
                // Builds the table with its primary key on item_no plus four indexes. The guard
                // checks only the table name, so an index removed from an existing table is not
                // rebuilt by a later call.
                SqlLiteDal.ExcuteSQL(sSQL);
            }
            // The primary key is plan_no, row_id and rule_para, so one plan row can carry several
            // rule parameters, each only once. The extra index on rule_val again lacks if not
            // exists, which is why this script is guarded like the first.
            sSQL = @"
                create table if not exists t_pub_plan_detail (
	                Id  bigint  NOT NULL,
	                tenant_id bigint  NOT NULL, 
					branch_id bigint  NOT NULL,
	                plan_no  varchar(20) NOT NULL,
                    row_id bigint NOT NULL,
                    rule_para varchar(20) NOT NULL,
                    rule_val varchar(50) NULL,
	                constraint PK_t_pub_plan_detail primary key(plan_no,row_id,rule_para)
                );
                CREATE INDEX t_pub_plan_detail_index_1 on t_pub_plan_detail(rule_val);
            ";
            // Skipped whenever the table exists. Any change to this script's columns or index
            // therefore reaches only a database that did not have the table yet.
            if (!tableNames.Contains("t_pub_plan_detail"))
            {
                // Runs the t_pub_plan_detail script, whose rule_val index would fail on a second
                // run; the guard above keeps that from happening.
                SqlLiteDal.ExcuteSQL(sSQL);
            }
            // Keyed on plan_no with row_id alone, so unlike t_pub_plan_detail each plan row holds
            // exactly one entry here. The item_no column allows up to 128 characters, unlike the
            // 32 allowed in t_bd_item_info.
            sSQL = @"
                create table if not exists t_pub_plan_detail_b (
                       flow_id bigint NOT NULL,
	                   plan_no varchar(20) NOT NULL,
                       row_id bigint NOT NULL,
                       range_flag varchar(2) NOT NULL,
                       item_no varchar(128) NOT NULL,
                       value numeric(16, 4)  NULL,
                       extvalue numeric(16, 4)  NULL,
                       limit_qty numeric(16, 4)  NULL,
                       group_id varchar(10) NULL,
                       begin_time char(8)  NULL,
                       end_time char(8)  NULL,
                       num1 numeric(16, 4)  NULL,
                       num2 numeric(16, 4)  NULL,
                       num3 numeric(16, 4)  NULL,
                       other1 varchar(20)  NULL,
                       other2 varchar(20)  NULL,
                       other3 varchar(20)  NULL,
                       constraint PK_t_pub_plan_detail_b primary key(plan_no,row_id)
                );
            ";
            // This script has no index statements, so its own if not exists would already make it
            // safe to repeat. The guard only skips the call.
            if (!tableNames.Contains("t_pub_plan_detail_b"))
            {
                SqlLiteDal.ExcuteSQL(sSQL);
            }
            // plan_no alone is the primary key, so a plan number names one plan across all
            // tenant_id and branch_id values, and a second plan with the same number fails to
            // insert. Besides Id, tenant_id, branch_id and plan_no, only pub_flag is not null, so
            // every insert must set it.
            sSQL = @"
                create table if not exists t_pub_plan_master (
	                Id  bigint  NOT NULL,
	                tenant_id bigint  NOT NULL, 
					branch_id bigint  NOT NULL,
                    plan_no varchar(20) NOT NULL,
                    plan_name varchar(50)  NULL,
                    plan_memo varchar(200)  NULL,
                    begin_date datetime  NULL,
                    end_date datetime  NULL,
                    week varchar(7)  NULL,
                    vip_type varchar(255) NULL,
                    oper_date datetime  NULL,
                    oper_man varchar(6) NULL,
                    confirm_date datetime NULL,
                    confirm_man varchar(6) NULL,
                    stop_date datetime NULL,
                    stop_man varchar(6) NULL,
                    approve_flag varchar(1)  NULL,
                    rule_no varchar(2)  NULL,
                    range_flag varchar(1)  NULL,
                    oper_branch varchar(8) NULL,
                    multiple_flag varchar(1) null,
                    amt float NULL,
                    ex_amt float NULL,
                    is_time  char(1)  NULL,
                    time_begin  varchar(8)  NULL,
                    time_end  varchar(8)  NULL,
                    card_limit  char(1)  NULL,
                    cross_flag  char(1)  NULL,
                    sale_price  numeric(16,4) NULL,
                    ex_amt1  numeric(16,4) NULL,
                    notacc_flag  char(1)  NULL,
                    gift_type  varchar(4)  NULL,
                    sect_dis  varchar(1)  NULL ,
                    over_nodis  varchar(1)  NULL,
                    et_give_qty  numeric(16,2) NULL,
                    orgi_cond  varchar(1)  NULL,
                    orgi_compute  varchar(1)  NULL,
                    pub_flag  varchar(1)  not NULL,
                    other1  varchar(10) NULL,
                    other2  varchar(10) NULL, 
                    other3  varchar(10) NULL, 
                    other4  varchar(10) NULL, 
                    other5  varchar(10) NULL,
                    vipnew_flag varchar(1) null, 
                    vipnew_inqty numeric(16,2) null, 

                    mutex_plan varchar(255) null, 
                    no_paywaylist varchar(255) null, 
                    is_vip_day char(1) null, 
                    vip_day_list varchar(100) NULL, 
                    is_spec_day char(1) null, 
                    spec_day_type char(1) null, 
                    spec_valid_type char(1) null,
                    constraint PK_t_pub_plan_MASTER primary key(plan_no)
                );
            ";
            // As with the other guards, columns added to this script later will not appear in a
            // t_pub_plan_master table that already exists; nothing in UpdateSql alters the t_
            // tables.
            if (!tableNames.Contains("t_pub_plan_master"))
            {
                SqlLiteDal.ExcuteSQL(sSQL);
            }
            // Keyed on rule_no with range_flag, so the same rule number may exist once per range
            // flag. t_pub_plan_master carries both rule_no and range_flag, which together match
            // this key.
            sSQL = @"
                create table if not exists t_pub_plan_rule (
	                rule_no varchar(2) NOT NULL,
	                range_flag varchar(1) NOT NULL,
	                rule_describe varchar(200)  NULL,
	                rule_condition varchar(100) NULL,
	                rule_result varchar(100)  NULL,
	                plu_flag varchar(1)  NULL,
                    constraint PK_t_pub_plan_RULE primary key(rule_no,range_flag)
                );
            ";
            // Guarded like the others. The script has no index, so the guard only avoids running
            // it again.
            if (!tableNames.Contains("t_pub_plan_rule"))
            {
                SqlLiteDal.ExcuteSQL(sSQL);
            }
            // Keyed on plan_no with row_id, so each plan row has at most one entry. item_flag and
            // item_no are required, while qty, amt and the validity columns may all be NULL.
            sSQL = @"
                create table if not exists t_pub_plan_sendext (
	                plan_no varchar(20) NOT NULL,
                    row_id bigint NOT NULL,
                    item_flag char(2) NOT NULL,
                    item_no varchar(32) NOT NULL,
                    qty numeric(16, 4)  NULL,
                    amt numeric(16, 4)  NULL,
                    valid_day_mode char(1)  NULL,
                    valid_day int null,
                    valid_begin_date datetime  NULL,
                    valid_end_date datetime  NULL, 
                    start_day int null, 
                    is_Specsav char(1) null, 
                    send_Specsav varchar(100) null, 
                    check_cls varchar(255) null, 
                    pay_rate numeric(16,4) null,
                    constraint PK_t_pub_plan_sendext primary key(plan_no,row_id) 
                );
            ";
            // Skipped once the table exists, so this script's columns apply only to a database
            // that did not have t_pub_plan_sendext yet.
            if (!tableNames.Contains("t_pub_plan_sendext"))
            {
                SqlLiteDal.ExcuteSQL(sSQL);
            }
            // One row per gift_type_id, and both the id and the name are required, so an entry
            // cannot be stored without a name.
            sSQL = @"
                create table if not exists t_rm_gift_type (
	                gift_type_id varchar(20) NOT NULL,
                    gift_type_name varchar(40) NOT NULL,
                    constraint PK_t_rm_gift_type primary key(gift_type_id)
                );
            ";
            // Same name check as above, made against the list read at the start of this method.
            if (!tableNames.Contains("t_rm_gift_type"))
            {
                SqlLiteDal.ExcuteSQL(sSQL);
            }
            // branch_no defaults to '000' and is part of the key with sys_var_id. An insert
            // without branch_no therefore lands under '000', and the same variable id can then be
            // stored once more for each other branch_no.
            sSQL = @"
                create table if not exists t_sys_system (
	                [sys_var_id] [varchar](40) NOT NULL,
	                [sys_var_name] [varchar](40) NOT NULL,
	                [sys_var_value] [varchar](80) NULL,
	                [branch_no] [varchar](10) NOT NULL DEFAULT ('000'),
                    constraint pk_t_sys_system primary key (branch_no,sys_var_id)
                );
            ";
            // This is the last guarded create. Nothing in this method alters or drops a t_ table
            // that already exists, so calling it again leaves every existing table as it is.
            if (!tableNames.Contains("t_sys_system"))
            {
                SqlLiteDal.ExcuteSQL(sSQL);
            }
        }

        /// <summary>
        /// Id is the primary key, and a unique index covers TenantId, BranchId and Code. An
        /// operator code can appear once per branch of a tenant and be reused in other branches.
        /// UpdateSql rebuilds the table from its own copy of this statement, so both copies need to
        /// change together.
        /// </summary>
        private void CreateTableOperators()
        {
            //操作员表
            SqlLiteDal.ExcuteSQL(@"
                create table if not exists Operators (
	                Id bigint not null,
	                TenantId bigint not null,
	                BranchId bigint not null,
                    TenantCode varchar(10) null,
                    BranchCode varchar(3) null,
	                Code varchar(30) not null,
	                Name nvarchar(32) not null,
                    Password varchar(128) null,
	                EmployeeId bigint not null,
	                Status varchar(1) not null,
	                IsCashier varchar(1) not null,
	                PosGrant integer not null,
	                DiscountLimit integer not null,
	                DiscountAmount decimal(15,2) not null,
                    BindAccount varchar(1024) null,
	                constraint PK_Operators primary key (Id) 
                );
                create unique index if not exists Index_Operators on Operators (TenantId ASC,BranchId ASC,Code ASC);
            ");
        }

        /// <summary>
        /// Indexes the scale-transfer tables created near the end of CreateTables, so it has to run
        /// after them; SQLite rejects an index on a table that does not exist. Every statement uses
        /// if not exists, so repeated calls do nothing once the indexes are in place.
        /// </summary>
        public void CreateIndex()
        {
            // Unique on TransferId. If the table already holds two rows with the same non-null
            // TransferId, the index cannot be built and the statement fails. Once the index
            // exists, inserting such a duplicate fails instead.
            SqlLiteDal.ExcuteSQL("create unique index if not exists Index_Transfer on TransferInfo(TransferId asc)");
            // The same rule applies to ScaleId, so once this index exists each scale id can be
            // recorded in ScaleInfo only once.
            SqlLiteDal.ExcuteSQL("create unique index if not exists Index_ScaleInfo on ScaleInfo(ScaleId asc)");
            // Makes TransferTaskId unique in ScaleTransTask. ScaleTransTaskDetails shares the
            // column but not the uniqueness.
            SqlLiteDal.ExcuteSQL("create unique index if not exists Index_TransTask on ScaleTransTask(TransferTaskId asc)");
            // Non-unique, so many detail rows may share one TransferTaskId. The index serves
            // lookups of all the details belonging to one task.
            SqlLiteDal.ExcuteSQL("create index if not exists Index_TransTaskDetails on ScaleTransTaskDetails(TransferTaskId asc)");
        }
        /// <summary>
        /// 增加字段
        /// </summary>
        public void UpdateSql()
        {
            //ScaleInfo增加ScaleCode,status,
            if (!HasField("ScaleCode", "ScaleInfo"))
            {
                SqlLiteDal.ExcuteSQL("alter table ScaleInfo add column ScaleCode varchar(10) null");
            }
            // HasField compares names case-sensitively, so the lowercase status written here is
            // the spelling the stored column must have for the check to find it.
            if (!HasField("status", "ScaleInfo"))
            {
                // SQLite appends an added column after all existing columns, and existing rows
                // read it as NULL until they are updated.
                SqlLiteDal.ExcuteSQL("alter table ScaleInfo add column status nvarchar(2)");
            }
            if (!HasField("ScaleMemo", "ScaleInfo"))
            {
                // ScaleMemo is not in ScaleInfo's create statement, so this is the only place the
                // column is added, on a new database as well as an existing one.
                SqlLiteDal.ExcuteSQL("alter table ScaleInfo add column ScaleMemo nvarchar(128)");
            }
            //1-16 促销增加促销规则描述
            if (!HasField("Description", "PromotionWorkings"))
            {
                // Description is already declared in the PromotionWorkings create statement, so on
                // a new database this check finds the column and skips the ALTER.
                SqlLiteDal.ExcuteSQL("alter table PromotionWorkings add column Description nvarchar(128) null");
            }
            // 加促销规则名
            if (!HasField("Name", "PromotionWorkings"))
            {
                // SQLite refuses ALTER TABLE ADD COLUMN with NOT NULL unless a non-null default is
                // given. default ('') lets the column be added to a table that already has rows,
                // and each of those rows receives an empty name.
                SqlLiteDal.ExcuteSQL("alter table PromotionWorkings add column Name nvarchar(64) not null default ('')");
            }
            if (!HasField("CategoryCode", "PromotionWorkings"))
            {
                // CategoryCode is added as varchar(9), the same as in the create statement, so new
                // and altered tables declare it identically.
                SqlLiteDal.ExcuteSQL("alter table PromotionWorkings add column CategoryCode varchar(9) null");
            }
            // This if and the next have no braces; the single ALTER after each is its whole body,
            // exactly as in the braced checks.
            if (!HasField("EffTimeType", "PromotionWorkings"))
                SqlLiteDal.ExcuteSQL("alter table PromotionWorkings add column EffTimeType int null");
            if (!HasField("Day", "PromotionWorkings"))
                SqlLiteDal.ExcuteSQL("alter table PromotionWorkings add column Day int null");
            // OffSaleFlows and SaleFlows receive the same columns in pairs throughout this method,
            // so the two flow tables keep matching column sets.
            if (!HasField("DiscountType1", "OffSaleFlows"))
            {
                SqlLiteDal.ExcuteSQL("alter table OffSaleFlows add column DiscountType1 integer null");
            }
            if (!HasField("DiscountSheetNo", "OffSaleFlows"))
            {
                SqlLiteDal.ExcuteSQL("alter table OffSaleFlows add column DiscountSheetNo varchar(64) null");
            }
            //1-11在线销售流水表
            if (!HasField("DiscountType1", "SaleFlows"))
            {
                SqlLiteDal.ExcuteSQL("alter table SaleFlows add column DiscountType1 integer null");
            }
            if (!HasField("DiscountSheetNo", "SaleFlows"))
            {
                SqlLiteDal.ExcuteSQL("alter table SaleFlows add column DiscountSheetNo varchar(64) null");
            }
            //1-11在线销售流水表2
            if (!HasField("GiftType", "OffSaleFlows"))
            {
                // Rows already in OffSaleFlows get GiftType 0, and the default is also what makes
                // a not null column legal in an ALTER on a table that holds rows.
                SqlLiteDal.ExcuteSQL("alter table OffSaleFlows add column GiftType integer not null default (0)");
            }
            //1-11在线销售流水表
            if (!HasField("GiftType", "SaleFlows"))
            {
                // Same column, same default of 0, added to SaleFlows.
                SqlLiteDal.ExcuteSQL("alter table SaleFlows add column GiftType integer not null default (0)");
            }
            if (!HasField("MemberId", "OperatorLog"))
            {
                // Added as nullable, so log rows written before this column existed read MemberId
                // as NULL.
                SqlLiteDal.ExcuteSQL("alter table OperatorLog add column MemberId bigint null");
            }
            if (!HasField("IsSerialNumberManagement", "Items"))
            {
                // Added as nullable here, while the Items create statement declares
                // IsSerialNumberManagement not null. An ALTER cannot add a not null column without
                // a default, so a table that received the column this way accepts NULL, and a
                // freshly created one does not.
                SqlLiteDal.ExcuteSQL("alter table Items add column IsSerialNumberManagement char(1) null");
            }
            //1-11在线销售流水表
            if (!HasField("SerialNumber", "OffSaleFlows"))
            {
                SqlLiteDal.ExcuteSQL("alter table OffSaleFlows add column SerialNumber varchar(40) null");
            }
            //1-11在线销售流水表
            if (!HasField("SerialNumber", "SaleFlows"))
            {
                SqlLiteDal.ExcuteSQL("alter table SaleFlows add column SerialNumber varchar(40) null");
            }
            //1-1在线销售单头记录
            if (!HasField("Memo", "BillInfo"))
            {
                // Memo comes in as nullable, matching the BillInfo create statement, so no default
                // is needed.
                SqlLiteDal.ExcuteSQL("alter table BillInfo add column Memo nvarchar(60) null");
            }
            //1-1在线销售单头记录
            if (!HasField("Memo", "OffBillInfo"))
            {
                SqlLiteDal.ExcuteSQL("alter table OffBillInfo add column Memo nvarchar(60) null");
            }
            if (!HasField("BindAccount", "Operators"))
            {
                // BindAccount is added at the wider varchar(1024). The rebuild further down
                // handles an Operators table whose definition already has the column at
                // varchar(64).
                SqlLiteDal.ExcuteSQL("alter table Operators add column BindAccount varchar(1024) null");
            }
            if (!HasField("AllowMemberDiscount", "Items"))
            {
                // Added as a nullable bit, while the Items create statement has
                // AllowMemberDiscount not null. Rows that were already present read it as NULL.
                SqlLiteDal.ExcuteSQL("alter table Items add column AllowMemberDiscount bit null");
            }
            if (!HasField("Qty", "PromotionGifts"))
            {
                // PromotionGifts.Qty is not null in its create statement but nullable when added
                // here, since ALTER cannot add a not null column without a default. Existing gift
                // rows get a NULL quantity.
                SqlLiteDal.ExcuteSQL("alter table PromotionGifts add column Qty decimal(9,4) null");
            }
            if (!HasField("VendorId", "Items"))
            {
                // VendorId is not declared in the Items create statement, so this ALTER also gives
                // a brand-new database the column.
                SqlLiteDal.ExcuteSQL("alter table Items add column VendorId bigint null");
            }
            // Runs on every call, not behind a HasField check. IF EXISTS makes it a no-op once the
            // index is gone, and nothing in this class creates an index with this name.
            SqlLiteDal.ExcuteSQL("DROP INDEX IF EXISTS Index_Vendors");

            if (!HasField("PayOrderNo", "PayFlows"))
            {
                // PayOrderNo is added to PayFlows and, below, to OffPayFlows, each as a nullable
                // varchar(64), matching their create statements.
                SqlLiteDal.ExcuteSQL("alter table PayFlows add column PayOrderNo varchar(64) null");
            }
            if (!HasField("PayOrderNo", "OffPayFlows"))
            {
                SqlLiteDal.ExcuteSQL("alter table OffPayFlows add column PayOrderNo varchar(64) null");
            }
            //系统参数表
            if (!HasField("Menu", "SysParms"))
            {
                // Menu is added as nullable, so existing parameter rows read NULL for it.
                SqlLiteDal.ExcuteSQL(@"alter table SysParms add column Menu varchar(50) null");
            }
            if (!HasField("BillNo", "OffPayFlows"))
            {

                // OffPayFlows.BillNo is nullable, so rows stored before the column existed read it
                // as NULL. Those rows still carry BillInfoId, which is not null in the create
                // statement.
                SqlLiteDal.ExcuteSQL("alter table OffPayFlows add column BillNo varchar(24) null");
            }
            if (!HasField("AllowMemberDiscount", "SaleFlows"))
            {
                // Nullable here, while the SaleFlows create statement declares AllowMemberDiscount
                // not null; the same applies to OffSaleFlows just below.
                SqlLiteDal.ExcuteSQL("alter table SaleFlows add column AllowMemberDiscount bit null");
            }
            if (!HasField("AllowMemberDiscount", "OffSaleFlows"))
            {
                SqlLiteDal.ExcuteSQL("alter table OffSaleFlows add column AllowMemberDiscount bit null");
            }
            if (!HasField("IsJuicing", "Items"))
            {
                // IsJuicing is nullable both here and in the SaleFlows step further down. In the
                // Items create statement it is not null.
                SqlLiteDal.ExcuteSQL("alter table Items add column IsJuicing bit null");
            }
            if (!HasField("Memo", "SaleFlows"))
            {
                // Memo on both flow tables is nvarchar(128), matching their create statements.
                SqlLiteDal.ExcuteSQL("alter table SaleFlows add column Memo nvarchar(128) null");
            }
            if (!HasField("Memo", "OffSaleFlows"))
            {
                SqlLiteDal.ExcuteSQL("alter table OffSaleFlows add column Memo nvarchar(128) null");
            }
            if (!HasField("OperatorCode", "BillInfo"))
            {
                // BillInfo needs only the column. The backfill just below applies to OffBillInfo
                // alone.
                SqlLiteDal.ExcuteSQL("alter table BillInfo add column OperatorCode varchar(32) null");
            }

            if (!HasField("OperatorCode", "OffBillInfo"))
            {
                // Adding OperatorCode to OffBillInfo also triggers a one-off backfill, and that
                // backfill runs only within the same branch that adds the column.
                SqlLiteDal.ExcuteSQL("alter table OffBillInfo add column OperatorCode varchar(32) null");
                // The query treats each row's existing OperId as an operator code. It matches that
                // value against Operators.Code within the same tenant, then writes back the
                // operator's numeric Id and its code. SQLite evaluates both subqueries on the row
                // as it was before the update, so the second still sees the original OperId. A row
                // with no matching operator gets NULL in both columns.
                SqlLiteDal.ExcuteSQL(@"UPDATE OffBillInfo 
                SET 
                   OperId = (SELECT Id FROM Operators WHERE Operators.TenantId = OffBillInfo.TenantId AND Operators.Code = OffBillInfo.OperId),
                   OperatorCode = (SELECT Code FROM Operators WHERE Operators.TenantId = OffBillInfo.TenantId AND Operators.Code = OffBillInfo.OperId)     
                WHERE OperatorCode IS NULL");
            }
            // GetCreateTableSql returns the stored CREATE text, or an empty string when the table
            // is missing or the lookup fails; Contains is then false and the rebuild is skipped.
            // The ?? false covers only a null result. The match is on the exact text, so the
            // stored statement must have the same spacing and casing.
            if (GetCreateTableSql("Operators")?.Contains("BindAccount varchar(64) null") ?? false)
            {
                // The rename has to come before the create. Otherwise "create table if not exists
                // Operators" would find the old table and do nothing. Renaming also moves the old
                // table's index, so the unique index is created again once the old table is gone.
                SqlLiteDal.ExcuteSQL("ALTER TABLE Operators RENAME TO sqlitemanager_temp_table_20180913");
                // Recreates Operators with the same definition as CreateTableOperators, with
                // BindAccount at varchar(1024).
                SqlLiteDal.ExcuteSQL(@"
                create table if not exists Operators (
	                Id bigint not null,
	                TenantId bigint not null,
	                BranchId bigint not null,
                    TenantCode varchar(10) null,
                    BranchCode varchar(3) null,
	                Code varchar(30) not null,
	                Name nvarchar(32) not null,
                    Password varchar(128) null,
	                EmployeeId bigint not null,
	                Status varchar(1) not null,
	                IsCashier varchar(1) not null,
	                PosGrant integer not null,
	                DiscountLimit integer not null,
	                DiscountAmount decimal(15,2) not null,
                    BindAccount varchar(1024) null,
	                constraint PK_Operators primary key (Id) 
                );
                create unique index if not exists Index_Operators on Operators (TenantId ASC,BranchId ASC,Code ASC);");
                // Copies every row from the renamed table. Id values are kept, so the operator Ids
                // written into OffBillInfo.OperId by the backfill above still match. The two
                // column lists pair up by position.
                SqlLiteDal.ExcuteSQL("INSERT INTO Operators(Id,TenantId,BranchId,TenantCode,BranchCode,Code,Name,Password,EmployeeId,Status,IsCashier,PosGrant,DiscountLimit,DiscountLimit,DiscountAmount,BindAccount) SELECT Id,TenantId,BranchId,TenantCode,BranchCode,Code,Name,Password,EmployeeId,Status,IsCashier,PosGrant,DiscountLimit,DiscountLimit,DiscountAmount,BindAccount FROM sqlitemanager_temp_table_20180913");
                // The renamed table is dropped only after the copy, so every operator row is in
                // one table or the other at each step.
                SqlLiteDal.ExcuteSQL("DROP TABLE sqlitemanager_temp_table_20180913");
                // When the create script above has already built the index, if not exists turns
                // this statement into a no-op.
                SqlLiteDal.ExcuteSQL("create unique index if not exists Index_Operators on Operators (TenantId ASC,BranchId ASC,Code ASC)");
            }
            if (!HasField("SaleTag", "OffBillInfo"))
            {
                // SaleTag is added to OffBillInfo here and to BillInfo just below, both as
                // nullable varchar(32).
                SqlLiteDal.ExcuteSQL("alter table OffBillInfo add column SaleTag varchar(32) null");
            }
            if (!HasField("SaleTag", "BillInfo"))
            {
                SqlLiteDal.ExcuteSQL("alter table BillInfo add column SaleTag varchar(32) null");
            }
            if (!HasField("WeightQty", "SaleFlows"))
            {
                // WeightQty is nullable in both flow tables, so lines stored without a weight read
                // NULL rather than 0.
                SqlLiteDal.ExcuteSQL("alter table SaleFlows add column WeightQty decimal(15,2) null");
            }
            if (!HasField("WeightQty", "OffSaleFlows"))
            {
                SqlLiteDal.ExcuteSQL("alter table OffSaleFlows add column WeightQty decimal(15,2) null");
            }
            if (!HasField("AddPrice", "SaleFlows"))
            {
                // AddPrice is not null with a default of 0, so existing sale lines read an added
                // price of 0, and the default is what makes the ALTER legal on a table with rows.
                SqlLiteDal.ExcuteSQL("alter table SaleFlows add column AddPrice decimal(15,2) not null default (0)");
            }
            if (!HasField("AddPrice", "OffSaleFlows"))
            {
                SqlLiteDal.ExcuteSQL("alter table OffSaleFlows add column AddPrice decimal(15,2) not null default (0)");
            }
            if (!HasField("CategoryCode", "SaleFlows"))
            {
                // CategoryCode in SaleFlows is varchar(24), wider than the varchar(9) used in
                // Items.
                SqlLiteDal.ExcuteSQL("alter table SaleFlows add column CategoryCode varchar(24) null");
            }
            if (!HasField("IsJuicing", "SaleFlows"))
            {
                SqlLiteDal.ExcuteSQL("alter table SaleFlows add column IsJuicing bit null");
            }
            if (!HasField("Key", "SaleFlows"))
            {
                // Key is already in the SaleFlows create statement, so only a SaleFlows table
                // created without it is changed here.
                SqlLiteDal.ExcuteSQL("alter table SaleFlows add column Key varchar(32) null");
            }
            if (!HasField("PayMemberId", "PayFlows"))
            {
                // PayMemberId is added to both payment flow tables as a nullable bigint.
                SqlLiteDal.ExcuteSQL("alter table PayFlows add column PayMemberId bigint null");
            }
            if (!HasField("PayMemberId", "OffPayFlows"))
            {
                SqlLiteDal.ExcuteSQL("alter table OffPayFlows add column PayMemberId bigint null");
            }
            if (!HasField("Producer", "Items"))
            {
                // Producer and Level are not in the Items create statement. These ALTERs are what
                // give every database these columns.
                SqlLiteDal.ExcuteSQL("alter table Items add column Producer varchar(64) null");
            }
            if (!HasField("Level", "Items"))
            {
                SqlLiteDal.ExcuteSQL("alter table Items add column Level varchar(64) null");
            }
            if (!HasField("Color", "PrintSetDetails"))
            {
                // Color and Size are already declared in PrintSetDetails, so these checks change
                // only a table created without them.
                SqlLiteDal.ExcuteSQL("alter table PrintSetDetails add column Color varchar(64) null");
            }
            if (!HasField("Size", "PrintSetDetails"))
            {
                SqlLiteDal.ExcuteSQL("alter table PrintSetDetails add column Size varchar(64) null");
            }
            if (!HasField("UpdateTime", "Items"))
            {
                // UpdateTime is nullable, so existing item rows read it as NULL until they are
                // next written.
                SqlLiteDal.ExcuteSQL("alter table Items add column UpdateTime datetime null");
            }
            if (!HasField("PayCardType", "PayFlows"))
            {
                // PayCardType is nullable varchar(16) in both payment flow tables, matching their
                // create statements.
                SqlLiteDal.ExcuteSQL("alter table PayFlows add column PayCardType varchar(16) null");
            }
            if (!HasField("PayCardType", "OffPayFlows"))
            {
                SqlLiteDal.ExcuteSQL("alter table OffPayFlows add column PayCardType varchar(16) null");
            }
            if (!HasField("ItemColorId", "Items"))
            {
                // ItemColorId and ItemSizeId are plain bigint columns with no index or foreign key
                // to ItemColors or ItemSizes.
                SqlLiteDal.ExcuteSQL("alter table Items add column ItemColorId bigint null");
            }
            if (!HasField("ItemSizeId", "Items"))
            {
                SqlLiteDal.ExcuteSQL("alter table Items add column ItemSizeId bigint null");
            }
            if (!HasField("ReMark", "PosMenuClickStatistics"))
            {
                // No null clause is given, so ReMark is nullable, and existing click rows read it
                // as NULL.
                SqlLiteDal.ExcuteSQL("alter table PosMenuClickStatistics add column ReMark varchar(128)");
            }
            //1-11在线商品档案
            if (!HasField("CreateDate", "Items"))
            {
                // CreateDate is not in the Items create statement, so new databases get it only
                // through this ALTER.
                SqlLiteDal.ExcuteSQL("alter table Items add column CreateDate datetime null");
            }
            if (!HasField("UnifiedWay", "Items"))
            {
                // UnifiedWay exists only through this ALTER, as a nullable single character.
                SqlLiteDal.ExcuteSQL("alter table Items add column UnifiedWay varchar(1) null");
            }
            //1-11在线商品档案
            if (!HasField("UnifiedWay", "Items"))
            {
                SqlLiteDal.ExcuteSQL("alter table Items add column UnifiedWay varchar(1) null");
            }
            // 门店商品档案字段
            if (!HasField("TradePrice", "Items"))
            {
                // TradePrice through TradePrice5 come into Items only through these ALTERs and are
                // nullable decimal(15,2). ItemAddendums, by contrast, declares TradePrice not null
                // with DECIMAL(12, 4).
                SqlLiteDal.ExcuteSQL("alter table Items add column TradePrice decimal(15,2) null");
            }
            if (!HasField("TradePrice2", "Items"))
            {
                SqlLiteDal.ExcuteSQL("alter table Items add column TradePrice2 decimal(15,2) null");
            }
            if (!HasField("TradePrice3", "Items"))
            {
                SqlLiteDal.ExcuteSQL("alter table Items add column TradePrice3 decimal(15,2) null");
            }
            if (!HasField("TradePrice4", "Items"))
            {
                SqlLiteDal.ExcuteSQL("alter table Items add column TradePrice4 decimal(15,2) null");
            }
            if (!HasField("TradePrice5", "Items"))
            {
                SqlLiteDal.ExcuteSQL("alter table Items add column TradePrice5 decimal(15,2) null");
            }

            // 更新门店商品信息附加表的字段
            if (!HasField("ScoreValue", "ItemAddendums"))
            {
                // These checks add to ItemAddendums columns that its create statement already
                // declares, so they change only a table created without them. A table still
                // carrying Mnemonic has already been dropped and rebuilt by CreateTables.
                SqlLiteDal.ExcuteSQL("alter table ItemAddendums add column ScoreValue INT NULL");
            }
            if (!HasField("DeductType", "ItemAddendums"))
            {
                SqlLiteDal.ExcuteSQL("alter table ItemAddendums add column DeductType CHAR(1) NULL");
            }
            if (!HasField("DeductValue", "ItemAddendums"))
            {
                SqlLiteDal.ExcuteSQL("alter table ItemAddendums add column DeductValue DECIMAL(12, 4) NULL");
            }
            if (!HasField("DistributionPrice", "ItemAddendums"))
            {
                SqlLiteDal.ExcuteSQL("alter table ItemAddendums add column DistributionPrice DECIMAL(12, 4) NULL");
            }
            if (!HasField("BranchMainVendorId", "ItemAddendums"))
            {
                // This is the last step. Any new migration step can be appended after it, since
                // each step depends only on its own HasField check.
                SqlLiteDal.ExcuteSQL("alter table ItemAddendums add column BranchMainVendorId bigint NULL");
            }
        }

        /// <summary>
        /// Returns the CREATE TABLE text that SQLite saved in sqlite_master for the named table. It
        /// returns an empty string when no such table exists, when its sql value is NULL, or when
        /// the query throws; the empty catch turns every failure into that empty result.
        /// </summary>
        private string GetCreateTableSql(string tableName)
        {
            // Starts empty, so any path that does not find the text returns "" rather than null.
            string sSQL = "";
            try
            {
                // type='table' restricts the match to tables, so an index or view with the same
                // name is never returned. The table name is passed to GetSingle alongside the {0},
                // and how it is bound is up to SqlLiteDal.
                string commandText = @"select sql from sqlite_master where name={0} and type='table'";
                // GetSingle hands back a single value. A missing row arrives as null, and a NULL
                // sql cell may arrive as DBNull, so both are checked next.
                object value = SqlLiteDal.GetSingle(commandText, tableName);
                if (value != null && !value.Equals(System.DBNull.Value))
                {
                    // The text is exactly as SQLite stored it, so callers that search it must
                    // match the original statement's spacing and casing.
                    sSQL = value.ToString();
                }
            }
            catch
            {
            }
            // Returns the text found, or the empty string set at the start.
            return sSQL;
        }

        private bool HasField(string columnName, string tableName)
        {
            // Defaults to false, so a null result or an empty table ends in "column absent".
            bool bRet = false;
            try
            {
                DataTable tableInfo = SqlLiteDal.ExcuteSql(string.Format("PRAGMA table_info({0})", tableName));
                if (tableInfo != null && tableInfo.Rows.Count > 0)
                {
                    // Equals here is ordinal and case-sensitive, while SQLite treats column names
                    // case-insensitively. For example, HasField("Status", "ScaleInfo") is false
                    // for a column stored as status.
                    bRet = tableInfo.Rows.OfType<DataRow>().Any(r => r["name"].ToString().Equals(columnName));
                }
            }
            catch (Exception)
            {
                // An exception ends as false, so the caller's ALTER is attempted even when the
                // lookup itself failed.
                bRet = false;
            }
            return bRet;
        }


    }
}
