-- The venue database (SQL Server).
create table pcctv (id varchar(20) primary key, pcctvname nvarchar(50));
create table Court (CourtID int identity(1,1) primary key, CourtName nvarchar(100), CourtType nvarchar(50), CourtNumber int default 0,
  BegTime varchar(10) default '', EndTime varchar(10) default '', InitFlag int default 0, Province varchar(20), City varchar(20), Area varchar(20),
  CourtAddress nvarchar(200), ContactPerson nvarchar(50), ContactTel varchar(50), ContactTel1 varchar(50), printFlag int default 0,
  bankusername nvarchar(50) default '', bankname nvarchar(100) default '', bankaccount varchar(50) default '');
create table CourtUsers (CourtID int, UserCode varchar(50), UserPwd varchar(50));
create table RPwd (CourtID int, RPwd varchar(50));
create table CourtPic (ID int identity(1,1) primary key, CourtID int, seq int, PicPath nvarchar(200));
create table SitePrice (CourtID int, SiteNumber int, PDate varchar(10), EndPDate varchar(10), PTime varchar(20), SitePrice decimal(18,2),
  typess varchar(10), SetupUserCode varchar(50), SetupDateTime datetime);
create table SaleRecord (doccode varchar(50), docdate varchar(10), courtID int, vipcardid int default 0, clientname nvarchar(50), clienttel varchar(50),
  docfromflag int default 0, docstatus int default 1, payed int default 0, payfromflag int default 0, cashpaymoney decimal(18,2) default 0,
  creditcardpaymoney decimal(18,2) default 0, vipcardpaymoney decimal(18,2) default 0, userid varchar(50), opttime datetime, openflag int default 0, primary key (doccode, docdate));
create table SaleRecordSiteDetail (ID int identity(1,1) primary key, doccode varchar(50), sitenumber int, playtime varchar(20), siteprice decimal(18,2));
create table SaleRecordGoodsDetail (ID int identity(1,1) primary key, doccode varchar(50), goodsname nvarchar(50), goodsprice decimal(18,2), goodqty int);
create table WholeRecord (doccode varchar(50) primary key, docdate varchar(10), docdateend varchar(10), courtID int, vipcardid int default 0,
  clientname nvarchar(50), clienttel varchar(50), wholetype int default 0, docstatus int default 3, userid varchar(50), opttime datetime);
create table WholeRecordSiteDetail (ID int identity(1,1) primary key, doccode varchar(50), sitenumber int, playtime varchar(20), siteprice decimal(18,2));
create table WholeRecordCancel (ID int identity(1,1) primary key, doccode varchar(50), docdate varchar(10), userid varchar(50), opttime datetime);
create table cardmoneyrecord (doccode varchar(50) primary key, docdate varchar(10), courtID int, vipcardid int, czamt decimal(18,2), zsamt decimal(18,2),
  cashpaymoney decimal(18,2) default 0, creditcardpaymoney decimal(18,2) default 0, userid varchar(50), opttime datetime);
create table Goods (GoodsID int identity(1,1) primary key, courtID int, GoodsName nvarchar(50), GoodsShortCode varchar(50), GoodsPrice decimal(18,2),
  GoodsQty int, GoodsToShow int default 0);
create table VIPCardType (CardType int primary key, CardTypeName nvarchar(50));
create table VIPCard (CardID int identity(1,1) primary key, courtid int, CardType int, CardNumber varchar(50), CardPassword varchar(50),
  ClientName nvarchar(50), ClientGender nvarchar(10), ClientTel varchar(50), CardDiscount int, CreateTime datetime, UpdateTime datetime,
  CardMoney decimal(18,2), amt decimal(18,2), CancelTimes int);
insert into VIPCardType (CardType, CardTypeName) values (1, '普通卡');
GO
create procedure dbo.CreateCourt @CourtName nvarchar(100), @CourtType nvarchar(50), @CourtAddress nvarchar(200), @ContactPerson nvarchar(50),
  @ContactTel varchar(50), @ContactTel1 varchar(50), @Province varchar(20), @City varchar(20), @Area varchar(20), @UserCode varchar(50), @UserPwd varchar(50)
as
begin
  insert into Court (CourtName, CourtType, CourtAddress, ContactPerson, ContactTel, ContactTel1, Province, City, Area)
    values (@CourtName, @CourtType, @CourtAddress, @ContactPerson, @ContactTel, @ContactTel1, @Province, @City, @Area);
  insert into CourtUsers (CourtID, UserCode, UserPwd) select max(CourtID), @UserCode, @UserPwd from Court;
  select max(CourtID) as CourtID from Court;
end
GO
