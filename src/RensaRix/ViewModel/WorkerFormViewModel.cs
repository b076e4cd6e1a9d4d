/*
 * Loads, validates and saves a single worker record keyed by contract code and worker code. The
 * screen assigns Map, and the setter hands the same map to the model, so both work on one map.
 * LoadData copies the first matching row into it, ValidateInputData checks its fields and returns
 * a message code, and SaveRecord writes it inside a transaction. Each database call opens and
 * closes the current connection itself.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Model;

namespace RensaRix.ViewModel
{
    public class WorkerFormViewModel : BaseViewModel
    {
        public const int InfoUpdateWorker = 101;
        private readonly WorkerFormModel _model;

        private HashMap _map;

        /// <summary>
        ///     Value to display in screen
        /// </summary>
        public HashMap Map
        {
            get { return _map; }
            set
            {
                // Map must be assigned before any other member is used, because the constructor
                // leaves it null and every method reads from it.
                _map = value;
                _model.Map = _map;
            }
        }

        public WorkerFormViewModel()
        {
            _model = new WorkerFormModel();
        }

        /// <summary>
        /// Returns false and leaves Map untouched when no worker matches. Otherwise it stores the
        /// table as DataTableObject1 and copies the first row's columns into Map as strings,
        /// replacing what the screen had entered.
        /// </summary>
        public bool LoadData()
        {
            var dataTable = GetWorker(Map.Get("kyosai_keiyaku_code"), Map.Get("kyosai_worker_code"));

            if (dataTable.Rows.Count == 0)
                return false;

            Map.Put("DataTableObject1", dataTable);

            DataRow row = dataTable.Rows[0];
            Map.Put("kyosai_worker_code", row["kyosai_worker_code"].ToString());
            Map.Put("last_name", row["last_name"].ToString());
            Map.Put("first_name", row["first_name"].ToString());
            Map.Put("stamp_type", row["stamp_type"].ToString());
            Map.Put("first_book_delivered_date", row["first_book_delivered_date"].ToString());
            Map.Put("last_updated_date_of_book", row["last_updated_date_of_book"].ToString());
            Map.Put("number_of_book", row["number_of_book"].ToString());
            Map.Put("remarks", row["remarks"].ToString());
            Map.Put("additional_text_01", row["additional_text_01"].ToString());
            Map.Put("additional_text_02", row["additional_text_02"].ToString());
            Map.Put("additional_text_03", row["additional_text_03"].ToString());
            Map.Put("record_status", row["record_status"].ToString());
            Map.Put("imported_at", row["imported_at"].ToString());
            Map.Put("corporate_number", row["corporate_number"].ToString());

            return true;
        }

        /// <summary>
        /// Wraps a single model query in its own open and close, so validation can call it as well
        /// as LoadData.
        /// </summary>
        public DataTable GetWorker(string kyosaiKeiyakuCode, string kyosaiWorkerCode)
        {
            CurrentCondition.CurrentDbControl.OpenDb("");
            DataTable dataTable = _model.GetWorker(CurrentCondition.CurrentDbControl,kyosaiKeiyakuCode, kyosaiWorkerCode);
            CurrentCondition.CurrentDbControl.CloseDb("");
            return dataTable;
        }

        /// <summary>
        /// Returns true only when the commit succeeds. Any exception rolls the transaction back and
        /// yields false instead of propagating.
        /// </summary>
        public bool SaveRecord()
        {
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb("");
                CurrentCondition.CurrentDbControl.BeginTransaction();
                // Called inside the transaction and before the model saves, so whatever it puts
                // into Map is part of the record written.
                SetUserNameInMap(Map);
                _model.SaveRecord(CurrentCondition.CurrentDbControl, Map);
                CurrentCondition.CurrentDbControl.CommitTransaction();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                CurrentCondition.CurrentDbControl.CloseDb("");
                return false;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb("");
            }

            return true;
        }

        /// <summary>
        /// The checks run in a fixed order, and the first failure returns its message code. An
        /// empty string means every check passed.
        /// </summary>
        public string ValidateInputData(int mode)
        {
            // kyosai_worker_code
            string kyosaiWorkerCode = Map.Get("kyosai_worker_code").Trim();
            if (string.IsNullOrEmpty(kyosaiWorkerCode))
            {
                return "W0031";
            }

            // Only codes of exactly 9 or 10 digits get past this check.
            if (!Regex.IsMatch(kyosaiWorkerCode, "^[0-9]{9}$") && !Regex.IsMatch(kyosaiWorkerCode, "^[0-9]{10}$"))
            {
                return "W0034";
            }

            bool isCheckCorporate = false;
            // A 9-digit code is checked with false. A 10-digit code is checked with true only when
            // its third character is 1. Any other 10-digit code, such as 1234567890, leaves
            // isCheckCorporate false and returns W0126.
            if (kyosaiWorkerCode.Length == 9)
                isCheckCorporate = ApplicationCommon.CheckWorkerCode(kyosaiWorkerCode, false);
            else if (kyosaiWorkerCode.Length == 10 && kyosaiWorkerCode.Substring(2, 1).Equals("1"))
                isCheckCorporate = ApplicationCommon.CheckWorkerCode(kyosaiWorkerCode, true);
            if (!isCheckCorporate)
                return "W0126";

            // last_name
            string lastName = Map.Get("last_name").Trim();
            if (string.IsNullOrEmpty(lastName))
            {
                return "W0032";
            }

            // first_name
            string firstName = Map.Get("first_name").Trim();
            if (string.IsNullOrEmpty(firstName))
            {
                return "W0033";
            }

            if (!Regex.IsMatch(kyosaiWorkerCode, "^[0-9]{1,11}$"))
            {
                return "W0034";
            }

            // last_name
            if (!Regex.IsMatch(Map.Get("last_name").Trim(), @"^[ァ-ー．　゛゜]{1,50}$"))
            {
                // Each trimmed name must be 1 to 50 characters, all from the class: the range ァ to
                // ー plus the full-width period, the full-width space and the two sound marks.
                return "W0035";
            }

            // first_name
            if (!Regex.IsMatch(Map.Get("first_name").Trim(), @"^[ァ-ー．　゛゜]{1,50}$"))
            {
                return "W0036";
            }

            // stamp_typ
            string stampTypeangeEstimatedDate = Map.Get("stamp_type").Trim();
            // Optional: an empty value passes; otherwise it must be 1 to 3 digits.
            if (!string.IsNullOrEmpty(stampTypeangeEstimatedDate) &&
                !Regex.IsMatch(stampTypeangeEstimatedDate, "^[0-9]{1,3}$"))
            {
                return "W0037";
            }

            // number_of_book
            string numberOfBook = Map.Get("number_of_book").Trim();
            // Optional; otherwise it must be 1 to 99 with no leading zero, so 7 and 12 pass while
            // 05 and 100 fail.
            if (!string.IsNullOrEmpty(numberOfBook) && !Regex.IsMatch(numberOfBook, "^[1-9][0-9]?$"))
            {
                return "W0151";
            }

            //Check tb_worker
            var kyosaiKeiyakuCode = Map.Get("kyosai_keiyaku_code");
            DataTable dataTable = GetWorker(kyosaiKeiyakuCode, kyosaiWorkerCode);
            // The lookup runs in every mode, but only mode 2 rejects a worker that already exists.
            if (dataTable.Rows.Count > 0 && mode == 2)
            {
                return "W0040";
            }
            return "";
        }
    }
}
