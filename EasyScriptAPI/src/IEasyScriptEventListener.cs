namespace EasyScriptAPI {
    /// <summary>
    /// Hears what EasyScript reads from the stream, in the order it is read. Added with
    /// EasyScript.AddListener.
    /// </summary>
    public interface IEasyScriptEventListener {
        /// <summary>
        /// A point of the current stroke.
        /// </summary>
        void ReceiveCoordinate(Coordinate coordinate);

        /// <summary>
        /// Raised before the first point of each stroke.
        /// </summary>
        void NewStroke();

        /// <summary>
        /// A new start character came before the signature ended, so the signature is dropped.
        /// </summary>
        void Cancel();

        void EndOfSignature();

        /// <summary>
        /// The signature's header, raised before its strokes.
        /// </summary>
        void SignatureMetaData(EasyScriptAPI.SignatureMetaData metadata);

        void CardSwipe(EasyScriptAPI.CardSwipe swipe);
    }
}
