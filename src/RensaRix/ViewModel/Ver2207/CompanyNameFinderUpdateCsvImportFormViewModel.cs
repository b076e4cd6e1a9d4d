/*
 * Checks a company name update CSV and, when asked, installs it into the office folder, on a
 * background thread. EventCheckData and EventUpdateFileCopy both run ConfirmAndCopyUpdateFile and
 * differ only in the copy flag. The method checks that the file exists and its name, reads the
 * stored version and the previous release date, and validates the CSV through the model. It puts
 * the file's value into InfoText and, in copy mode, records import history and copies the file.
 * Every path ends in the finally block with a database close, a one-second minimum duration and a
 * single status event.
 */
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Define.Ver2207;
using RensaRix.Model.Ver2207;
using RensaRix.ViewModel.Ver2010;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using BrisaTra;

namespace RensaRix.ViewModel.Ver2207
{
    public class CompanyNameFinderUpdateCsvImportFormViewModel : BaseViewModel
    {
        private static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();

        private readonly CompanyNameFinderUpdateCsvImportFormModel _model;
        private Thread _checkDataThread;
        private Thread _Thread;
        private List<int> _errorList = new List<int>();
        public string FolderName { get; set; }
        public string FileName { get; set; }
        public List<int> ReturnStatusList { get; set; }
        /// <summary>
        /// InfoText.Information01Value is overwritten by each check run. The view can read it after
        /// the status event, even when validation reported errors.
        /// </summary>
        public InformationText InfoText { get; set; }
        public class InformationText
        {
            public string Information01Title;
            public string Information01Value;
            public string Information02Title;
        }

        public CompanyNameFinderUpdateCsvImportFormViewModel()
        {
            // Only the first title is set here. Information02Title stays null unless something
            // outside this code sets it.
            InfoText = new InformationText();
            InfoText.Information01Title = "作成日";
            _model = new CompanyNameFinderUpdateCsvImportFormModel();
        }

        /// <summary>
        /// A directory that does not exist is ignored silently: CurrentCondition is left unchanged
        /// and nothing is saved.
        /// </summary>
        public void UpdateCurrentCondition(string outputDirPath)
        {
            var dirPath = outputDirPath;
            if (Directory.Exists(dirPath).Equals(false))
            {
                return;
            }
            CurrentCondition.OutputDirPath = dirPath;
            ChangeAttachFileAndSaveToXml();
        }


        public void EventCheckData(string filePath)
        {
            // Check-only run: it validates the file without copying and reports EventConfirmSuccess on success.
            _checkDataThread = new Thread(() => ConfirmAndCopyUpdateFile(filePath))
            {
                IsBackground = true
            };
            _checkDataThread.Start();
        }

        public void EventUpdateFileCopy(string filePath)
        {
            // Check-then-copy run: on success it records import history, copies the file and
            // reports EventUpdateSuccess.
            _checkDataThread = new Thread(() => ConfirmAndCopyUpdateFile(filePath, true))
            {
                IsBackground = true
            };
            _checkDataThread.Start();
        }

