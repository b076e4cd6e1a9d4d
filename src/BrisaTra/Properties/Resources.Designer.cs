using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;

namespace BrisaTra.Properties
{
  /// <summary>
  ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
  /// </summary>
  [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
  [DebuggerNonUserCode]
  [CompilerGenerated]
  internal class Resources
  {
    private static ResourceManager resourceMan;
    private static CultureInfo resourceCulture;

    internal Resources()
    {
    }

    /// <summary>
    ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static ResourceManager ResourceManager
    {
      get
      {
        if (Resources.resourceMan == null)
          Resources.resourceMan = new ResourceManager("BrisaTra.Properties.Resources", typeof (Resources).Assembly);
        return Resources.resourceMan;
      }
    }

    /// <summary>
    ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースの現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static CultureInfo Culture
    {
      get
      {
        return Resources.resourceCulture;
      }
      set
      {
        Resources.resourceCulture = value;
      }
    }

    internal static Bitmap undo_black_off
    {
      get
      {
        return (Bitmap) Resources.ResourceManager.GetObject(nameof (undo_black_off), Resources.resourceCulture);
      }
    }

    internal static Bitmap undo_black_on
    {
      get
      {
        return (Bitmap) Resources.ResourceManager.GetObject(nameof (undo_black_on), Resources.resourceCulture);
      }
    }

    internal static Bitmap undo_blue_off
    {
      get
      {
        return (Bitmap) Resources.ResourceManager.GetObject(nameof (undo_blue_off), Resources.resourceCulture);
      }
    }

    internal static Bitmap undo_blue_on
    {
      get
      {
        return (Bitmap) Resources.ResourceManager.GetObject(nameof (undo_blue_on), Resources.resourceCulture);
      }
    }

    internal static Bitmap undo_pink_off
    {
      get
      {
        return (Bitmap) Resources.ResourceManager.GetObject(nameof (undo_pink_off), Resources.resourceCulture);
      }
    }

    internal static Bitmap undo_pink_on
    {
      get
      {
        return (Bitmap) Resources.ResourceManager.GetObject(nameof (undo_pink_on), Resources.resourceCulture);
      }
    }
  }
}
