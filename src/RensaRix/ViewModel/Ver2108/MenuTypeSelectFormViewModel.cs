using System.Windows.Forms;
using BrisaTra;
using RensaRix.View.Ver2108;
using RensaRix.Common;
using RensaRix.Define;

namespace RensaRix.ViewModel.Ver2108
{
    /// <summary>
    /// Menu type select form view model class definition.
    /// </summary>
    class MenuTypeSelectFormViewModel : MenuBaseViewModel
    {
        /// <summary>
        /// Save menu type.
        /// </summary>
        /// <param name="menuType">Menu type.</param>
        public void SaveMenuType(MenuTypeSelectForm.MenuMode menuType)
        {
            // Each menu mode is stored as a code string: "1" for NormalMenu, "2" for EasyMenu, and
            // "0" for any other value, so an unrecognised mode still saves something rather than
            // throwing.
            switch (menuType)
            {
                case MenuTypeSelectForm.MenuMode.NormalMenu:
                    SetMenuTypeAndSaveXml("1");
                    break;
                case MenuTypeSelectForm.MenuMode.EasyMenu:
                    SetMenuTypeAndSaveXml("2");
                    break;
                // A new MenuMode member falls into this branch and is saved as "0" unless it gets
                // its own case here.
                default:
                    SetMenuTypeAndSaveXml("0");
                    break;
            }
        }

        /// <summary>
        /// Close lock file then return the result code.
        /// </summary>
        public string CloseLockFile()
        {
            return CurrentCondition.AccessCheckInstance.CloseLockFile();
        }
    }
}
