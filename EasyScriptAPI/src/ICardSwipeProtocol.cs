/*
 * Declares accessors for a stream's start character, end character and sentinel string.
 */
using System;

namespace EasyScriptAPI {
    public interface ICardSwipeProtocol {
        char GetStartStream();

        char GetEndStream();

        String GetSentinel();
    }
}
