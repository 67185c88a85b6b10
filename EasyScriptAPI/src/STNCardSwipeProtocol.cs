/*
 * Implements ICardSwipeProtocol with fixed values: '!' starts the stream, carriage return ends it,
 * and "STCARD" is the sentinel.
 */
using System;

namespace EasyScriptAPI {
    public class STNCardSwipeProtocol : ICardSwipeProtocol {
        private char startStream = '!';
        private char endStream = '\r';
        private String sentinel = "STCARD";

        public char GetStartStream() {
            return startStream;
        }

        public char GetEndStream() {
            return endStream;
        }

        public String GetSentinel() {
            return sentinel;
        }
    }
}
