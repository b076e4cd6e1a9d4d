using System.Windows;
using System.Windows.Forms;
using System.Windows.Controls;




using NLog;



namespace RensaRix.Model
{
    public partial class OutputDesignatedFileFormModel : BaseModel
    {
        /***************************/
        /*** 型の定義 BEGIN      ***/
        /***************************/
        /*** エラーコード ***/
        /// <summary>
        /// 使用禁止文字
        /// </summary>
        public static readonly int iErrorParamAbnormal = 1001;
        /// <summary>
        /// 指定月の事務受託状況該当件数０件エラー
        /// </summary>
        public static readonly int iErrorGetTwWorkingHistoryRecord = 9001;
        /// <summary>
        /// 指定月の事務受託状況該当件数０件エラー
        /// </summary>
        public static readonly int iErrorNothingRecord = 9002;

        /// <summary>入力対象一覧画面のCSV取込によりインポートした値を使用して様式５入力用EXCELエクスポート時に、
        /// 10000件を超えるレコードが存在することを意味する。
        /// ERR10001が発生した場合は、処理を終了すること。
        /// レコード数は、all_id最終値を用いてチェックを行う。
        /// 具体的な検査方法としては、all_idの最終値から、先頭値を引いて +1 した値が、登録されているall_id個数を大きく上回っている場合、ERR10001。</summary>
        public static readonly int iErrorOverRowsLimitForm5ForInput = 10001;

        /*** EXCEL様式関連 様式６用 ***/
        /// <summary>
        /// ファイル名に表示するヘッダ
        /// </summary>
        private static readonly string _stExportTargetFileNameHeaderForm6 = "共済契約者別一覧";
        /// <summary>
        /// EXCEL出力時の様式６最初の表ヘッダ行数
        /// </summary>
        private static readonly int iExportTopHeaderCountForm6 = 25;
        /// <summary>
        /// EXCEL出力時の様式６2枚目以降表ヘッダ行数
        /// </summary>
        private static readonly int iExportNextHeaderCountForm6 = 18;
        /// <summary>
        /// 2ページ目表示開始位置補正
        /// </summary>
        private static readonly int iNextPageAdjustForm6 = 40;
        /// <summary>
        /// １ページ内様式６表示行数
        /// </summary>
        private static readonly int iNextPageForm6 = 35;
        /// <summary>
        /// １ページ目の様式６表示行数
        /// </summary>
        private static readonly int iTopPageForm6 = 40;
        /// <summary>
        /// １ページ内の作業員情報行表示数最初の1枚目
        /// </summary>
        private static readonly int iTopPageSetCountForm6 = 17;
        /// <summary>
        /// １ページ内の作業員情報行表示数2枚目以降
        /// </summary>
        private static readonly int iNextPageSetCountForm6 = 21;
        /// <summary>
        /// 2枚目以降最初の作業員情報行表示開始行
        /// </summary>
        private static readonly int i2PageStartPosForm6 = 54;
        /// <summary>
        /// 作業員数合計表示開始行（1ページ目用）
        /// </summary>
        private static readonly int iWorkerCountSubTotalPosForm6 = 25;
        /// <summary>
        /// 小計表示開始行（２ページ目以降用）
        /// </summary>
        private static readonly int iSubTotalPosForm6 = 31;
        /// <summary>
        /// ページ内表計算終了列
        /// </summary>
        private static readonly int iMaxColumnPosForm6 = 36;
        /// <summary>
        /// 2ページ目以降における小計行削除開始位置
        /// </summary>
        private static readonly int iNextPageSetStartForm6 = 14;

