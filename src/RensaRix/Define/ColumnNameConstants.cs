/*
 * Holds the program's shared text keys as public string constants on one class, together with two
 * nested enums of code names. Nothing here runs or keeps state. Every string member is a C# const,
 * so the compiler copies its value into each assembly that references it, and a changed value
 * reaches that assembly only after it is rebuilt. Several constants carry the same text under
 * different names, while others differ only in letter case or style, so two names address the same
 * key exactly when their values match character for character. Most members of CategoryCodeEnum
 * are spelled the same as a lowercase constant further down.
 */
namespace RensaRix.Define
{
    /// <summary>
    /// Declares no fields, properties or methods of its own. It only groups members reached by
    /// qualified name, such as ColumnNameConstants.KyosaiKeiyakuCode or
    /// ColumnNameConstants.CategoryCodeEnum.record_status. The class is neither static nor sealed,
    /// so the language still allows creating or deriving from it. Neither adds anything, because
    /// const members belong to the type and C# rejects reading them through an instance.
    /// </summary>
    public class ColumnNameConstants
    {
        /// <summary>
        /// Members take implicit int values in declaration order, starting at zero: company_type is
        /// 0, data_type is 1 and manual_entry_flag is 26, giving 27 members. Inserting or
        /// reordering a member renumbers every member after it, which matters wherever the numeric
        /// value is stored or compared. ToString on a member yields its identifier, so
        /// record_status gives the same text as the RecordStatus constant.
        /// </summary>
        public enum CategoryCodeEnum
        {
            /// <summary>
            /// company_type spells the value of the CompanyType constant, as most members here
            /// spell a lowercase constant of this class. The two exceptions are is_invalid, which
            /// has no constant with that text, and file_status, whose nearest constant FileStatus
            /// is upper case FILE_STATUS.
            /// </summary>
            company_type,
            data_type,
            record_status,
            report_type,
            input_type,
            is_invalid,
            file_status,
            row_type,
            row_error_status,
            contractor_type,
            stamp_type,
            row_edit_status,
            construction_status,
            electronic_application_status,
            /// <summary>
            /// class_code shares its text with the ClassCode constant, which is declared next to
            /// CategoryCode in the class_master block. Renaming this member changes the string
            /// ToString produces for it, so it would then no longer equal that constant.
            /// </summary>
            class_code,
            io_class,
            file_class,
            difference_flg,
            jv_status,
            position_code,
            validity_status,
            default_select,
            designated_format_import_status,
            prime_first_batch_csv_import_status,
            multiple_construction_aggregation_status,
            ccus_working_history_import_flg,
            /// <summary>
            /// C# allows the trailing comma after the last member, so a new member can go on the
            /// next line without editing this one. Appending at the end is also the only place
            /// where no existing member's number moves.
            /// </summary>
            manual_entry_flag,

        }

        /// <summary>
        /// Its 20 upper-case members are numbered 0 to 19 in order, APPLICATION being 0 and
        /// EXCEL_FORMAT_IKKATSU 19. They share the upper-case style of the SYSTEM_CODE and VALUE
        /// keys declared further down. Nothing in this class ties a member to any particular string
        /// constant.
        /// </summary>
        public enum SystemCodeEnum
        {
            APPLICATION,
            DATABASE,
            CONSTRUCTION,
            WORK_HISTORY,
            EXCEL_FORMAT_5,
            EXCEL_FORMAT_JIMU,
            DOKUJI_5,
            BACKUP,
            SHARE_DATA_C,
            SHARE_DATA_H,
            OFFICE_FILE,
            WEB_IF_C_H,
            WEB_IF_E_W,
            DENSHI_SHUUROU_FILE,
            PRIME_BATCH_CSV,
            FIRST_BATCH_CSV,
            CCUS_WORKING_HISTORY_CSV,
            DOKUJI_BATCH_CSV,
            RUN_MODE,
            /// <summary>
            /// EXCEL_FORMAT_IKKATSU sits at the end rather than beside EXCEL_FORMAT_5 and
            /// EXCEL_FORMAT_JIMU. Keeping additions at the end leaves the numbers 0 to 18 of the
            /// earlier members unchanged.
            /// </summary>
            EXCEL_FORMAT_IKKATSU,

        }

        /// <summary>
        /// テンプレートファイル固有のカラム名定義
        /// </summary>
        public const string InitialStarting = "InitialStarting";
        /// <summary>
        /// In this block and the screen-parameter blocks after it, each value repeats the
        /// identifier in PascalCase, unlike the snake_case and upper-case keys further down. A key
        /// written as new_record does not equal NewRecord under ordinary case-sensitive string
        /// comparison.
        /// </summary>
        public const string NewRecord = "NewRecord";
        public const string EditMode = "EditMode";

