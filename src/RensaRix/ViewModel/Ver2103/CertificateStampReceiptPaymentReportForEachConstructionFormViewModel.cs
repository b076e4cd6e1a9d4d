/*
 * Loads, edits, checks, saves and exports the stamp receipt and payout rows for one construction
 * site, all held in AllData.LineDataList. Each method that passes Map to the model first calls
 * SetValuesToMap, then opens the database, queries the model and closes the connection in finally.
 * The four Event* entry points run the slow work on a background thread. That work reports
 * progress and outcome to the view only through the EventDelegation codes declared at the top, and
 * it is padded to last at least one second. FilterCertificateStampReport builds rows from DtDetail
 * and DtHeaderFooter, so GetDtDetail and GetDtHeaderFooter must run first.
 * FilterCertificateStampReportFromMonthly instead rebuilds the automatic rows from monthly totals
 * and keeps the manual ones, while CheckAcceptancePayoutDate and CheckMinusBalance only read the
 * rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using RensaRix.Define;
using RensaRix.Model.Ver2103;
using RensaRix.View.Ver2103;
using NLog;
using BrisaTra;

namespace RensaRix.ViewModel.Ver2103
{
    /// <summary>
    /// View model for the screen; worker methods never return results to the view directly but
    /// raise the integer event codes below through EventDelegation, in two cases with an extra
    /// string argument.
    /// </summary>
    public class CertificateStampReceiptPaymentReportForEachConstructionFormViewModel : BaseViewModel
    {
        /// <summary>
        /// データ表示
        /// </summary>
        public const int EventShowData = 1;
        /// <summary>
        /// プログレスバー表示
        /// </summary>
        public const int EventShowProgressBarOnLoading = 2;
        /// <summary>
        /// データ表示失敗
        /// </summary>
        public const int EventShowDataFailure = 4;
        /// <summary>
        /// プログレスバー表示
        /// </summary>
        public const int EventShowProgressBarOnSaving = 11;
        /// <summary>
        /// データ保存成功
        /// </summary>
        public const int EventSaveDataSuccess = 12;
        /// <summary>
        /// データ保存失敗
        /// </summary>
        public const int EventSaveDataFailure = 13;
        /// <summary>
        /// 保存と終了
        /// </summary>
        public const int EventSaveAndExit = 14;
        /// <summary>
        /// 保存しEXCEL作成
        /// </summary>
        public const int EventSaveAndReport = 18;
        /// <summary>
        /// プログレスバー表示
        /// </summary>
        public const int EventShowProgressBarOnCreateExcel = 103;
        /// <summary>
        /// EXCEL作成成功
        /// </summary>
        public const int EventFileGenerationDone = 20;
        /// <summary>
        /// EXCELファイル作成失敗(ExcelReport)
        /// </summary>
        public const int ErrorOutputFile = 3006;
        /// <summary>
        /// 作成先フォルダの書き込み権限なし
        /// </summary>
        public const int ErrorFolderPermissionError = 3009;
        /// <summary>
        /// その他エラー
        /// </summary>
        public const int iErrorOther = 9999;
            
        public const int StampType = 310; // 建退共の完成工事現場用
        private static readonly NLog.Logger NLogger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// The single model instance used for every query, save and file generation in this class.
        /// </summary>
        private readonly CertificateStampReceiptPaymentReportForEachConstructionFormModel _model;
        /// <summary>ハッシュマップDefine.cs</summary>
        public HashMap Map { get; set; }
        /// <summary>ヘッダーフッターのデータ</summary>
        public DataTable DtHeaderFooter { get; set; }
        /// <summary>詳細データ</summary>
        public DataTable DtDetail { get; set; }
        /// <summary>スレッドの処理</summary>
        private Thread _Thread;
        /// <summary>saveボタンのモードフラグ</summary>
        public SaveMode ForceSaveMode { get; set; }
        /// <summary>共用管理モデル</summary>
        public Form032AllData AllData { get; set; }
        /// <summary>自動入力</summary>
        public string _EntryFlagAuto = "0";
        /// <summary>手動入力</summary>
        public string _EntryFlagManual = "1";

        #region enum

        /// <summary>
        /// 保存ボタンのモードを管理フラグ※システム内で使い回されている
        /// </summary>
        public enum SaveMode
        {
            /// <summary>
            /// 保存時にメッセージボックスを出すか
            /// </summary>
            SaveShowMessage,

            /// <summary>
            /// 保存しEXCEL作成
            /// </summary>
            SaveAndReport,

            /// <summary>
            /// 保存と終了
            /// </summary>
            SaveAndExit,
        }

        /// <summary>
        /// 繰越金の判断に使う列挙
        /// </summary>
        public enum MinusBalanceResult
        {
            /// <summary>
            /// 問題なし
            /// </summary>
            NothingMinus,

            /// <summary>
            /// システム改修前が赤字
            /// </summary>
            BeforeSystemReform,

            /// <summary>
            /// システム改修後が赤字
            /// </summary>
            AfterSystemReform,

            /// <summary>
            /// 両方とも
            /// </summary>
            Both,
        }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="form">refで共用マシンに保存しにいくための処理</param>
        public CertificateStampReceiptPaymentReportForEachConstructionFormViewModel(CertificateStampReceiptPaymentReportForEachConstructionForm form)
        {
            // Map is created once and reused; SetValuesToMap overwrites its three keys before each
            // query, so values from an earlier selection do not linger in those keys.
            Map = new HashMap();
            _model = new CertificateStampReceiptPaymentReportForEachConstructionFormModel();
            // Both tables start empty rather than null, so FilterCertificateStampReport run before
            // loading finds zero detail rows, fails on DtHeaderFooter.Rows[0] and reports
            // iErrorOther followed by EventShowDataFailure.
            DtHeaderFooter = new DataTable();
            DtDetail = new DataTable();
            // AllData is built once from the form and StampType and is the shared state that the
            // filter, sort, check, save and output methods all read or replace.
            AllData = new Form032AllData(form, StampType);
        }

        /// <summary>
        /// フィルターのイベント※ボタンで使われている
        /// </summary>
        public void EventFilteringCertificateStampReportData()
        {
            // Each Event* method replaces _Thread with a new background thread and returns at
            // once; a background thread does not keep the process alive at exit, and nothing here
            // waits on or joins the previous thread.
            _Thread = new Thread(FilterCertificateStampReport) { IsBackground = true };
            _Thread.Start();
        }

        /// <summary>
        /// 再取得のイベント※ボタンで使われている
        /// </summary>
        public void EventFilteringCertificateStampReportDataFromMonthly()
        {
            // Same pattern as the filter event, running the monthly re-fetch instead.
            _Thread = new Thread(FilterCertificateStampReportFromMonthly) { IsBackground = true };
            _Thread.Start();
        }

        /// <summary>
        /// 保存のイベント
        /// </summary>
        public void EventSaveRecords()
        {
            // SaveCertificateStampReport reports its own outcome, including the follow-up
            // SaveAndReport or SaveAndExit code, through EventDelegation, so nothing is returned
            // to the caller.
            _Thread = new Thread(() => SaveCertificateStampReport()) { IsBackground = true };
            _Thread.Start();
        }

        /// <summary>
        /// 帳票の出力のイベント
        /// </summary>
        public void EventOutputFile()
        {
            // The output result arrives later as EventFileGenerationDone, ErrorOutputFile with the
            // model's code, or iErrorOther.
            _Thread = new Thread(OutputFile) { IsBackground = true };
            _Thread.Start();
        }

        /// <summary>
        /// write permission
        /// </summary>
        /// <param name="folderPath"></param>
        /// <returns></returns>
        public bool HasWritePermission(string folderPath)
        {
            // CanWriteFile comes from the base class; on failure the view is sent
            // ErrorFolderPermissionError before false is returned, so the caller receives both the
            // event and the result.
            if (!CanWriteFile(folderPath))
            {
                EventDelegation(ErrorFolderPermissionError);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Dateをkey,valueの形に変換する
        /// </summary>
        /// <param name="dateTime">コンバートしたいDATE型</param>
        /// <returns>[年号, 年]</returns>
        public KeyValuePair<string, int> ConvertDateTimeToWareki(DateTime dateTime)
        {
            // The ja-JP culture's calendar is switched to JapaneseCalendar so GetEraName gives the
            // Japanese era name, not the Gregorian one; for example 2021-04-01 yields 令和 and 3,
            // and 2019-04-30 yields 平成 and 31.
            var cal = new JapaneseCalendar();
            // CultureInfo now creation
            var cu = new CultureInfo("ja-JP", true);
            // to be replaced with Japan 
            cu.DateTimeFormat.Calendar = cal;
            var era = cu.DateTimeFormat.GetEraName(cal.GetEra(dateTime));
            var year = cal.GetYear(dateTime);
            var keyValuePairDate = new KeyValuePair<string, int>(era, year);
            return keyValuePairDate;
        }

        /// <summary>
        /// エラーチェックをする
        /// </summary>
        /// <param name="wareki">年度の年号</param>
        /// <param name="year">年度の年数</param>
        /// <param name="month">月</param>
        /// <param name="day">日付</param>
        /// <param name="kyosaiKeiyakuEstablishmentDate">out引数(kyosai_keiyaku_establishment_date)</param>
        /// <returns>エラーがあったら false を返す</returns>
        public bool CheckKyosaiKeiyakuEstablishmentDate(string wareki, string year, string month, string day, out string kyosaiKeiyakuEstablishmentDate)
        {
            // The out value starts empty and stays empty when year, month and day are all zero,
            // which counts as no input and passes; Int32.Parse throws on empty or non-numeric text
            // before any check runs.
            kyosaiKeiyakuEstablishmentDate = "";

            // 空データ対策
            if (Int32.Parse(year) == 0
                && Int32.Parse(month) == 0
                && Int32.Parse(day) == 0)
            {
                return true;
            }

            int era = 0; // 年度開始の具体的な年号
            int checkEra = 0; // チェック条件用の年号確認用
            int todayData = 0; // 今日のDATE

            // Each era sets the Gregorian offset (era year 1 is era + 1), the era's first day as
            // yyyyMMdd and its last valid day, with today's date as the upper bound for 令和. Any
            // other wareki leaves all three at 0, so every positive date fails the upper-bound
            // test and false is returned.
            switch (wareki)
            {
                case "昭和":
                    era = 1925;
                    checkEra = 19261225;
                    todayData = 19890107;
                    break;
                case "平成":
                    era = 1988;
                    checkEra = 19890108;
                    todayData = 20190430;
                    break;
                case "令和":
                    era = 2018;
                    checkEra = 20190501;
                    todayData = int.Parse(DateTime.Now.ToString("yyyyMMdd"));
                    break;
            }

            // 渡されてきたyearにeraの年数を足す 例）2050(入力された年) + 1925(選択された年号で算出されてるもの)
            var eraWithYear = Int32.Parse(year) + era;

            // The date is built by string concatenation, so month and day must arrive as two-digit
            // text: 平成, "3", "04", "01" gives 3 + 1988 = 1991 and "19910401", inside
            // 19890108..20190430, so it passes. With "4" and "1" the text is "199141", a number
            // below checkEra, so false is returned.
            kyosaiKeiyakuEstablishmentDate = eraWithYear + month + day;

            // チェック条件
            // 1-1 年号別対応表の開始年より古い日付は不正とする。
            // 1-2 年度で変換した西暦変換後の日付がシステム日付の翌日以降は不正とする。
            if (Int32.Parse(kyosaiKeiyakuEstablishmentDate) < checkEra ||
                todayData < Int32.Parse(kyosaiKeiyakuEstablishmentDate))
            {
                // Because yyyyMMdd values are compared as integers, numeric order equals date
                // order here; the out parameter keeps the built string even when false is
                // returned.
                return false;
            }
            // 1-3 その他、年度で変換した西暦日付変換後の日付が正しくない場合は不正とする(例 XXXX年1月時点)。
            DateTime iniDatetime;
            // Rejects dates inside the era range that do not exist: 平成, "31", "02", "30" gives
            // "20190230", which passes the range test above but is not a real day.
            if (!DateTime.TryParseExact(kyosaiKeiyakuEstablishmentDate, "yyyyMMdd", null, DateTimeStyles.None, out iniDatetime))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 建退共スタンプシート用の元請名を取得する
        /// </summary>
        /// <returns>元請名</returns>
        public string GetOwnerName()
        {
            try
            {
                SetValuesToMap();
                CurrentCondition.CurrentDbControl.OpenDb();
                // An empty result makes Rows[0] throw; like any other exception here it is logged
                // and rethrown to the caller after finally has closed the database.
                return _model.GetConstructionDataOne(CurrentCondition.CurrentDbControl, this.Map).Rows[0].Field<string>("owner_name");
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                throw;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
            }
        }

        /// <summary>
        /// 再取得が行えるか月報が存在するかを確認する
        /// </summary>
        /// <returns>ある時 true</returns>
        public bool IsExistsWorkingHistoryMonthly()
        {
            try
            {
                SetValuesToMap();
                CurrentCondition.CurrentDbControl.OpenDb();
                // Unlike GetDtHeaderFooter and GetDtDetail, exceptions are rethrown here, so the
                // caller must handle them; the connection is still closed in finally.
                return _model.IsExistsWorkingHistoryMonthly(CurrentCondition.CurrentDbControl, Map);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                throw;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
            }
        }

        /// <summary>
        /// 月報から積算したスタンプを取得する
        /// </summary>
        /// <param name="pastingStampsTotal">実績スタンプの合計</param>
        /// <param name="payoutStampsTotal">予定スタンプの合計</param>
        public void GetSumFromMonthly(out long pastingStampsTotal, out long payoutStampsTotal)
        {
            try
            {
                SetValuesToMap();
                CurrentCondition.CurrentDbControl.OpenDb();
                // The model is queried twice with the same Map, true for pasting totals and false
                // for payout totals, matching the two out values in order.
                var tablePasting = _model.SearchDefaultStampMoto(CurrentCondition.CurrentDbControl, Map, true);
                var tablePayout = _model.SearchDefaultStampMoto(CurrentCondition.CurrentDbControl, Map, false);
                // sum_total_stamps is read with Field<long>, so the column must come back as a
                // 64-bit integer or the cast throws; a table with no rows gives 0.
                pastingStampsTotal = 0 < tablePasting.Rows.Count ? tablePasting.AsEnumerable().Sum(x => x.Field<long>("sum_total_stamps")) : 0;
                payoutStampsTotal = 0 < tablePayout.Rows.Count ? tablePayout.AsEnumerable().Sum(x => x.Field<long>("sum_total_stamps")) : 0;
            }
            catch (Exception ex)
            {
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                Console.WriteLine(ex);
                throw;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
            }
        }

        /// <summary>
        /// ヘッダーフッター情報のDataTableを取得する
        /// 　出力イベントを列挙帳票出力用イベントのEventDelegationを送信することで呼び出し
        /// </summary>
        public void GetDtHeaderFooter()
        {
            try
            {
                SetValuesToMap();
                CurrentCondition.CurrentDbControl.OpenDb();
                // On failure the error is sent as iErrorOther instead of being thrown, and
                // DtHeaderFooter keeps its previous value; FilterCertificateStampReport later
                // reads its first row.
                DtHeaderFooter = _model.GetDtHeaderFooter(CurrentCondition.CurrentDbControl, Map);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                EventDelegation(iErrorOther);
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
            }
        }

        /// <summary>
        /// シート使用実績データのDataTableを取得する
        /// 　出力イベントを列挙帳票出力用イベントのEventDelegationを送信することで呼び出し
        /// </summary>
        public void GetDtDetail()
        {
            try
            {
                SetValuesToMap();
                CurrentCondition.CurrentDbControl.OpenDb();
                // Same error handling as GetDtHeaderFooter; DtDetail is the source
                // FilterCertificateStampReport turns into LineDataList rows.
                DtDetail = _model.GetDtDetail(CurrentCondition.CurrentDbControl, Map);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                EventDelegation(iErrorOther);
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
            }
        }

        /// <summary>
        /// 日付でソートする
        /// </summary>
        public void SortOfDate()
        {
            // Rows are ordered by the date text with the default string comparer, which equals
            // date order only while every date has the same fixed-width format; null and empty
            // dates sort first, and equal dates keep their earlier order through Row_number.
            var newList = AllData.LineDataList
                .OrderBy(x => x.Acceptance_payout_date)
                .ThenBy(x => x.Row_number)
                .ToList();

            // Numbering here starts at 0, whereas both filter methods number rows from 1.
            var rownumber = 0;
            foreach (var item in newList)
            {
                item.Row_number = rownumber;
                rownumber++;
            }

            // The list is replaced by the sorted copy, so code still holding the old list sees the
            // updated Row_number values but the old order.
            AllData.LineDataList = newList;
        }

        /// <summary>
        /// 受入払出日の入力チェック
        /// </summary>
        /// <returns></returns>
        public bool CheckAcceptancePayoutDate()
        {
            // A row without a date is valid only when every other field is empty or zero; the
            // first such row holding any value makes the method return false. Rows that have a
            // date are not inspected, and an empty list returns true.
            bool blChk = true;
            // 受入日、払出日がない場合
            foreach (var x in AllData.LineDataList)
            {
                // Null numeric fields count as 0 through GetValueOrDefault, so a null and a zero
                // stamp count are treated the same.
                if (string.IsNullOrEmpty(x.Acceptance_payout_date))
                {
                    // 金融機関が入力されていたらチェックする
                    if (!string.IsNullOrEmpty(x.Financial_institution_name))
                    {
                        blChk = false;
                        break;
                    }
                    // 受入数が0以外である場合はチェックを行う
                    if (x.Acceptance_stamps.GetValueOrDefault() != 0)
                    {
                        blChk = false;
                        break;
                    }
                    // 貼付数が0以外である場合はチェックを行う
                    if (x.Pasting_stamps.GetValueOrDefault() != 0)
                    {
                        blChk = false;
                        break;
                    }
                    // 下請名が入力されていたらチェックする
                    if (!string.IsNullOrEmpty(x.Subcontract_name))
                    {
                        blChk = false;
                        break;
                    }
                    // 払出数が0以外である場合はチェックを行う
                    if (x.Payout_stamps.GetValueOrDefault() != 0)
                    {
                        blChk = false;
                        break;
                    }
                    // 貼付人数が0以外である場合はチェックを行う
                    if (x.Pasting_kyosai_worker_number.GetValueOrDefault() != 0)
                    {
                        blChk = false;
                        break;
                    }
                    // 払出人数が0以外である場合はチェックを行う
                    if (x.Payout_kyosai_worker_number.GetValueOrDefault() != 0)
                    {
                        blChk = false;
                        break;
                    }
                    // 就労年月が入力されていたらチェックする
                    if (!string.IsNullOrEmpty(x.Working_year_month))
                    {
                        blChk = false;
                        break;
                    }
                    // 備考が入力されていたらチェックする
                    if (!string.IsNullOrEmpty(x.Remarks))
                    {
                        blChk = false;
                        break;
                    }
                }
            }

            return blChk;
        }

        /// <summary>
        /// 数量がマイナスじゃないかのチェックコードを行う
        /// </summary>
        /// <returns></returns>
        public MinusBalanceResult CheckMinusBalance()
        {
            // The running balance is split at 2021/10/01: the carry-over goes to the side matching
            // the construction start date, then each row adds acceptance minus (pasting + payout)
            // to the side of its own date.
            var result = MinusBalanceResult.NothingMinus; // 赤字の判断に使う

            int beforeBalance = 0; // 令和3年10月1日前の計算用残数
            int afterBalance = 0; // 令和3年10月1日後の計算用残数

            // 変更前繰越金の値は、20211001以前の工事だったら加える
            if (CurrentCondition.SelectedConstructionStartingDate.FormatDateTimeStringChanger().FormatDateTimeFromString() <
                                                ("2021/10/01".FormatDateTimeFromString()))
            {
                beforeBalance = AllData.Prophase_carry_over_stamps.GetValueOrDefault();
            }
            else
            {
                // Reached for start dates on or after 2021/10/01 and also when the converted start
                // date is null, because a lifted < comparison with null is false.
                afterBalance = AllData.Prophase_carry_over_stamps.GetValueOrDefault();
            }

            // 消化後残数のチェック
            foreach (var lineData in AllData.LineDataList)
            {
                var acceptancePayoutDateTime = lineData.Acceptance_payout_date.FormatDateTimeFromString();
                // Rows for which FormatDateTimeFromString yields null are skipped and change
                // neither balance.
                if (acceptancePayoutDateTime != null)
                {
                    if (acceptancePayoutDateTime < ("2021/10/01".FormatDateTimeFromString()))
                    {
                        // Example: carry-over 10 on a site started before the cutoff, plus one row
                        // dated 2021/09/15 with 5 accepted, 12 pasted and 4 paid out, gives 10 + 5
                        // - 16 = -1, so BeforeSystemReform is returned.
                        beforeBalance += lineData.Acceptance_stamps.GetValueOrDefault()
                                           - (lineData.Pasting_stamps.GetValueOrDefault() + lineData.Payout_stamps.GetValueOrDefault());
                    }
                    else
                    {
                        afterBalance += lineData.Acceptance_stamps.GetValueOrDefault()
                                           - (lineData.Pasting_stamps.GetValueOrDefault() + lineData.Payout_stamps.GetValueOrDefault());
                    }
                }
            }

            // 何も問題なければ nothing
            if (beforeBalance < 0)
            {
                // Both sides negative gives Both, only the before side gives BeforeSystemReform
                // and only the after side gives AfterSystemReform; a balance of exactly 0 is not
                // treated as negative.
                if (afterBalance < 0)
                {
                    result = MinusBalanceResult.Both;
                    return result;
                }
                result = MinusBalanceResult.BeforeSystemReform;
                return result;
            }
            
            if (afterBalance < 0)
            {
                result = MinusBalanceResult.AfterSystemReform;
                return result;
            }

            return result;
        }

        /// <summary>
        /// Copies the current contractor and construction selection from CurrentCondition into Map
        /// under the keys the model queries read.
        /// </summary>
        private void SetValuesToMap()
        {
            Map.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
            Map.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);
            Map.Put("construction_code", CurrentCondition.SelectedConstructionCode);
        }

        /// <summary>
        /// 絞り込み処理
        /// </summary>
        void FilterCertificateStampReport()
        {
            // The loading event goes out before any work, and finally always sends EventShowData
            // or EventShowDataFailure afterwards, even when iErrorOther was already sent.
            EventDelegation(EventShowProgressBarOnLoading);
            DateTime beforeDateTime = DateTime.Now;
            try
            {
                // The list is cleared first, so the rows are rebuilt only from DtDetail, which
                // GetDtDetail must already have filled.
                AllData.LineDataList.Clear();
                var row_number = 1;
                foreach (DataRow dRow in DtDetail.Rows)
                {
                    // Any manual_entry_flag other than the manual value, including DBNull (which
                    // becomes empty text), is stored as the automatic flag.
                    AllData.LineDataList.Add(new Form032LineData
                    {
                        Acceptance_payout_date = dRow["acceptance_payout_date"].ToString().FormatDateTimeStringChanger(),
                        Financial_institution_name = dRow["financial_institution_name"].ToString(),
                        Acceptance_stamps = ConvertObjToNullInt(dRow["acceptance_stamps"]),
                        Acceptance_cumulative_stamps = ConvertObjToNullInt(dRow["acceptance_cumulative_stamps"]),
                        Pasting_stamps = ConvertObjToNullInt(dRow["pasting_stamps"]),
                        Subcontract_name = dRow["subcontract_name"].ToString(),
                        Payout_stamps = ConvertObjToNullInt(dRow["payout_stamps"]),
                        Payout_cumulative_stamps = ConvertObjToNullInt(dRow["payout_cumulative_stamps"]),
                        Balance = ConvertObjToNullInt(dRow["balance"]),
                        Pasting_kyosai_worker_number = ConvertObjToNullInt(dRow["pasting_kyosai_worker_number"]),
                        Payout_kyosai_worker_number = ConvertObjToNullInt(dRow["payout_kyosai_worker_number"]),
                        Working_year_month = dRow["WORKING_YEAR_MONTH"].ToString().FormatDateTimeStringChanger(),
                        Remarks = dRow["remarks"].ToString(),
                        Row_number = row_number,
                        Manual_entry_flag = dRow["manual_entry_flag"].ToString() == _EntryFlagManual ? _EntryFlagManual : _EntryFlagAuto,
                    });

                    row_number++;
                }

                // Set true here and false by FilterCertificateStampReportFromMonthly, so it shows
                // which of the two loaders last filled the rows.
                AllData.HasCertificateReportData = true;
                // Header values come from the first row of DtHeaderFooter; an empty table throws
                // here and is reported as iErrorOther.
                AllData.Kyosai_keiyaku_establishment_date = DtHeaderFooter.Rows[0]["kyosai_keiyaku_establishment_date"].ToString();
                AllData.Prophase_carry_over_stamps = ConvertObjToNullInt(DtHeaderFooter.Rows[0]["prophase_carry_over_stamps"]);
            }
            catch (Exception ex)
            {
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                Console.WriteLine(ex);
                EventDelegation(iErrorOther);
            }
            finally
            {
                const int wait = 1000;
                var afterDateTime = DateTime.Now;
                var timeSpan = afterDateTime.Subtract(beforeDateTime);
                // Pads the call to at least 1000 ms: work taking 300 ms sleeps another 700 ms, and
                // work taking 1000 ms or longer does not sleep.
                var sleepTime = wait - (int)timeSpan.TotalMilliseconds;
                if (0 < sleepTime) Thread.Sleep(sleepTime);
                // An exception partway through leaves the rows added so far; with a non-zero
                // count, EventShowData still follows the iErrorOther event.
                if (AllData.LineDataList.Count == 0)
                {
                    EventDelegation(EventShowDataFailure);
                }
                else
                {
                    EventDelegation(EventShowData);
                }
            }
        }

        /// <summary>
        /// 絞り込み処理(月報から)
        /// </summary>
        void FilterCertificateStampReportFromMonthly()
        {
            EventDelegation(EventShowProgressBarOnLoading);
            DateTime beforeDateTime = DateTime.Now;
            try
            {
                SetValuesToMap();
                CurrentCondition.CurrentDbControl.OpenDb();
                // Both monthly queries run before the list is touched, so a failing query leaves
                // the current rows unchanged.
                var tablePasting = _model.SearchDefaultStampMoto(CurrentCondition.CurrentDbControl, Map, true);
                var tablePayout = _model.SearchDefaultStampMoto(CurrentCondition.CurrentDbControl, Map, false);

                // 手入力のデータ以外は初期化をする
                AllData.LineDataList = AllData.LineDataList.Where(x => x.Manual_entry_flag == _EntryFlagManual).ToList();

                // 手入力のデータが1つもない場合は、データを追加する
                if (!AllData.IsReget && AllData.LineDataList.Count == 0)
                {
                    // IsReget is only read here: when no manual rows remain and IsReget is false,
                    // one blank manual row is added ahead of the monthly rows.
                    var newDate = new Form032LineData { Manual_entry_flag = _EntryFlagManual };
                    AllData.LineDataList.Add(newDate);
                }

                // Grid(Payout_stamps)に更新分を表示
                foreach (DataRow dRowPayout in tablePayout.Rows)
                {
                    // Each payout row becomes a new automatic line with the subcontractor name,
                    // payout total and worker count, appended in query order with Row_number 0
                    // until the renumbering below.
                    var item = new Form032LineData
                    {
                        Acceptance_payout_date = string.Empty,
                        Financial_institution_name = string.Empty,
                        Acceptance_stamps = null,
                        Acceptance_cumulative_stamps = null,
                        Pasting_stamps = null,
                        Subcontract_name = dRowPayout["kyosai_keiyaku_name"].ToString(),
                        Payout_stamps = ConvertObjToNullInt(dRowPayout["sum_total_stamps"]),
                        Payout_cumulative_stamps = null,
                        Balance = null,
                        Pasting_kyosai_worker_number = null,
                        Payout_kyosai_worker_number = ConvertObjToNullInt(dRowPayout["workerCnt"]),
                        Working_year_month = dRowPayout["working_year_month_cutoff_date"].ToString().FormatDateTimeStringChanger(),
                        Remarks = string.Empty,
                        Row_number = 0,
                        Manual_entry_flag = _EntryFlagAuto,
                    };

                    AllData.LineDataList.Add(item);
                }

                // Grid(Pasting_stamps)に更新分を表示
                foreach (DataRow dRowReporter in tablePasting.Rows)
                {
                    // A pasting row is merged into the first line, manual or automatic, whose
                    // working month text matches, so a month that already has a payout line gets
                    // its pasting figures on that same line.
                    var item = AllData.LineDataList
                        .Where(x => x.Working_year_month == dRowReporter["working_year_month_cutoff_date"].ToString().FormatDateTimeStringChanger())
                        .FirstOrDefault();

                    if (item != null)
                    {
                        item.Pasting_stamps = ConvertObjToNullInt(dRowReporter["sum_total_stamps"]);
                        item.Pasting_kyosai_worker_number = ConvertObjToNullInt(dRowReporter["workerCnt"]);
                    }
                    else
                    {
                        var newItem = new Form032LineData
                        {
                            Acceptance_payout_date = string.Empty,
                            Financial_institution_name = string.Empty,
                            Acceptance_stamps = null,
                            Acceptance_cumulative_stamps = null,
                            Pasting_stamps = ConvertObjToNullInt(dRowReporter["sum_total_stamps"]),
                            Subcontract_name = string.Empty,
                            Payout_stamps = null,
                            Payout_cumulative_stamps = null,
                            Balance = null,
                            Pasting_kyosai_worker_number = ConvertObjToNullInt(dRowReporter["workerCnt"]),
                            Payout_kyosai_worker_number = null,
                            Working_year_month = dRowReporter["working_year_month_cutoff_date"].ToString().FormatDateTimeStringChanger(),
                            Remarks = string.Empty,
                            Row_number = 0,
                            Manual_entry_flag = _EntryFlagAuto,
                        };

                        // A new line whose pasting total is exactly 0 gets its worker count forced
                        // to 0; a null total leaves the count as read.
                        if (newItem.Pasting_stamps == 0)
                        {
                            newItem.Pasting_kyosai_worker_number = 0;
                        }

                        // The new line goes right after the last line in list order whose working
                        // month is earlier, and is appended if none is. Lines whose month converts
                        // to null never match. With lines for 2021/04 and 2021/06, a 2021/05
                        // pasting row lands right after the 2021/04 line.
                        var lastItem = AllData.LineDataList
                            .Where(x => x.Working_year_month.FormatDateTimeFromString() < dRowReporter["working_year_month_cutoff_date"].ToString().FormatDateTimeFromString())
                            .LastOrDefault();

                        if (lastItem != null)
                        {
                            var index = AllData.LineDataList.IndexOf(lastItem);
                            AllData.LineDataList.Insert(index + 1, newItem);
                        }
                        else
                        {
                            AllData.LineDataList.Add(newItem);
                        }
                    }
                }

                // 行番号を再振り
                for (var i = 0; i < AllData.LineDataList.Count; i++)
                {
                    // Renumbers the whole list from 1, replacing the Row_number 0 placeholders
                    // given to new automatic lines.
                    var row = AllData.LineDataList[i];
                    row.Row_number = i + 1;
                }

                AllData.HasCertificateReportData = false;
            }
            catch (Exception ex)
            {
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                Console.WriteLine(ex);
                EventDelegation(iErrorOther);
            }
            finally
            {
                // CloseDb runs on every path, including a failure inside OpenDb or either query.
                CurrentCondition.CurrentDbControl.CloseDb();
                const int wait = 1000;
                var afterDateTime = DateTime.Now;
                var timeSpan = afterDateTime.Subtract(beforeDateTime);
                var sleepTime = wait - (int)timeSpan.TotalMilliseconds;
                if (0 < sleepTime) Thread.Sleep(sleepTime);
                AllData.IsDirtyAllData = true; // データ取得のみの場合は、保存してないからisDirty=trueが正しい

                // IsDirtyAllData is set true even when the re-fetch failed, and the failure event
                // is sent only when no line at all remains.
                if (AllData.LineDataList.Count == 0)
                {
                    EventDelegation(EventShowDataFailure);
                }
                else
                {
                    EventDelegation(EventShowData);
                }
            }
        }

        /// <summary>
        /// 保存処理を行う
        /// </summary>
        void SaveCertificateStampReport()
        {
            // The save progress event goes out first; the outcome event is chosen only after the
            // database work and the padding wait.
            EventDelegation(EventShowProgressBarOnSaving);
            DateTime beforeDateTime = DateTime.Now;
            int event_number = EventSaveDataSuccess;
            int newNumber = 0; // 今回は使われてないが、GeneralExecutionListViewModelで指定が必要なコードになっている

            try
            {
                CurrentCondition.CurrentDbControl.OpenDb();
                // SaveRecord runs inside one transaction, so any exception rolls back what it
                // wrote and switches the outcome to EventSaveDataFailure.
                CurrentCondition.CurrentDbControl.BeginTransaction();

                _model.SaveRecord(CurrentCondition.CurrentDbControl, AllData);

                CurrentCondition.CurrentDbControl.CommitTransaction();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                event_number = EventSaveDataFailure;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
            }

            // Same one-second padding as the loaders, applied after CloseDb and outside the try.
            const int wait = 1000;
            var afterDateTime = DateTime.Now;
            var timeSpan = afterDateTime.Subtract(beforeDateTime);
            var sleepTime = wait - (int)timeSpan.TotalMilliseconds;
            if (0 < sleepTime) Thread.Sleep(sleepTime);
            // The dirty flag is cleared only after a successful save.
            if (event_number == EventSaveDataSuccess) AllData.IsDirtyAllData = false;
            if (event_number == EventSaveDataSuccess) // 保存後の遷移先の設定 成功時のみ
            {
                // Only a successful save is redirected: SaveAndReport and SaveAndExit replace the
                // success code, while SaveShowMessage keeps EventSaveDataSuccess; a failure sends
                // EventSaveDataFailure whatever the mode.
                switch (ForceSaveMode)
                {
                    case SaveMode.SaveAndReport:
                        event_number = EventSaveAndReport;
                        break;

                    case SaveMode.SaveAndExit:
                        event_number = EventSaveAndExit;
                        break;
                }
            }

            // newNumber is always 0 in this method, so the extra argument is always the string
            // "0".
            EventDelegation(event_number, newNumber.ToString());
        }

        /// <summary>
        /// 帳票出力処理
        /// </summary>
        void OutputFile()
        {
            DateTime beforeDateTime = DateTime.Now;

            EventDelegation(EventShowProgressBarOnCreateExcel); // ダイアログ表示メッセージ送信

            // result_code stays 0 when GenerateFile throws, so hasException is tracked separately;
            // without it an exception would be reported as EventFileGenerationDone.
            var result_code = 0;
            var hasException = false;

            try
            {
                CurrentCondition.CurrentDbControl.OpenDb();
                CurrentCondition.CurrentDbControl.BeginTransaction();
                // The transaction is committed once GenerateFile returns, even when it returns a
                // non-zero code; that code is then sent with ErrorOutputFile.
                result_code = _model.GenerateFile(CurrentCondition.CurrentDbControl, AllData);
                CurrentCondition.CurrentDbControl.CommitTransaction();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                hasException = true;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
                const int wait = 1000;
                var afterDateTime = DateTime.Now;
                var timeSpan = afterDateTime.Subtract(beforeDateTime);
                var sleepTime = wait - (int)timeSpan.TotalMilliseconds;
                if (0 < sleepTime) Thread.Sleep(sleepTime);

                // After an exception only the error event is sent, after the wait.
                if (hasException)
                    EventDelegation(iErrorOther);
                else if (result_code == 0)
                    EventDelegation(EventFileGenerationDone);
                else
                    EventDelegation(ErrorOutputFile, result_code.ToString());
            }
        }


        /// <summary>
        /// DBのデータをnull非許容からnull可に変換する処理
        /// </summary>
        /// <param name="obj">変換したい値</param>
        /// <returns>null可な値</returns>
        private int? ConvertObjToNullInt(Object obj)
        {
            // DBNull maps to null and any other value is parsed from its text, so "12.5" or a
            // number outside the int range makes int.Parse throw; both loaders catch that and
            // report iErrorOther.
            int? btn = default(int?);
            if (obj == DBNull.Value)
                return btn;

            return int.Parse(obj.ToString());
        }
    }
}
