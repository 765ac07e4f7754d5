/*
 * Builds the WHERE, ORDER BY and parameter pieces of an OLE DB query over EmployeeTime rows. A
 * caller fills the EmployeeTime example object and any of the four time bounds, then reads
 * SqlWhereClause and SqlParameters together. Each filter that is set adds one AND condition and
 * one parameter, and both getters test the filters in the same order. Unset values (zero numbers,
 * null or empty strings, dates in year 1) add nothing. SqlOrderByClause turns the inherited
 * SortExpression into an ORDER BY only when it passes a character check.
 */
using System;
using System.Collections;
using System.Text;
using System.Text.RegularExpressions;
using System.Data.OleDb;

public class EmployeeTimeQuery : BaseQuery
   {
   #region Fields

   /// <summary>
   /// Range bounds start as DateTime.MinValue, whose year is 1, which the getters read as no bound.
   /// </summary>
   DateTime _TimeInStart;
   DateTime _TimeInEnd;
   DateTime _TimeOutStart;
   DateTime _TimeOutEnd;
   /// <summary>
   /// Created up front so the getters can read its fields without a caller first assigning an
   /// EmployeeTime.
   /// </summary>
   EmployeeTime _EmployeeTime = new EmployeeTime();

   #endregion

   #region Constructors

   public EmployeeTimeQuery()
      {
      }

   public EmployeeTimeQuery(string sortExpression)
      {
      // Stored through the SortExpression member that SqlOrderByClause reads.
      SortExpression = sortExpression;
      }

   #endregion

   #region Publics

   public EmployeeTime EmployeeTime { get { return _EmployeeTime; } set { _EmployeeTime = value; } }
   public DateTime TimeInStart { get { return _TimeInStart; }  set { _TimeInStart = value; } }
   public DateTime TimeInEnd { get { return _TimeInEnd; }  set { _TimeInEnd = value; } }
   public DateTime TimeOutStart { get { return _TimeOutStart; }  set { _TimeOutStart = value; } }
   public DateTime TimeOutEnd { get { return _TimeOutEnd; }  set { _TimeOutEnd = value; } }
   public string SqlOrderByClause
      {
      get
         {
         // An empty SortExpression gives an empty string, so no ordering is applied.
         if(SortExpression.Length > 0)
            {
            // Only letters, digits, underscore, dot, brackets, comma and space pass. "LastName
            // DESC, TimeIn" gives "ORDER BY LastName DESC, TimeIn". Text with any other character,
            // such as a semicolon or quote, drops the sort entirely and returns an empty string
            // rather than raising an error.
            if(!Regex.IsMatch(SortExpression, @"^[A-Za-z0-9_\.\[\], ]+$"))
               {
               return "";
               }
            return String.Format("ORDER BY {0}", SortExpression);
            }

         return "";
         }
      }
   public string SqlWhereClause
      {
      get
         {
         // Every fragment begins with " AND ", so the result fits only after an existing WHERE
         // condition. With no filter set it is the empty string.
         StringBuilder sb = new StringBuilder();

         // A numeric filter applies only when the value is above zero, so a row cannot be matched
         // on a zero or negative value.
         if(EmployeeTime.ID > 0)
            {
            sb.Append(" AND EmployeeTime.ID LIKE @EmployeeTimeID ");
            }
         if(EmployeeTime.EmployeeID > 0)
            {
            sb.Append(" AND EmployeeTime.EmployeeID LIKE @EmployeeTimeEmployeeID ");
            }
         if(EmployeeTime.JobID > 0)
            {
            sb.Append(" AND EmployeeTime.JobID LIKE @EmployeeTimeJobID ");
            }
         if(EmployeeTime.PayTypeID > 0)
            {
            sb.Append(" AND EmployeeTime.PayTypeID LIKE @EmployeeTimePayTypeID ");
            }
         if(EmployeeTime.DepartmentID > 0)
            {
            sb.Append(" AND EmployeeTime.DepartmentID LIKE @EmployeeTimeDepartmentID ");
            }
         // Null and empty strings are both skipped. The value is bound unchanged, so any LIKE
         // wildcards must already be in the string.
         if(EmployeeTime.FirstName != null && EmployeeTime.FirstName.Length > 0)
            {
            sb.Append(" AND EmployeeTime.FirstName LIKE @EmployeeTimeFirstName ");
            }
         if(EmployeeTime.EmployeeCompanyID != null && EmployeeTime.EmployeeCompanyID.Length > 0)
            {
            sb.Append(" AND EmployeeTime.EmployeeCompanyID LIKE @EmployeeTimeEmployeeCompanyID ");
            }
         if(EmployeeTime.LastName != null && EmployeeTime.LastName.Length > 0)
            {
            sb.Append(" AND EmployeeTime.LastName LIKE @EmployeeTimeLastName ");
            }
         if(EmployeeTime.HourlyPayRate > 0)
            {
            sb.Append(" AND EmployeeTime.HourlyPayRate LIKE @EmployeeTimeHourlyPayRate ");
            }
         if(EmployeeTime.OTHourlyPayRate > 0)
            {
            sb.Append(" AND EmployeeTime.OTHourlyPayRate LIKE @EmployeeTimeOTHourlyPayRate ");
            }
         // Year > 1 detects the DateTime.MinValue default, and any date in year 1 is also treated
         // as unset.
         if(EmployeeTime.TimeIn.Year > 1)
            {
            sb.Append(" AND EmployeeTime.TimeIn LIKE @EmployeeTimeTimeIn ");
            }
         if(EmployeeTime.TimeOut.Year > 1)
            {
            sb.Append(" AND EmployeeTime.TimeOut LIKE @EmployeeTimeTimeOut ");
            }
         if(EmployeeTime.RegularHours > 0)
            {
            sb.Append(" AND EmployeeTime.RegularHours LIKE @EmployeeTimeRegularHours ");
            }
         if(EmployeeTime.OTHours > 0)
            {
            sb.Append(" AND EmployeeTime.OTHours LIKE @EmployeeTimeOTHours ");
            }

         // TimeIn bounds are half-open: start inclusive, end exclusive. A start at midnight and an
         // end at midnight seven days later covers exactly one week of time-ins, with no overlap
         // into the next week.
         if(TimeInStart.Year > 1)
         {
             sb.Append(" AND EmployeeTime.TimeIn >= @TimeInStart ");
         }

         if (TimeInEnd.Year > 1)
         {
             sb.Append(" AND EmployeeTime.TimeIn < @TimeInEnd ");
         }

         if (TimeOutStart.Year > 1)
         {
             sb.Append(" AND EmployeeTime.TimeOut >= @TimeOutStart ");
         }

         if (TimeOutEnd.Year > 1)
         {
             // Unlike the TimeIn end, the TimeOut end is inclusive, so a time-out exactly at this
             // value matches.
             sb.Append(" AND EmployeeTime.TimeOut <= @TimeOutEnd ");
         }

         return sb.ToString();
         }
      }
   /// <summary>
   /// Each parameter is added under the same test, and in the same order, as its condition in
   /// SqlWhereClause. OLE DB binds parameters by position, so a change to one getter must be
   /// mirrored in the other.
   /// </summary>
   public ArrayList SqlParameters
      {
      
      get
         {
         OleDbParameter parameter = null;
         ArrayList parameters = new ArrayList();

         if(EmployeeTime.ID > 0)
            {
            parameter = new OleDbParameter("@EmployeeTimeID", EmployeeTime.ID);
            parameters.Add(parameter);
            }
         if(EmployeeTime.EmployeeID > 0)
            {
            parameter = new OleDbParameter("@EmployeeTimeEmployeeID", EmployeeTime.EmployeeID);
            parameters.Add(parameter);
            }
         if(EmployeeTime.JobID > 0)
            {
            parameter = new OleDbParameter("@EmployeeTimeJobID", EmployeeTime.JobID);
            parameters.Add(parameter);
            }
         if(EmployeeTime.PayTypeID > 0)
            {
            parameter = new OleDbParameter("@EmployeeTimePayTypeID", EmployeeTime.PayTypeID);
            parameters.Add(parameter);
            }
         if(EmployeeTime.DepartmentID > 0)
            {
            parameter = new OleDbParameter("@EmployeeTimeDepartmentID", EmployeeTime.DepartmentID);
            parameters.Add(parameter);
            }
         if(EmployeeTime.FirstName != null && EmployeeTime.FirstName.Length > 0)
            {
            parameter = new OleDbParameter("@EmployeeTimeFirstName", EmployeeTime.FirstName);
            parameters.Add(parameter);
            }
         if(EmployeeTime.EmployeeCompanyID != null && EmployeeTime.EmployeeCompanyID.Length > 0)
            {
            parameter = new OleDbParameter("@EmployeeTimeEmployeeCompanyID", EmployeeTime.EmployeeCompanyID);
            parameters.Add(parameter);
            }
         if(EmployeeTime.LastName != null && EmployeeTime.LastName.Length > 0)
            {
            parameter = new OleDbParameter("@EmployeeTimeLastName", EmployeeTime.LastName);
            parameters.Add(parameter);
            }
         if(EmployeeTime.HourlyPayRate > 0)
            {
            parameter = new OleDbParameter("@EmployeeTimeHourlyPayRate", EmployeeTime.HourlyPayRate);
            parameters.Add(parameter);
            }
         if(EmployeeTime.OTHourlyPayRate > 0)
            {
            parameter = new OleDbParameter("@EmployeeTimeOTHourlyPayRate", EmployeeTime.OTHourlyPayRate);
            parameters.Add(parameter);
            }
         if(EmployeeTime.TimeIn.Year > 1)
            {
            parameter = new OleDbParameter("@EmployeeTimeTimeIn", EmployeeTime.TimeIn);
            parameters.Add(parameter);
            }
         if(EmployeeTime.TimeOut.Year > 1)
            {
            parameter = new OleDbParameter("@EmployeeTimeTimeOut", EmployeeTime.TimeOut);
            parameters.Add(parameter);
            }
         if(EmployeeTime.RegularHours > 0)
            {
            parameter = new OleDbParameter("@EmployeeTimeRegularHours", EmployeeTime.RegularHours);
            parameters.Add(parameter);
            }
         if(EmployeeTime.OTHours > 0)
            {
            parameter = new OleDbParameter("@EmployeeTimeOTHours", EmployeeTime.OTHours);
            parameters.Add(parameter);
            }
         // Range parameters come after the field parameters, matching where their conditions sit
         // in the WHERE text.
         if(TimeInStart.Year > 1)
            {
            parameter = new OleDbParameter("@TimeInStart", TimeInStart);
            parameters.Add(parameter);
            }
         if(TimeInEnd.Year > 1)
            {
            parameter = new OleDbParameter("@TimeInEnd", TimeInEnd);
            parameters.Add(parameter);
            }
         if(TimeOutStart.Year > 1)
            {
            parameter = new OleDbParameter("@TimeOutStart", TimeOutStart);
            parameters.Add(parameter);
            }
         if(TimeOutEnd.Year > 1)
            {
            parameter = new OleDbParameter("@TimeOutEnd", TimeOutEnd);
            parameters.Add(parameter);
            }
         // A new list is built on every read, and it is empty when no filter is set.
         return parameters;
         
         }
      
      }

   #endregion
}
