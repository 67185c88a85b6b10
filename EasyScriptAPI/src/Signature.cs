using System;
using System.Collections.Generic;
using System.Text;

namespace EasyScriptAPI {
    /// <summary>
    /// A decoded signature: its metadata and its strokes, each stroke the points drawn between
    /// pen down and pen up.
    /// </summary>
    public class Signature {
        private SignatureMetaData metaData;
        private List<List<Coordinate>> strokes = new List<List<Coordinate>>();

        /// <summary>
        /// Builds the metadata's summary, then a line for each stroke with its points, each line
        /// ending in Environment.NewLine.
        /// </summary>
        public override String ToString() {
            StringBuilder sb = new StringBuilder();
            String newLine = Environment.NewLine;
            sb.Append(metaData);
            sb.Append("Signature Strokes: ").Append(strokes.Count).Append(newLine);
            for (int x = 0; x < strokes.Count; x++) {
                sb.Append("   Stroke ").Append(x + 1).Append(":");
                foreach (Coordinate c in strokes[x]) {
                    sb.Append(" (").Append(c.X).Append(", ").Append(c.Y).Append(")");
                }
                sb.Append(newLine);
            }
            return sb.ToString();
        }

        public SignatureMetaData GetMetaData() {
            return metaData;
        }

        public void SetMetaData(SignatureMetaData metaData) {
            this.metaData = metaData;
        }

        /// <summary>
        /// The strokes themselves, not a copy: adding to the list adds to the signature.
        /// </summary>
        public List<List<Coordinate>> GetStrokes() {
            return strokes;
        }
    }
}
