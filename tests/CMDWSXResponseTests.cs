/*
 * These xUnit facts check how CMDWSXResponse moves between states. A new response starts as failed
 * with code 9921. Validate marks it successful. SetError marks it failed and drops its DataSet.
 * SetWarning copies the code and message from the first result row and leaves Result true.
 */
using System;
using System.Data;
using OBDAVIO.Data.WS.Helpers;
using Xunit;

public class CMDWSXResponseTests
{
    // A procedure's result as it comes back: one table with ErrorCode and ErrorDescription rows.
    static DataSet Rows(params (int Code, string Description)[] rows)
    {
        var table = new DataTable();
        table.Columns.Add("ErrorCode", typeof(int));
        table.Columns.Add("ErrorDescription", typeof(string));
        foreach (var row in rows) table.Rows.Add(row.Code, row.Description);
        var dataSet = new DataSet();
        dataSet.Tables.Add(table);
        return dataSet;
    }

    [Fact]
    public void NewResponseFailsUntilValidated()
    {
        var response = new CMDWSXResponse();
        Assert.False(response.Result);
        Assert.Equal(9921, response.ErrorCode);
        Assert.Equal("Procedure was not completed", response.ErrorDescription);
        Assert.Equal(-1, response.AffectedRows);
        Assert.Null(response.DataSet);

        // With no argument, AffectedRows stays at its starting value of -1.
        response.Validate();
        Assert.True(response.Result);
        Assert.Equal(0, response.ErrorCode);
        Assert.Equal(string.Empty, response.ErrorDescription);
        Assert.Equal(-1, response.AffectedRows);

        // A fresh instance keeps the row-count case apart from the one above.
        response = new CMDWSXResponse();
        response.Validate(3);
        Assert.True(response.Result);
        Assert.Equal(0, response.ErrorCode);
        Assert.Equal(3, response.AffectedRows);
    }

    [Fact]
    public void SetErrorFailsAndDropsDataSet()
    {
        var response = new CMDWSXResponse { DataSet = Rows((7, "first")) };
        // Validating first shows SetError overriding a success, not just keeping the starting
        // failure.
        response.Validate();
        response.SetError(50001, "Duplicate key");
        Assert.False(response.Result);
        Assert.Equal(50001, response.ErrorCode);
        Assert.Equal("Duplicate key", response.ErrorDescription);
        Assert.Null(response.DataSet);

        // SetWarning has no DataSet to read until a new one is assigned.
        Assert.Throws<NullReferenceException>(() => response.SetWarning());
        response.DataSet = Rows((8, "again"));
        response.SetWarning();
        Assert.Equal(8, response.ErrorCode);
    }

    [Fact]
    public void SetWarningCopiesFirstRowOnly()
    {
        // The second row, with code 2, must not reach ErrorCode, which shows that only the first
        // row is read.
        var response = new CMDWSXResponse { DataSet = Rows((1, "Record exists"), (2, "second")) };
        response.SetWarning();
        // A warning still counts as success.
        Assert.True(response.Result);
        Assert.Equal(1, response.ErrorCode);
        Assert.Equal("Record exists", response.ErrorDescription);
    }
}
