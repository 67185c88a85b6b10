using System;

namespace EasyScriptAPI {
    /// <summary>
    /// Thrown when a card swipe's framing is wrong. The position is the offending character's index
    /// in the swipe text.
    /// </summary>
    public class CardSwipeInvalidException : Exception {
        private int position;

        public CardSwipeInvalidException(String message, int position) : base(message) {
            this.position = position;
        }

        public int GetPosition() {
            return position;
        }
    }
}
