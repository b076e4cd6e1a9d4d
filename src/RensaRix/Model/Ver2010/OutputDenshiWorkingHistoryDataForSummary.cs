/*
 * Carries one summary row for a worker: the first and own contract codes, a worker code, last and
 * first names, a technician id and a stamp total. Every property passes straight through to its
 * field with no validation. Nothing here computes TotalStamps, so whatever code fills the object
 * has to set it.
 */
using System;

namespace RensaRix.Model.Ver2010
{
    public class OutputDenshiWorkingHistoryDataForSummary
    {
        private String _firstKyosaiKeiyakuCode;
        private String _ownKyosaiKeiyakuCode;
        private String _kyosaiWorkerCode;
        private String _lastName;
        private String _firstName;
        private string _technicianId;
        /// <summary>
        /// The int starts at 0 while the six string fields start at null, so an unset count reads
        /// as zero rather than as missing.
        /// </summary>
        private int _totalStamps;
        /*-------------------------------------------------*/
        public OutputDenshiWorkingHistoryDataForSummary()
        {
        }

        /*-------------------------------------------------*/
        public String FirstKyosaiKeiyakuCode
        {
            get { return _firstKyosaiKeiyakuCode; }
            set { _firstKyosaiKeiyakuCode = value; }
        }

        /*-------------------------------------------------*/
        public String OwnKyosaiKeiyakuCode
        {
            get { return _ownKyosaiKeiyakuCode; }
            set { _ownKyosaiKeiyakuCode = value; }
        }

        /*-------------------------------------------------*/
        public String KyosaiWorkerCode
        {
            get { return _kyosaiWorkerCode; }
            set { _kyosaiWorkerCode = value; }
        }

        /*-------------------------------------------------*/
        public String LastName
        {
            get { return _lastName; }
            set { _lastName = value; }
        }

        /*-------------------------------------------------*/
        public String FirstName
        {
            get { return _firstName; }
            set { _firstName = value; }
        }

        /*-------------------------------------------------*/
        public String TechnicianId
        {
            get { return _technicianId; }
            set { _technicianId = value; }
        }

        /*-------------------------------------------------*/
        public Int32 TotalStamps
        {
            get { return _totalStamps; }
            set { _totalStamps = value; }
        }
    }
}
