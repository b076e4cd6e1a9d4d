using RensaRix.Define;
using RensaRix.Common;

using BrisaTra;
using System.Data;
using IWshRuntimeLibrary;
using System.Windows.Forms;
using RensaRix.Model.Sql;
using RensaRix.Model.Ver2108;
using SqliteController;
using RensaRix.Model;

namespace RensaRix.ViewModel.Ver2108
{
    /// <summary>
    /// Easy menu form view model class definition.
    /// </summary>
    class EasyMenuFormViewModel : MenuBaseViewModel
    {
        /// <summary>
        /// Close lock file then return the file path.
        /// </summary>
        /// <returns> Lock file path. </returns>
        public string CloseLockFile()
        {
            return CurrentCondition.AccessCheckInstance.CloseLockFile();
        }

        /// <summary>
        /// Is prorate destination construction or not.
        /// </summary>
        /// <returns> True is prorate destination construction. Otherwise false. </returns>
        public bool IsProrateDestinationConstruction()
        {
            // A site counts as a prorate destination if its sub number is 1 or more, or if its JV
            // status is "2". Either condition alone is enough.
            DataRow constructionData = GetDataRowConstructionDataOne();
            // DbNullToZero turns a DBNull sub number into 0, so a site with no sub number fails
            // this check instead of throwing.
            if (1 <= BrisaTra.Util.DbNullToZero(constructionData["site_id_sub_number"])) { return true; }
            // ToString makes a DBNull jv_status compare as not equal to "2", so it falls through
            // to false.
            if (constructionData["jv_status"].ToString() == "2") { return true; }

            return false;
        }
    }
}
