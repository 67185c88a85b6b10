using System;
using System.Text;
using System.Text.RegularExpressions;

namespace EasyScriptAPI {
    /// <summary>
    /// A financial card read from ISO/IEC 7813 track 1: %B, the account number, ^, the name as
    /// LAST/FIRST, ^, the expiry as YYMM, the service code, discretionary data and ?.
    /// </summary>
    public class FinancialCard {
        private static readonly Regex track1 = new Regex(@"%B(\d{1,19})\^([^^]{2,26})\^(\d{4})(\d{3})[^?]*\?");

        /// <summary>
        /// The account numbers of each issuer, in FinancialCardIssuerName's order; the first that
        /// fits names the issuer.
        /// </summary>
        private static readonly String[] issuerNumbers = {
            @"3[47]\d{13}",
            @"30[0-5]\d{11}|36\d{12}",
            @"38\d{12}",
            @"6011\d{12}",
            @"(2014|2149)\d{11}",
            @"3\d{15}|(2131|1800)\d{11}",
            @"5[1-5]\d{14}",
            @"4(\d{12}|\d{15})"
        };

        private String accountNumber;
        private String lastName;
        private String firstName;
        private String expiry;
        private String serviceCode;
        private FinancialCardIssuerName issuer = FinancialCardIssuerName.UNKNOWN;

        /// <summary>
        /// Finds track 1 anywhere in the card data.
        /// </summary>
        /// <returns>The card, or null when the data holds no track 1</returns>
        public static FinancialCard Parse(String data) {
            Match match = track1.Match(data);
            if (!match.Success) {
                return null;
            }

            FinancialCard card = new FinancialCard();
            card.accountNumber = match.Groups[1].Value;
            String[] name = match.Groups[2].Value.Split('/');
            card.lastName = name[0].Trim();
            card.firstName = name.Length > 1 ? name[1].Trim() : "";
            card.expiry = match.Groups[3].Value;
            card.serviceCode = match.Groups[4].Value;
            for (int x = 0; x < issuerNumbers.Length; x++) {
                if (Regex.IsMatch(card.accountNumber, "^(" + issuerNumbers[x] + ")$")) {
                    card.issuer = (FinancialCardIssuerName)x;
                    break;
                }
            }
            return card;
        }

        /// <summary>
        /// Builds a six-line summary, each line ending in Environment.NewLine.
        /// </summary>
        public override String ToString() {
            StringBuilder sb = new StringBuilder();
            String newLine = Environment.NewLine;
            sb.Append("Financial Card:").Append(newLine);
            sb.Append("     Account Number: ").Append(accountNumber).Append(newLine);
            sb.Append("          Last Name: ").Append(lastName).Append(newLine);
            sb.Append("         First Name: ").Append(firstName).Append(newLine);
            sb.Append("  Expiration (YYMM): ").Append(expiry).Append(newLine);
            sb.Append("       Service Code: ").Append(serviceCode).Append(newLine);
            sb.Append("             Issuer: ").Append(issuer).Append(newLine);
            return sb.ToString();
        }
    }
}
