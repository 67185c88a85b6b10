using System;

namespace EasyScriptAPI {
    /// <summary>
    /// Supplies the characters that frame a signature in the stream, its drawing area and the digit
    /// tables that its points are written in.
    /// </summary>
    public interface ISignatureProtocol {
        char GetStartStream();

        char GetEndStream();

        /// <summary>
        /// Closes each header field and ends the current stroke.
        /// </summary>
        char GetPenUp();

        String GetSentinel();

        int GetWidth();

        int GetHeight();

        /// <summary>
        /// The characters of the X high digit, digit 0 first. The other three tables follow suit.
        /// </summary>
        String GetXHigh();

        String GetXLow();

        String GetYHigh();

        String GetYLow();
    }
}