        /*** EXCEL様式関連 様式5用 ***/
        /// <summary>
        /// ファイル名に表示するヘッダ
        /// </summary>
        private static readonly string _stExportTargetFileNameHeaderForm5 = "事務受託様式5";
        /// <summary>
        /// EXCEL出力時の様式5最初の表ヘッダ行数
        /// </summary>
        private static readonly int iExportTopHeaderCountForm5 = 24;
        /// <summary>
        /// EXCEL出力時の様式5の2枚目以降表ヘッダ行数
        /// テンプレート作成当初は23だったが、
        /// 3割負担修正分であるPDF修正第３報によれば24になっている。
        /// </summary>
        private static readonly int iExportNextHeaderCountForm5 = 23;
        /// <summary>
        /// 様式5の小計用行表示補正
        /// </summary>
        private static readonly int iTopPageAdjustForm5 = 36;
        /// <summary>
        /// 様式5の小計用行表示補正
        /// </summary>
        private static readonly int iNextPageAdjustForm5 = 36;
        /// <summary>
        /// 1ページ目の工事自体のSITE_ID集計表示補正
        /// </summary>
        private static readonly int iTopPageSetCountForm5 = 10;
        /// <summary>
        /// 2ページ目以降の工事自体のSITE_ID集計表示補正
        /// </summary>
        private static readonly int iNextPageSetCountForm5 = 10;
        /// <summary>
        /// 画面で指定された月を検索する為の補正値の開始位置
        /// 1枚目の始めの行は、事業主情報だけにしておきたいのでカット。
        /// </summary>
        private static readonly int i2PageStartPosForm5 = 61;
        /// <summary>
        /// 月別集計表示開始行
        /// </summary>
        private static readonly int iSubTotalPosForm5 = 40;
        /// <summary>
        /// 集計部合計表示開始行
        /// </summary>
        private static readonly int iTotalStartPosForm5 = 8;
        /// <summary>
        /// ページ内表計算終了列
        /// </summary>
        private static readonly int iMaxColumnPosForm5 = 42;
        /// <summary>
        /// 2ページ目以降の事業所の入力枠欄列位置
        /// </summary>
        private static readonly int iNextPageJigyosyaIdPosForm5 = 48;
        /// <summary>
        /// 工事自体のSITE_ID集計表示補正列
        /// </summary>
        private static readonly int iCcusColumnPosForm5 = 33;
        /// <summary>
        /// 工事自体のSITE_ID集計表示補正行
        /// </summary>
        private static readonly int iCcusRowPosForm5 = 10;
        /// <summary>
        /// ページ制限値
        /// 本来は、事務受託状況の情報を参照し、OWN_COMPANY_IDを単位にして
        /// ページ数を決定する仕組みになっているが、システムとしては最大属性データ作成件数が
        /// システム起動時に決定されている事を踏まえ、その時間配分により、プログレスインジケータを
        /// 望ましい描画頻度で描画する為に、ampCount/64（商）の計算値を作成件数の変数値8（iMaxPage）で
        /// 割った値（余り）が、望ましい描画頻度に収まる値がMAXPAGEの最大値である。
        /// </summary>
        private static readonly int iMaxPageForm5 = 10; // 錬成値だよ
        /// <summary>
        /// ファイル名に表示するヘッダ
        /// </summary>
        private static readonly string _stExportTargetFileNameHeaderForm5ForInput = "Excel5号様式";
        /// <summary>
        /// 各ページの書く事業所事業所識別番号
        /// </summary>
        private static readonly int iConsignorAgreementColumnPosForm5ForInput = 33;
        /// <summary>
        /// 2ページ目以降冒頭事業所ID情報の開始行位置
        /// </summary>
        private static readonly int iNextPageConsignorAgreementRowStartPosForm5ForInput = 44;
        /// <summary>
        /// 2ページ目以降冒頭事業所ID情報の終了行位置
        /// </summary>
        private static readonly int iNextPageConsignorAgreementRowEndPosForm5ForInput = 53;
        /// <summary>
        /// 事業所ID列の編集欄の幅
        /// </summary>
        private static readonly int iConsignorAgreementColumnLengthForm5ForInput = 8;
        /// <summary>
        /// 2ページ目以降の年度欄の位置列
        /// </summary>
        private static readonly int iNextPageYearColumnPosForm5ForInput = 44;
        /// <summary>
        /// 2ページ目以降の年度欄の位置行
        /// </summary>
        private static readonly int iNextPageYearRowPosForm5ForInput = 39;
        /// <summary>
        /// 登録制限値
        /// </summary>
        private static readonly int iRowsLimitForm5ForInput = 100;
        /// <summary>
        /// テンプレートファイル名
        /// </summary>
        private static readonly string _stExportTargetFileNameForm5ForInputTmplate = "Excel5号様式_入力用";

