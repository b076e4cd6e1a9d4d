/*
 * Loads the technician import selection rows from the database into a sortable list and saves
 * their import flags on a background thread. Loading opens the shared connection in
 * CurrentCondition.CurrentDbControl, asks the model for rows built from ComplexData and Inputdata,
 * and closes the connection afterwards. Saving writes the current list inside a transaction,
 * reports progress, success or failure through EventDelegation, and keeps the progress display up
 * for at least one second.
 */
using System;
using System.Threading;
using RensaRix.Model.Ver2303;
using RensaRix.View.Helper;
using RensaRix.Define.Ver2207;
using RensaRix.Define.Ver2303;

/// <summary>
/// 技師等取込選択
/// </summary>
namespace RensaRix.ViewModel.Ver2303
{
    /// <summary>
    /// 技師等取込選択画面のViewModel
    /// </summary>
    public class TechnicianImportSelectFormViewModel : BaseViewModel
    {
        //---技師等取込選択画面イベント用定数--> -------------
        public const int EventShowProgressBarOnSave = 1;
        /// <summary>
        /// The done and failure codes are raised from the save's finally block, so each save raises
        /// exactly one of them, after the minimum display wait.
        /// </summary>
        public const int EventSaveDone = 1001; 
        public const int EventSaveFailure = 1002; 
        //---技師等取込選択画面イベント用定数--- <--------------

        /// <summary>
		/// 技師等取込選択モデル
		/// </summary>
		private readonly TechnicianImportSelectFormModel _selectModel;

        /// <summary>
        /// 複合データ
        /// </summary>
		public CorporateNumberComplexData ComplexData { get; set; } = null;

        /// <summary>
        /// 入力パラメータ情報
        /// </summary>
        public CorporateNumberInputData Inputdata { get; set; } = null;

        /// <summary>
		/// 技師等インポート用 ソート可能なBindingList
		/// </summary>
		public SortableBindingList<TechnicianImportSelectData> TechnicianImportSelectDataListSortable { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TechnicianImportSelectFormViewModel()
        {
            _selectModel = new TechnicianImportSelectFormModel();
        }
       
        /// <summary>
        /// 技師等インポート｜データソース作成
        /// </summary>
        public void SetTechnicianImportSelectDataList()
        {
            try
            {
                // An empty list is assigned first, so if opening the database or the model call
                // throws, the property holds an empty list rather than the rows from an earlier
                // load.
                TechnicianImportSelectDataListSortable = new SortableBindingList<TechnicianImportSelectData>();

				CurrentCondition.CurrentDbControl.OpenDb();

				TechnicianImportSelectDataListSortable = 
					_selectModel.GetTechnicianImportSelectDataListSortable(CurrentCondition.CurrentDbControl, ComplexData, Inputdata);

			}
            catch (Exception ex)
			{
				NLogger.Error(ex.Message);
				NLogger.Error(ex.StackTrace);
				Console.WriteLine(ex);
				// The exception is logged and then rethrown to the caller, and the finally block
				// still closes the connection.
				throw;
			}
			finally
			{
				CurrentCondition.CurrentDbControl.CloseDb();
			}
        }


        /// <summary>
        /// 「保存」ボタンイベント
        /// </summary>
        public void EventSaveInput()
        {
            // The thread is a background thread, so it does not keep the process alive. The caller
            // learns the result only through the events raised by SaveImportFlag.
            var t = new Thread(SaveImportFlag)
            {
                IsBackground = true
            };

            t.Start();
        }

        /// <summary>
        /// 取込フラグを保存する
        /// </summary>
        private void SaveImportFlag()
        {
            // 保存＋保存します画面を少し表示させる
            var startTime = DateTime.Now;

            var errFlag = false;

            // 保存時の共通処理
            try
            {
                // 保存時に、処理中フォームを表示
                EventDelegation(EventShowProgressBarOnSave);

                CurrentCondition.CurrentDbControl.OpenDb();
                // The transaction begins before the model writes, so all flag updates are
                // committed together or rolled back together.
                CurrentCondition.CurrentDbControl.BeginTransaction();

				_selectModel.SaveImportFlag(CurrentCondition.CurrentDbControl, ComplexData, TechnicianImportSelectDataListSortable);

				CurrentCondition.CurrentDbControl.CommitTransaction();

			}
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                // This flag is read in the finally block to choose between the failure and done
                // events.
                errFlag = true;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();

                // 処理中フォームの最低表示時間(ミリ秒)
                var endTime = 1000;

                // 経過時間を求める
                var processTime = DateTime.Now;
                var elapseTime  = processTime.Subtract(startTime);
                // For example, if the save took 300 ms, the thread sleeps 1000 − 300 = 700 ms. If
                // it took 1500 ms, Math.Min caps the elapsed time at 1000, so the sleep is 0 and
                // is skipped.
                var sleepTime   = endTime - (int)Math.Min(elapseTime.TotalMilliseconds, endTime);

                if (sleepTime > 0)
                {
                   Thread.Sleep(sleepTime);
                }

                if (errFlag)
                {
                    EventDelegation(EventSaveFailure);
                }
                else
                {
                    EventDelegation(EventSaveDone);
                }
            }
        }
    }
}
