using System.Data;

namespace OBDAVIO.Data.WS.Helpers
{
    /// <summary>
    /// Holds the outcome of one stored procedure call. A new instance reports failure until
    /// Validate, SetError or SetWarning is called.
    /// </summary>
    public class CMDWSXResponse
    {
        #region Variable declaration

        public int AffectedRows = -1;
        public bool Result = false;
        public int ErrorCode = 9921;
        public string ErrorDescription = "Procedure was not completed";
        public DataSet DataSet = null;
        #endregion

        #region Constructor

        //===========================================================================
        // Constructor
        //===========================================================================
        public CMDWSXResponse()
        {
            // Repeats the field initializers, so both paths give the same default failure state.
            AffectedRows = -1;
            Result = false;
            ErrorCode = 9921;
            ErrorDescription = "Procedure was not completed";
            DataSet = null;
        }

        #endregion Constructor
        #region Public Functions
        /// <summary>
        /// It marks the response as successful with ErrorCode 0 
        /// </summary>
        public void Validate()
        {
            ErrorCode = 0;
            ErrorDescription = string.Empty;
            Result = true;
        }

        /// <summary>
        /// It sets the affected rows count and Validates by calling Validate function
        /// </summary>

        public void Validate(int affectedRows)
        {
            AffectedRows = affectedRows;
            Validate();
        }

        /// <summary>
        /// It is used to set error while processing the request 
        /// </summary>
        public void SetError(int errorCode, string errorMessage)
        {
            // Clearing DataSet means SetWarning cannot be called after an error without a new
            // DataSet being assigned.
            DataSet = null;
            ErrorCode = errorCode;
            ErrorDescription = errorMessage;
            Result = false;
        }

        /// <summary>
        /// Sets the error code and error messages  present in response. 
        /// Used when SP returns error code and error messages
        /// </summary>
        public void SetWarning()
        {
            // Needs DataSet with at least one table and one row; the row's ErrorCode column must
            // hold a boxed int for the cast.
            DataRow dr = DataSet.Tables[0].Rows[0];
            ErrorCode = (int)dr["ErrorCode"];
            ErrorDescription = dr["ErrorDescription"].ToString();
            // Result stays true, so the row's code and message are kept alongside a successful
            // call.
            Result = true;
        }

        #endregion
    }
}
