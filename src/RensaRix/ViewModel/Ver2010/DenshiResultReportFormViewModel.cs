/*
 * Imports one CSV file on a background thread: the model splits it into several files, and each
 * one is read into the database and turned into output inside one SQLite transaction.
 * EventOutputFile starts OutputFile. OutputFile builds a new model and calls LoadData, which
 * opens, begins, runs LoadData2, then commits or rolls back and closes. OutputFile then writes
 * import and export history and turns the per-file codes collected in _errorList into the Error
 * text and one completion or error event. LoadData2 stops early on a non-CSV name or a failed
 * split. Otherwise ReadFileAndCreateFile adds one code per split file to _errorList. Results reach
 * the form through EventDelegation codes defined as constants here.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

using SqliteController;
using NLog;
using RensaRix.Define;
using RensaRix.View;
using RensaRix.Common;
using RensaRix.Model.Ver2010;

namespace RensaRix.ViewModel.Ver2010
{
    public class DenshiResultReportFormViewModel : BaseViewModel

    {
        /// <summary>
        /// Runs LoadData2 in one transaction on the shared CurrentCondition.CurrentDbControl and
        /// always closes the connection in finally. It returns LoadData2's code, or 0 when an
        /// exception was caught, because errorNo is left unchanged on that path.
        /// </summary>
        public int LoadData()
        {
            int errorNo = 0;
            DbControl currentDbControl = CurrentCondition.CurrentDbControl;

            try
            {
                currentDbControl.OpenDb();
                currentDbControl.BeginTransaction();

                errorNo = LoadData2(currentDbControl);
                currentDbControl.CommitTransaction();
            }
            catch (System.Data.SQLite.SQLiteException sqle)
            { 
                // This handler comes before catch(Exception) because C# rejects a later catch that
                // an earlier, broader one already covers.
                NLogger.Error(sqle.Message);
                NLogger.Error(sqle.StackTrace);

                currentDbControl.RollbackTransaction();
                // Stripping the success markers after a rollback makes OutputFile, which tests
                // _errorList for EventFileGenerationDone, take its error branch. The same step is
                // repeated in the general handler below.
                RemoveEventFileGenerationDoneFromErrorList();
                EventDelegation(ErrorDbError);
            }
            catch(Exception e)
            {
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);

                currentDbControl.RollbackTransaction();
                RemoveEventFileGenerationDoneFromErrorList();
                EventDelegation(UnexpectedError);
            }
            finally
            {
                currentDbControl.CloseDb();
            }
            return errorNo;
        }

        public HashMap Map { get; set; }

        //選択したフォルダ
        public string FolderName { get; set; }
        //選択したファイル
        public string FileName { get; set; }
        //エラー
        public string Error { get; set; }

        //完了
        public const int EventFileGenerationDone = 1;
        /// <summary>
        /// EventFileGenerationDone above also serves as the per-file success marker stored in
        /// _errorList, so a model result of 1 would be read as success rather than as an error.
        /// </summary>
        public const int EventFileGenerationDoneWithError = 2;
        public const int EventErrorReadOrOutput = 3;
        public const int EventShownProgressBar = 10;

        /// <summary>
        /// Error and warning codes sent through EventDelegation. WarnUnidentifiedFileType is sent
        /// for a non-CSV extension and in place of the model's split result 8003.
        /// </summary>
        public const int ErrorOutputFile = 3006;
        public const int ErrorFolderPermissionError = 3009;
        public const int WarnUnidentifiedFileType = 3999;

        public const int ErrorDbError = 9900;
        public const int UnexpectedError = 9999;

        /// <summary>
        /// Message texts that CreateErrorMessage selects by result code. ErrorSomeFileGenerate is
        /// appended by OutputFile only when some files were produced despite errors.
        /// </summary>
        private const string ErrorFile = "ファイル名またはファイル種類不正";
        private const string ErrorRogueFile = "ファイル内容不正";
        private const string ErrorPrimeKyosaiKeiyakuCodeNotFound = "元請事業者未登録";
        private const string ErrorConstructionCodeNotFound = "工事情報未登録";
        private const string ErrorOwnKyosaiKeiyakuCodeNotFound = "下請事業者未登録";
        private const string ErrorWarnigAndErrorNotFound = "エラー・警告なし";
        private const string ErrorSomeFileGenerate = "一部のファイルは作成されました。ご確認ください。";
        private static readonly Logger NLogger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Static, so every instance of this view model shares one model. OutputFile replaces it
        /// before LoadData uses it and reads its ListGenerateFile afterwards.
        /// </summary>
        private static DenshiResultReportFormModel _model;
        /// <summary>
        /// Holds one code per split file processed: the read or create error, or
        /// EventFileGenerationDone on success. LoadData2 replaces it with a fresh list once
        /// splitting succeeds.
        /// </summary>
        private List<int> _errorList = new List<int>();
        private System.Threading.Thread _Thread;

        //Initialに一回
        public DenshiResultReportFormViewModel()
        {
            Map = new HashMap();
        }

        //UpdateCurrentCondition
        public void UpdateCurrentCondition(string outputDirPath)
        {
            //出力ファイルダイアログ・フォルダ選択ダイアログ
            var inputPath = outputDirPath;
            // A missing directory returns silently, leaving OutputDirPath and the saved settings
            // unchanged.
            if (!System.IO.Directory.Exists(inputPath)) return;

            //グローバル変数に格納
            CurrentCondition.OutputDirPath = inputPath;

            //会社DBファイルに保存
            ChangeAttachFileAndSaveToXml();

        }

        //ファイル出力
        public void EventOutputFile()
        {
            // OutputFile runs off the UI thread. Marking the thread as background keeps it from
            // holding the process open once the foreground threads end.
            _Thread = new System.Threading.Thread(OutputFile);
           
            _Thread.IsBackground = true;

            _Thread.Start();
        }

        public void OutputFile()
        {
            // Encoding name handed to the model for the exported data.
            const string exportDataCharCode = "shift_jis"; 

            EventDelegation(EventShownProgressBar);

            _model = new DenshiResultReportFormModel(FileName, FolderName, exportDataCharCode, true, true);

            //読み込み・発行
            LoadData();
            
            var fileName = System.IO.Path.GetFileName(FileName);

            //ファイル履歴出力
            IoFileHistoryFormViewModel ioFileHistoryFormVm = new IoFileHistoryFormViewModel();
            // Import history is written on every run, including failed ones, with the full
            // FileName.
            ioFileHistoryFormVm.ImportFileHistory("33", new string[] { FileName });
            
            //Export
            if(_errorList.Contains(EventFileGenerationDone))
            {
                // Export history lists the WorkPdfFileName value of each generated file the model
                // reports. It is written only when at least one split file succeeded.
                List<string> tmpList = new List<string>();
                foreach (var tempHasMap in _model.ListGenerateFile)
                {
                    tmpList.Add(tempHasMap.Get("WorkPdfFileName"));
                }
                ioFileHistoryFormVm.ExportFileHistory(
                            "34", tmpList.ToArray());
            }

            //判定
            Error = string.Empty;

            // Example: _errorList [1, 3084, 1] loses both 1s and leaves [3084], so Error gets the
            // prime-contractor text plus ErrorSomeFileGenerate and
            // EventFileGenerationDoneWithError fires. [1, 1] ends empty and fires
            // EventFileGenerationDone.
            if(_errorList.Contains(EventFileGenerationDone))
            {
                RemoveEventFileGenerationDoneFromErrorList();

                if (0 < _errorList.Count)
                {
                    var errorCodeStr = CreateErrorMessage();
                    errorCodeStr.Append("\n\n" + ErrorSomeFileGenerate);
                    Error = errorCodeStr.ToString();

                    EventDelegation(EventFileGenerationDoneWithError);
                }
                else
                {
                    EventDelegation(EventFileGenerationDone);
                }
            }
            else
            {
                // No split file succeeded, so Error holds only the mapped messages. When no code
                // matches a known one, that is just the leading line breaks.
                var errorCodeStr = CreateErrorMessage();

                Error = errorCodeStr.ToString();

                EventDelegation(EventErrorReadOrOutput);

            }

        }

        /// <summary>
        /// Fires ErrorFolderPermissionError and returns false when the base CanWriteFile check
        /// fails, and returns true otherwise.
        /// </summary>
        public bool HasWritePermission(string folderPath)
        {
            bool result = true;
            if (!CanWriteFile(folderPath))
            {
                EventDelegation(ErrorFolderPermissionError);
                result = false;
            }
            return result;
        }

        private int LoadData2(DbControl dbControl)
        {
            // Returns 7008 for a bad extension. When splitting fails it returns the split result,
            // or WarnUnidentifiedFileType for 8003, and otherwise 0. Per-file outcomes go to
            // _errorList, not to the return value. The extension test uses ToUpper, so "a.csv" and
            // "A.CSV" both pass.
            int errorNo = 0;

            //ファイ拡張子
            if (System.IO.Path.GetExtension(FileName).ToUpper() != ".CSV")
            {
                EventDelegation(WarnUnidentifiedFileType);
                errorNo = 7008;
                return errorNo;
            }
            
            errorNo = 0;
            
            //ReadCSV
            int readResult = _model.ReadAndSplitCSV(out List<string> splittedFileNameList);
            // Only positive split results count as failure, so 0 and any negative value go on to
            // per-file processing.
            if (errorNo < readResult)
            {
                if (8003 == readResult)
                {
                    EventDelegation(WarnUnidentifiedFileType);
                    return WarnUnidentifiedFileType;
                }
                EventDelegation(readResult);
                return readResult;
            }

            // Reset only after a successful split, so the list covers just the files split in this
            // run.
            _errorList = new List<int>();

            foreach (var sttFileName in splittedFileNameList)
            {
                ReadFileAndCreateFile(dbControl, sttFileName);
            }

            return errorNo;
        }

        /// <summary>
        /// Reads one split file into the database, then creates its output, stopping at the first
        /// non-zero result. Each call appends exactly one code: that result, or
        /// EventFileGenerationDone.
        /// </summary>
        private void ReadFileAndCreateFile(DbControl dbControl, string fileName)
        {
            int errorNo = 0;
            int readResult = _model.ExecuteReadCsvFile(dbControl, fileName);
            if (errorNo != readResult)
            {
                _errorList.Add(readResult);
                return;
            }

            int createResult = _model.CreateOutputFile(dbControl);
            if (errorNo != createResult)
            {
                _errorList.Add(createResult);
                return;
            }

            _errorList.Add(EventFileGenerationDone);

            return;
        }

        private void RemoveEventFileGenerationDoneFromErrorList()
        {
            // List.Remove drops only the first match, so the loop repeats until every success
            // marker is gone.
            while (_errorList.Contains(EventFileGenerationDone))
            {
                _errorList.Remove(EventFileGenerationDone);
            }
        }

        //エラーメッセージ生成
        private StringBuilder CreateErrorMessage()
        {
            
            // Builds the text in a fixed order whatever the list order, starting with two line
            // breaks and joining messages with one. Example: [3083, 8004] yields the leading
            // breaks, ErrorRogueFile, a break, then ErrorOwnKyosaiKeiyakuCodeNotFound.
            StringBuilder codeStr = new StringBuilder();
            codeStr.Append("\n\n");
            bool hasError = false;

            // Three different codes share one message, which appears once even when several of
            // them are present.
            if (_errorList.Contains(8012) ||
                    _errorList.Contains(8004) ||
                    _errorList.Contains(8011))
            {
                codeStr.Append(ErrorRogueFile);
                hasError = true;
            }

            if (_errorList.Contains(3084))
            {
                if (hasError)
                {
                    codeStr.Append("\n");
                }
                codeStr.Append(ErrorPrimeKyosaiKeiyakuCodeNotFound);
                hasError = true;
            }

            if (_errorList.Contains(3081))
            {
                if (hasError)
                {
                    codeStr.Append("\n");
                }
                codeStr.Append(ErrorConstructionCodeNotFound);
                hasError = true;
            }

            if (_errorList.Contains(3083))
            {
                if (hasError)
                {
                    codeStr.Append("\n");
                }
                codeStr.Append(ErrorOwnKyosaiKeiyakuCodeNotFound);
                hasError = true;
            }

            if (_errorList.Contains(-2000))
            {
                if (hasError)
                {
                    codeStr.Append("\n");
                }
                codeStr.Append(ErrorWarnigAndErrorNotFound);
                hasError = true;
            }

            // Codes not tested above add nothing to the text.
            return codeStr;
        }

    }
}