        //定形様式新規登録画面(1001)
        public const string OriginalFormReferenceNumber = "ReferenceNumber";
        /// <summary>
        /// The unsuffixed OriginalFormReferenceNumber above holds the bare text ReferenceNumber,
        /// the same value as the later ReferenceNumber constant, so either name yields one key. The
        /// Format suffixes cover formats 2, 4, 5 and 6, with Format2_2 as a second key for format
        /// 2, and this set has no Format3 key.
        /// </summary>
        public const string OriginalFormReferenceNumberFormat2 = "ReferenceNumberFormat2";
        public const string OriginalFormReferenceNumberFormat2_2 = "ReferenceNumberFormat2_2";
        public const string OriginalFormReferenceNumberFormat4 = "ReferenceNumberFormat4";
        public const string OriginalFormReferenceNumberFormat5 = "ReferenceNumberFormat5";
        public const string OriginalFormReferenceNumberFormat6 = "ReferenceNumberFormat6";
        /// <summary>
        /// Its value FirstCompanyName is identical to the later FirstCompanyName constant. Code
        /// using either name therefore reads and writes the same entry.
        /// </summary>
        public const string OriginalFormFirstCompanyName = "FirstCompanyName";
        /// <summary>
        /// NowYear, NowMonth and NowDay keep a date as three separate keys rather than one, and
        /// each value equals a later constant of the same name.
        /// </summary>
        public const string OriginalFormNowYear = "NowYear";
        public const string OriginalFormNowMonth = "NowMonth";
        public const string OriginalFormNowDay = "NowDay";
        /// <summary>
        /// The date keys use the same format suffixes as the reference-number keys: 2, 4, 5 and 6.
        /// A date for format 5 is therefore split over NowYearFormat5, NowMonthFormat5 and
        /// NowDayFormat5.
        /// </summary>
        public const string OriginalFormNowYearFormat2 = "NowYearFormat2";
        public const string OriginalFormNowMonthFormat2 = "NowMonthFormat2";
        public const string OriginalFormNowDayFormat2 = "NowDayFormat2";
        public const string OriginalFormNowYearFormat4 = "NowYearFormat4";
        public const string OriginalFormNowMonthFormat4 = "NowMonthFormat4";
        public const string OriginalFormNowDayFormat4 = "NowDayFormat4";
        public const string OriginalFormNowYearFormat5 = "NowYearFormat5";
        public const string OriginalFormNowMonthFormat5 = "NowMonthFormat5";
        public const string OriginalFormNowDayFormat5 = "NowDayFormat5";
        public const string OriginalFormNowYearFormat6 = "NowYearFormat6";
        public const string OriginalFormNowMonthFormat6 = "NowMonthFormat6";
        public const string OriginalFormNowDayFormat6 = "NowDayFormat6";
        /// <summary>
        /// OwnCompanyName and Address equal the values of the later OwnCompanyName and Address
        /// constants.
        /// </summary>
        public const string OriginalFormOwnCompanyName = "OwnCompanyName";
        public const string OriginalFormAddress = "Address";
        /// <summary>
        /// Its value Tel differs from the later Tel constant, whose value is lowercase tel. The two
        /// are separate keys under case-sensitive comparison.
        /// </summary>
        public const string OriginalFormTel = "Tel";
        /// <summary>
        /// Its value OwnKyosaiKeiyakuName is PascalCase, while the OwnKyosaiKeiyakuName constant
        /// holds own_kyosai_keiyaku_name. Despite the shared wording, they address different keys.
        /// </summary>
        public const string OriginalFormOwnKyosaiKeiyakuName = "OwnKyosaiKeiyakuName";
        /// <summary>
        /// ConstructionName, ConstructionCode and the Remarks key below are PascalCase texts. The
        /// constants named ConstructionName, ConstructionCode and Remarks hold construction_name,
        /// construction_code and remarks instead, so the similar names do not share values.
        /// </summary>
        public const string OriginalFormConstructionName = "ConstructionName";
        public const string OriginalFormConstructionCode = "ConstructionCode";
        public const string OriginalFormRemarks = "Remarks";
        /// <summary>
        /// PrimeKyosaiKeiyakuCode, PrimeCompanyName and FirstCompanyName2 in this block each equal
        /// a later constant of the same name.
        /// </summary>
        public const string OriginalFormPrimeKyosaiKeiyakuCode = "PrimeKyosaiKeiyakuCode";
        public const string OriginalFormPrimeCompanyName = "PrimeCompanyName";
        public const string OriginalFormFirstKyosaiKeiyakuCode = "FirstKyosaiKeiyakuCode";
        public const string OriginalFormFirstCompanyName2 = "FirstCompanyName2";
        /// <summary>
        /// The start and end dates are again split into year, month and day keys. All six values
        /// reappear unchanged in the StartYear to EndDay constants further down.
        /// </summary>
        public const string OriginalFormStartYear = "StartYear";
        public const string OriginalFormStartMonth = "StartMonth";
        public const string OriginalFormStartDay = "StartDay";
        public const string OriginalFormEndYear = "EndYear";
        public const string OriginalFormEndMonth = "EndMonth";
        public const string OriginalFormEndDay = "EndDay";
        /// <summary>
        /// Keys ending in 2 are distinct texts from their unsuffixed counterparts, so
        /// ReferenceNumber2 and ReferenceNumber address separate entries. NowYear2, NowMonth2 and
        /// NowDay2 have no duplicate elsewhere in the class.
        /// </summary>
        public const string OriginalFormReferenceNumber2 = "ReferenceNumber2";
        public const string OriginalFormNowYear2 = "NowYear2";
        public const string OriginalFormNowMonth2 = "NowMonth2";
        public const string OriginalFormNowDay2 = "NowDay2";
        /// <summary>
        /// Workers, WorkingDays and OneDayTicket equal the values of the later constants of the
        /// same name.
        /// </summary>
        public const string OriginalFormWorkers = "Workers";
        public const string OriginalFormWorkingDays = "WorkingDays";
        public const string OriginalFormOneDayTicket = "OneDayTicket";
        public const string OriginalFormOwnKyosaiKeiyakuName2 = "OwnKyosaiKeiyakuName2";
        /// <summary>
        /// The receiver name has two keys, ReceiverCompanyName and ReceiverCompanyName2. The second
        /// is its own text and not an alias of the first.
        /// </summary>
        public const string OriginalFormReceiverCompanyName = "ReceiverCompanyName";
        public const string OriginalFormReceiverCompanyName2 = "ReceiverCompanyName2";
        /// <summary>
        /// Thirty-one day keys run from WorkingDay01 to WorkingDay31 with two-digit numbers. Day 7
        /// is WorkingDay07, not WorkingDay7, so any name built from a day number must keep the
        /// leading zero.
        /// </summary>
        public const string OriginalFormWorkingDay01 = "WorkingDay01";
        public const string OriginalFormWorkingDay02 = "WorkingDay02";
        public const string OriginalFormWorkingDay03 = "WorkingDay03";
        public const string OriginalFormWorkingDay04 = "WorkingDay04";
        public const string OriginalFormWorkingDay05 = "WorkingDay05";
        public const string OriginalFormWorkingDay06 = "WorkingDay06";
        public const string OriginalFormWorkingDay07 = "WorkingDay07";
        public const string OriginalFormWorkingDay08 = "WorkingDay08";
        public const string OriginalFormWorkingDay09 = "WorkingDay09";
        public const string OriginalFormWorkingDay10 = "WorkingDay10";
        public const string OriginalFormWorkingDay11 = "WorkingDay11";
        public const string OriginalFormWorkingDay12 = "WorkingDay12";
        public const string OriginalFormWorkingDay13 = "WorkingDay13";
        public const string OriginalFormWorkingDay14 = "WorkingDay14";
        public const string OriginalFormWorkingDay15 = "WorkingDay15";
        public const string OriginalFormWorkingDay16 = "WorkingDay16";
        public const string OriginalFormWorkingDay17 = "WorkingDay17";
        public const string OriginalFormWorkingDay18 = "WorkingDay18";
        public const string OriginalFormWorkingDay19 = "WorkingDay19";
        public const string OriginalFormWorkingDay20 = "WorkingDay20";
        public const string OriginalFormWorkingDay21 = "WorkingDay21";
        public const string OriginalFormWorkingDay22 = "WorkingDay22";
        public const string OriginalFormWorkingDay23 = "WorkingDay23";
        public const string OriginalFormWorkingDay24 = "WorkingDay24";
        public const string OriginalFormWorkingDay25 = "WorkingDay25";
        public const string OriginalFormWorkingDay26 = "WorkingDay26";
        public const string OriginalFormWorkingDay27 = "WorkingDay27";
        public const string OriginalFormWorkingDay28 = "WorkingDay28";
        public const string OriginalFormWorkingDay29 = "WorkingDay29";
        public const string OriginalFormWorkingDay30 = "WorkingDay30";
        public const string OriginalFormWorkingDay31 = "WorkingDay31";
        /// <summary>
        /// ConsignorAgreement and TrusteeConfirmation each have a Disp-prefixed partner further
        /// down. The prefix makes the partner a separate key.
        /// </summary>
        public const string OriginalFormConsignorAgreement = "ConsignorAgreement";
        public const string OriginalFormTrusteeConfirmation = "TrusteeConfirmation";

        //「会社一覧を開く」用
        public const string SelectedFirstKyosaiKeiyakuCode = "SelectedFirstKyosaiKeiyakuCode";
        /// <summary>
        /// These are PascalCase texts and differ from the snake_case first_kyosai_keiyaku_code and
        /// first_branch_code held by FirstKyosaiKeiyakuCode and FirstBranchCode. A value stored
        /// under one is not found under the other.
        /// </summary>
        public const string SelectedFirstBranchCode = "SelectedFirstBranchCode";
        public const string IsFilterFirstCompany = "IsFilterFirstCompany";

        //「委任状、請負証明書」追加
        public const string DispConsignorAgreement = "DispConsignorAgreement";
        /// <summary>
        /// DispConsignorAgreement and DispTrusteeConfirmation are their partner keys with the Disp
        /// prefix added. Their values never equal ConsignorAgreement or TrusteeConfirmation.
        /// </summary>
        public const string DispTrusteeConfirmation = "DispTrusteeConfirmation";


        //3社選択一覧画面・3社同時登録画面用（1002）
        public const string TotalCompanies = "TotalCompanies";
        /// <summary>
        /// TotalCompanies, UnitPrice and SenderFormTitle follow the PascalCase pattern. The postal
        /// keys below switch to snake_case.
        /// </summary>
        public const string UnitPrice = "UnitPrice";
        public const string SenderFormTitle = "SenderFormTitle";
        /// <summary>
        /// Seven numbered postal keys run from post_code_1 to post_code_7. The first two have the
        /// same values as the PostCode1 and PostCode2 constants in the company block, so PostCode_1
        /// and PostCode1 name one key.
        /// </summary>
        public const string PostCode_1 = "post_code_1";
        public const string PostCode_2 = "post_code_2";
        public const string PostCode_3 = "post_code_3";
        public const string PostCode_4 = "post_code_4";
        public const string PostCode_5 = "post_code_5";
        public const string PostCode_6 = "post_code_6";
        public const string PostCode_7 = "post_code_7";

        //3社選択一覧画面（1003）
        public const string HashMapForCondition = "HashMapForCondition";
        /// <summary>
        /// HashMapForCondition and IsUpdateRecord are PascalCase keys like the rest of this screen
        /// block.
        /// </summary>
        public const string IsUpdateRecord = "IsUpdateRecord";
        /// <summary>
        /// DataTableObject1 to DataTableObject4 and RowCount1 to RowCount4 form matching numbered
        /// sets from 1 to 4. Their numbers are unpadded, unlike the day keys.
        /// </summary>
        public const string DataTableObject1 = "DataTableObject1";
        public const string DataTableObject2 = "DataTableObject2";
        public const string DataTableObject3 = "DataTableObject3";
        public const string DataTableObject4 = "DataTableObject4";
        public const string RowCount1 = "RowCount1";
        public const string RowCount2 = "RowCount2";
        public const string RowCount3 = "RowCount3";
        public const string RowCount4 = "RowCount4";
        public const string FilterWord = "FilterWord";
        public const string HiddenMode = "HiddenMode";
        public const string DialogResult = "DialogResult";
        /// <summary>
        /// The description keys follow no single rule. construction_status_description and
        /// cutoff_date_description add _description to construction_status and cutoff_date, while
        /// multiple_construction_aggregation_description replaces the _status ending of
        /// multiple_construction_aggregation_status. Appending _description to that status key
        /// would not produce this value.
        /// </summary>
        public const string MultipleConstructionAggregationDescription = "multiple_construction_aggregation_description";
        public const string CutoffDateDescription = "cutoff_date_description";
        public const string ConstructionStatusDescription = "construction_status_description";

