-- Tables and procedures of the train reservation site (T-SQL for SQL Server; batches split by GO).

CREATE TABLE Usertbl (
    Username nvarchar(50) PRIMARY KEY,
    password nvarchar(50),
    SecurityQuestion nvarchar(100),
    SecurityAnswer nvarchar(100),
    firstname nvarchar(50),
    middlename nvarchar(50),
    last_name nvarchar(50),
    birth_date nvarchar(20),
    gender nvarchar(10),
    mobileno nvarchar(20),
    country nvarchar(50),
    state1 nvarchar(50),
    city nvarchar(50),
    email_id nvarchar(100)
)
GO
CREATE TABLE country_tbl (country_id int PRIMARY KEY, country_name nvarchar(50))
GO
CREATE TABLE state_tbl (state_id int PRIMARY KEY, state_name nvarchar(50), country_id int)
GO
CREATE TABLE city_tbl (city_id int PRIMARY KEY, city_name nvarchar(50), state_id int)
GO
CREATE TABLE Bank_Mst (
    Bank_id int IDENTITY(1,1) PRIMARY KEY,
    loginid nvarchar(50),
    holdername nvarchar(50),
    crnum nvarchar(50),
    bal nvarchar(50),
    pay_mode nvarchar(50)
)
GO
CREATE TABLE Train_master (
    Train_no int PRIMARY KEY,
    Train_name nvarchar(50),
    train_type nvarchar(50),
    a1 int,
    a2 int,
    a3 int,
    sl int,
    gn int,
    all1 int
)
GO
CREATE TABLE Train_schedule (
    Schedule_id int PRIMARY KEY,
    Train_no nvarchar(20),
    Start_station nvarchar(50),
    End_station nvarchar(50),
    Arrival_time nvarchar(20),
    Departure_time nvarchar(20)
)
GO
CREATE TABLE tab1 (Train_no int, day1 nvarchar(20))
GO
CREATE TABLE faredetail (
    Train_no int,
    Start_Station nvarchar(50),
    end_station nvarchar(50),
    classtype nvarchar(20),
    fare int
)
GO
CREATE TABLE prn_detail (
    train_no int,
    train_name nvarchar(50),
    from_station nvarchar(50),
    end_station nvarchar(50),
    travelling_Date nvarchar(20),
    prno int PRIMARY KEY,
    loginid nvarchar(50),
    total_member int,
    perperson_ticket int,
    Total_Ticket int
)
GO
CREATE TABLE pass_detail (
    Prno int,
    passengername nvarchar(50),
    age int,
    gender nvarchar(10),
    total_member int,
    total_amount nvarchar(20)
)
GO
CREATE TABLE station_master (
    station_id int PRIMARY KEY,
    station_code int,
    station_name nvarchar(50),
    rdn nvarchar(50)
)
GO
CREATE TABLE feedback (
    uname nvarchar(50),
    email_id nvarchar(100),
    comment nvarchar(500),
    suggestion nvarchar(500)
)
GO
CREATE PROCEDURE Insert_usertbl @UID nvarchar(50), @PASS1 nvarchar(50), @SQ nvarchar(100), @SA nvarchar(100),
    @FN nvarchar(50), @MN nvarchar(50), @LN nvarchar(50), @BD nvarchar(20), @GD nvarchar(10), @MB nvarchar(20),
    @CN nvarchar(50), @state1 nvarchar(50), @city1 nvarchar(50), @EI nvarchar(100)
AS
insert into Usertbl values(@UID, @PASS1, @SQ, @SA, @FN, @MN, @LN, @BD, @GD, @MB, @CN, @state1, @city1, @EI)
GO
CREATE PROCEDURE usertbl_select
AS
select * from Usertbl
GO
CREATE PROCEDURE usertble_delete @sid nvarchar(50)
AS
delete from Usertbl where Username = @sid
GO
CREATE PROCEDURE Bank_insert_data @loginid nvarchar(50), @holdername nvarchar(50), @crno nvarchar(50),
    @bbal nvarchar(50), @pmode nvarchar(50)
AS
insert into Bank_Mst (loginid, holdername, crnum, bal, pay_mode) values(@loginid, @holdername, @crno, @bbal, @pmode)
GO
CREATE PROCEDURE select_bank_detail
AS
select * from Bank_Mst
GO
CREATE PROCEDURE insert_train_detail @trno int, @trname nvarchar(50), @train_type nvarchar(50),
    @c1 int, @c2 int, @c3 int, @s1 int, @g1 int, @al int
AS
insert into Train_master values(@trno, @trname, @train_type, @c1, @c2, @c3, @s1, @g1, @al)
GO
CREATE PROCEDURE Train_master_select
AS
select * from Train_master
GO
CREATE PROCEDURE train_delete @trno int
AS
delete from Train_master where Train_no = @trno
GO
CREATE PROCEDURE Train_schedule_select
AS
select * from Train_schedule
GO
CREATE PROCEDURE station_master_select
AS
select * from station_master
GO
CREATE PROCEDURE insert_reservation_detail @passenger nvarchar(50), @ag1 nvarchar(10), @gr1 nvarchar(10),
    @trmem int, @totam nvarchar(20)
AS
insert into pass_detail select max(prno), @passenger, @ag1, @gr1, @trmem, @totam from prn_detail
GO
CREATE PROCEDURE insert_feedback @un nvarchar(50), @emi nvarchar(100), @cmm nvarchar(500), @sg nvarchar(500)
AS
insert into feedback values(@un, @emi, @cmm, @sg)
GO
CREATE PROCEDURE Select_feedback
AS
select * from feedback
GO
CREATE PROCEDURE Delete_feedback @un nvarchar(50)
AS
delete from feedback where uname = @un
GO