        /// <summary>
        /// Besides returning false, this raises the permission error event immediately, from
        /// whatever thread calls it.
        /// </summary>
        public bool HasWritePermission(string folderPath)
        {
            if (CanWriteFile(folderPath).Equals(false))
            {
                // Raises ErrorFolderPermissionError itself, so when the caller also reports it the view receives that
                // status twice.
                EventDelegation(CompanyNameFinderUpdateDefine.ErrorFolderPermissionError);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Each early return still goes through the finally block, so the status assigned just
        /// before the return is the one reported.
        /// </summary>
        private void ConfirmAndCopyUpdateFile(string fileFullPath, bool copy = false)
        {
            var startTime = DateTime.Now;
            // ErrorUnexpectedError is what gets reported if an exception escapes before any status is set.
            var returnStatus = CompanyNameFinderUpdateDefine.ErrorUnexpectedError;
            try
            {
                // The progress event tells the view which mode is running: check-only or import.
                if (copy.Equals(false))
                {
                    EventDelegation(CompanyNameFinderUpdateDefine.EventShowProgressBarOnCheckData);
                }
                else
                {
                    EventDelegation(CompanyNameFinderUpdateDefine.EventShowProgressBarOnImportData);
                }
                // A missing file stops the run before any database access.
                if (File.Exists(fileFullPath).Equals(false))
                {
                    returnStatus = CompanyNameFinderUpdateDefine.ErrorFileNotFound;
                    return;
                }
                // File name comparison ignores case, so "UPDATE.CSV" is accepted and any other
                // name gives ErrorNotCorrectFileName.
                if (Path.GetFileName(fileFullPath).ToUpper() != "update.csv".ToUpper())
                {
                    returnStatus = CompanyNameFinderUpdateDefine.ErrorNotCorrectFileName;
                    return;
                }
                // The version is read in its own short session, and the connection is closed
                // before the model reads the CSV.
                CurrentCondition.CurrentDbControl.OpenDb();
                var currentVersion = _model.GetSystemSettingVersion(CurrentCondition.CurrentDbControl, ColumnNameConstants.SystemCodeEnum.OFFICE_FILE.ToString());
                CurrentCondition.CurrentDbControl.CloseDb();
                // Both the stored version and the previous release date are given to the model,
                // which compares them against the file.
                var lastUpdateDate = _model.GetPreviousUpdateCsvReleaseDate();
                string information01Value;
                // Only the first error code is reported. For example, a list of [x, y] sets
                // returnStatus to x.
                var errorList = _model.ExecuteReadCsvFileConfirm(fileFullPath, currentVersion, lastUpdateDate, out information01Value);
                InfoText.Information01Value = information01Value;
                if (0 < errorList.Count)
                {
                    returnStatus = errorList[0];
                    return;
                }
                if (copy.Equals(false))
                {
                    returnStatus = CompanyNameFinderUpdateDefine.EventConfirmSuccess;
                    return;
                }
                // This connection stays open through the history call and the copy; the finally
                // block closes it.
                CurrentCondition.CurrentDbControl.OpenDb();
                var fileCreateDateTime = File.GetCreationTime(fileFullPath);
                // "H" gives an hour without a leading zero, so nine in the morning shows as
                // 9:05:00, not 09:05:00.
                var fileCreateTimeString =　fileCreateDateTime.ToString("yyyy/MM/dd H:mm:ss");

                var console = new IoFileHistoryFormViewModel();
                console.Map.Put("REPORT_START_DATE", $@"作成年月日:{fileCreateTimeString}");
                // History is written before the permission check, so it is recorded even when the
                // run then ends with ErrorFolderPermissionError.
                console.ImportFileHistoryWithNoDbOpen(
                    "91", new[] { fileFullPath });

                var officeFolderPath = CurrentCondition.OfficeDirectoryPath;
                if (HasWritePermission(officeFolderPath).Equals(false))
                {
                    returnStatus = CompanyNameFinderUpdateDefine.ErrorFolderPermissionError;
                    return;
                }
                // The copy always gets the lowercase name "update.csv" whatever the source's
                // casing. Passing true overwrites an existing file.
                var copyFilePath = "update.csv";
                File.Copy(fileFullPath, Path.Combine(officeFolderPath, copyFilePath), true);
                returnStatus = CompanyNameFinderUpdateDefine.EventUpdateSuccess;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
            }
            finally
            {
                // This close also runs on the early returns where no connection was opened.
                CurrentCondition.CurrentDbControl.CloseDb();
                const int thredSleepMs = 1000;
                var finishTime = DateTime.Now;
                var dt = finishTime.Subtract(startTime);
                // For example, a 400 ms check sleeps 600 ms before the status event, so the
                // progress display lasts about one second.
                var thSleep = (thredSleepMs - (int)dt.TotalMilliseconds);
                if (0 < thSleep)
                {
                    Thread.Sleep(thSleep);
                }
                // Exactly one status event is raised per run, on this background thread.
                EventDelegation(returnStatus);
            }
        }
    }
}
