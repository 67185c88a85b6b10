using System;

namespace EasyScriptAPI {
    /// <summary>
    /// Thrown when a signature breaks its protocol. The position is the offending character's
    /// place in the stream, the start character being 1; 0 where the whole text is at fault.
    /// </summary>
    public class SignatureInvalidException : Exception {
        private int position;

        public SignatureInvalidException(String message, int position) : base(message) {
            this.position = position;
        }

        public int GetPosition() {
            return position;
        }
    }
}
