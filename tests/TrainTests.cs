/*
 * Adds trains through the library and checks listing, reading, changing and deleting them, along
 * with train search, schedules, stations and fares. Schedule, day, station and fare rows go
 * straight into their tables through Database.Insert, and the library is used only to read them
 * back. Each test uses its own train numbers, so tests sharing the one database don't see each
 * other's trains.
 */
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Xunit;

[Collection("db")]
public class TrainTests
{
    /// <summary>
    /// Seat counts are fixed here and only the number and name vary; AllClassSeats 150 is
    /// 10+20+30+40+50.
    /// </summary>
    static trainmaster_dl Add(int no, string name)
    {
        trainmaster_dl t = new trainmaster_dl { Train_no = no, train_name = name, train_type = "Express", FirstAcSeats = 10,
            SecondAcSeats = 20, ThirdAcSeats = 30, SleeperSeats = 40, GeneralSeats = 50, AllClassSeats = 150 };
        t.Insertdata(t);
        return t;
    }

    [Fact]
    public void TrainIsAddedListedReadChangedAndDeleted()
    {
        trainmaster_dl t = Add(12001, "Shatabdi");
        Add(12002, "Rajdhani");
        Assert.Contains("Shatabdi", Database.Column(t.showdata(), "Train_name"));
        Assert.Contains("Rajdhani", Database.Column(t.showdata1(), "Train_name"));

        t.train_name = "Shatabdi Exp";
        t.SleeperSeats = 44;
        // The update is expected to change the name and the sleeper seats and keep the rest, so
        // all1 stays 150.
        t.updata(t);
        DataRow row = t.GetTrainDetail(12001).Tables[0].Rows[0];
        Assert.Equal("Shatabdi Exp", row["Train_name"]);
        Assert.Equal(44, row["sl"]);
        Assert.Equal(150, row["all1"]);

        t.Deletedata(12001);
        Assert.Empty(t.GetTrainDetail(12001).Tables[0].Rows);
        Assert.Single(t.GetTrainDetail(12002).Tables[0].Rows);
    }

    [Fact]
    public void TrainNumberIsTakenOnce()
    {
        Add(13001, "First");
        // A second train with the same number must fail with SqlException and leave the first row
        // as it was.
        Assert.Throws<SqlException>(() => Add(13001, "Second"));
        Assert.Equal("First", new trainmaster_dl().GetTrainDetail(13001).Tables[0].Rows[0]["Train_name"]);
    }

    [Fact]
    public void FindsTrainsFromEitherStationOnThatDay()
    {
        int[] trains = { 14001, 14002, 14003, 14004 };
        string[] starts = { "Pune", "Agra", "Pune", "Delhi" };
        string[] days = { "Monday", "Monday", "Tuesday", "Monday" };
        for (int i = 0; i < trains.Length; i++)
        {
            Add(trains[i], "T" + trains[i]);
            // Train i goes from starts[i] to Goa and gets schedule id 400 + i, with the last time
            // built as "08:1" + i; for i = 1, train 14002 gets "08:11".
            Database.Insert("insert into Train_schedule values(@p0, @p1, @p2, @p3, @p4, @p5)", 400 + i, trains[i].ToString(), starts[i], "Goa", "08:00", "08:1" + i);
            Database.Insert("insert into tab1 values(@p0, @p1)", trains[i], days[i]);
        }
        // 14001 (Pune, Monday) and 14002 (Agra, Monday) match, 14003 runs on Tuesday and 14004
        // starts at Delhi, so only the first two are expected.
        DataSet found = new trainmaster_dl().findtrain("Agra", "Pune", "Monday");
        Assert.Equal(new[] { "14001", "14002" }, Database.Column(found, "Train_no").OrderBy(n => n));
        Assert.Equal("08:11", found.Tables[0].Select("Train_no = 14002")[0]["Departure_time"]);
    }

    [Fact]
    public void SchedulesOfAllTrainsAndOfOne()
    {
        Database.Insert("insert into Train_schedule values(@p0, @p1, @p2, @p3, @p4, @p5)", 501, "15001", "Pune", "Lonavla", "06:00", "06:05");
        Database.Insert("insert into Train_schedule values(@p0, @p1, @p2, @p3, @p4, @p5)", 502, "15001", "Lonavla", "Thane", "07:00", "07:02");
        Database.Insert("insert into Train_schedule values(@p0, @p1, @p2, @p3, @p4, @p5)", 503, "15002", "Surat", "Vapi", "09:00", "09:05");
        trainschedule_dl s = new trainschedule_dl();
        Assert.Contains("Surat", Database.Column(s.showdata1(), "Start_station"));
        Assert.Contains("Lonavla", Database.Column(s.showdata1(), "Start_station"));
        // Only 15001's two legs are expected, in insert order, while showdata1 must include rows
        // of both trains.
        Assert.Equal(new[] { "Lonavla", "Thane" }, Database.Column(s.showperticulartrain_schedule(15001), "End_station"));
    }

    [Fact]
    public void ListsStations()
    {
        Database.Insert("insert into station_master values(@p0, @p1, @p2, @p3)", 1, 101, "Pune Jn", "Central");
        Database.Insert("insert into station_master values(@p0, @p1, @p2, @p3)", 2, 102, "Agra Cantt", "North");
        DataSet stations = new stationmaster_dl().Allrecord();
        // Stations are expected in insert order, and Column turns each value into a string, so
        // codes compare as "101" and "102".
        Assert.Equal(new[] { "Pune Jn", "Agra Cantt" }, Database.Column(stations, "station_name"));
        Assert.Equal(new[] { "101", "102" }, Database.Column(stations, "station_code"));
    }

    [Fact]
    public void FaresOfOneTrain()
    {
        Database.Insert("insert into faredetail values(@p0, @p1, @p2, @p3, @p4)", 16001, "Pune", "Agra", "SL", 400);
        Database.Insert("insert into faredetail values(@p0, @p1, @p2, @p3, @p4)", 16001, "Pune", "Agra", "3A", 900);
        Database.Insert("insert into faredetail values(@p0, @p1, @p2, @p3, @p4)", 16001, "Pune", "Delhi", "SL", 600);
        Database.Insert("insert into faredetail values(@p0, @p1, @p2, @p3, @p4)", 16002, "Surat", "Vapi", "GN", 50);
        farerule_ll f = new farerule_ll();
        fareruledl train = new fareruledl { train_no = 16001 };
        Assert.Equal(new[] { "Pune" }, Database.Column(f.fill_start_station(train), "Start_Station"));
        Assert.Equal(new[] { "Agra", "Delhi" }, Database.Column(f.fill_end_station(train), "end_station").OrderBy(s => s));
        Assert.Equal(new[] { "3A", "SL" }, Database.Column(f.class_method(train), "classtype").OrderBy(s => s));
        // Three fare rows of 16001 start at Pune, yet Pune is expected once. The fare lookup takes
        // train, both stations and class, so it matches only the 3A row, at 900.
        Assert.Equal(new[] { "900" }, Database.Column(train.showperticularfarerule(16001, "Pune", "Agra", "3A"), "fare"));
    }
}
