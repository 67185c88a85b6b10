using System;
using System.Text;
using System.Text.RegularExpressions;

namespace EasyScriptAPI {
    /// <summary>
    /// A non-financial identification card read from the three tracks of an AAMVA magnetic stripe.
    /// The fields of a track that the data lacks stay null.
    /// </summary>
    public class IdentificationCard {
        /// <summary>
        /// %, state, city, LAST$FIRST$MIDDLE, address, ?; a field shorter than its most is closed by ^.
        /// </summary>
        private static readonly Regex track1 = new Regex(@"%([A-Z]{2})([^^?]{0,13})\^?([^^?]{0,35})\^?([^^?]{0,29})\^?\?");
        /// <summary>
        /// ;, issuer number, ID number, =, expiry YYMM, birth date CCYYMMDD, more ID digits, ?.
        /// </summary>
        private static readonly Regex track2 = new Regex(@";(636\d{3})(\d{1,13})=(\d{4})(\d{8})(\d{0,5})\?");
        /// <summary>
        /// %, CDS version, jurisdiction version, ZIP, class, restrictions, endorsements, sex,
        /// height, weight, hair, eyes, discretionary, ?; fields padded with spaces.
        /// </summary>
        private static readonly Regex track3 = new Regex(@"%(\d)(\d)([^?]{11})([^?]{2})([^?]{10})([^?]{4})([^?])([^?]{3})([^?]{3})([^?]{3})([^?]{3})([^?]*)\?");

        private String state;
        private String city;
        private String lastName;
        private String firstName;
        private String middleName;
        private String address;
        private String issuerNumber;
        private String idNumber;
        private String expiry;
        private String birthDate;
        private String cdsVersion;
        private String jurisdictionVersion;
        private String zip;
        private String licenseClass;
        private String restrictions;
        private String endorsements;
        private IdentificationSex? sex;
        private String height;
        private String weight;
        private String hair;
        private String eyes;
        private String discretionary;

        /// <summary>
        /// Finds each of the three tracks anywhere in the card data.
        /// </summary>
        /// <returns>The card, or null when none of its tracks is there</returns>
        public static IdentificationCard Parse(String data) {
            Match t1 = track1.Match(data);
            Match t2 = track2.Match(data);
            Match t3 = track3.Match(data);
            if (!t1.Success && !t2.Success && !t3.Success) {
                return null;
            }

            IdentificationCard card = new IdentificationCard();
            if (t1.Success) {
                card.state = t1.Groups[1].Value;
                card.city = t1.Groups[2].Value.Trim();
                String[] names = t1.Groups[3].Value.Split('$');
                card.lastName = names[0].Trim();
                card.firstName = names.Length > 1 ? names[1].Trim() : "";
                card.middleName = names.Length > 2 ? names[2].Trim() : "";
                card.address = t1.Groups[4].Value.Trim();
            }
            if (t2.Success) {
                card.issuerNumber = t2.Groups[1].Value;
                card.idNumber = t2.Groups[2].Value + t2.Groups[5].Value;
                card.expiry = t2.Groups[3].Value;
                card.birthDate = t2.Groups[4].Value;
            }
            if (t3.Success) {
                card.cdsVersion = t3.Groups[1].Value;
                card.jurisdictionVersion = t3.Groups[2].Value;
                card.zip = t3.Groups[3].Value.Trim();
                card.licenseClass = t3.Groups[4].Value.Trim();
                card.restrictions = t3.Groups[5].Value.Trim();
                card.endorsements = t3.Groups[6].Value.Trim();
                String sex = t3.Groups[7].Value;
                card.sex = sex == "1" ? IdentificationSex.MALE : sex == "2" ? IdentificationSex.FEMALE : (IdentificationSex?)null;
                card.height = t3.Groups[8].Value.Trim();
                card.weight = t3.Groups[9].Value.Trim();
                card.hair = t3.Groups[10].Value.Trim();
                card.eyes = t3.Groups[11].Value.Trim();
                card.discretionary = t3.Groups[12].Value.Trim();
            }
            return card;
        }

        /// <summary>
        /// Builds a summary with a line for each field, each line ending in Environment.NewLine. A
        /// field that the card lacks prints as empty text after its label.
        /// </summary>
        public override String ToString() {
            StringBuilder sb = new StringBuilder();
            String newLine = Environment.NewLine;
            sb.Append("Identification Card:").Append(newLine);
            sb.Append("                  State: ").Append(state).Append(newLine);
            sb.Append("                   City: ").Append(city).Append(newLine);
            sb.Append("              Last Name: ").Append(lastName).Append(newLine);
            sb.Append("             First Name: ").Append(firstName).Append(newLine);
            sb.Append("            Middle Name: ").Append(middleName).Append(newLine);
            sb.Append("                Address: ").Append(address).Append(newLine);
            sb.Append("          Issuer Number: ").Append(issuerNumber).Append(newLine);
            sb.Append("              ID Number: ").Append(idNumber).Append(newLine);
            sb.Append("      Expiration (YYMM): ").Append(expiry).Append(newLine);
            sb.Append("  Birth Date (CCYYMMDD): ").Append(birthDate).Append(newLine);
            sb.Append("            CDS Version: ").Append(cdsVersion).Append(newLine);
            sb.Append("   Jurisdiction Version: ").Append(jurisdictionVersion).Append(newLine);
            sb.Append("                    ZIP: ").Append(zip).Append(newLine);
            sb.Append("                  Class: ").Append(licenseClass).Append(newLine);
            sb.Append("           Restrictions: ").Append(restrictions).Append(newLine);
            sb.Append("           Endorsements: ").Append(endorsements).Append(newLine);
            sb.Append("                    Sex: ").Append(sex).Append(newLine);
            sb.Append("                 Height: ").Append(height).Append(newLine);
            sb.Append("                 Weight: ").Append(weight).Append(newLine);
            sb.Append("                   Hair: ").Append(hair).Append(newLine);
            sb.Append("                   Eyes: ").Append(eyes).Append(newLine);
            sb.Append("          Discretionary: ").Append(discretionary).Append(newLine);
            return sb.ToString();
        }
    }
}
