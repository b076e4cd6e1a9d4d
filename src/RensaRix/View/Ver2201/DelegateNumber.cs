namespace RensaRix.View.Ver2201
{
    /// <summary>
    /// Ver2201 の画面が受け取るデリゲート通知番号
    /// </summary>
    /// <remarks>
    /// 移行画面は Migration2201FormViewModel の通知番号、Excel5取込画面は Excel5FileImport2201FormViewModel の
    /// 通知番号（Excel5FileImportForm と同じ番号・同じメッセージ）。
    /// </remarks>
    public enum DelegateNumber
    {
        // Migration2201Form
        /// <summary>EventNoError</summary>
        FILE_CONFIRM_DATA_SUCCESS = 1,
        /// <summary>EventNoFileExists</summary>
        FILE_CONFIRM_DATA_FAIL = 12,
        /// <summary>EventFileNameError</summary>
        FILE_EXTENSION_FAIL = 13,
        /// <summary>EventFileVersionError</summary>
        FILE_VERSION_FAIL = 14,
        /// <summary>EventFileAndFolderStructureError</summary>
        FILE_CONFIRM_DATA_ERROR = 15,
        /// <summary>MigrationSuccess</summary>
        MIGRATION_SUCCESS = 80,
        /// <summary>MigrationFailure</summary>
        DELETE_FILE_ERROR = 90,
        /// <summary>DeletionFailure</summary>
        DELETE_FILE_FAIL = 91,
        /// <summary>MigrationAndDeletionEnd</summary>
        DELETE_FILE_SUCCESS = 99,
        /// <summary>EventShowProgressBarOnLoading</summary>
        FILE_CONFIRM_DATA_START = 101,
        /// <summary>EventShowProgressBarOnMigrating</summary>
        MIGRATION_START = 102,
        /// <summary>EventShowProgressBarOnMigratingTo2103</summary>
        MIGRATION_START_2103 = 103,
        /// <summary>EventShowProgressBarOnMigratingTo2201</summary>
        MIGRATION_START_2201 = 104,
        /// <summary>EventShowProgressBarOnDeletingFiles</summary>
        DELETE_FILE_START = 105,

        // Excel5FileImport2201Form
        /// <summary>CheckOldDateUpdate（C0025）</summary>
        ShowingQuestion25 = 2025,
        /// <summary>WarnFileNotFound（W0055）</summary>
        ShowingWarningMessageQuestionYesNo25 = 3055,
        /// <summary>WarnUnidentifiedFileType（W0134）</summary>
        ShowingExcel4ConfirmCompanyError = 3999,
        /// <summary>InfoConfirmedOk（I0013）</summary>
        ShowingInformationMessageOk13 = 4001,
        /// <summary>InfoImportDone（I0002）</summary>
        ShowingInfomationMessageOk23 = 4002,
        /// <summary>ErrorNothingVersion（E0020）</summary>
        ShowingErrorMessageOk22 = 5000,
        /// <summary>ErrorFileVersionNeedUpgrade（E0028）</summary>
        ShowingWarningMessageOk28 = 5001,
        /// <summary>ErrorAppVersionNeedUpgrade（E0029）</summary>
        ShowingWarningMessageOk29 = 5002,
        /// <summary>ErrorNoData（E0027）</summary>
        ShowingWarningMessageOk27 = 5003,
        /// <summary>ErrorFileVersionNotFound（E0024）</summary>
        ShowingWarningMessageOk24 = 5101,
        /// <summary>ErrorVersionCheck（E0024）</summary>
        ShowingWarningMessageNew = 9904
    }
}
