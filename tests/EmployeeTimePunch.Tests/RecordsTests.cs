/*
 * Checks the business classes against the database set up by TestDatabase: adding, editing,
 * listing and deleting records, searching time entries, and a delete blocked by dependent rows.
 * The TestDatabase helpers AddEmployee, AddJob and Monday supply records and a base date.
 */
using System;
using System.Data.OleDb;
using System.Linq;
using Xunit;

public class RecordsTests : TestDatabase
{
    [Fact]
    public void EmployeesAreAddedEditedListedAndDeletedKeepingTheirPin()
    {
        Department shop = new Department();
        shop.Name = "Shop";
        shop = Department.Insert(shop);
        Employee employee = AddEmployee("Ann", "Lee", "1234");
        employee.DepartmentID = shop.ID;
        employee.HireDate = new DateTime(2020, 3, 1);
        employee.LastName = "Lee-Smith";
        Employee.Update(employee);
        // Disabled is set only on the returned object and never saved, so Adams still counts as
        // enabled below.
        AddEmployee("Zed", "Adams", "").Disabled = true;

        Employee loaded = Employee.Load(employee.ID);
        Assert.Equal("1234", loaded.PIN);
        Assert.Equal("Shop", loaded.DepartmentDepartment);
        Assert.Equal(new DateTime(2020, 3, 1), loaded.HireDate);
        // The test never sets this rate, so 30 comes from the employee AddEmployee stores.
        Assert.Equal(30, loaded.OTHourlyPayRate);
        Assert.Equal(new[] { "Adams", "Lee-Smith" }, Employee.GetListEnabled().Select(e => e.LastName));

        Assert.True(Employee.Delete(employee.ID));
        Assert.Null(Employee.Load(employee.ID));
        // Only Adams is left once Lee-Smith is deleted.
        Assert.Single(Employee.GetList());
    }

    [Fact]
    public void TimeEntriesAreFoundByEmployeeWorkGroupJobPayTypeAndDates()
    {
        Department shop = new Department();
        shop.Name = "Shop";
        shop = Department.Insert(shop);
        Job job = AddJob("Paint");
        PayType holiday = new PayType();
        holiday.Name = "Holiday";
        holiday = PayType.Insert(holiday);
        Employee ann = AddEmployee("Ann", "Lee", "");
        Employee bo = AddEmployee("Bo", "Park", "");

        EmployeeTime entry = new EmployeeTime();
        entry.EmployeeID = ann.ID;
        entry.DepartmentID = shop.ID;
        entry.JobID = job.ID;
        entry.PayTypeID = holiday.ID;
        entry.TimeIn = Monday.AddHours(8);
        entry.TimeOut = Monday.AddHours(12);
        entry.RegularHours = 4;
        EmployeeTime.Insert(entry);
        EmployeeTime other = new EmployeeTime();
        other.EmployeeID = bo.ID;
        other.TimeIn = Monday.AddDays(3).AddHours(8);
        // This entry has no department, job, pay type or time out, so it drops out of each of
        // those filters.
        EmployeeTime.Insert(other);

        Func<Action<EmployeeTimeQuery>, string[]> find = set =>
        {
            EmployeeTimeQuery query = new EmployeeTimeQuery("Employee.LastName, Employee.FirstName, EmployeeTime.TimeIn");
            set(query);
            return EmployeeTime.GetList(query).Select(t => t.Employee.LastName).ToArray();
        };
        Assert.Equal(new[] { "Lee", "Park" }, find(q => { }));
        Assert.Equal(new[] { "Park" }, find(q => q.EmployeeTime.EmployeeID = bo.ID));
        Assert.Equal(new[] { "Lee" }, find(q => q.EmployeeTime.DepartmentID = shop.ID));
        Assert.Equal(new[] { "Lee" }, find(q => q.EmployeeTime.JobID = job.ID));
        Assert.Equal(new[] { "Lee" }, find(q => q.EmployeeTime.PayTypeID = holiday.ID));
        // Tuesday through the next Monday holds only Park's Thursday 8:00 entry.
        Assert.Equal(new[] { "Park" }, find(q => { q.TimeInStart = Monday.AddDays(1); q.TimeInEnd = Monday.AddDays(7); }));
        // Lee's Monday 8:00 entry is before the 9:00 start, and Park's Thursday 8:00 entry equals
        // the end, which yields nothing, so TimeInEnd is exclusive.
        Assert.Empty(find(q => { q.TimeInStart = Monday.AddHours(9); q.TimeInEnd = Monday.AddDays(3).AddHours(8); }));

        // Sorted by time in, entry 0 is Lee's Monday one.
        EmployeeTime found = EmployeeTime.GetList(new EmployeeTimeQuery("EmployeeTime.TimeIn"))[0];
        Assert.Equal("Paint", found.Job.Name);
        Assert.Equal("Holiday", found.PayType.Name);
        Assert.Equal("Shop", found.Department.Name);
        // 8:00 to 12:00 gives 4 hours.
        Assert.Equal(4, found.TimeHours);

        Assert.True(EmployeeTime.Delete(found.ID));
        Assert.Null(EmployeeTime.Load(found.ID));
    }

    [Fact]
    public void JobsPayTypesAndWorkGroupsAreAddedEditedDisabledAndDeleted()
    {
        Job job = AddJob("Paint");
        job.Name = "Painting";
        Job.Update(job);
        Assert.Equal("Painting", Job.Load(job.ID).Name);
        // The lookup's blank first entry has a null name.
        Assert.Equal(new[] { null, "Painting" }, Job.GetLookup().Select(j => j.Name));
        job.Disabled = true;
        Job.Update(job);
        // Once the job is disabled, only the blank entry is left.
        Assert.Single(Job.GetLookup());
        Assert.True(Job.Delete(job.ID));
        Assert.Empty(Job.GetList());

        PayType payType = new PayType();
        payType.Name = "Regular";
        payType = PayType.Insert(payType);
        payType.Disabled = true;
        PayType.Update(payType);
        Assert.True(PayType.Load(payType.ID).Disabled);
        Assert.Empty(PayType.GetListEnabled());
        PayType.Delete(payType.ID);
        Assert.Null(PayType.Load(payType.ID));

        Department group = new Department();
        group.Name = "Office";
        group = Department.Insert(group);
        group.Disabled = true;
        Department.Update(group);
        // After the only work group is disabled, the lookup holds just the blank entry with ID -1.
        Assert.Equal(-1, Assert.Single(Department.GetLookup()).ID);
        Department.Delete(group.ID);
        Assert.Empty(Department.GetList());
    }

    [Fact]
    public void DeletingAJobThatHasTimeEntriesFailsAsJetDoes()
    {
        Job job = AddJob("Paint");
        // ClockIN leaves a time entry referring to the job, so its row now has a dependent.
        Employee.ClockIN(AddEmployee("Ann", "Lee", "").ID, job.ID, "", Monday.AddHours(8));

        OleDbException error = Assert.Throws<OleDbException>(() => Job.Delete(job.ID));
        // The foreign key refusal surfaces as OleDbException with Jet's code, and the job row
        // stays.
        Assert.Equal(-2147467259, error.ErrorCode);
        Assert.NotNull(Job.Load(job.ID));
    }
}