        //1001対応
        public const string CutoffDateYmd = "CutoffDateYmd";
        /// <summary>
        /// WorkingYearMonth1 and WorkingYearMonth2 are PascalCase and differ from WorkingYearMonth,
        /// whose value is upper case WORKING_YEAR_MONTH.
        /// </summary>
        public const string WorkingYearMonth1 = "WorkingYearMonth1";
        public const string WorkingYearMonth2 = "WorkingYearMonth2";

        //IR006参照、詳細条絞込み対応
        public const string ColumnNameList = "ColumnNameList";
        /// <summary>
        /// ColumnNameList through SelectedCutoffDate are PascalCase texts. SelectedCutoffDate, for
        /// example, is a different key from cutoff_date.
        /// </summary>
        public const string OperationCode = "OperationCode";
        public const string SelectedDay = "SelectedDay";
        public const string ColumnActionCode = "ColumnActionCode";
        public const string DataGridView = "DataGridView";
        public const string Reporter = "Reporter";
        public const string SelectedCutoffDate = "SelectedCutoffDate";

        /// <summary>
        /// ローカル共通カラム名定義
        /// </summary>
        public const string EndOfMonth = "EndOfMonth";
        /// <summary>
        /// EndOfMonth and ActionHistory also follow the PascalCase pattern.
        /// </summary>
        public const string ActionHistory = "ActionHistory";

        /// <summary>
        /// マスタファイル共通カラム名定義
        /// </summary>
        public const string DataTypeDescription = "data_type_description";

        /// <summary>
        /// UI制御用カラム名
        /// </summary>
        public const string OnlySelectableCompany = "OnlySelectableCompany";

        /// <summary>
        /// 労務者／受入帳票情報
        /// </summary>
        public const string CountOfTotalWorkers = "CountOfTotalWorkers";
        /// <summary>
        /// Workers and stamps each have a Total and a Filtered count key. Companies have only
        /// CountOfFilteredCompanies and no total key.
        /// </summary>
        public const string CountOfTotalStamps = "CountOfTotalStamps";
        public const string CountOfFilteredWorkers = "CountOfFilteredWorkers";
        public const string CountOfFilteredStamps = "CountOfFilteredStamps";
        public const string CountOfFilteredCompanies = "CountOfFilteredCompanies";

        /// <summary>
        /// 原紙確認票情報
        /// </summary>
        public const string BusinessCategory = "BUSINESS_CATEGORY";
        /// <summary>
        /// From this block on, some sections use upper-case values. BUSINESS_CATEGORY and the keys
        /// after it never equal a lowercase key of the same words under case-sensitive comparison.
        /// </summary>
        public const string CreatedCompany = "CREATED_COMPANY";
        public const string CreatedDate = "CREATED_DATE";
        public const string PrimeContractor = "PRIME_CONTRACTOR";
        public const string SubmitTo = "SUBMIT_TO";
        public const string TargetPeriod = "TARGET_PERIOD";
        public const string TotalDays = "TOTAL_DAYS";
        public const string TotalWorkers = "TOTAL_WORKERS";
        public const string ConstructionInfo = "CONSTRUCTION_INFO";
        public const string ReportTo = "REPORT_TO";
        /// <summary>
        /// SEARCH_WORD is upper case and separate from the PascalCase FilterWord and
        /// DetailFilterWord keys.
        /// </summary>
        public const string SearchWord = "SEARCH_WORD";
        /// <summary>
        /// Ten numbered title keys pair with ten value keys, each number having two digits. Slot 3
        /// uses INFORMATION_03_TITLE for its title and INFORMATION_03_VALUE for its value, and no
        /// key exists for slot 11.
        /// </summary>
        public const string Information01Title = "INFORMATION_01_TITLE";
        public const string Information02Title = "INFORMATION_02_TITLE";
        public const string Information03Title = "INFORMATION_03_TITLE";
        public const string Information04Title = "INFORMATION_04_TITLE";
        public const string Information05Title = "INFORMATION_05_TITLE";
        public const string Information06Title = "INFORMATION_06_TITLE";
        public const string Information07Title = "INFORMATION_07_TITLE";
        public const string Information08Title = "INFORMATION_08_TITLE";
        public const string Information09Title = "INFORMATION_09_TITLE";
        public const string Information10Title = "INFORMATION_10_TITLE";
        public const string Information01Value = "INFORMATION_01_VALUE";
        public const string Information02Value = "INFORMATION_02_VALUE";
        public const string Information03Value = "INFORMATION_03_VALUE";
        public const string Information04Value = "INFORMATION_04_VALUE";
        public const string Information05Value = "INFORMATION_05_VALUE";
        public const string Information06Value = "INFORMATION_06_VALUE";
        public const string Information07Value = "INFORMATION_07_VALUE";
        public const string Information08Value = "INFORMATION_08_VALUE";
        public const string Information09Value = "INFORMATION_09_VALUE";
        public const string Information10Value = "INFORMATION_10_VALUE";
        public const string OutputType = "OUTPUT_TYPE";
        /// <summary>
        /// FIRST_DAYS_LIST and LAST_DAYS_LIST are a pair of upper-case list keys.
        /// </summary>
        public const string FirstDaysList = "FIRST_DAYS_LIST";
        public const string LastDaysList = "LAST_DAYS_LIST";
        public const string OutputFormat = "OUTPUT_FORMAT";
        /// <summary>
        /// REPORT_START_DATE and REPORT_END_DATE are upper-case keys and differ from the PascalCase
        /// StartYear and EndYear families.
        /// </summary>
        public const string ReportStartDate = "REPORT_START_DATE";
        public const string ReportEndDate = "REPORT_END_DATE";
        
        /// <summary>
        /// 原紙番号印刷画面と原紙番号一括PDF出力
        /// </summary>
        public const string FormatNumber = "FormatNumber";

        /// <summary>
        /// Within this group OutputFileType and OutputOperationType are PascalCase, while
        /// SELECTED_LIST is upper case. Each key has to be written in its own style.
        /// </summary>
        public const string OutputFileType = "OutputFileType";
        public const string OutputOperationType = "OutputOperationType";
        public const string SelectedList = "SELECTED_LIST";

        /// <summary>
        /// DetailFilterWord differs from FilterWord, and the two Mode keys are separate texts.
        /// </summary>
        public const string DetailFilterWord = "DetailFilterWord";
        public const string DetailFilterWordMode = "DetailFilterWordMode";
        public const string DetailFilterComboMode = "DetailFilterComboMode";
        /// <summary>
        /// ReporterKyosaiKeiyakuCode and ReporterBranchCode are PascalCase. The lowercase
        /// reporter_kyosai_keiyaku_code and reporter_branch_code keys further down are separate
        /// members with separate values.
        /// </summary>
        public const string ReporterKyosaiKeiyakuCode = "ReporterKyosaiKeiyakuCode";
        public const string ReporterBranchCode = "ReporterBranchCode";

        //事務指摘一括表示対応
        public const string CheckBoxColumnIndex = "CheckBoxColumnIndex";
        /// <summary>
        /// CheckBoxColumnIndex and the Combo keys are PascalCase texts like the other screen
        /// parameters.
        /// </summary>
        public const string ComboSelectedDate = "ComboSelectedDate";
        public const string ComboSelectedCells = "ComboSelectedCells";
        public const string ComboWeekDay1 = "ComboWeekDay1";
        public const string ComboWeekDay2 = "ComboWeekDay2";
        public const string ComboCheckedRecords = "ComboCheckedRecords";
        /// <summary>
        /// Each CheckBoxOf key is its own PascalCase text.
        /// </summary>
        public const string CheckBoxOfOwnCompany = "CheckBoxOfOwnCompany";
        public const string CheckBoxOfUpperCompany = "CheckBoxOfUpperCompany";
        public const string CheckBoxOfRemarks = "CheckBoxOfRemarks";
        public const string CheckBoxOfDifference = "CheckBoxOfDifference";
        public const string CheckBoxOfTechnicianId = "CheckBoxOfTechnicianId";
        public const string CheckBoxOfRegisteredAt = "CheckBoxOfRegisteredAt";
        public const string CheckBoxOfPositionName = "CheckBoxOfPositionName";
        public const string CheckBoxOfMemo = "CheckBoxOfMemo";
        public const string CheckBoxOfShowAll = "CheckBoxOfCheckBoxOfShowAll";
        /// <summary>
        /// ExportPath is a PascalCase key separate from the snake_case file_path and the
        /// OutputFileName family.
        /// </summary>
        public const string ExportPath = "ExportPath";