        /*** EXCEL様式関連 様式4用 ***/
        /// <summary>
        /// ファイル名に表示するヘッダ
        /// </summary>
        private static readonly string _stExportTargetFileNameHeaderForm4 = "事務受託様式4";
        /// <summary>
        /// EXCEL出力時の様式4最初の表ヘッダ行数
        /// </summary>
        private static readonly int iExportTopHeaderCountForm4 = 27;
        /// <summary>
        /// EXCEL出力時の様式4の2枚目以降表ヘッダ行数
        /// </summary>
        private static readonly int iExportNextHeaderCountForm4 = 26;
        /// <summary>
        /// 様式4の小計用行表示補正
        /// </summary>
        private static readonly int iNextPageAdjustForm4 = 41;
        /// <summary>
        /// 1ページ内様式4表示行数
        /// </summary>
        private static readonly int iNextPageForm4 = 41;
        /// <summary>
        /// 最初1ページ内様式4表示行数
        /// </summary>
        private static readonly int iTopPageForm4 = 41;
        /// <summary>
        /// 最初1ページ内の作業員情報行表示数
        /// </summary>
        private static readonly int iTopPageSetCountForm4 = 17;
        /// <summary>
        /// 2ページ目以降の１ページ内の作業員情報行表示数
        /// </summary>
        private static readonly int iNextPageSetCountForm4 = 17;
        /// <summary>
        /// 2枚目以降最初の作業員情報行表示開始行
        /// </summary>
        private static readonly int i2PageStartPosForm4 = 64;
        /// <summary>
        /// 月別集計表示開始行
        /// </summary>
        private static readonly int iSubTotalPosForm4 = 33;
        /// <summary>
        /// ページ内表計算終了列
        /// </summary>
        private static readonly int iMaxColumnPosForm4 = 39;
        /// <summary>
        /// 2ページ目以降における小計行削除開始位置
        /// </summary>
        private static readonly int iNextPageSetStartForm4 = 23;
        /// <summary>
        /// 2ページ目以降の企業及び雇用者使用者番号
        /// </summary>
        private static readonly int iNextPageJigyosyaIdPosForm4 = 51;
        /// <summary>
        /// 工事自体のSITE_ID集計表示補正列
        /// </summary>
        private static readonly int iCcusColumnPosForm4 = 28;
        /// <summary>
        /// 工事自体のSITE_ID集計表示補正行
        /// </summary>
        private static readonly int iCcusRowPosForm4 = 7;

        /*** EXCEL様式関連 様式2用 ***/
        /// <summary>
        /// ファイル名に表示するヘッダ
        /// </summary>
        private static readonly string _stExportTargetFileNameHeaderForm2 = "事務受託様式2";
        /// <summary>
        /// EXCEL出力時の様式2ヘッダ行数
        /// </summary>
        private static readonly int iExportTopHeaderCountForm2 = 29;


        /*** 各様式が格納されている値 ***/
        /// <summary>
        /// 全体印刷時の様式6対象シート番号
        /// </summary>
        private static readonly int iForm6TargetSheetNo = 1;
        /// <summary>
        /// 様式6
        /// 各ページの下に貼り付ける月別集計（01～12月）（通常件数を処理）
        /// シート番号格納
        /// </summary>
        private static readonly int iForm6NextPageSheetNo = 2;
        /// <summary>
        /// 様式6
        /// 4ページ目以降の
        /// 月別集計（01～12月）、年度合計（合計値）（ショートパック対象件数を処理）
        /// シート番号格納
        /// </summary>
        private static readonly int iForm6SumSheetNo = 3;
        /// <summary>
        /// 様式6
        /// 合計行
        /// シート番号格納
        /// </summary>
        private static readonly int iForm6TotalRowSheetNo = 4;

        /// <summary>
        /// 全体印刷時の様式２対象シート番号
        /// </summary>
        private static readonly int iForm2TargetSheetNo = 0;

        /// <summary>
        /// 全体印刷時の様式４対象シート番号
        /// </summary>
        private static readonly int iForm4TargetSheetNo = 5;
        /// <summary>
        /// 様式4
        /// 各ページの下に貼り付ける月別集計（01～12月）（通常件数を処理）
        /// シート番号格納
        /// </summary>
        private static readonly int iForm4NextPageSheetNo = 6;
        /// <summary>
        /// 様式4
        /// 4ページ目以降の
        /// 月別集計（01～12月）、年度合計（合計値）（ショートパック対象件数を処理）
        /// シート番号格納
        /// </summary>
        private static readonly int iForm4SumSheetNo = 7;
        /// <summary>
        /// 様式4
        /// 合計行
        /// シート番号格納
        /// </summary>
        private static readonly int iForm4TotalRowSheetNo = 8;


        /// <summary>
        /// 全体印刷時の様式５対象シート番号
        /// </summary>
        private static readonly int iForm5TargetSheetNo = 9;
        /// <summary>
        /// 様式5
        /// 各ページの下に貼り付ける月別集計（01～12月）（通常件数を処理）
        /// シート番号格納
        /// </summary>
        private static readonly int iForm5NextPageSheetNo = 10;
        /// <summary>
        /// 様式5
        /// 4ページ目以降の
        /// 月別集計（01～12月）、年度合計（合計値）（ショートパック対象件数を処理）
        /// シート番号格納
        /// </summary>
        private static readonly int iForm5SumSheetNo = 11;
        /// <summary>
        /// 様式5
        /// 合計行
        /// シート番号格納
        /// </summary>
        private static readonly int iForm5TotalRowSheetNo = 12;

