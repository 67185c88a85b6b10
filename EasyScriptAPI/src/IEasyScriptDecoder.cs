/*
 * Declares a decoder that takes signature input one character per call.
 */
namespace EasyScriptAPI {
    interface IEasyScriptDecoder {
        void ParseSignature(char chr);
    }
}
