using System;
using System.Text;

namespace EasyScriptAPI {
    /// <summary>
    /// A card swipe read from the stream: the protocol version, the card data as the pad read it,
    /// and the financial or identification card found in that data, where there is one.
    /// </summary>
    public class CardSwipe {
        private String protocolVersion;
        private String cardData;
        private FinancialCard financialCard;
        private IdentificationCard identificationCard;

        /// <summary>
        /// Builds a summary of the swipe, each line ending in Environment.NewLine, followed by the
        /// summary of each card that was found.
        /// </summary>
        public override String ToString() {
            StringBuilder sb = new StringBuilder();
            String newLine = Environment.NewLine;
            sb.Append("Card Swipe:").Append(newLine);
            sb.Append("   Protocol Version: ").Append(protocolVersion).Append(newLine);
            sb.Append("          Card Data: ").Append(cardData).Append(newLine);
            sb.Append(financialCard);
            sb.Append(identificationCard);
            return sb.ToString();
        }

        public void SetProtocolVersion(String protocolVersion) {
            this.protocolVersion = protocolVersion;
        }

        public String GetCardData() {
            return cardData;
        }

        public void SetCardData(String cardData) {
            this.cardData = cardData;
        }

        public void SetFinancialCard(FinancialCard financialCard) {
            this.financialCard = financialCard;
        }

        public void SetIdentificationCard(IdentificationCard identificationCard) {
            this.identificationCard = identificationCard;
        }
    }
}
