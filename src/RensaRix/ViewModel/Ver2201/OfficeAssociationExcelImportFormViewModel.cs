/*
 * Drives a two-stage Excel import on background threads and reports each stage to the form through
 * EventDelegation with the integer event codes declared here. The confirmation stage checks the
 * file extension and version, copies the workbook to an "Error__" file, runs the model's header
 * and record checks on that copy, and leaves Year, Month, OfficeAssociationWorkingRecordList and
 * HasWorkingHistory for the next stage. The import stage depends on that state. Inside a single
 * transaction it adds companies missing from the construction tree, replaces the working-history
 * rows with the confirmed records, upserts each of those rows against the file's month, commits,
 * and then records the file in the I/O history. Map is shared by all model calls and rewritten
 * before each one. Each stage opens and closes CurrentDbControl itself and keeps its progress
 * display up for at least one second.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Data;
using System.IO;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Model.Ver2201;
using BrisaTra;

namespace RensaRix.ViewModel.Ver2201
{
    /// <summary>
    /// 事業主協会データ取込 Excel 画面のビューモデル
    /// </summary>
    public class OfficeAssociationExcelImportFormViewModel : BaseViewModel
    {
        /// <summary>
        /// 進捗メッセージの表示を間引きする値
        /// <para />30回目, 60回目, 90回目…… および最終回にのみ、進捗メッセージを更新する
        /// </summary>
        public const int DisplayProgressCountPer = 30;

        /// <summary>
        /// 進捗メッセージの表示を一定の表示時間を置いてから更新する時間間隔 (ミリ秒)
        /// </summary>
        public const int DisplayProgressWaitMilliSeconds = 10;

        /// <summary>
        /// 進捗メッセージを表示する際の「<see cref="EventShownProgressBarConfirm"/>」イベントのメッセージ
        /// </summary>
        public const string ConfirmingMessage = "データを確認しています...";

        /// <summary>
        /// 進捗メッセージを表示する際の「<see cref="EventShownProgressBarImporting"/>」イベントのメッセージ
        /// </summary>
        public const string InportingMessage = "データを登録しています...";

        #region イベント関連定数(追加,修正,削除)

        /// <summary>
        /// チェック進捗モーダル表示
        /// </summary>
        public const int EventShownProgressBarConfirm = 3000;

        /// <summary>
        /// チェック完了
        /// </summary>
        public const int EventConfirmDone = 3001;

        /// <summary>
        /// チェック完了して、インポート開始する
        /// </summary>
        public const int EventConfirmDoneAndImportStart = 3002;

        /// <summary>
        /// チェック異常
        /// </summary>
        public const int EventConfirmFailed = 3003;

        /// <summary>
        /// インポート進捗モーダル表示
        /// </summary>
        public const int EventShownProgressBarImporting = 4000;

        /// <summary>
        /// インポート完了
        /// </summary>
        public const int EventImportDone = 4001;

        /// <summary>
        /// インポート異常
        /// </summary>
        public const int EventImportFailed = 4002;

        /// <summary>
        /// 画面への通知（上のイベント関連定数を画面側で読む名前）
        /// </summary>
        public enum NoticeFromViewModel
        {
            /// <summary>
            /// Each member takes the value of its matching constant, so the form can compare an
            /// event code either with the constant or with this enum.
            /// </summary>
            ConfirmWait = EventShownProgressBarConfirm,
            ConfirmOk = EventConfirmDone,
            ConfirmOkAndImport = EventConfirmDoneAndImportStart,
            ConfirmFail = EventConfirmFailed,
            ImportOnProcess = EventShownProgressBarImporting,
            ImportOk = EventImportDone,
            ImportNg = EventImportFailed
        }

        /// <summary>
        /// テンプレート出力の結果（ExportTemplate の戻り値。帳票出力が返す 0 が成功）
        /// </summary>
        public static class ExportStatus
        {
            /// <summary>
            /// Compared against the return value of ExportTemplate, which passes through whatever
            /// the model's template export returns.
            /// </summary>
            public const int Success = 0;
        }
        #endregion

        /// <summary>
        /// Excel データ取込画面モデルのインスタンス変数
        /// </summary>
        readonly OfficeAssociationExcelImportFormModel _model;

        /// <summary>
        /// 確認、取込のスレッド
        /// </summary>
        private Thread _Thread;

        /// <summary>
        /// データベースに対する入力値を保持する
        /// <para />モデルに受け渡すためのデータ変換に用いる
        /// </summary>
        public HashMap Map { get; set; }
        /// <summary>
        /// テンプレートファイル名 (フルパス文字列)
        /// </summary>
        public string TemplateFilePath { get; set; }
        /// <summary>
        /// 元のファイル名 (フルパス文字列)
        /// </summary>
        public string FileNameFullPath { get; set; }
        /// <summary>
        /// エラーファイル名 (フルパス文字列)
        /// </summary>
        public string ErrorFileNameFullPath { get; set; }
        /// <summary>
        /// 「実績情報の記入 (事業主協会用)」の読み込んだ内容
        /// </summary>
        public List<OfficeAssociationRecordInfo> OfficeAssociationWorkingRecordList { get; set; }
        /// <summary>
        /// 年度 (例 ： "2017")
        /// </summary>
        public string Year { get; set; }
        /// <summary>
        /// 月 (例 ： "04")
        /// </summary>
        public string Month { get; set; }
        /// <summary>
        /// ファイルの<see cref="Year"/>,<see cref="Month"/>に当てはまる期間の実績情報が、データベースに存在しているか
        /// </summary>
        public bool HasWorkingHistory { get; set; }

        /// <summary>
        /// 事業主協会データ取込 Excel 画面ビューモデルのインスタンスを初期化する
        /// </summary>
        public OfficeAssociationExcelImportFormViewModel()
        {
            Map = new HashMap();
            // The model is created once and reused, so its TemplateFilePath, Year and Month are
            // read back after each call to it.
            _model = new OfficeAssociationExcelImportFormModel();
            OfficeAssociationWorkingRecordList = new List<OfficeAssociationRecordInfo>();
        }

        /// <summary>
        /// <paramref name="folderPath"/> の書き込み権限があるか
        /// </summary>
        public bool HasWritePermission(string folderPath)
        {
            return CanWriteFile(folderPath);
        }

        /// <summary>
        /// 取込用Excelテンプレートファイルを作成する。
        /// </summary>
        /// <returns>処理結果</returns>
        public int ExportTemplate()
        {
            // The model needs an open connection to build the template; the path is copied only
            // after the model call succeeds, and any exception is logged and rethrown after the
            // finally block closes the database.
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb();
                int retValue = _model.ExportTemplate(CurrentCondition.CurrentDbControl);
                TemplateFilePath = _model.TemplateFilePath;
                return retValue;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                throw;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
            }
        }

        /// <summary>
        /// ユーザが指定した Excel ファイルを、取込ためのチェックを行う
        /// <para />また、チェック完了後の後続処理も行う。(コールバックイベント)
        /// </summary>
        /// <param name="fileNameFullPath">指定したファイル名</param>
        /// <param name="isImport">取込処理を行う場合はtrue; チェック処理のみはfalse</param>
        public void EventConfirmFile(string fileNameFullPath, bool isImport)
        {
            // The check runs on its own thread and this method returns at once, so results reach
            // the form only through the events raised by ExecuteConfirmFile. As a background
            // thread, it does not keep the process alive at exit.
            _Thread = new Thread(() => ExecuteConfirmFile(fileNameFullPath, isImport))
            {
                IsBackground = true
            };
            _Thread.Start();
        }

        /// <summary>
        /// 内訳書ファイルのインポート処理を行う
        /// <para />また、処理完了後の後続処理も行う。(コールバックイベント)
        /// </summary>
        public void EventImportFile()
        {
            // _Thread is replaced on every call, so it refers only to the most recently started
            // confirmation or import.
            _Thread = new Thread(ExecuteImportFile)
            {
                IsBackground = true
            };
            _Thread.Start();
        }

        /// <summary>
        /// Mapに値を設定する
        /// </summary>
        private void SetValuesToMap()
        {
            // Model calls read the selected contractor, branch and construction from these keys;
            // calling this overwrites whatever earlier steps left under them.
            Map.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
            Map.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);
            Map.Put("construction_code", CurrentCondition.SelectedConstructionCode);
        }

        /// <summary>
        /// エラーファイルを作成し、作成したエラーファイル名を、<see cref="ErrorFileNameFullPath"/> に設定する
        /// <para /> もし、エラーファイルを作成出来なかった場合、falseを返す。
        /// </summary>
        /// <param name="fileName">元になるファイル名 (フルパス)</param>
        /// <returns></returns>
        private bool CreateErrorFile(string fileName)
        {
            // Cleared first so that a failure before the path is built leaves no stale name. A
            // failure after Path.Combine, such as a failed copy, leaves the computed path in place
            // even though false is returned.
            ErrorFileNameFullPath = "";
            try
            {
                // For a source file "data.xlsx", the copy is named "Error__data_" followed by a
                // 14-digit yyyyMMddHHmmss timestamp and ".xlsx", in the same folder; copies made
                // within the same second overwrite each other because File.Copy is called with
                // overwrite set to true.
                string errorFile = "Error__" + Path.GetFileNameWithoutExtension(fileName) + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + Path.GetExtension(fileName);
                string directoryName = Path.GetDirectoryName(fileName);
                ErrorFileNameFullPath = Path.Combine(directoryName, errorFile);
                File.Copy(fileName, ErrorFileNameFullPath, true);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                // Any failure, such as a read-only folder, is reported only as false; the
                // exception goes to the console and not to NLogger.
                return false;
            }
            return true;
        }

        /// <summary>
        /// ユーザが指定した Excel ファイルを、取込ためのチェックを実行する
        /// <para />また、チェック完了後の後続処理も行う。(コールバックイベント)
        /// </summary>
        /// <param name="fileNameFullPath">指定したファイル名</param>
        /// <param name="isImport">取込処理を行う場合はtrue; チェック処理のみはfalse</param>
        private void ExecuteConfirmFile(string fileNameFullPath, bool isImport)
        {
            // プロパティの初期化
            Year = string.Empty;
            // The results of any earlier check are reset first, so a failed check cannot leave old
            // Year, Month or HasWorkingHistory values for the import to use.
            Month = string.Empty;
            HasWorkingHistory = false;

            // A status of 0 means no warning. Any other value is a ConfirmWarningEnum member,
            // which ends the check and becomes returnValue.
            var confirmReturnStatus = ConfirmWarningEnum.NoWarning;
            
            // 少なくとも 1000 ミリ秒間は、表示を継続させる
            var startTime = DateTime.Now;
            const int waitTimeInMilliseconds = 1000;

            // リターンコード
            int returnValue = 0;
            try
            {
                // The progress event is raised before the database is opened, so the form shows
                // its wait display even when the first check fails.
                EventDelegation(EventShownProgressBarConfirm);

                CurrentCondition.CurrentDbControl.OpenDb();
                SetValuesToMap();

                // 拡張子チェック
                if (Path.GetExtension(fileNameFullPath).ToLower() != ".xlsx")
                {
                    // ToLower makes the comparison ignore case, so ".XLSX" passes while ".xls" or
                    // ".xlsm" fails. Each return inside the try still runs the finally block,
                    // which closes the database, waits out the minimum display time and raises
                    // EventConfirmFailed.
                    returnValue = (int)ConfirmWarningEnum.WarnFileTypeDifferent;
                    return;
                }

                // バージョンチェック
                var versionCheckResult = VersionCheck.ExcelVersionCompare(CurrentCondition.CurrentDbControl, fileNameFullPath, "EXCEL_FORMAT_JIMU");
                // Only the result strings listed here stop the check. Any other result falls
                // through the switch and checking continues.
                switch (versionCheckResult)
                {
                    case "1":
                    case "7":
                        returnValue = (int)ConfirmWarningEnum.WarnVersionNothing;
                        return;
                    case "5":
                        returnValue = (int)ConfirmWarningEnum.WarnFileVersionNeedUpgrade;
                        return;
                    case "6":
                        returnValue = (int)ConfirmWarningEnum.WarnAppVersionNeedUpgrade;
                        return;
                    case "101":
                        returnValue = (int)ConfirmWarningEnum.WarnFileVersionNotFound;
                        return;
                    case "102":
                        returnValue = (int)ConfirmWarningEnum.WarnNoVersionSheet;
                        return;
                    case "103":
                        returnValue = (int)ConfirmWarningEnum.WarnFileKindDifferent;
                        return;
                    case "900": // ファイルが開けなかった場合
                        returnValue = (int)ConfirmWarningEnum.WarnOther;
                        return;
                }

                // constants.csv ファイルをチェック
                confirmReturnStatus = _model.CheckFileInfo(fileNameFullPath);
                // The model's status is forwarded unchanged as the warning code.
                if (confirmReturnStatus != 0)
                {
                    returnValue = (int)confirmReturnStatus;
                    return;
                }

                // エラーファイルを作成する
                if (!CreateErrorFile(fileNameFullPath))
                {
                    // Without the copy the later checks have no file to read, so a failed copy
                    // ends the check as WarnOther.
                    returnValue = (int)ConfirmWarningEnum.WarnOther;
                    return;
                }

                // ヘッダ情報をチェック
                confirmReturnStatus = _model.CheckHeaderInfo(ErrorFileNameFullPath);
                // From here on the model reads ErrorFileNameFullPath, the copy, and not the file
                // the user chose.
                if (confirmReturnStatus != 0)
                {
                    returnValue = (int)confirmReturnStatus;
                    return;
                }

                // 年と月を取得できたら、数値としてフォーマットする
                int temp = int.Parse(_model.Year);
                // int.Parse throws on a non-numeric value, which the catch turns into WarnOther. A
                // numeric value is zero-padded: Month "4" becomes "04", and Year "17" becomes
                // "0017".
                Year = temp.ToString("0000");
                temp = int.Parse(_model.Month);
                Month = temp.ToString("00");

                // 実績情報の記入をチェック
                OfficeAssociationWorkingRecordList = new List<OfficeAssociationRecordInfo>();
                // A fresh list is handed to the model so rows from an earlier run cannot build up.
                // The import stage later iterates this same list.
                confirmReturnStatus = _model.CheckWorkingHistoryRecords(ErrorFileNameFullPath, OfficeAssociationWorkingRecordList, CurrentCondition.CurrentDbControl, Map);
                if (confirmReturnStatus != 0)
                {
                    returnValue = (int)confirmReturnStatus;
                    return;
                }

                // Anonymous-type equality compares both members by value. Three rows for company A
                // branch 01 and one for company B branch 02 therefore give two pairs.
                var OwnKyosaiKeiyakuCodeList = OfficeAssociationWorkingRecordList.Select(x => new { x.OwnKyosaiKeiyakuCode, x.OwnBranchCode }).Distinct();
                // A list is used rather than a dictionary, so one company code with two branch
                // codes produces two entries.
                var dictOwnKyosaiKeiyakuCodeList = new List<KeyValuePair<string, string>>();
                foreach (var code in OwnKyosaiKeiyakuCodeList)
                {
                    dictOwnKyosaiKeiyakuCodeList.Add(new KeyValuePair<string, string>(code.OwnKyosaiKeiyakuCode, code.OwnBranchCode));
                }

                // ファイルの「年度」、「月」にかかる今の実績があるか
                HasWorkingHistory = _model.HasWorkingHistory(CurrentCondition.CurrentDbControl, Map, dictOwnKyosaiKeiyakuCodeList, Year, Month);
                
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                // The exception is logged and reported to the form as WarnOther through
                // EventConfirmFailed in the finally block.
                returnValue = (int)ConfirmWarningEnum.WarnOther;
            }
            finally
            {
                // The database is closed before the wait, so the connection is not held while the
                // thread sleeps.
                CurrentCondition.CurrentDbControl.CloseDb();

                // 1秒待機する
                int waitTime = waitTimeInMilliseconds;
                var endTime = DateTime.Now;
                var diff = endTime.Subtract(startTime);
                // If checking took 300 ms, the thread sleeps 700 ms. If it took 1200 ms,
                // remainTime is -200 and there is no sleep.
                int remainTime = waitTime - (int)diff.TotalMilliseconds;
                if (0 < remainTime)
                {
                    Thread.Sleep(remainTime);
                }

                if (returnValue == 0)
                {
                    // 正常終了
                    File.Delete(ErrorFileNameFullPath);
                    if (isImport)
                    {
                        // The two success events let the form tell a check-only run from one that
                        // should go on to EventImportFile.
                        EventDelegation(EventConfirmDoneAndImportStart);
                    }
                    else
                    {
                        EventDelegation(EventConfirmDone);
                    }
                }
                else
                {
                    // The warning code is passed as a string. The form receives no other detail
                    // about the failure.
                    EventDelegation(EventConfirmFailed, returnValue.ToString());
                }
            }
        }

        /// <summary>
        /// ユーザが指定した Excel ファイルをインポート処理を行う
        /// <para />また、チェック完了後の後続処理も行う。(コールバックイベント)
        /// </summary>
        private void ExecuteImportFile()
        {
            // 少なくとも 1000 ミリ秒間は、表示を継続させる
            var startTime = DateTime.Now;
            // Nothing is reset here; the import depends on Year, Month and
            // OfficeAssociationWorkingRecordList left by the last successful confirmation.
            const int waitTimeInMilliseconds = 1000;

            // リターンコード
            int returnValue = 0;
            try
            {
                EventDelegation(EventShownProgressBarImporting);

                CurrentCondition.CurrentDbControl.OpenDb();
                SetValuesToMap();

                // Everything until CommitTransaction forms one unit. Any exception, including one
                // from a progress message, rolls back every insert and upsert made by this run.
                CurrentCondition.CurrentDbControl.BeginTransaction();

                #region 自社以外の会社をマスタに挿入する

                // Reads the tree rows that already exist for the selected contractor, branch and
                // construction placed in Map just above.
                var dtConstructionTree = _model.GetDtConstructionTree(CurrentCondition.CurrentDbControl, Map);
                var insertedOwnCompanyCodeList = (from x in dtConstructionTree.AsEnumerable() select new { OwnKyosaiKeiyakuCode = x.Field<string>("own_kyosai_keiyaku_code"), OwnBranchCode = x.Field<string>("own_branch_code") }).ToList();

                // The query is deferred, so GetKyosaiKeiyakuName runs once per record when ToList
                // enumerates it, not once per company, and it needs the connection opened above.
                // The name is part of the Distinct key along with both codes.
                var insertTargetCompanyList = from x in OfficeAssociationWorkingRecordList select new { x.OwnKyosaiKeiyakuCode, x.OwnBranchCode, OwnKyosaiKeiyakuName = GetKyosaiKeiyakuName(x.OwnKyosaiKeiyakuCode, x.OwnBranchCode) };
                var distinctCompanyList = insertTargetCompanyList.Distinct().ToList();

                // 挿入のための情報を作る
                foreach (var own in distinctCompanyList)
                {
                    // すでに作られている場合は、登録処理に含めない
                    if (insertedOwnCompanyCodeList.Any(x => x.OwnKyosaiKeiyakuCode == own.OwnKyosaiKeiyakuCode && x.OwnBranchCode == own.OwnBranchCode))
                    {
                        // A company that is already in the tree under the same code and branch is
                        // not inserted again, so repeated imports do not duplicate tree rows.
                        continue;
                    }

                    // Map is shared by every model call, so each insert rewrites every key it
                    // needs rather than trusting values left by earlier calls.
                    Map.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
                    Map.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);
                    Map.Put("construction_code", CurrentCondition.SelectedConstructionCode);

                    // A new company is placed directly under the selected contractor: its first
                    // and own codes are its own, and its upper codes are the contractor's.
                    Map.Put("first_kyosai_keiyaku_code", own.OwnKyosaiKeiyakuCode);
                    Map.Put("first_branch_code", own.OwnBranchCode);

                    Map.Put("upper_kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
                    Map.Put("upper_branch_code", CurrentCondition.SelectedContractorBranchCode);

                    Map.Put("own_kyosai_keiyaku_code", own.OwnKyosaiKeiyakuCode);
                    Map.Put("own_branch_code", own.OwnBranchCode);

                    Map.Put("first_company_name", own.OwnKyosaiKeiyakuName);
                    Map.Put("upper_company_name", CurrentCondition.SelectedContractorKyosaiKeiyakuName);
                    Map.Put("own_company_name", own.OwnKyosaiKeiyakuName);

                    Map.Put("CREATED_KYOSAI_KEIYAKU_CODE", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
                    Map.Put("CREATED_BRANCH_CODE", CurrentCondition.ReportingCompanyBranchCode);

                    Map.Put("registered_user", CurrentCondition.UserName);
                    Map.Put("updated_user", CurrentCondition.UserName);

                    _model.InsertTree(CurrentCondition.CurrentDbControl, Map);
                }
                #endregion

                #region 内訳書データ取込

                // 入力チェックを実施してもらえると、階層構造ツリーは作られる。
                dtConstructionTree = _model.GetDtConstructionTree(CurrentCondition.CurrentDbControl, Map);
                var constructionTreeList = (from x in dtConstructionTree.AsEnumerable() select new { FirstKyosaiKeiyakuCode = x.Field<string>("first_kyosai_keiyaku_code"), FirstBranchCode = x.Field<string>("first_branch_code"), UpperKyosaiKeiyakuCode = x.Field<string>("upper_kyosai_keiyaku_code"), UpperBranchCode = x.Field<string>("upper_branch_code"), OwnKyosaiKeiyakuCode = x.Field<string>("own_kyosai_keiyaku_code"), OwnBranchCode = x.Field<string>("own_branch_code") }).ToList();

                // リストの整合性をとるために、事前削除実施
                _model.DeleteTwInputStyleWorkingHistory(CurrentCondition.CurrentDbControl);

                // For 95 records, messages appear at 30 (about 32%), 60 (about 63%) and 90 (about
                // 95%), and at 95 the else branch shows 100%. With exactly 90 records, the 90th
                // record takes the first branch, and its ratio of 1 also shows 100%.
                int count = 0;
                foreach (var record in OfficeAssociationWorkingRecordList)
                {
                    count++;

                    // 進捗メッセージを間引きして表示する
                    if (count % DisplayProgressCountPer == 0)
                    {
                        var ratio = (float)count / OfficeAssociationWorkingRecordList.Count;
                        BrisaTra.CommonTools.SetMessageOnWaitDialog(string.Format($"{InportingMessage}[1/2] ({ratio:P0})"));
                        // The short sleep gives the wait dialog a moment to show the new text.
                        Thread.Sleep(DisplayProgressWaitMilliSeconds);
                    }
                    else if (count == OfficeAssociationWorkingRecordList.Count)
                    {
                        BrisaTra.CommonTools.SetMessageOnWaitDialog(string.Format($"{InportingMessage}[1/2] (100%)"));
                        Thread.Sleep(DisplayProgressWaitMilliSeconds);
                    }

                    // First throws when no tree row has this company and branch. That aborts and
                    // rolls back the whole import.
                    var joinData = constructionTreeList.Where(x => x.OwnKyosaiKeiyakuCode == record.OwnKyosaiKeiyakuCode && x.OwnBranchCode == record.OwnBranchCode).First();
                    Map.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
                    Map.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);
                    Map.Put("construction_code", CurrentCondition.SelectedConstructionCode);

                    Map.Put("first_kyosai_keiyaku_code", joinData.FirstKyosaiKeiyakuCode);
                    Map.Put("first_branch_code", joinData.FirstBranchCode);

                    Map.Put("upper_kyosai_keiyaku_code", joinData.UpperKyosaiKeiyakuCode);
                    Map.Put("upper_branch_code", joinData.UpperBranchCode);

                    Map.Put("own_kyosai_keiyaku_code", record.OwnKyosaiKeiyakuCode);
                    Map.Put("own_branch_code", record.OwnBranchCode);

                    // The receiver and reporter are both taken from the upper company of the
                    // matched tree row.
                    Map.Put("receiver_kyosai_keiyaku_code", joinData.UpperKyosaiKeiyakuCode);
                    Map.Put("receiver_branch_code", joinData.UpperBranchCode);

                    Map.Put("ReporterKyosaiKeiyakuCode", joinData.UpperKyosaiKeiyakuCode);
                    Map.Put("ReporterBranchCode", joinData.UpperBranchCode);

                    Map.Put("cutoff_date", CurrentCondition.SelectedConstructionCutoffDay);

                    _model.InsertTwInputStyleWorkingHistory(CurrentCondition.CurrentDbControl, Map, record);
                }
                #endregion

                // プログレスバーを表示するために待機する
                var waitTime = waitTimeInMilliseconds;
                var endTime = DateTime.Now;
                var diff = endTime.Subtract(startTime);
                int remainTime = waitTime - (int)diff.TotalMilliseconds;
                if (0 < remainTime)
                {
                    Thread.Sleep(remainTime);
                }

                #region 24ヶ月の整合性チェック
                // The clock restarts so that the second phase gets its own one-second minimum.
                startTime = DateTime.Now;
                // This is the first day of the file's month. If Year or Month is empty because no
                // successful confirmation preceded the import, int.Parse throws and the import
                // rolls back.
                var fukugousya_cutoff_date = new DateTime(int.Parse(Year), int.Parse(Month), 1);
                var dtOtherWorkingHistory = _model.GetDtTwInputStyleWorkingHistory(CurrentCondition.CurrentDbControl);
                // One timestamp is shared by every upsert in this run, so all touched rows carry
                // the same registered and updated time.
                var registeredAtNow = DateTime.Now.ToString("yyyyMMddHHmmss");
                Map.Put("updated_at", registeredAtNow);
                Map.Put("updated_user", CurrentCondition.UserName);
                Map.Put("registered_at", registeredAtNow);
                Map.Put("registered_user", CurrentCondition.UserName);

                count = 0;
                foreach (DataRow otherWorkingHistory in dtOtherWorkingHistory.Rows)
                {
                    count++;
                    // 進捗メッセージを間引きして表示する
                    if (count % DisplayProgressCountPer == 0)
                    {
                        var ratio = (float)count / dtOtherWorkingHistory.Rows.Count;
                        BrisaTra.CommonTools.SetMessageOnWaitDialog(string.Format($"{InportingMessage}[2/2] ({ratio:P0})"));
                        Thread.Sleep(DisplayProgressWaitMilliSeconds);
                    }
                    else if (count == dtOtherWorkingHistory.Rows.Count)
                    {
                        BrisaTra.CommonTools.SetMessageOnWaitDialog(string.Format($"{InportingMessage}[2/2] (100%)"));
                        Thread.Sleep(DisplayProgressWaitMilliSeconds);
                    }

                    // Each row just read is upserted with the month start and the audit values
                    // placed in Map above.
                    _model.UpsertRecord(CurrentCondition.CurrentDbControl, otherWorkingHistory, fukugousya_cutoff_date, Map);
                }
                #endregion

                // プログレスバーを表示するために待機する
                waitTime = waitTimeInMilliseconds;
                endTime = DateTime.Now;
                diff = endTime.Subtract(startTime);
                remainTime = waitTime - (int)diff.TotalMilliseconds;
                if (0 < remainTime)
                {
                    Thread.Sleep(remainTime);
                }

                // The commit comes only after both phases have finished. A failure in either phase
                // leaves the database as it was before the import.
                CurrentCondition.CurrentDbControl.CommitTransaction();

                string transactionType = "";
                List<string> fromInputFilesList = new List<string>();
                // The history entry uses the FileNameFullPath property, not the path given to
                // EventConfirmFile, so that property must hold the imported file's path.
                fromInputFilesList.Add(FileNameFullPath);
                // 処理区分：内訳書取込
                transactionType = "15";
                Ver2010.IoFileHistoryFormViewModel ioFileHistoryFormViewModel = new Ver2010.IoFileHistoryFormViewModel();
                ioFileHistoryFormViewModel.Map.Put("primary_kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
                ioFileHistoryFormViewModel.Map.Put("primary_branch_code", CurrentCondition.SelectedContractorBranchCode);
                ioFileHistoryFormViewModel.Map.Put("primary_kyosai_keiyaku_name", CurrentCondition.SelectedContractorKyosaiKeiyakuName);
                // The I/O history is written through a separate view model with its own Map, after
                // the commit.
                ioFileHistoryFormViewModel.ImportFileHistory(transactionType, fromInputFilesList.ToArray(), null);
            }
            catch (Exception e)
            {
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                Console.WriteLine(e);
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                // The import reports only success or failure. -1 leads to EventImportFailed, and
                // no warning code is passed.
                returnValue = -1;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();

                // The outcome event is raised only after the database is closed, so the form is
                // not notified while the connection is still open.
                if (returnValue == 0)
                {
                    EventDelegation(EventImportDone);
                }
                else
                {
                    EventDelegation(EventImportFailed);
                }
            }
        }

        /// <summary>
        /// <paramref name="ownKyosaiKeiyakuCode"/>の該当の会社名を取得し、返す
        /// </summary>
        /// <param name="ownKyosaiKeiyakuCode">自社以外の会社の協企業コード</param>
        /// <param name="ownBranchCode">自社以外の会社の支部コード</param>
        /// <returns>自社以外の会社名</returns>
        private string GetKyosaiKeiyakuName(string ownKyosaiKeiyakuCode, string ownBranchCode)
        {
            // Relies on CurrentDbControl already being open; in this class it is called only from
            // the import's query.
            DataTable dt = _model.GetCompanyData(CurrentCondition.CurrentDbControl, ownKyosaiKeiyakuCode, ownBranchCode);
            if (dt.Rows.Count == 0)
            {
                // An unknown company yields an empty name rather than an error, and that empty
                // name is then stored in the tree.
                return string.Empty;
            }
            else
            {
                // When several rows match, only the first row's name is used.
                return dt.Rows[0].Field<string>("kyosai_keiyaku_name");
            }
        }

        /// <summary>
        /// 内訳書インポートファイルの各種確認のタイミングで発生するイベント戻り値
        /// </summary>
        public enum ConfirmWarningEnum : int
        {
            /// <summary>
            /// Only NoWarning is fixed at 0 and WarnVersionNothing at 1. The rest count up from
            /// there, ending with WarnOther at 17. These numbers reach the form as strings, so
            /// inserting a member shifts every later code.
            /// </summary>
            NoWarning = 0,
            WarnVersionNothing = 1,
            WarnFileVersionNeedUpgrade,
            WarnAppVersionNeedUpgrade,
            WarnFileVersionNotFound,
            WarnNoVersionSheet,
            WarnFileKindDifferent,
            WarnFileTypeDifferent,
            WarnFileNoRecords,
            WarnNoMatchKyosaiKeiyakuCode,
            WarnNoMatchConstructionCode,
            WarnIllegalYear,
            WarnIllegalMonth,
            WarnNoMatchCutoffDay,
            WarnIllegalConstructionPeriod,
            WarnFutureReportingPeriod,
            WarnIllegalWorkingHistory,
            WarnOther
        }
    }
}
