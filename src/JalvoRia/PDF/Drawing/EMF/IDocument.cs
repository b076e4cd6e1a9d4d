using JalvoRia.PDF.Drawing.EMF.Records;

namespace JalvoRia.PDF.Drawing.EMF
{
	/// <summary>
	/// レコードが属する EMF ドキュメント
	/// </summary>
	public interface IDocument
	{
		/// <summary>
		/// オブジェクトIDのレコードを取得する
		/// </summary>
		Record GetObject(int id);
	}
}