        /// <summary>
        /// ReferenceNumber through OneDayTicket repeat the exact values of OriginalForm keys above,
        /// so either name reads and writes the same entry. Changing one value without its twin
        /// would split them into two keys.
        /// </summary>
        public const string ReferenceNumber = "ReferenceNumber";
        public const string FirstCompanyName = "FirstCompanyName";
        public const string NowYear = "NowYear";
        public const string NowMonth = "NowMonth";
        public const string NowDay = "NowDay";
        public const string OwnCompanyName = "OwnCompanyName";
        public const string Address = "Address";
        public const string PrimeKyosaiKeiyakuCode = "PrimeKyosaiKeiyakuCode";
        public const string PrimeCompanyName = "PrimeCompanyName";
        public const string FirstCompanyName2 = "FirstCompanyName2";
        public const string StartYear = "StartYear";
        public const string StartMonth = "StartMonth";
        public const string StartDay = "StartDay";
        public const string EndYear = "EndYear";
        public const string EndMonth = "EndMonth";
        public const string EndDay = "EndDay";
        public const string Workers = "Workers";
        public const string WorkingDays = "WorkingDays";
        public const string OneDayTicket = "OneDayTicket";
        /// <summary>
        /// nullcompany and nullconstruction are lowercase with no separator. They therefore match
        /// none of the snake_case keys in this class.
        /// </summary>
        public const string NullCompany = "nullcompany";
        public const string NullConstruction = "nullconstruction";
        /// <summary>
        /// class_caption is a separate key from class_name in the class_master block.
        /// </summary>
        public const string ClassCaption = "class_caption";

        /// <summary>
        /// SendStartDate and SendEndDate are PascalCase and differ from REPORT_START_DATE and
        /// REPORT_END_DATE.
        /// </summary>
        public const string SendStartDate = "SendStartDate";
        public const string SendEndDate = "SendEndDate";

        /// <summary>
        /// These five keys carry an unpadded suffix from 1 to 5, so the second is
        /// ConstructionCode2. None shares a value with the snake_case construction_code key.
        /// </summary>
        public const string ConstructionCode1 = "ConstructionCode1";
        public const string ConstructionCode2 = "ConstructionCode2";
        public const string ConstructionCode3 = "ConstructionCode3";
        public const string ConstructionCode4 = "ConstructionCode4";
        public const string ConstructionCode5 = "ConstructionCode5";

        /// <summary>
        /// workerCnt is camelCase, a fourth casing style beside PascalCase, snake_case and upper
        /// case. Its exact letters matter wherever keys are compared case-sensitively.
        /// </summary>
        public const string WorkerCnt = "workerCnt";
        public const string SumTotalStamps = "sum_total_stamps";
        /// <summary>
        /// year, month and day are single lowercase words. They differ from the NowYear and
        /// StartYear families and from WORKING_YEAR_MONTH.
        /// </summary>
        public const string Year = "year";
        public const string Month = "month";
        public const string Day = "day";
        /// <summary>
        /// FileOperationCode and ActiveWorkBookName go back to PascalCase values.
        /// </summary>
        public const string FileOperationCode = "FileOperationCode";
        public const string ActiveWorkBookName = "ActiveWorkBookName";

        /// <summary>
        /// Template, output, PDF and ZIP file-name keys each have their own PascalCase text.
        /// </summary>
        public const string ActiveTemplateBookName = "ActiveTemplateBookName";
        public const string OutputFileName = "OutputFileName";
        public const string OutputPdfFilename = "OutputPdfFilename";
        public const string WorkPdfFileName = "WorkPdfFileName";
        public const string WorkZipFileName = "WorkZipFileName";

        /// <summary>
        /// KyosaiWorkerCodeDisplay and KyosaiWorkerCodeSort are PascalCase. The later
        /// kyosai_worker_code_display and kyosai_worker_code_order constants are snake_case and end
        /// in order rather than sort, so the two pairs do not overlap.
        /// </summary>
        public const string KyosaiWorkerCodeDisplay = "KyosaiWorkerCodeDisplay";
        public const string KyosaiWorkerCodeSort = "KyosaiWorkerCodeSort";

        /// <summary>
        /// The two display keys use different styles: KyosaiKeiyakuCodeDisplay is PascalCase and
        /// construction_code_display is snake_case.
        /// </summary>
        public const string KyosaiKeiyakuCodeDisplay = "KyosaiKeiyakuCodeDisplay";
        public const string ConstructionCodeDisplay = "construction_code_display";

        /// <summary>
        /// 会社マスタ（company_master）
        /// </summary>
        public const string KyosaiKeiyakuCode = "kyosai_keiyaku_code";
        /// <summary>
        /// From here the company keys are lowercase snake_case. kyosai_keiyaku_code and branch_code
        /// together appear in many role-prefixed forms further down, such as first_, upper_, own_,
        /// io_ and receiver_.
        /// </summary>
        public const string BranchCode = "branch_code";
        public const string CorporateNumber = "corporate_number";
        public const string DataType = "data_type";
        public const string CompanyType = "company_type";
        public const string KyosaiKeiyakuName = "kyosai_keiyaku_name";
        public const string PostCode = "post_code";
        /// <summary>
        /// post_code_1 and post_code_2 equal the values of PostCode_1 and PostCode_2 above, so both
        /// spellings of the name reach one key. post_code has no suffix.
        /// </summary>
        public const string PostCode1 = "post_code_1";
        public const string PostCode2 = "post_code_2";
        public const string Prefecture = "prefecture";
        public const string Address1 = "address_1";
        public const string Address2 = "address_2";
        public const string Address3 = "address_3";
        public const string Tel = "tel";
        public const string Fax = "fax";
        public const string ContactMailAddress = "contact_mail_address";
        public const string ContactDepartment = "contact_department";
        public const string ContactPosition = "contact_position";
        public const string ContactPersonName = "contact_person_name";
        /// <summary>
        /// report_type, like company_type and data_type above, matches a member name of
        /// CategoryCodeEnum.
        /// </summary>
        public const string ReportType = "report_type";
        /// <summary>
        /// cutoff_date has a described form, cutoff_date_description, declared above, and a
        /// month-type key below.
        /// </summary>
        public const string CutoffDate = "cutoff_date";

        public const string CutoffDateMonthType = "cutoff_date_month_type";


        public const string CompanyNameAlias = "company_name_alias";
        /// <summary>
        /// record_status matches the CategoryCodeEnum member of the same name.
        /// </summary>
        public const string RecordStatus = "record_status";
        public const string EffectiveDate = "effective_date";
        public const string EffectiveDateTermination = "effective_date_termination";
        public const string CcusCompanyId = "ccus_company_id";
        public const string ImportedAt = "imported_at";

        /// <summary>
        /// registered_at, registered_user, updated_at and updated_user are lowercase. By contrast,
        /// CREATED_AT and CREATED_USER in the file-status block are upper case.
        /// </summary>
        public const string RegisteredAt = "registered_at";
        public const string RegisteredUser = "registered_user";
        public const string UpdatedAt = "updated_at";
        public const string UpdatedUser = "updated_user";
        /// <summary>
        /// 職長マスタ（foreman_master）
        /// </summary>
        public const string LastName = "last_name";
        public const string FirstName = "first_name";
        /// <summary>
        /// stamp_type matches a CategoryCodeEnum member.
        /// </summary>
        public const string StampType = "stamp_type";
        public const string FirstBookDeliveredDate = "first_book_delivered_date";
        public const string LastUpdatedDateOfBook = "last_updated_date_of_book";
        public const string NumberOfBook = "number_of_book";
        public const string TechnicianId = "technician_id";
        public const string Remarks = "remarks";
        /// <summary>
        /// The additional-text keys have two-digit numbers. This block declares 01 to 03, and 04
        /// and 05 appear in a later block.
        /// </summary>
        public const string AdditionalText01 = "additional_text_01";
        public const string AdditionalText02 = "additional_text_02";
        public const string AdditionalText03 = "additional_text_03";
        public const string Group01 = "group_01";
        public const string Group02 = "group_02";

        /// <summary>
        /// 一括変換帳票4用専用（カラム名定義）
        /// </summary>
        /// <remarks>
        /// Excel帳票フォーマット4以外では使用しない前提とする
        /// </remarks>
        public const string QrCodeText = "QRCODE_TEXT";
        /// <summary>
        /// QRCODE_TEXT and QRCODE_ARRAY are upper case.
        /// </summary>
        public const string QrCodeArray = "QRCODE_ARRAY";

        /// <summary>
        /// These values join the lowercase branch_business_code with an upper-case suffix.
        /// branch_business_code followed by _OF_COMPANY gives branch_business_code_OF_COMPANY
        /// exactly.
        /// </summary>
        public const string BranchBusinessCodeOfCompany = "branch_business_code_OF_COMPANY";
        public const string BranchBusinessCodeOfConstruction = "branch_business_code_OF_CONSTRUCTION";

