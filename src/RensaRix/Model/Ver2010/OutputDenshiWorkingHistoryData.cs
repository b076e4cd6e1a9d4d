/*
 * Holds six string values that describe one report request: a primary contract code and branch, a
 * construction code, report start and end dates, and a working year-month cutoff date. Each
 * property reads and writes its backing field directly, with no checks or conversion, so a value
 * comes back exactly as it was set.
 */
using System;

namespace RensaRix.Model.Ver2010
{
    public class OutputDenshiWorkingHistoryData
    {
        /// <summary>
        /// Every field starts as null, because none has an initializer and the constructor sets
        /// nothing; a getter read before its setter returns null.
        /// </summary>
        private String _primaryKyosaiKeiyakuCode;
        private String _primaryBranchCode;
        private String _constructionCode;
        /// <summary>
        /// The date values are kept as plain text, so no date format is enforced here.
        /// </summary>
        private String _reportStartDate;
        private String _reportEndDate;
        private String _workingYearMonthCutoffDate;

        /*-------------------------------------------------*/
        public OutputDenshiWorkingHistoryData()
        {
        }

        /*-------------------------------------------------*/
        public String PrimaryKyosaiKeiyakuCode
        {
            get { return _primaryKyosaiKeiyakuCode; }
            set { _primaryKyosaiKeiyakuCode = value; }
        }

        /*-------------------------------------------------*/
        public String PrimaryBranchCode
        {
            get { return _primaryBranchCode; }
            set { _primaryBranchCode = value; }
        }

        /*-------------------------------------------------*/
        public String ConstructionCode
        {
            get { return _constructionCode; }
            set { _constructionCode = value; }
        }

        /*-------------------------------------------------*/
        public String ReportStartDate
        {
            get { return _reportStartDate; }
            set { _reportStartDate = value; }
        }

        /*-------------------------------------------------*/
        public String ReportEndDate
        {
            get { return _reportEndDate; }
            set { _reportEndDate = value; }
        }

        /*-------------------------------------------------*/
        public String WorkingYearMonthCutoffDate
        {
            get { return _workingYearMonthCutoffDate; }
            set { _workingYearMonthCutoffDate = value; }
        }
    }
}