        /*** EXCEL様式関連 様式1,2,4,5,6全体用 ***/
        /// <summary>
        /// ファイル名に表示するヘッダ
        /// </summary>
        private static readonly string _stExportTargetFileNameHeaderFormAll = "事務受託様式一式";
        /// <summary>
        /// ファイル名に表示するヘッダ:様式１０用
        /// </summary>
        private static readonly string _stExportTargetFileNameHeaderForm10 = "電子申請利用申込書";
        /// <summary>
        /// 様式10の表ヘッダ行数
        /// </summary>
        private static readonly int iExportTopHeaderCountForm10 = 16; //様式10明記なしだが16とする。

        /*** EXCEL様式関連 被作業員情報（工事別）用 ***/
        /// <summary>
        /// ファイル名に表示するヘッダ
        /// </summary>
        private static readonly string _stExportTargetFileNameHeaderFormWorkerInfo = "被共済者情報一覧（雇用会社別）";
        /// <summary>
        /// EXCEL様式における表ヘッダ行数
        /// </summary>
        private static readonly int iExportTopHeaderCountFormWorkerInfo = 6;
        /// <summary>
        /// 2ページ目表示開始位置補正
        /// </summary>
        private static readonly int iNextPageAdjustFormWorkerInfo = 58;
        /// <summary>
        /// 最後の行から下にこの値を加算した行に集計行を追加する が取得でき、それを1ページに表示する行数とする。
        /// </summary>
        private static readonly int iNextPageFormWorkerInfo = 57;
        /// <summary>
        /// ページ内表計算終了列
        /// </summary>
        private static readonly int iMaxColumnPosFormWorkerInfo = 6;

        /// <summary>
        /// QRコード：左上の位置
        /// </summary>
        private static readonly int iFirstHeaderQrImagePos = 8;
        /// <summary>
        /// QRコード、ヘッダ欄：サイズ
        /// </summary>
        private static readonly int iHeaderQrImageSize = 20;
        /// <summary>
        /// QRコード：サイズ、送信結果欄
        /// </summary>
        private static readonly int iStatementQrImageSize = 20;
        /// <summary>
        /// QRコード：サイズ、被共済者欄
        /// </summary>
        private static readonly int iFooterQrImageSize = 45;
        /// <summary>
        /// 総件数
        /// </summary>
        private static readonly int iRowsLimitInSheetFormWorkerInfo = 10000;
        /// <summary>
        /// 総ページ数
        /// </summary>
        private static readonly int iPageLimitInSheetFormWorkerInfo = 1000;
        /// <summary>
        /// ファイル名に表示するヘッダ
        /// </summary>
        private static readonly string _stExportTargetFileNameHeaderFormWorkerInfoByConstruction = "被共済者情報一覧（工事別）";
        /// <summary>
        /// EXCEL様式における表ヘッダ行数
        /// </summary>
        private static readonly int iExportTopHeaderCountFormWorkerInfoByConstruction = 9;
        /*** EXCEL様式関連 共通 ***/
        /// <summary>
        /// 機密性区分「２」を「制限公開」とし、【事業主名】が、入力制限文字列に指定した文字列以下の場合、
        /// 【事業主名】に含まれる全角スペースを半角スペース1個に変換し（ただし「(株)」の“括弧”内の、
        /// 全角スペース列は削除せず存続）
        /// </summary>
        private static readonly string OwnCompanyNameMaxLength = "57";

        /// <summary>
        /// 機密性区分「２」を「制限公開」とし、【事業主名】以外の値を、入力制限文字列に指定した文字列以下の場合、
        /// 【住所】に含まれる全角スペースを半角スペース1個に変換。
        /// </summary>
        private static readonly string AddressMaxLength = "57";

        /// <summary>
        /// 機密性区分「２」を「制限公開」とし、【工事名】の値を、入力制限文字列に指定した文字列以下の場合、
        /// 【工事名】に含まれる全角スペースを半角スペース1個に変換。
        /// </summary>
        private static readonly string ConstructionNameMaxLength = "52";

        /// <summary>
        /// 機密性区分「２」を「制限公開」とし、【作業員】欄の情報のうち、
        /// 【事業主名】、【住所】、【工事名】以外の「被共済者情報」中の氏名以外が、入力制限文字列に指定した文字列
        /// 以下の場合、【作業員】に含まれる全角スペースを半角スペース1個に変換。
        /// </summary>
        private static readonly string OwnCompanyNameMaxLength2 = "50";

        /*************************/
        /*** const BEGIN       ***/
        /*************************/
        #region new private
        /// <summary>
        /// ログ出力用
        /// </summary>
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();
        #endregion
    }

}