        /// <summary>
        /// 工事マスタ（construction_master）
        /// </summary>
        public const string ConstructionCode = "construction_code";
        public const string ConstructionName = "construction_name";
        public const string BusinessCode = "business_code";
        /// <summary>
        /// branch_business_code is the base text that the two mixed-case keys above extend.
        /// </summary>
        public const string BranchBusinessCode = "branch_business_code";
        public const string OwnerName = "owner_name";
        public const string ContractorName = "contractor_name";
        /// <summary>
        /// contractor_type, construction_status and electronic_application_status below match
        /// CategoryCodeEnum members.
        /// </summary>
        public const string ContractorType = "contractor_type";
        public const string ConstructionStartingDate = "construction_starting_date";
        public const string ConstructionCompletionDate = "construction_completion_date";
        public const string ConstructionNameAlias = "construction_name_alias";
        public const string ConstructionCompanyNameAlias = "construction_company_name_alias";
        public const string ConstructionStatus = "construction_status";
        public const string ElectronicApplicationStatus = "electronic_application_status";
        public const string SiteId = "site_id";
        public const string SiteIdSubNumber = "site_id_sub_number";
        public const string JvName = "jv_name";
        /// <summary>
        /// jv_status and the three import and aggregation status keys after it also match
        /// CategoryCodeEnum members.
        /// </summary>
        public const string JvStatus = "jv_status";
        public const string DesignatedFormatImportStatus = "designated_format_import_status";
        public const string PrimeFirstBatchCsvImportStatus = "prime_first_batch_csv_import_status";
        public const string MultipleConstructionAggregationStatus = "multiple_construction_aggregation_status";
        public const string ApplicationConstructionCode = "application_construction_code";
        public const string ImportDate = "import_date";
        public const string ReporterCompanyName = "reporter_company_name";
        /// <summary>
        /// seq_no differs from seq_number, which is declared later as SeqNumber.
        /// </summary>
        public const string SeqNo = "seq_no";
        public const string PrimeBusinessId = "prime_business_id";
        public const string PrimeBusinessName = "prime_business_name";
        public const string SiteName = "site_name";

        /// <summary>
        /// 技士マスタ（technician_master）
        /// </summary>
        public const string BusinessId = "business_id";
        public const string BusinessName = "business_name";
        public const string TechnicianName = "technician_name";
        public const string TechnicianNameKana = "technician_name_kana";
        /// <summary>
        /// import_kyosai_worker_code is a separate key from kyosai_worker_code.
        /// </summary>
        public const string ImportKyosaiWorkerCode = "import_kyosai_worker_code";
        public const string ImportWhether = "import_whether";

        /// <summary>
        /// CCUS労務者マスタ（ccus_worker_master）
        /// </summary>
        public const string WorkerNameKana = "worker_name_kana";
        public const string CcusFileType = "ccus_file_type";
        /// <summary>
        /// file_hash differs from hash_code, which is held by HashCode further down.
        /// </summary>
        public const string FileHash = "file_hash";
        public const string OfficeSearchResult = "office_search_result";
        public const string ImportMethodExtensionFlag = "import_method_extension_flag";
        public const string NonTargetImportFlag = "non_target_import_flag";
        public const string ImportToPrimeFlag = "import_to_prime_flag";
        public const string InputNumberFlag = "input_number_flag";
        public const string ImportFlag = "import_flag";
        /// <summary>
        /// ccus_company_name has no role prefix, unlike the first_ and own_ CCUS company id keys
        /// declared later.
        /// </summary>
        public const string CcusCompanyName = "ccus_company_name";
        public const string ImportAvailabilityMessage = "import_availability_message";

        /// <summary>
        /// クラスマスタ（class_master）
        /// </summary>
        public const string DisplayFlag = "display_flag";
        /// <summary>
        /// category_code and class_code sit side by side here. class_code is also a
        /// CategoryCodeEnum member name.
        /// </summary>
        public const string CategoryCode = "category_code";
        public const string ClassCode = "class_code";
        public const string ClassName = "class_name";
        public const string SortNumber = "sort_number";

        /// <summary>
        ///  ローカル単体で使用（一括変換帳票定義情報取得共通メソッド、労務者帳票、条件検索用）
        /// </summary>
        public const string FirstKyosaiKeiyakuCode = "first_kyosai_keiyaku_code";
        /// <summary>
        /// The first, upper and own roles each get a keiyaku-code and branch-code pair here. The
        /// same role prefixes recur for names, corporate numbers and name aliases further down.
        /// </summary>
        public const string FirstBranchCode = "first_branch_code";
        public const string UpperKyosaiKeiyakuCode = "upper_kyosai_keiyaku_code";
        public const string UpperBranchCode = "upper_branch_code";
        public const string OwnKyosaiKeiyakuCode = "own_kyosai_keiyaku_code";
        public const string OwnBranchCode = "own_branch_code";
        /// <summary>
        /// working_year_month_cutoff_date is lowercase and differs from the upper-case
        /// WORKING_YEAR_MONTH.
        /// </summary>
        public const string WorkingYearMonthCutoffDate = "working_year_month_cutoff_date";
        /// <summary>
        /// row_number differs from row_number_monthly, row_number_1 and row_number_2, and from
        /// display_row_number.
        /// </summary>
        public const string RowNumber = "row_number";


        /// <summary>
        /// 労務者マスタ（kyosai_worker_master）
        /// </summary>
        public const string KyosaiWorkerCode = "kyosai_worker_code";
        /// <summary>
        /// position_code matches a CategoryCodeEnum member.
        /// </summary>
        public const string PositionCode = "position_code";

        /// <summary>
        /// 予定詳細ファイル
        /// </summary>
        public const string InputType = "input_type";
        /// <summary>
        /// total_stamps, CountOfTotalStamps and sum_total_stamps are three distinct texts despite
        /// the shared words.
        /// </summary>
        public const string TotalStamps = "total_stamps";
        public const string AdjustmentDays = "adjustment_days";
        public const string Memo = "memo";
        /// <summary>
        /// ccus_working_history_import_flg matches a CategoryCodeEnum member.
        /// </summary>
        public const string CcusWorkingHistoryImportFlg = "ccus_working_history_import_flg";
        public const string ApiSystemItem01 = "api_system_item_01";
        public const string ApiSystemItem02 = "api_system_item_02";

        /// <summary>
        /// システム設定ファイル
        /// </summary>
        public const string SystemCode = "SYSTEM_CODE";
        /// <summary>
        /// VALUE is the upper-case partner key of SYSTEM_CODE.
        /// </summary>
        public const string Value = "VALUE";

        /// <summary>
        /// ファイルステータスファイル
        /// </summary>
        public const string FolderName = "FOLDER_NAME";
        public const string FileName = "FILE_NAME";
        /// <summary>
        /// FILE_STATUS is upper case, so it differs from the lowercase file_status member of
        /// CategoryCodeEnum.
        /// </summary>
        public const string FileStatus = "FILE_STATUS";
        public const string CreatedAt = "CREATED_AT";
        public const string CreatedUser = "CREATED_USER";

        /// <summary>
        /// DBから使用（一括変換帳票定義情報取得共通メソッド）
        /// </summary>
        public const string ContractorKyosaiKeiyakuCode = "contractor_kyosai_keiyaku_code";
        /// <summary>
        /// contractor_kyosai_keiyaku_code and contractor_branch_code form another role-prefixed
        /// pair.
        /// </summary>
        public const string ContractorBranchCode = "contractor_branch_code";
        public const string WorkingYearMonth = "WORKING_YEAR_MONTH";

