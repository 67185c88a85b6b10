using System.Collections.Generic;

namespace EasyScriptAPI {
    /// <summary>
    /// Gathers one signature from the events that EasyScript raises: done at the end of the
    /// signature or at a cancel, and canceled only at a cancel.
    /// </summary>
    class BlockingEasyScriptListener : IEasyScriptEventListener {
        private Signature signature = new Signature();
        private bool done;
        private bool canceled;

        public void ReceiveCoordinate(Coordinate coordinate) {
            List<List<Coordinate>> strokes = signature.GetStrokes();
            strokes[strokes.Count - 1].Add(coordinate);
        }

        public void NewStroke() {
            signature.GetStrokes().Add(new List<Coordinate>());
        }

        public void Cancel() {
            done = true;
            canceled = true;
        }

        public void EndOfSignature() {
            done = true;
        }

        public void SignatureMetaData(EasyScriptAPI.SignatureMetaData metadata) {
            signature.SetMetaData(metadata);
        }

        public void CardSwipe(EasyScriptAPI.CardSwipe swipe) {
        }

        public bool IsDone() {
            return done;
        }

        public bool IsCanceled() {
            return canceled;
        }

        public Signature GetSignature() {
            return signature;
        }
    }
}
