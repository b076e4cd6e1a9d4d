/*
 * Saves the chosen run mode to the database on a background thread and reports progress through
 * integer event codes passed to EventDelegation. The worker first raises the updating event, then
 * writes one system setting inside a transaction, then keeps the wait state for at least one
 * second. It ends by raising either the error event or a close event that matches the mode.
 * CurrentCondition supplies the shared database control and holds the active run mode once the
 * write commits.
 */
using RensaRix.Define;
using RensaRix.Model.Ver2207;
using RensaRix.ViewModel.Ver2108;
using System;


namespace RensaRix.ViewModel.Ver2207
{
    class RunModeSelectFormViewModel: MenuBaseViewModel
    {
        #region 定数

        /// <summary>
        /// Event codes passed to EventDelegation, so each value must stay distinct from the others.
        /// </summary>
        public const int EventGeneralError = 9999;
        public const int EventDbUpdating = 1001;
        public const int EventCloseWaitDialogAndCloseFormWithNormalMode = 1002;
        public const int EventCloseWaitDialogAndCloseFormWithCcusMode = 1003;

        #endregion


        #region プロパティ

        private RunModeSelectFormModel _model;

        #endregion


        #region public メソッド

        public RunModeSelectFormViewModel()
        {
            this._model = new RunModeSelectFormModel();
        }

        /// <summary>
        /// Returns at once. The database work and all events come later from the worker thread, so
        /// listeners may be called off the UI thread.
        /// </summary>
        public void SaveRunMode(ApplicationConstants.RunMode runMode)
        {
            System.Threading.Thread thread = new System.Threading.Thread(delegate () { this.ThreadSaveRunMode(runMode); });
            // As a background thread it does not keep the process alive if the application exits
            // mid-save.
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// 処理選択画面状態保存
        /// </summary>
        /// <param name="runMode">処理モード</param>
        public void ThreadSaveRunMode(ApplicationConstants.RunMode runMode)
        {
            // 1秒計測用
            DateTime iDateTime = DateTime.Now;

            // DB更新中を表示
            EventDelegation(EventDbUpdating);

            // システム共通値書き込み
            string column1 = "SYSTEM";
            string column2 = "PROPERTY";
            // The setting is keyed by the three column strings, with the enum member name as the
            // stored text.
            string column3 = Enum.GetName(typeof(ColumnNameConstants.SystemCodeEnum), ColumnNameConstants.SystemCodeEnum.RUN_MODE);
            string value = Enum.GetName(typeof(ApplicationConstants.RunMode), ApplicationConstants.RunMode.NormalMode);
            bool errorFlag = false;

            // Any mode other than CcusMode is stored as the NormalMode name.
            if (runMode == ApplicationConstants.RunMode.CcusMode)
            {
                value = Enum.GetName(typeof(ApplicationConstants.RunMode), ApplicationConstants.RunMode.CcusMode);
            }

            try
            {
                CurrentCondition.CurrentDbControl.OpenDb(ApplicationConstants.DefaultDBName);
                CurrentCondition.CurrentDbControl.BeginTransaction();

                // The commit and the CurrentCondition.RunMode update happen only if this write
                // does not throw.
                this._model.UpdateTmSystemSettingValue(CurrentCondition.CurrentDbControl, column1, column2, column3, value.ToString());

                CurrentCondition.CurrentDbControl.CommitTransaction();

                // 処理モードが選択されたときのみ値を書き換え
                CurrentCondition.RunMode = runMode;
            }
            catch (Exception ex)
            {
                BaseViewModel.NLogger.Error(ex.Message);
                BaseViewModel.NLogger.Error(ex.StackTrace);

                // Undoes any partial write, so CurrentCondition.RunMode keeps its previous value.
                CurrentCondition.CurrentDbControl.RollbackTransaction();

                // 1秒以内に処理が終わった場合は1秒間待機する
                int waitTime = 1000;
                DateTime eDateTime = DateTime.Now;
                TimeSpan ts = eDateTime.Subtract(iDateTime);
                // For example, a failure after 300 ms gives 1000 - 300 = 700, so the thread sleeps
                // 700 ms.
                int waitTimeFix = waitTime - (int)ts.TotalMilliseconds;
                if (0 < waitTimeFix)
                {
                    System.Threading.Thread.Sleep(waitTimeFix);
                }

                errorFlag = true;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb(ApplicationConstants.DefaultDBName);

                // 1秒以内に処理が終わった場合は1秒間待機する
                int waitTime = 1000;
                DateTime eDateTime = DateTime.Now;
                TimeSpan ts = eDateTime.Subtract(iDateTime);
                // This measures from the same start as the catch block, so the sleep there leaves
                // little or nothing to wait here. A 1200 ms success gives -200 and no sleep.
                int waitTimeFix = waitTime - (int)ts.TotalMilliseconds;
                if (0 < waitTimeFix)
                {
                    System.Threading.Thread.Sleep(waitTimeFix);
                }

                if(errorFlag)
                {
                    EventDelegation(EventGeneralError);
                }
                else
                {
                    // Only NormalMode gets the normal close event. Every other mode gets the Ccus
                    // close event.
                    if (runMode == ApplicationConstants.RunMode.NormalMode)
                    {
                        EventDelegation(EventCloseWaitDialogAndCloseFormWithNormalMode);
                    }
                    else
                    {
                        EventDelegation(EventCloseWaitDialogAndCloseFormWithCcusMode);
                    }
                }
            }
        }

        #endregion


        #region private メソッド
        #endregion
    }
}