        /// <summary>
        /// Thirty-one day slots each pair DATE_nn with DATE_nn_INPUT_TYPE, using two digits. Day 7
        /// uses DATE_07 and DATE_07_INPUT_TYPE. Being upper case, these keys never equal the
        /// lowercase date_nn family further down.
        /// </summary>
        public const string Date01InputType = "DATE_01_INPUT_TYPE";
        public const string Date01 = "DATE_01";
        public const string Date02InputType = "DATE_02_INPUT_TYPE";
        public const string Date02 = "DATE_02";
        public const string Date03InputType = "DATE_03_INPUT_TYPE";
        public const string Date03 = "DATE_03";
        public const string Date04InputType = "DATE_04_INPUT_TYPE";
        public const string Date04 = "DATE_04";
        public const string Date05InputType = "DATE_05_INPUT_TYPE";
        public const string Date05 = "DATE_05";
        public const string Date06InputType = "DATE_06_INPUT_TYPE";
        public const string Date06 = "DATE_06";
        public const string Date07InputType = "DATE_07_INPUT_TYPE";
        public const string Date07 = "DATE_07";
        public const string Date08InputType = "DATE_08_INPUT_TYPE";
        public const string Date08 = "DATE_08";
        public const string Date09InputType = "DATE_09_INPUT_TYPE";
        public const string Date09 = "DATE_09";
        public const string Date10InputType = "DATE_10_INPUT_TYPE";
        public const string Date10 = "DATE_10";
        public const string Date11InputType = "DATE_11_INPUT_TYPE";
        public const string Date11 = "DATE_11";
        public const string Date12InputType = "DATE_12_INPUT_TYPE";
        public const string Date12 = "DATE_12";
        public const string Date13InputType = "DATE_13_INPUT_TYPE";
        public const string Date13 = "DATE_13";
        public const string Date14InputType = "DATE_14_INPUT_TYPE";
        public const string Date14 = "DATE_14";
        public const string Date15InputType = "DATE_15_INPUT_TYPE";
        public const string Date15 = "DATE_15";
        public const string Date16InputType = "DATE_16_INPUT_TYPE";
        public const string Date16 = "DATE_16";
        public const string Date17InputType = "DATE_17_INPUT_TYPE";
        public const string Date17 = "DATE_17";
        public const string Date18InputType = "DATE_18_INPUT_TYPE";
        public const string Date18 = "DATE_18";
        public const string Date19InputType = "DATE_19_INPUT_TYPE";
        public const string Date19 = "DATE_19";
        public const string Date20InputType = "DATE_20_INPUT_TYPE";
        public const string Date20 = "DATE_20";
        public const string Date21InputType = "DATE_21_INPUT_TYPE";
        public const string Date21 = "DATE_21";
        public const string Date22InputType = "DATE_22_INPUT_TYPE";
        public const string Date22 = "DATE_22";
        public const string Date23InputType = "DATE_23_INPUT_TYPE";
        public const string Date23 = "DATE_23";
        public const string Date24InputType = "DATE_24_INPUT_TYPE";
        public const string Date24 = "DATE_24";
        public const string Date25InputType = "DATE_25_INPUT_TYPE";
        public const string Date25 = "DATE_25";
        public const string Date26InputType = "DATE_26_INPUT_TYPE";
        public const string Date26 = "DATE_26";
        public const string Date27InputType = "DATE_27_INPUT_TYPE";
        public const string Date27 = "DATE_27";
        public const string Date28InputType = "DATE_28_INPUT_TYPE";
        public const string Date28 = "DATE_28";
        public const string Date29InputType = "DATE_29_INPUT_TYPE";
        public const string Date29 = "DATE_29";
        public const string Date30InputType = "DATE_30_INPUT_TYPE";
        public const string Date30 = "DATE_30";
        public const string Date31InputType = "DATE_31_INPUT_TYPE";
        /// <summary>
        /// DATE_31 closes the range. The set is fixed at 31 slots whatever the month's length.
        /// </summary>
        public const string Date31 = "DATE_31";

        /// <summary>
        /// ローカル操作履歴ファイル
        /// </summary>
        public const string UserName = "USER_NAME";
        /// <summary>
        /// USER_NAME through CONTENT are upper case. The io_ keys that follow switch to lowercase
        /// within the same block.
        /// </summary>
        public const string ActionCode = "ACTION_CODE";
        public const string ErrorType = "ERROR_TYPE";
        public const string Content = "CONTENT";
        public const string IoAt = "io_at";
        public const string IoClass = "io_class";
        public const string FileClass = "file_class";
        /// <summary>
        /// The io_ prefix builds a set of code, branch code, branch business code, name and name
        /// alias keys.
        /// </summary>
        public const string IoKyosaiKeiyakuCode = "io_kyosai_keiyaku_code";
        public const string IoBranchCode = "io_branch_code";
        public const string IoBranchBusinessCode = "io_branch_business_code";
        public const string IoKyosaiKeiyakuName = "io_kyosai_keiyaku_name";
        public const string IoKyosaiKeiyakuNameAlias = "io_kyosai_keiyaku_name_alias";
        public const string FilePath = "file_path";
        public const string FileCreatedAt = "file_created_at";
        public const string FileSize = "file_size";
        /// <summary>
        /// The reporter_ prefix builds a similar set of branch business code, name and name alias
        /// keys.
        /// </summary>
        public const string ReporterBranchBusinessCode = "reporter_branch_business_code";
        public const string ReporterKyosaiKeiyakuName = "reporter_kyosai_keiyaku_name";
        public const string ReporterKyosaiKeiyakuNameAlias = "reporter_kyosai_keiyaku_name_alias";
        public const string Password = "password";
        /// <summary>
        /// primary_ keys are separate from prime_ keys such as prime_corporate_number and from the
        /// PascalCase PrimeKyosaiKeiyakuCode, so all three forms are distinct keys.
        /// </summary>
        public const string PrimaryKyosaiKeiyakuCode = "primary_kyosai_keiyaku_code";
        public const string PrimaryBranchCode = "primary_branch_code";
        public const string PrimaryBranchBusinessCode = "primary_branch_business_code";
        public const string PrimaryKyosaiKeiyakuName = "primary_kyosai_keiyaku_name";
        public const string FirstBranchBusinessCode = "first_branch_business_code";
        /// <summary>
        /// The receiver_ prefix builds code, branch code, branch business code and name keys.
        /// </summary>
        public const string ReceiverKyosaiKeiyakuCode = "receiver_kyosai_keiyaku_code";
        public const string ReceiverBranchCode = "receiver_branch_code";
        public const string ReceiverBranchBusinessCode = "receiver_branch_business_code";
        public const string ReceiverKyosaiKeiyakuName = "receiver_kyosai_keiyaku_name";
        public const string FirstKyosaiKeiyakuName = "first_kyosai_keiyaku_name";
        public const string UpperKyosaiKeiyakuName = "upper_kyosai_keiyaku_name";
        public const string OwnKyosaiKeiyakuName = "own_kyosai_keiyaku_name";
        public const string RemarksToReceptor = "remarks_to_receptor";
        /// <summary>
        /// Reference numbers 01 to 03 are declared here, and 04 and 05 appear in a later block.
        /// </summary>
        public const string ReferenceNumber01 = "reference_number_01";
        public const string ReferenceNumber02 = "reference_number_02";
        public const string ReferenceNumber03 = "reference_number_03";
        /// <summary>
        /// The CREATED_ and PRIME_CONTRACTOR_COMPANY_ keys are upper case and match none of the
        /// lowercase role keys above.
        /// </summary>
        public const string CreatedKyosaiKeiyakuCode = "CREATED_KYOSAI_KEIYAKU_CODE";
        public const string CreatedBranchCode = "CREATED_BRANCH_CODE";
        public const string CreatedEnvironment = "CREATED_ENVIRONMENT";
        public const string PrimeContractorCompanyCode = "PRIME_CONTRACTOR_COMPANY_CODE";
        public const string PrimeContractorCompanyBranchCode = "PRIME_CONTRACTOR_COMPANY_BRANCH_CODE";
        public const string PrimeContractorCompanyName = "PRIME_CONTRACTOR_COMPANY_NAME";

        /// <summary>
        /// 会社名短縮用（写）
        /// </summary>
        public const string FirstCompanyNameAlias = "firstCompanyNameAlias";
        /// <summary>
        /// The alias keys are camelCase, so firstCompanyNameAlias is a separate key from the
        /// snake_case name keys.
        /// </summary>
        public const string UpperCompanyNameAlias = "upperCompanyNameAlias";
        public const string OwnCompanyNameAlias = "ownCompanyNameAlias";

