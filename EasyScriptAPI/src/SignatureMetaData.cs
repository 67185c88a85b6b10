/*
 * Holds a protocol version, a device model and a firmware version as settable strings, and formats
 * them as a labelled multi-line report.
 */
using System;
using System.Text;

namespace EasyScriptAPI {
    public class SignatureMetaData {
        private String protocolVersion;
        private String model;
        private String version;

        /// <summary>
        /// A header line comes first, then one line per value, each ending in the host platform's
        /// newline. Labels are padded so their colons line up, and an unset field prints as an
        /// empty value because StringBuilder.Append adds nothing for a null string.
        /// </summary>
        public override String ToString() {
            StringBuilder sb = new StringBuilder();
            String newLine = Environment.NewLine;
            sb.Append("Obvodex EasyScript Metadata:").Append(newLine);
            sb.Append("   Protocol Version: ").Append(protocolVersion).Append(newLine);
            sb.Append("       Device Model: ").Append(model).Append(newLine);
            sb.Append("   Firmware Version: ").Append(version).Append(newLine);
            return sb.ToString();
        }

        public String ProtocolVersion {
            get { return protocolVersion; }
            set { protocolVersion = value; }
        }

        public String Model {
            get { return model; }
            set { model = value; }
        }

        public String Version {
            get { return version; }
            set { version = value; }
        }
    }
}
