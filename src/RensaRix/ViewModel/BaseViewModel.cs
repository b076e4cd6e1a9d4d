/*
 * Base class for the view models: it sends numbered notifications with an optional string to the
 * screen through DelegatedEvent, and runs steps whose exceptions must not leave the current
 * thread. It reads the shared CurrentCondition to build the reporting-company label and the window
 * title, and to put the user name into a HashMap. It also checks whether any row of a DataGridView
 * checkbox column is checked, either as a boolean or as "1"/"0". The nested enums hold the
 * notification numbers the screens and this class agree on.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Model;
using SqliteController;

namespace RensaRix.ViewModel
{
    /// <summary>
    /// 全ViewModelの基底クラス
    /// 画面への通知（DelegatedEvent）、現場条件（CurrentCondition）、
    /// 設定ファイル・DB接続の切替、操作履歴の登録を受け持つ。
    /// </summary>
    public partial class BaseViewModel
    {
        //ロガー
        protected static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();

        #region イベント
        /// <summary>
        /// 画面通知用デリゲート
        /// </summary>
        /// <param name="e">イベント引数</param>
        public delegate void MyEventHandler(MyEventArgs e);

        /// <summary>
        /// 画面通知イベント
        /// </summary>
        public event MyEventHandler DelegatedEvent;

        /// <summary>
        /// 画面通知用イベント引数
        /// </summary>
        public class MyEventArgs : EventArgs
        {
            /// <summary>
            /// CCUS一括取込画面への通知番号
            /// </summary>
            /// <remarks>値はBaseCcusBulkImportViewModelの通知番号</remarks>
            public enum DelegateNumbers
            {
                // EventShowProgressBarOnConfirm
                CallbackEventConfirm = 1,
                // EventShowProgressBarOnImport
                CallbackEventImport = 2,
                // EventConfirmDone
                FormatError = 4001,
                // EventConfirmDoneAndImport
                FormatAllOk = 4002,
                // EventConfirmFileError（DelegateStringにメッセージID）
                NgVersion = 5000,
                // EventConfirmErrorToDirectory
                NgExist = 5001,
                // EventConfirmErrorToDesktop
                NgData = 5002,
                // EventConfirmFailure
                Cancel = 5003,
                // EventImportDone
                CallbackComplete = 6001,
                // EventImportFailure
                CallbackExpired = 7001,
            }

            // 通知番号
            public int DelegateNumber { get; set; }

            // 通知文字列
            public string DelegateString { get; set; }
        }

        /// <summary>
        /// 画面へ通知する
        /// </summary>
        /// <param name="no">通知番号</param>
        /// <param name="str">通知文字列</param>
        protected void EventDelegation(int no, string str = "")
        {
            // Handlers run synchronously on whichever thread calls this method. With no subscriber
            // attached, the null-conditional call drops the notification silently. When only a
            // number is sent, str defaults to an empty string.
            DelegatedEvent?.Invoke(new MyEventArgs { DelegateNumber = no, DelegateString = str });
        }

        /// <summary>
        /// 別スレッドの処理を実行する。処理内でログ出力・画面通知済みの例外はスレッド外へ出さない
        /// </summary>
        /// <param name="step">処理</param>
        protected static void IgnoreLoggedException(Action step)
        {
            // Every exception type is swallowed here, and nothing is logged in this method. The
            // step itself must log and notify the screen before it throws, or the failure leaves
            // no trace.
            try
            {
                // The step runs on the calling thread; this method does not start a thread of its
                // own.
                step();
            }
            catch (Exception)
            {
                // The step has already logged the exception; it is not propagated on this thread.
            }
        }
        #endregion

        #region 定数
        /// <summary>
        /// 複数工事集約ステータス（tm_construction.multiple_construction_aggregation_status）
        /// </summary>
        public enum MultipleConstructionAggregationStatus
        {
            // 対象外
            None = 0,
            // 代表工事
            Representative = 1,
            // 被集約工事
            Aggregated = 2,
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// 現場条件
        /// </summary>
        public CurrentCondition CurrentCondition
        {
            // Nothing is cached in this class. Every access goes through GetInstance, so all view
            // models see the instance it returns at that moment.
            get { return CurrentCondition.GetInstance(); }
        }
        #endregion

        #region 画面表示
        /// <summary>
        /// 報告会社の番号と名称を取得する
        /// </summary>
        /// <param name="isUseAlias">略称を使うか</param>
        /// <returns>報告会社の表示文字列</returns>
        public string GetReportingCompanyInformation(bool isUseAlias)
        {
            // Forwards the reporting company's contract code, branch code, name and alias from
            // CurrentCondition together with the flag. The formatting is left to
            // ApplicationCommon.GetCompanyCodeAndName.
            return ApplicationCommon.GetCompanyCodeAndName(
                CurrentCondition.ReportingCompanyKyosaiKeiyakuCode,
                CurrentCondition.ReportingCompanyBranchCode,
                CurrentCondition.ReportingCompanyKyosaiKeiyakuName,
                CurrentCondition.ReportingCompanyCompanyNameAlias,
                isUseAlias);
        }

        /// <summary>
        /// 画面タイトルに報告会社を付けた文字列を取得する
        /// </summary>
        /// <param name="titleText">画面タイトル</param>
        /// <param name="isDisplayCompanyInformation">報告会社を付けるか</param>
        /// <returns>タイトルバーの文字列</returns>
        public string GetReportingCompanyInformationWithScreenTitle(string titleText, bool isDisplayCompanyInformation = true)
        {
            // 報告会社が未選択の時・付けない時は画面タイトルのみ
            if (!isDisplayCompanyInformation || string.IsNullOrEmpty(CurrentCondition.ReportingCompanyKyosaiKeiyakuCode))
            {
                // Only the kyosai keiyaku code is checked here. A company with an empty branch
                // code or empty name still gets the suffix.
                return titleText;
            }
            return titleText + "　[報告会社：" + GetReportingCompanyInformation(true) + "]";
        }

        /// <summary>
        /// グリッドのチェックボックス列にチェックが1つでもあるか
        /// </summary>
        /// <param name="grid">グリッド</param>
        /// <param name="checkBoxColumnIndex">チェックボックス列</param>
        /// <returns>チェックがあればtrue</returns>
        public bool IsExistCheckBoxTrue(DataGridView grid, int checkBoxColumnIndex)
        {
            // A null cell counts as unchecked, and an empty grid returns false. Convert.ToBoolean
            // throws FormatException on strings such as "1", so columns that hold "1"/"0" need
            // IsExistCheckBoxTrueZeroOrOne instead.
            return grid.Rows.Cast<DataGridViewRow>().Any(row => Convert.ToBoolean(row.Cells[checkBoxColumnIndex].Value ?? false));
        }

        /// <summary>
        /// グリッドの"1"/"0"のチェックボックス列にチェック（"1"、Monoが確定するチェックは"True"）が1つでもあるか
        /// </summary>
        /// <param name="grid">グリッド</param>
        /// <param name="checkBoxColumnIndex">チェックボックス列</param>
        /// <returns>チェックがあればtrue</returns>
        public bool IsExistCheckBoxTrueZeroOrOne(DataGridView grid, int checkBoxColumnIndex)
        {
            // Convert.ToString turns a null cell into an empty string, so such a cell never
            // matches. The comparison is case-sensitive against bool.TrueString ("True"). For
            // example, cells "0", "true" and "True" give true only because of the last one.
            return grid.Rows.Cast<DataGridViewRow>().Any(row => Convert.ToString(row.Cells[checkBoxColumnIndex].Value) == "1" || Convert.ToString(row.Cells[checkBoxColumnIndex].Value) == bool.TrueString);
        }

        /// <summary>
        /// 登録者名をマップに設定する
        /// </summary>
        /// <param name="map">マップ</param>
        public void SetUserNameInMap(HashMap map)
        {
            // The user name is read from CurrentCondition at call time and stored under
            // ColumnNameConstants.UserName.
            map.Put(ColumnNameConstants.UserName, CurrentCondition.UserName);
        }
        #endregion
    }

    /// <summary>
    /// ViewModelから画面への通知番号
    /// </summary>
    public class EnumDefineViewModel
    {
        /// <summary>
        /// 支店・営業所と工事の一覧画面への通知番号
        /// </summary>
        public enum DelegateNumber
        {
            // BranchBusinessAndConstructionFormViewModel.EventShowData
            FilteringDataEnd = 101,
            // BranchBusinessAndConstructionFormViewModel.EventShowProgressBarOnLoading
            FilteringDataStart = 102,
            // BranchBusinessAndConstructionFormViewModel.EventNoDataFound
            WarningDialogClose = 103,
        }
    }
}
