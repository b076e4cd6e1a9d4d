/*
 * Model for the backup-restore screen: it extends BaseModel and adds only one settable HashMap
 * property, Map.
 */
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Model.Ver2010.Sql;
using System.Data.SQLite;
using BrisaTra;

namespace RensaRix.Model.Ver2010
{
    /// <summary>バックアップ復元画面 Model</summary>
    public class BackUpFormModel : RensaRix.Model.BaseModel
    {
        public HashMap Map { get; set; }
    }
}
