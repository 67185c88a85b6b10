namespace EasyScriptAPI
{
    /// <summary>
    /// This enumeration lists the name of a financial card's issuing company.
    /// </summary>
    public enum FinancialCardIssuerName
    {
        /// <summary>
        /// UNKNOWN is the fallback for a card whose issuer matches none of the named companies.
        /// </summary>
        AMERICAN_EXPRESS, DINERS_CLUB, CARTE_BLANCH, DISCOVER, ENROUTE, JCB, MASTER_CARD, VISA, UNKNOWN
    }
}
