namespace JalvoRia.ExcelCreator.Xlsx.Properties {
    using System;
    
    
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("JalvoRia.ExcelCreator.Xlsx.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースの
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Action と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Action {
            get {
                return ResourceManager.GetString("Action", resourceCulture);
            }
        }
        
        /// <summary>
        ///   システムオプションが不正です と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Attr {
            get {
                return ResourceManager.GetString("Attr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   まだ行の区切りがありません と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string BreakCount {
            get {
                return ResourceManager.GetString("BreakCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイルをオープン出来ません と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string CannotOpen {
            get {
                return ResourceManager.GetString("CannotOpen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Clear と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Clear {
            get {
                return ResourceManager.GetString("Clear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   結合ファイル設定が不正です と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ComboFile {
            get {
                return ResourceManager.GetString("ComboFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   コピーが出来ません と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Copy {
            get {
                return ResourceManager.GetString("Copy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイルを新規作成出来ません と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Create {
            get {
                return ResourceManager.GetString("Create", resourceCulture);
            }
        }
        
        /// <summary>
        ///   データの種類が不正です と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string DataKind {
            get {
                return ResourceManager.GetString("DataKind", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Delete と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Delete {
            get {
                return ResourceManager.GetString("Delete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイルオブジェクトが不正です と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Document {
            get {
                return ResourceManager.GetString("Document", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイルがすでに二重でオープンされています と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string DoubleOpen {
            get {
                return ResourceManager.GetString("DoubleOpen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   この操作は出来ません と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string DupOpen {
            get {
                return ResourceManager.GetString("DupOpen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   埋め込みファイルへのアクセスが出来ません と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string EmbedFile {
            get {
                return ResourceManager.GetString("EmbedFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   データ終了 と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string EndOfData {
            get {
                return ResourceManager.GetString("EndOfData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   システムエラー と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   エラー値は参照できません と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrorValue {
            get {
                return ResourceManager.GetString("ErrorValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイルハンドルが不正です と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FileHandle {
            get {
                return ResourceManager.GetString("FileHandle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   関数が不正です と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Function {
            get {
                return ResourceManager.GetString("Function", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Insert と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Insert {
            get {
                return ResourceManager.GetString("Insert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   内部エラー と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Internal {
            get {
                return ResourceManager.GetString("Internal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   メモリの確保に失敗しました と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string InternalMemory {
            get {
                return ResourceManager.GetString("InternalMemory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイル名が不正です と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string InvalidFileName {
            get {
                return ResourceManager.GetString("InvalidFileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   長さが不正です と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Length {
            get {
                return ResourceManager.GetString("Length", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Locate と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Locate {
            get {
                return ResourceManager.GetString("Locate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイル名が大きすぎます と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MaxFileName {
            get {
                return ResourceManager.GetString("MaxFileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   システムエラー と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Memory {
            get {
                return ResourceManager.GetString("Memory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   資源獲得に失敗しました と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Mutex {
            get {
                return ResourceManager.GetString("Mutex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   データがありません と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NoData {
            get {
                return ResourceManager.GetString("NoData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイルがオープンしていません と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NotOpen {
            get {
                return ResourceManager.GetString("NotOpen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   シートを示していません と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NotSheet {
            get {
                return ResourceManager.GetString("NotSheet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   変数をアクセスしていません と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NotVariable {
            get {
                return ResourceManager.GetString("NotVariable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   パラメータが不正です と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Param {
            get {
                return ResourceManager.GetString("Param", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Paste と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Paste {
            get {
                return ResourceManager.GetString("Paste", resourceCulture);
            }
        }
        
        /// <summary>
        ///   保護されたオブジェクトです と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Protect {
            get {
                return ResourceManager.GetString("Protect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   保存を中止しました と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SaveAbort {
            get {
                return ResourceManager.GetString("SaveAbort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   保存すると二つのファイルは削除されます と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SaveDelete {
            get {
                return ResourceManager.GetString("SaveDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   保存先がストリームですが保存出来ません と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SaveStream {
            get {
                return ResourceManager.GetString("SaveStream", resourceCulture);
            }
        }
        
        /// <summary>
        ///   シート番号が不正です と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SheetNo {
            get {
                return ResourceManager.GetString("SheetNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ストリームファイルが不正です と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Stream {
            get {
                return ResourceManager.GetString("Stream", resourceCulture);
            }
        }
        
        /// <summary>
        ///   一時ファイルの作成に失敗しました と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TempCreate {
            get {
                return ResourceManager.GetString("TempCreate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   一時ファイルのオープンに失敗しました と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TempOpen {
            get {
                return ResourceManager.GetString("TempOpen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   可変ポイントサイズが不正です と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string VarPoint {
            get {
                return ResourceManager.GetString("VarPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ユーザーで実行時バージョンが異なるものを使用しました と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Version {
            get {
                return ResourceManager.GetString("Version", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Write と類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Write {
            get {
                return ResourceManager.GetString("Write", resourceCulture);
            }
        }
    }
}
