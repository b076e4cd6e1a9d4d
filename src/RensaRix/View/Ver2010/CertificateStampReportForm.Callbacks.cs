/*
 * Private handlers of the certificate stamp report form, each doing a single UI step: opening a
 * wait dialog with a numeric code, showing the grid, reloading data, showing a message box by
 * message ID, or closing. They rely on members declared elsewhere in this partial class, such as
 * OpenWaitDialog, CloseForm, _viewModel and _AllData. The export handler and the process-ending
 * error handler carry the only branching or sequencing logic.
 */
using System;
using System.Windows.Forms;
using RensaRix.Common;

namespace RensaRix.View.Ver2010
{
    /// <summary>証明書押印申請書チェック画面</summary>
    public partial class CertificateStampReportForm : RensaRix.View.Ver2207.SizableBaseForm
    {
        #region 1.宣言
        /// <summary>ロギングクラス</summary>
        private static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();
        #endregion
        #region プライベートメソッド

        #region ◆◆フォーム上のボタン、チェックボックスのクリック◆◆　

        /// <summary>wait</summary>
        private void GetSubcontractorsData()
        {
            OpenWaitDialog(2);
        }
        /// <summary>backToGrid</summary>
        private void SetData()
        {
            ShowGrid(1);
        }

        private void CloseFormFromForceDemand()
        {
            ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0026");
        }
        /// <summary>表示するデータが無い場合</summary>
        private void SearchedMessage()
        {
            //正常に保存できました。
            ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0015");
        }

        private void CreateNewAllData()
        {
            OpenWaitDialog(11);
        }

        private void CreateNewCompleted()
        {
            ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0003");
        }

        /// <summary>終了</summary>
        private void SaveAndExitCompleted()
        {
            CloseForm();
        }

        /// <summary>チェックボックスの状態クリアして再表示</summary>
        private void CreateAndQuickBackCompleted()
        {
            RequeryCertificateSpampReportWithChangeList();
        }
        #endregion
        private void SaveAndOutputCompleted()
        {
            // The whole _AllData set held by the form is handed to the view model for output.
            _viewModel.EventOutputFile(_AllData);
        }
        /// <summary>グリッド表示</summary>
        private void SetRefreshedDataByCreatingNewDataViaDelegate()
        {
            // Reloads the report, passing false to LoadCertificateStampReport.
            LoadCertificateStampReport(false);
        }


        #region ◆◆警告エラー系◆◆
        private void CompleteWithoutSaving()
        {
            ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0009");
        }

        private void ExportFileCompleted()
        {

            //成果物出力先
            string outputFolder = SelectOutputFolder();

            // A null or empty folder skips both the move and the folder display, with no message.
            if (!string.IsNullOrEmpty(outputFolder))
            {
                // An exception from either the move or Process.Start lands in the same catch and
                // shows E0025; the exception itself is discarded, not logged.
                try
                {
                    //成果物を移動する
                    MoveOutputFile(outputFolder);

                    //エクスプローラー表示
                    System.Diagnostics.Process.Start(outputFolder);

                }
                catch (Exception)
                {
                    //移動失敗
                    ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0025");
                }
            }
        }

        private void ShowRegetFromMonthlyMessage()
        {
            ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "E0025");
        }
        #endregion

        private void RegetFromMonthlyData()
        {
            OpenWaitDialog(103);
        }
        #region ◆◆警告エラー系◆◆　

        private void SetRegetFromMonthlyData()
        {
            ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0144");
        }

        private void ShowDelegatedErrorMessage()
        {
            // The error box is modal, so the form closes only after it is dismissed.
            // Environment.Exit(1) then ends the whole process with exit code 1.
            ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
            CloseForm();
            Environment.Exit(1);
        }

        #endregion
        #endregion
    }
}