        /// <summary>
        ///  作業表フォーマット用（一括変換帳票作成画面から取得）
        /// </summary>
        public const string RowNumberMonthly = "row_number_monthly";
        public const string RowNumber_1 = "row_number_1";
        public const string RowNumber_2 = "row_number_2";
        /// <summary>
        /// The identifiers here are snake_case like their values. ReporterKyosaiKeiyakuCode and
        /// reporter_kyosai_keiyaku_code coexist only because C# identifiers are case-sensitive, and
        /// they hold different values.
        /// </summary>
        public const string reporter_kyosai_keiyaku_code = "reporter_kyosai_keiyaku_code";
        public const string reporter_branch_code = "reporter_branch_code";
        public const string DisplayOrder = "display_order";
        public const string DisplayRowNumber = "display_row_number";
        public const string RowType = "row_type";
        public const string RowErrorStatus = "row_error_status";
        public const string RowEditStatus = "row_edit_status";
        public const string PositionName = "position_name";
        /// <summary>
        /// first_company_name and own_company_name are members separate from FirstCompanyName and
        /// OwnCompanyName. Those hold the PascalCase texts.
        /// </summary>
        public const string first_company_name = "first_company_name";
        public const string UpperCompanyName = "upper_company_name";
        public const string own_company_name = "own_company_name";
        public const string SummaryStamps = "summary_stamps";
        /// <summary>
        /// Each day slot has three lowercase keys: date_nn_ymd, date_nn_stamps and date_nn_display.
        /// Day 15 uses date_15_ymd, date_15_stamps and date_15_display, which differ from DATE_15
        /// in both case and ending.
        /// </summary>
        public const string Date01Ymd = "date_01_ymd";
        public const string Date01Stamps = "date_01_stamps";
        public const string Date01Display = "date_01_display";
        public const string Date02Ymd = "date_02_ymd";
        public const string Date02Stamps = "date_02_stamps";
        public const string Date02Display = "date_02_display";
        public const string Date03Ymd = "date_03_ymd";
        public const string Date03Stamps = "date_03_stamps";
        public const string Date03Display = "date_03_display";
        public const string Date04Ymd = "date_04_ymd";
        public const string Date04Stamps = "date_04_stamps";
        public const string Date04Display = "date_04_display";
        public const string Date05Ymd = "date_05_ymd";
        public const string Date05Stamps = "date_05_stamps";
        public const string Date05Display = "date_05_display";
        public const string Date06Ymd = "date_06_ymd";
        public const string Date06Stamps = "date_06_stamps";
        public const string Date06Display = "date_06_display";
        public const string Date07Ymd = "date_07_ymd";
        public const string Date07Stamps = "date_07_stamps";
        public const string Date07Display = "date_07_display";
        public const string Date08Ymd = "date_08_ymd";
        public const string Date08Stamps = "date_08_stamps";
        public const string Date08Display = "date_08_display";
        public const string Date09Ymd = "date_09_ymd";
        public const string Date09Stamps = "date_09_stamps";
        public const string Date09Display = "date_09_display";
        public const string Date10Ymd = "date_10_ymd";
        public const string Date10Stamps = "date_10_stamps";
        public const string Date10Display = "date_10_display";
        public const string Date11Ymd = "date_11_ymd";
        public const string Date11Stamps = "date_11_stamps";
        public const string Date11Display = "date_11_display";
        public const string Date12Ymd = "date_12_ymd";
        public const string Date12Stamps = "date_12_stamps";
        public const string Date12Display = "date_12_display";
        public const string Date13Ymd = "date_13_ymd";
        public const string Date13Stamps = "date_13_stamps";
        public const string Date13Display = "date_13_display";
        public const string Date14Ymd = "date_14_ymd";
        public const string Date14Stamps = "date_14_stamps";
        public const string Date14Display = "date_14_display";
        public const string Date15Ymd = "date_15_ymd";
        public const string Date15Stamps = "date_15_stamps";
        public const string Date15Display = "date_15_display";
        public const string Date16Ymd = "date_16_ymd";
        public const string Date16Stamps = "date_16_stamps";
        public const string Date16Display = "date_16_display";
        public const string Date17Ymd = "date_17_ymd";
        public const string Date17Stamps = "date_17_stamps";
        public const string Date17Display = "date_17_display";
        public const string Date18Ymd = "date_18_ymd";
        public const string Date18Stamps = "date_18_stamps";
        public const string Date18Display = "date_18_display";
        public const string Date19Ymd = "date_19_ymd";
        public const string Date19Stamps = "date_19_stamps";
        public const string Date19Display = "date_19_display";
        public const string Date20Ymd = "date_20_ymd";
        public const string Date20Stamps = "date_20_stamps";
        public const string Date20Display = "date_20_display";
        public const string Date21Ymd = "date_21_ymd";
        public const string Date21Stamps = "date_21_stamps";
        public const string Date21Display = "date_21_display";
        public const string Date22Ymd = "date_22_ymd";
        public const string Date22Stamps = "date_22_stamps";
        public const string Date22Display = "date_22_display";
        public const string Date23Ymd = "date_23_ymd";
        public const string Date23Stamps = "date_23_stamps";
        public const string Date23Display = "date_23_display";
        public const string Date24Ymd = "date_24_ymd";
        public const string Date24Stamps = "date_24_stamps";
        public const string Date24Display = "date_24_display";
        public const string Date25Ymd = "date_25_ymd";
        public const string Date25Stamps = "date_25_stamps";
        public const string Date25Display = "date_25_display";
        public const string Date26Ymd = "date_26_ymd";
        public const string Date26Stamps = "date_26_stamps";
        public const string Date26Display = "date_26_display";
        public const string Date27Ymd = "date_27_ymd";
        public const string Date27Stamps = "date_27_stamps";
        public const string Date27Display = "date_27_display";
        public const string Date28Ymd = "date_28_ymd";
        public const string Date28Stamps = "date_28_stamps";
        public const string Date28Display = "date_28_display";
        public const string Date29Ymd = "date_29_ymd";
        public const string Date29Stamps = "date_29_stamps";
        public const string Date29Display = "date_29_display";
        public const string Date30Ymd = "date_30_ymd";
        public const string Date30Stamps = "date_30_stamps";
        public const string Date30Display = "date_30_display";
        public const string Date31Ymd = "date_31_ymd";
        public const string Date31Stamps = "date_31_stamps";
        public const string Date31Display = "date_31_display";
        /// <summary>
        /// difference_flg matches a CategoryCodeEnum member.
        /// </summary>
        public const string DifferenceFlg = "difference_flg";
        public const string kyosai_worker_code_display = "kyosai_worker_code_display";
        public const string kyosai_worker_code_order = "kyosai_worker_code_order";

        /// <summary>
        ///  通し版帳票情報（一括変換帳票作成画面から取得）
        /// </summary>
        public const string ReportingMonth = "reporting_month";
        public const string ReportingDate = "reporting_date";
        public const string AcceptanceDate = "acceptance_date";
        public const string AcceptanceStamps = "acceptance_stamps";
        public const string PastingDate = "pasting_date";
        public const string PastingKyosaiWorkerNumber = "pasting_kyosai_worker_number";
        public const string PastingStamps = "pasting_stamps";
        public const string PayoutDate = "payout_date";
        public const string SubcontractName = "subcontract_name";
        public const string PayoutKyosaiWorkerNumber = "payout_kyosai_worker_number";
        public const string PayoutStamps = "payout_stamps";
        /// <summary>
        /// Each _total key here appends _total to a key in this block, so acceptance_stamps gives
        /// acceptance_stamps_total, and likewise for the pasting and payout counts and stamps. The
        /// dates, subcontract_name and certificate_stamp_remaining_number have no total key.
        /// </summary>
        public const string AcceptanceStampsTotal = "acceptance_stamps_total";
        public const string PastingKyosaiWorkerNumberTotal = "pasting_kyosai_worker_number_total";
        public const string PastingStampsTotal = "pasting_stamps_total";
        public const string PayoutKyosaiWorkerNumberTotal = "payout_kyosai_worker_number_total";
        public const string PayoutStampsTotal = "payout_stamps_total";
        public const string CertificateStampRemainingNumber = "certificate_stamp_remaining_number";

        /// <summary>
        /// 受入用新規登録画面から取得
        /// </summary>
        public const string ReferenceNumber04 = "reference_number_04";
        /// <summary>
        /// reference_number_04 and reference_number_05 continue the 01 to 03 keys declared earlier.
        /// </summary>
        public const string ReferenceNumber05 = "reference_number_05";
        /// <summary>
        /// reporting_date_01 to reporting_date_05 differ from the unnumbered reporting_date.
        /// </summary>
        public const string ReportingDate01 = "reporting_date_01";
        public const string ReportingDate02 = "reporting_date_02";
        public const string ReportingDate03 = "reporting_date_03";
        public const string ReportingDate04 = "reporting_date_04";
        public const string ReportingDate05 = "reporting_date_05";
        /// <summary>
        /// additional_text_04 and additional_text_05 continue the 01 to 03 keys from the foreman
        /// block.
        /// </summary>
        public const string AdditionalText04 = "additional_text_04";
        public const string AdditionalText05 = "additional_text_05";

        /// <summary>
        /// 受入一括変換帳票・編集用
        /// </summary>
        public const string FileId = "file_id";
        public const string ClassSeq = "class_seq";
        public const string RecordType = "record_type";
        public const string ReportDate = "report_date";
        public const string ReferenceStartingDate = "reference_starting_date";
        public const string ReferenceCompletionDate = "reference_completion_date";
        /// <summary>
        /// create_date differs from CREATED_DATE and CREATED_AT.
        /// </summary>
        public const string CreateDate = "create_date";
        /// <summary>
        /// adjustment differs from adjustment_days.
        /// </summary>
        public const string Adjustment = "adjustment";

        /// <summary>
        /// QRコード添付帳票
        /// </summary>
        public const string MessageId = "message_id";
        public const string Message = "message";
        public const string WorkingHistoryItemId = "working_history_item_id";

        /// <summary>
        /// 法人番号追加用
        /// </summary>
        public const string FirstCorporateNumber = "first_corporate_number";
        /// <summary>
        /// The corporate-number keys cover the first, upper, prime and own roles. The unprefixed
        /// key is corporate_number in the company block.
        /// </summary>
        public const string UpperCorporateNumber = "upper_corporate_number";
        public const string PrimeCorporateNumber = "prime_corporate_number";
        public const string OwnCorporateNumber = "own_corporate_number";

