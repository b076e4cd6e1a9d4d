/*
 * Holds five settable string fields for one company record, with no validation or defaults, so
 * each property stays null until assigned.
 */
namespace RensaRix.ViewModel.Ver2010;

public class ConstructionExpansionTargetCompanyInfo
{
    public string KyosaiKeiyakuCode
    {
        get;
        set;
    }

    public string BranchCode
    {
        get;
        set;
    }

    public string CorporateNumber
    {
        get;
        set;
    }

    public string KyosaiKeiyakuName
    {
        get;
        set;
    }

    public string CompanyNameAlias
    {
        get;
        set;
    }
}
