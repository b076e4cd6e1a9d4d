/*
 * Empty view model that only inherits BaseViewModel, adding no members.
 */
namespace RensaRix.ViewModel
{
    public class SizableBaseFormViewModel:BaseViewModel
    {
    }
}