        /// <summary>
        /// 自社帳票出力対象会社数分の会社情報を変数で取得するため
        /// </summary>
        public const string OwnKyosaiKeiyakuCode1 = "own_kyosai_keiyaku_code1";
        /// <summary>
        /// Three unpadded slots each get a code, branch code and name key. Slot 2 uses
        /// own_kyosai_keiyaku_code2, own_branch_code2 and own_kyosai_keiyaku_name2, and no slot 4
        /// exists. own_kyosai_keiyaku_name2 is separate from the PascalCase OwnKyosaiKeiyakuName2.
        /// </summary>
        public const string OwnKyosaiKeiyakuCode2 = "own_kyosai_keiyaku_code2";
        public const string OwnKyosaiKeiyakuCode3 = "own_kyosai_keiyaku_code3";
        public const string OwnBranchCode1 = "own_branch_code1";
        public const string OwnBranchCode2 = "own_branch_code2";
        public const string OwnBranchCode3 = "own_branch_code3";
        public const string OwnKyosaiKeiyakuName1 = "own_kyosai_keiyaku_name1";
        public const string OwnKyosaiKeiyakuName2 = "own_kyosai_keiyaku_name2";
        public const string OwnKyosaiKeiyakuName3 = "own_kyosai_keiyaku_name3";

        //労務者入力画面
        public const string SelectedContractorKyosaiKeiyakuCode = "SelectedContractorKyosaiKeiyakuCode";
        /// <summary>
        /// The Selected keys are PascalCase and share no value with the snake_case contractor and
        /// construction keys.
        /// </summary>
        public const string SelectedContractorBranchCode = "SelectedContractorBranchCode";
        public const string SelectedConstructionCode = "SelectedConstructionCode";
        public const string SelectedConstructionName = "SelectedConstructionName";
        public const string SelectedConstructionNameAlias = "SelectedConstructionNameAlias";

        //インポートする一括CCUS
        public const string HashCode = "hash_code";

        //会社一覧
        public const string kyosaiKeiyakuTotalCount = "kyosai_keiyaku_total_count";

        //テンプレート2024から変更分
    /// <summary>
    /// CCUSページ情報
    /// </summary>
    public const string HeaderQrImagePath = "header_qr_image_path";
    /// <summary>
    /// worker_qr_image_path, page_number and page_qr_image_path add to the header QR path key
    /// declared above.
    /// </summary>
    public const string WorkerQrImagePath = "worker_qr_image_path";
    public const string PageNumber = "page_number";
    public const string PageQrImagePath = "page_qr_image_path";

        //テンプレート2024から追加分
    public const string ContractorKyosaiKeiyakuName = "contractor_kyosai_keiyaku_name";
    /// <summary>
    /// contractor_kyosai_keiyaku_name and contractor_branch_business_code extend the contractor_
    /// keys declared earlier.
    /// </summary>
    public const string ContractorBranchBusinessCode = "contractor_branch_business_code";
    public const string EmployerKyosaiKeiyakuCode = "employer_kyosai_keiyaku_code";
    public const string EmployerKyosaiKeiyakuName = "employer_kyosai_keiyaku_name";
    public const string InputTypeMonthly = "input_type_monthly";
    /// <summary>
    /// Prorate keys form an origination set and a destination set with matching endings:
    /// kyosai_keiyaku_code, branch_code, construction_code, construction_name and
    /// application_construction_code. Only the destination set also has a kyosai_keiyaku_name key.
    /// </summary>
    public const string ProrateOriginationKyosaiKeiyakuCode = "prorate_origination_kyosai_keiyaku_code";
    public const string ProrateOriginationBranchCode = "prorate_origination_branch_code";
    public const string ProrateOriginationConstructionCode = "prorate_origination_construction_code";
    public const string ProrateType = "prorate_type";
    public const string ProrateOriginationConstructionName = "prorate_origination_construction_name";
    public const string ProrateOriginationApplictionConstructionCode = "prorate_origination_application_construction_code";
    public const string ProrateDestinationKyosaiKeiyakuCode = "prorate_destination_kyosai_keiyaku_code";
    public const string ProrateDestinationBranchCode = "prorate_destination_branch_code";
    public const string ProrateDestinationKyosaiKeiyakuName = "prorate_destination_kyosai_keiyaku_name";
    public const string ProrateDestinationConstructionCode = "prorate_destination_construction_code";
    public const string ProrateDestinationConstructionName = "prorate_destination_construction_name";
    public const string ProrateDestinationApplicationConstructionCode = "prorate_destination_application_construction_code";
    /// <summary>
    /// prorate_ratio and input_prorate_stamps are single keys without origination or destination
    /// prefixes, like prorate_result_stamps further down.
    /// </summary>
    public const string ProrateRatio = "prorate_ratio";
    public const string InputProrateStamps = "input_prorate_stamps";
    public const string TotalKyosaiWorker = "total_kyosai_worker";
    public const string NumberOfTimes = "number_of_times";
    public const string KyosaiKeiyakuEstablishmentDate = "kyosai_keiyaku_establishment_date";
    public const string ProphaseCarryOverStamps = "prophase_carry_over_stamps";
    public const string AcceptancePayoutDate = "acceptance_payout_date";
    public const string FinancialInstitutionName = "financial_institution_name";
    public const string AcceptanceCumulativeStamps = "acceptance_cumulative_stamps";
    public const string PayoutCumulativeStamps = "payout_cumulative_stamps";
    public const string Balance = "balance";
    /// <summary>
    /// acceptance_cumulative_stamps_total, payout_cumulative_stamps_total and balance_total append
    /// _total to keys declared here. acceptance_amount_total, pasting_amount_total,
    /// payout_amount_total and payout_cumulative_amount_total have no untotalled key in this class.
    /// </summary>
    public const string AcceptanceAmountTotal = "acceptance_amount_total";
    public const string AcceptanceCumulativeStampsTotal = "acceptance_cumulative_stamps_total";
    public const string PastingAmountTotal = "pasting_amount_total";
    public const string PayoutAmountTotal = "payout_amount_total";
    public const string PayoutCumulativeStampsTotal = "payout_cumulative_stamps_total";
    public const string PayoutCumulativeAmountTotal = "payout_cumulative_amount_total";
    public const string BalanceTotal = "balance_total";
    /// <summary>
    /// manual_entry_flag matches the last CategoryCodeEnum member.
    /// </summary>
    public const string ManualEntryFlag = "manual_entry_flag";
    /// <summary>
    /// seq_number differs from seq_no in the construction block.
    /// </summary>
    public const string SeqNumber = "seq_number";
    public const string FirstCcusCompanyId = "first_ccus_company_id";
    public const string OwnCcusCompanyId = "own_ccus_company_id";
    public const string BusinessConsignFlg = "business_consign_flg";
    public const string CcusImportFlg = "ccus_import_flg";
    public const string ProrateResultStamps = "prorate_result_stamps";
    public const string LackStamps = "lack_stamps";
    public const string SurplusStamps = "surplus_stamps";
    /// <summary>
    /// ConvertPossibility through ConvertToExcel5Flg are PascalCase within an otherwise snake_case
    /// block.
    /// </summary>
    public const string ConvertPossibility = "ConvertPossibility";
    /// <summary>
    /// PrimeCcusCompanyId is PascalCase, while first_ccus_company_id and own_ccus_company_id are
    /// snake_case, so the three role keys follow no single pattern.
    /// </summary>
    public const string PrimeCcusCompanyId = "PrimeCcusCompanyId";
    public const string TemplateFlg = "TemplateFlg";
    public const string ConvertToExcel5Flg = "ConvertToExcel5Flg";
    public const string BranchBusinessName = "branch_business_name";

    /// <summary>
    /// 事務指摘一括表示対応
    /// </summary>
    public const string ValidityStatus = "validity_status";
    /// <summary>
    /// validity_status and default_select match CategoryCodeEnum members.
    /// </summary>
    public const string DefaultSelect = "default_select";

    //一括CCUS帳票定義テーブル新規項目対応
    public const string DataBaseVersion = "database_version";
    /// <summary>
    /// database_version and application_version are lowercase. They differ from the DATABASE and
    /// APPLICATION members of SystemCodeEnum even where the words match.
    /// </summary>
    public const string ApplicationVersion = "application_version";

        /// <summary>
        /// The SourceUnit keys and the two after them are PascalCase, like the earlier
        /// screen-parameter keys.
        /// </summary>
        public const string SourceUnitKyosaiKeiyakuCode = "SourceUnitKyosaiKeiyakuCode";
        public const string SourceUnitBranchCode = "SourceUnitBranchCode";
        public const string ForCompanyConfirmation = "ForCompanyConfirmation";
        public const string CheckSourceUnit = "CheckSourceUnit";

        /// <summary>
        /// RepresentativeFlg and ConstructionFlg are PascalCase. They differ from snake_case flag
        /// keys such as business_consign_flg and ccus_import_flg.
        /// </summary>
        public const string RepresentativeFlg = "RepresentativeFlg";
        public const string ConstructionFlg = "ConstructionFlg";
    }
}
