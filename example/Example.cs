/*
 * Runs one response through its states in order and prints Result, ErrorCode, ErrorDescription and
 * AffectedRows after each call, so the effects of Validate, SetError and SetWarning can be
 * compared.
 */
#:project ../src/Backend.csproj
using System.Data;
using OBDAVIO.Data.WS.Helpers;

var response = new CMDWSXResponse();
Print("Not completed", response);

response.Validate(2);
Print("Validate(2)", response);

response.SetError(50001, "Duplicate key");
Print("SetError", response);

// The procedure's own code and message, as its result set brings them back.
var table = new DataTable();
table.Columns.Add("ErrorCode", typeof(int));
table.Columns.Add("ErrorDescription", typeof(string));
table.Rows.Add(1, "Record already exists");
// SetError has just set DataSet to null, and SetWarning throws without one, so a new DataSet must
// be assigned first.
response.DataSet = new DataSet();
response.DataSet.Tables.Add(table);
response.SetWarning();
Print("SetWarning", response);

static void Print(string step, CMDWSXResponse r) =>
    Console.WriteLine($"{step}: Result={r.Result} ErrorCode={r.ErrorCode} ErrorDescription=\"{r.ErrorDescription}\" AffectedRows={r.AffectedRows}");
