/*
 * Carries three settable strings, OwnKyosaiKeiyakuCode, KyosaiWorkerCode and TechnicianId, as a
 * plain data holder with no logic or validation.
 */
using RensaRix.Common;
using SqliteController;
using NLog;
using RensaRix.View;
using RensaRix.Model;

namespace RensaRix.ViewModel.Ver2010
{
    public class CheckRegisteredTechnicianIdForRepresentative
    {
        //事業者ID取得
        public string OwnKyosaiKeiyakuCode { get; set; }
        public string KyosaiWorkerCode { get; set; }
        public string TechnicianId { get; set; }

    }
}
