namespace JalvoRia.ExcelCreator.Xlsx.Properties {
    /// <summary>
    ///   指定された型が厳密に型指定されたリソースなどを検索するための、
    ///   ResourceManager のインスタンスを返します。
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class aw {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal aw() {
        }
        
        /// <summary>
        ///   このクラスで使用されるキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("JalvoRia.ExcelCreator.Xlsx.Properties.Resources", typeof(aw).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   すべてについて、現在のスレッドの CurrentUICulture プロパティをオーバーライドします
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
        
        internal static System.Drawing.Bitmap line01 {
            get {
                object obj = ResourceManager.GetObject("line01", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap line02 {
            get {
                object obj = ResourceManager.GetObject("line02", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap line03 {
            get {
                object obj = ResourceManager.GetObject("line03", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap line04 {
            get {
                object obj = ResourceManager.GetObject("line04", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap line05 {
            get {
                object obj = ResourceManager.GetObject("line05", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap line06 {
            get {
                object obj = ResourceManager.GetObject("line06", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap line07 {
            get {
                object obj = ResourceManager.GetObject("line07", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap line08 {
            get {
                object obj = ResourceManager.GetObject("line08", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap line09 {
            get {
                object obj = ResourceManager.GetObject("line09", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap line10 {
            get {
                object obj = ResourceManager.GetObject("line10", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap line11 {
            get {
                object obj = ResourceManager.GetObject("line11", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap line12 {
            get {
                object obj = ResourceManager.GetObject("line12", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap line13 {
            get {
                object obj = ResourceManager.GetObject("line13", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap line14 {
            get {
                object obj = ResourceManager.GetObject("line14", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap line15 {
            get {
                object obj = ResourceManager.GetObject("line15", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap line16 {
            get {
                object obj = ResourceManager.GetObject("line16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap line17 {
            get {
                object obj = ResourceManager.GetObject("line17", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap line18 {
            get {
                object obj = ResourceManager.GetObject("line18", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap line19 {
            get {
                object obj = ResourceManager.GetObject("line19", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap line20 {
            get {
                object obj = ResourceManager.GetObject("line20", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap line21 {
            get {
                object obj = ResourceManager.GetObject("line21", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap line22 {
            get {
                object obj = ResourceManager.GetObject("line22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap line23 {
            get {
                object obj = ResourceManager.GetObject("line23", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap line24 {
            get {
                object obj = ResourceManager.GetObject("line24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap line25 {
            get {
                object obj = ResourceManager.GetObject("line25", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap line26 {
            get {
                object obj = ResourceManager.GetObject("line26", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap line27 {
            get {
                object obj = ResourceManager.GetObject("line27", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap line28 {
            get {
                object obj = ResourceManager.GetObject("line28", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap line29 {
            get {
                object obj = ResourceManager.GetObject("line29", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap line30 {
            get {
                object obj = ResourceManager.GetObject("line30", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap line31 {
            get {
                object obj = ResourceManager.GetObject("line31", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap line32 {
            get {
                object obj = ResourceManager.GetObject("line32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap line33 {
            get {
                object obj = ResourceManager.GetObject("line33", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap line34 {
            get {
                object obj = ResourceManager.GetObject("line34", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap line35 {
            get {
                object obj = ResourceManager.GetObject("line35", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap line36 {
            get {
                object obj = ResourceManager.GetObject("line36", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap line37 {
            get {
                object obj = ResourceManager.GetObject("line37", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap line38 {
            get {
                object obj = ResourceManager.GetObject("line38", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap line39 {
            get {
                object obj = ResourceManager.GetObject("line39", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap line40 {
            get {
                object obj = ResourceManager.GetObject("line40", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap line41 {
            get {
                object obj = ResourceManager.GetObject("line41", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap line42 {
            get {
                object obj = ResourceManager.GetObject("line42", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap line43 {
            get {
                object obj = ResourceManager.GetObject("line43", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap line44 {
            get {
                object obj = ResourceManager.GetObject("line44", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap line45 {
            get {
                object obj = ResourceManager.GetObject("line45", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap line46 {
            get {
                object obj = ResourceManager.GetObject("line46", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap line47 {
            get {
                object obj = ResourceManager.GetObject("line47", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap line48 {
            get {
                object obj = ResourceManager.GetObject("line48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap pat01 {
            get {
                object obj = ResourceManager.GetObject("pat01", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap pat02 {
            get {
                object obj = ResourceManager.GetObject("pat02", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap pat03 {
            get {
                object obj = ResourceManager.GetObject("pat03", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap pat04 {
            get {
                object obj = ResourceManager.GetObject("pat04", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap pat05 {
            get {
                object obj = ResourceManager.GetObject("pat05", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap pat06 {
            get {
                object obj = ResourceManager.GetObject("pat06", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap pat07 {
            get {
                object obj = ResourceManager.GetObject("pat07", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap pat08 {
            get {
                object obj = ResourceManager.GetObject("pat08", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap pat09 {
            get {
                object obj = ResourceManager.GetObject("pat09", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap pat10 {
            get {
                object obj = ResourceManager.GetObject("pat10", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap pat11 {
            get {
                object obj = ResourceManager.GetObject("pat11", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap pat12 {
            get {
                object obj = ResourceManager.GetObject("pat12", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap pat13 {
            get {
                object obj = ResourceManager.GetObject("pat13", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap pat14 {
            get {
                object obj = ResourceManager.GetObject("pat14", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap pat15 {
            get {
                object obj = ResourceManager.GetObject("pat15", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap pat16 {
            get {
                object obj = ResourceManager.GetObject("pat16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap pat17 {
            get {
                object obj = ResourceManager.GetObject("pat17", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap pat18 {
            get {
                object obj = ResourceManager.GetObject("pat18", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap pat19 {
            get {
                object obj = ResourceManager.GetObject("pat19", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap pat20 {
            get {
                object obj = ResourceManager.GetObject("pat20", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap texture01 {
            get {
                object obj = ResourceManager.GetObject("texture01", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap texture02 {
            get {
                object obj = ResourceManager.GetObject("texture02", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap texture03 {
            get {
                object obj = ResourceManager.GetObject("texture03", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap texture04 {
            get {
                object obj = ResourceManager.GetObject("texture04", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap texture05 {
            get {
                object obj = ResourceManager.GetObject("texture05", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap texture06 {
            get {
                object obj = ResourceManager.GetObject("texture06", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap texture07 {
            get {
                object obj = ResourceManager.GetObject("texture07", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap texture08 {
            get {
                object obj = ResourceManager.GetObject("texture08", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap texture09 {
            get {
                object obj = ResourceManager.GetObject("texture09", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap texture10 {
            get {
                object obj = ResourceManager.GetObject("texture10", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap texture11 {
            get {
                object obj = ResourceManager.GetObject("texture11", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap texture12 {
            get {
                object obj = ResourceManager.GetObject("texture12", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap texture13 {
            get {
                object obj = ResourceManager.GetObject("texture13", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap texture14 {
            get {
                object obj = ResourceManager.GetObject("texture14", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap texture15 {
            get {
                object obj = ResourceManager.GetObject("texture15", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap texture16 {
            get {
                object obj = ResourceManager.GetObject("texture16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap texture17 {
            get {
                object obj = ResourceManager.GetObject("texture17", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap texture18 {
            get {
                object obj = ResourceManager.GetObject("texture18", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap texture19 {
            get {
                object obj = ResourceManager.GetObject("texture19", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap texture20 {
            get {
                object obj = ResourceManager.GetObject("texture20", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap texture21 {
            get {
                object obj = ResourceManager.GetObject("texture21", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap texture22 {
            get {
                object obj = ResourceManager.GetObject("texture22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap texture23 {
            get {
                object obj = ResourceManager.GetObject("texture23", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap texture24 {
            get {
                object obj = ResourceManager.GetObject("texture24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
