/*
 * Turns a table of row lists into a JSON array of arrays in which every cell becomes a JSON
 * string. GetJsonValue walks rows and cells in order and adds commas between them, and Append
 * quotes and escapes each cell's text.
 */
using System.Collections.Generic;
using System.Text;

namespace JalvoRia.Html
{
    /// <summary>
    /// 表の値 (行ごとのセルの値) を JSON の配列にします。
    /// </summary>
    public class JsonValue
    {
        public List<List<object>> Rows;

        /// <summary>
        /// [["A1","B1"],["A2","B2"]] の形の JSON を返します。
        /// </summary>
        public string GetJsonValue()
        {
            StringBuilder sb = new StringBuilder("[");
            // A null Rows still gives the valid JSON "[]".
            if (Rows != null)
            {
                for (int y = 0; y < Rows.Count; y++)
                {
                    if (y > 0) sb.Append(',');
                    sb.Append('[');
                    for (int x = 0; x < Rows[y].Count; x++)
                    {
                        if (x > 0) sb.Append(',');
                        // Null cells become "" and every other value becomes its ToString() text,
                        // so numbers are also emitted as JSON strings.
                        Append(sb, Rows[y][x] == null ? "" : Rows[y][x].ToString());
                    }
                    sb.Append(']');
                }
            }
            return sb.Append(']').ToString();
        }

        private static void Append(StringBuilder sb, string s)
        {
            sb.Append('"');
            foreach (char c in s)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    default:
                        if (c < 0x20) sb.AppendFormat("\\u{0:x4}", (int)c);
                        else sb.Append(c);
                        break;
                }
            }
            sb.Append('"');
        }
    }
}
