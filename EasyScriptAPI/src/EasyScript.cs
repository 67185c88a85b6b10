/*
 * Turns a device's character stream into signature and card-swipe events for registered listeners.
 * Parse runs a state machine one character at a time. A signature passes through a sentinel and
 * three header fields ended by pen-up characters, and then its stroke data goes to a compressed or
 * uncompressed decoder chosen from the protocol version. A card start character, whether the
 * parser is idle or in the middle of strokes, opens a card buffer; if the next character does not
 * match the card sentinel, the buffered characters go back into the signature. ParseSignature
 * wraps Parse for a whole string using a temporary blocking listener. All parsing state lives in
 * instance fields, so feeding two streams to one instance mixes their state.
 */
using System;
using System.Drawing;
using System.Text;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
 using System.Windows.Forms;

namespace EasyScriptAPI
{
    /// <summary>
    /// Class for parsing and managing STN protocol.
    /// </summary>
    public class EasyScript
    {
        /// <summary>
        /// Version number of the library, in the form "major.minor.build"
        /// </summary>
        public static readonly string LibraryVersion = "3.5.29";

        /// <summary>
        /// Date the library was built.
        /// </summary>
        public static readonly string LibraryBuildDate = "2022-08-30 17:12:23-0400";

        /// <summary>
        /// These supply the start, end, pen-up and sentinel characters that Parse and
        /// ParseCardSwipe compare against, along with the drawing width and height.
        /// </summary>
        private ISignatureProtocol signatureProtocol;
        private ICardSwipeProtocol cardProtocol;

        /// <summary>
        /// Top-level parser state. It starts at Unknown and is set back there by the
        /// EndOfStreamListener, by the sentinel, header and card error paths before they throw, and
        /// when a card outside a signature finishes.
        /// </summary>
        private EasyScriptState currentState = EasyScriptState.Unknown;
        /// <summary>
        /// Collects the characters after the signature start character up to the first pen-up,
        /// which are then compared with the protocol sentinel.
        /// </summary>
        private StringBuilder currentString = new StringBuilder();
        /// <summary>
        /// Events go to these in insertion order. The list starts with the EndOfStreamListener
        /// added by the constructor, so that listener is told before any caller's listener.
        /// </summary>
        private List<IEasyScriptEventListener> listeners = new List<IEasyScriptEventListener>();
        /// <summary>
        /// Counts characters since the last start character, which sets it back to 1. It is
        /// reported in exception positions and passed to the decoder when the decoder is created.
        /// </summary>
        private int currentPosition;

        /// <summary>
        /// Tracks progress through a possible card swipe. The NotACard value also keeps a card
        /// start character being replayed from being taken as a new card.
        /// </summary>
        private EasyScriptCardState cardState = EasyScriptCardState.Unknown;
        /// <summary>
        /// Holds the card start character and every later character of a possible swipe, so it can
        /// be parsed whole when the end character arrives or replayed into the signature if the
        /// sentinel does not match.
        /// </summary>
        private StringBuilder cardBuffer = new StringBuilder();

        /// <summary>
        /// Filled one field at a time from the header and handed to listeners once the firmware
        /// version field ends.
        /// </summary>
        private SignatureMetaData currentMetaData;

        /// <summary>
        /// Created when the header ends; it receives every stroke character that is neither a
        /// signature start nor an accepted card start.
        /// </summary>
        private IEasyScriptDecoder decoder;

        /// <summary>
        /// Built-in listener that returns the parser to Unknown when a signature ends or is
        /// cancelled, so the next start character is recognised; it ignores all other events.
        /// </summary>
        private class EndOfStreamListener : IEasyScriptEventListener
        {
            private EasyScript es;
            public EndOfStreamListener(EasyScript es)
            {
                this.es = es;
            }

            public void ReceiveCoordinate(Coordinate coordinate)
            {
            }
            public void NewStroke()
            {
            }
            public void Cancel()
            {
                es.currentState = EasyScriptState.Unknown;
            }
            public void EndOfSignature()
            {
                es.currentState = EasyScriptState.Unknown;
            }
            public void SignatureMetaData(EasyScriptAPI.SignatureMetaData metadata)
            {

            }
            public void CardSwipe(EasyScriptAPI.CardSwipe swipe)
            {
            }
        }

        /// <summary>
        /// The two CardInterrupting states record which stroke state to return to after a card
        /// swipe found inside a signature.
        /// </summary>
        private enum EasyScriptState
        {
            CardSentinel,
            CardData,
            SignatureSentinel,
            ProtocolVersion,
            Model,
            FirmwareVersion,
            CompressedStrokes,
            UncompressedStrokes,
            Unknown,
            CardInterruptingUncompressed,
            CardInterruptingCompressed
        }

        /// <summary>
        /// Per-swipe sub-state read and written by ParseCard; CardData means the first sentinel
        /// character matched and characters are being gathered up to the end character.
        /// </summary>
        private enum EasyScriptCardState
        {
            CardData,
            CardProcessed,
            NotACard,
            Unknown
        }

        /// <summary>
        /// Uses the STN signature and card protocols.
        /// </summary>
        public EasyScript() : this(new STNSignatureProtocol(), new STNCardSwipeProtocol())
        {
        }

        /// <summary>
        /// The end-of-stream listener is registered here, so it stays first in the listener list.
        /// </summary>
        public EasyScript(ISignatureProtocol signatureProtocol, ICardSwipeProtocol cardProtocol)
        {
            this.signatureProtocol = signatureProtocol;
            this.cardProtocol = cardProtocol;
            this.listeners.Add(new EndOfStreamListener(this));
        }

        /// <summary>
        /// Renders the incoming signature into an image.
        /// </summary>
        /// <param name="s">Signature to render</param>
        /// <param name="foreColor">Color of the signature</param>
        /// <param name="backColor">Color of the background</param>
        /// <param name="lineThickness">Thickness of the line</param>
        /// <param name="scale">Amount to scale the image</param>
        /// <returns>Image containing the rendered signature</returns>
        public System.Drawing.Image RenderSignature(Signature s, System.Drawing.Color foreColor, System.Drawing.Color backColor, int lineThickness, double scale)
        {
            // Output size is the protocol's drawing area times scale, truncated; for example, a
            // width of 500 at scale 0.5 gives 250 pixels. A scale that truncates either size to
            // zero makes the Bitmap constructor throw ArgumentException.
            int width = (int)(this.GetSignatureProtocol().GetWidth() * scale);
            int height = (int)(this.GetSignatureProtocol().GetHeight() * scale);
            Bitmap bmp = new Bitmap(width, height);
            for (int x = 0; x < bmp.Width; x++)
            {
                for (int y = 0; y < bmp.Height; y++)
                {
                    bmp.SetPixel(x, y, backColor);
                }
            }

            Graphics g = Graphics.FromImage(bmp);
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            System.Drawing.GraphicsUnit units = System.Drawing.GraphicsUnit.Pixel;
            using (SolidBrush brush = new SolidBrush(backColor))
            {
                g.FillRectangle(brush, bmp.GetBounds(ref units));
            }

            // Round joins smooth the corners where consecutive segments of a stroke meet, which
            // matters most at large line thickness.
            Pen p = new Pen(foreColor, lineThickness);
            p.LineJoin = LineJoin.Round;
            List<List<Coordinate>> strokes = s.GetStrokes();

            // Each stroke is drawn as straight segments between neighbouring points. A stroke with
            // a single point draws nothing, and no line joins one stroke to the next. Points are
            // scaled and truncated to whole pixels.
            for (int x = 0; x < strokes.Count; x++)
            {
                List<Coordinate> stroke = strokes[x];
                for (int y = 0; y < stroke.Count - 1; y++)
                {
                    Coordinate pt = stroke[y];
                    Coordinate next = stroke[y + 1];
                    g.DrawLine(p, new Point((int)(pt.X * scale), (int)(pt.Y * scale)), new Point((int)(next.X * scale), (int)(next.Y * scale)));
                }
            }

            // The pen and graphics are released here, but the bitmap goes to the caller, who is
            // responsible for disposing it.
            p.Dispose();
            g.Dispose();
            return bmp;
        }

        /// <summary>
        /// Parses a card swipe from a string
        /// </summary>
        /// <param name="swipe">Card swipe string</param>
        /// <returns>Card swipe object for the string</returns>
        public CardSwipe ParseCardSwipe(String swipe)
        {
            // Validation works from the outside in: empty input, then the start and end
            // characters, then the sentinel right after the start character. Each failure reports
            // position 0, except the sentinel check, which reports 1.
            if (swipe == null || swipe.Length <= 0)
            {
                throw new CardSwipeInvalidException("Card swipe stream is empty.", 0);
            }

            if (swipe[0] != this.GetCardProtocol().GetStartStream())
            {
                throw new CardSwipeInvalidException("Card swipe stream doesn't start with the correct character (" + swipe[0] + " != " + this.GetCardProtocol().GetStartStream() + ")", 0);
            }

            if (swipe[swipe.Length - 1] != this.GetCardProtocol().GetEndStream())
            {
                throw new CardSwipeInvalidException("Card swipe stream doesn't end with the correct character (" + swipe[swipe.Length - 1] + " != " + this.GetCardProtocol().GetEndStream() + ")", 0);
            }

            // The sentinel comparison ignores case under the current culture, unlike the exact
            // comparison Parse makes for the signature sentinel.
            if (!swipe.Substring(1, this.GetCardProtocol().GetSentinel().Length).Equals(this.GetCardProtocol().GetSentinel(), StringComparison.CurrentCultureIgnoreCase))
            {
                throw new CardSwipeInvalidException("Card swipe stream doesn't start with the correct sentinel.", 1);
            }

            CardSwipe result = new CardSwipe();
            // Fields are read at fixed offsets: one protocol version character at index 8, and
            // card data from index 10 to the end, which keeps the trailing end character. For
            // example, a 40-character string yields 30 characters of card data.
            result.SetProtocolVersion(swipe.Substring(8, 1));
            result.SetCardData(swipe.Substring(10, swipe.Length - 10));
            // The same card data is given to both the financial and identification parsers, so a
            // swipe carries both results.
            result.SetFinancialCard(FinancialCard.Parse(result.GetCardData()));
            result.SetIdentificationCard(IdentificationCard.Parse(result.GetCardData()));

            return result;
        }

        /// <summary>
        /// Parses a signature from an input string
        /// </summary>
        /// <param name="sig">Signature string</param>
        /// <returns>Signature object, or null if cancelled</returns>
        public Signature ParseSignature(String sig)
        {
            // Each of the three checks (null, empty, and a first character other than the
            // signature start character) throws with position 0.
            if (sig == null)
            {
                throw new SignatureInvalidException("Signature was null", 0);
            }

            if (sig.Length == 0)
            {
                throw new SignatureInvalidException("Signature is empty", 0);
            }

            if (sig[0] != signatureProtocol.GetStartStream())
            {
                throw new SignatureInvalidException("Signature does not start with the start sentinal", 0);
            }

            // The blocking listener collects the events Parse produces for this string. Exceptions
            // from Parse pass through to the caller.
            BlockingEasyScriptListener esl = new BlockingEasyScriptListener();
            AddListener(esl);

            // The temporary listener is removed even when Parse throws.
            try
            {
                // The string is fed one character at a time into the same state machine used for
                // live streams, so state left by earlier calls on this instance carries into this
                // parse.
                for (int x = 0; x < sig.Length; x++)
                {
                    this.Parse(sig[x]);
                }
            }
            finally
            {
                RemoveListener(esl);
            }

            // The result depends only on the listener's flags: not done throws, cancelled returns
            // null, and otherwise its signature is returned.
            if (!esl.IsDone())
            {
                throw new SignatureInvalidException("No end of signature sentinal found", 0);
            }

            if (esl.IsCanceled())
            {
                return null;
            }

            return esl.GetSignature();
        }

        /// <summary>
        /// Parses an individual character.  This can be used where you're processing the individual
        /// stream of a device.
        /// </summary>
        /// <param name="chr"></param>
        public void Parse(char chr)
        {
            // The count goes up before the switch, and a start character then sets it back to 1 in
            // the Unknown case.
            currentPosition++;

            switch (currentState)
            {
                // When idle, only a signature or card start character leaves this state;
                // everything else is dropped. The signature check comes first, so if both
                // protocols share a start character, the stream is treated as a signature.
                case EasyScriptState.Unknown:
                    {
                        if (chr == this.signatureProtocol.GetStartStream())
                        {
                            this.currentState = EasyScriptState.SignatureSentinel;
                            this.currentPosition = 1;
                            this.currentString.Length = 0;
                        }
                        else if (chr == cardProtocol.GetStartStream())
                        {
                            // The card start character is kept in cardBuffer so that
                            // cardBuffer.Length - 2 in ParseCard indexes the sentinel from 0.
                            this.currentState = EasyScriptState.CardSentinel;
                            this.currentPosition = 1;
                            this.cardBuffer.Length = 0;
                            this.cardBuffer.Append(chr);
                            cardState = EasyScriptCardState.Unknown;
                        }
                    }
                    break;

                // Handles a card outside a signature. When ParseCard decides it is not a card, the
                // buffered characters are dropped rather than replayed and the machine returns to
                // idle.
                case EasyScriptState.CardSentinel:
                    {
                        EasyScriptCardState parsedState = ParseCard(chr);
                        if (parsedState == EasyScriptCardState.CardProcessed || parsedState == EasyScriptCardState.NotACard)
                        {
                            this.cardState = EasyScriptCardState.Unknown;
                            this.currentState = EasyScriptState.Unknown;
                        }
                    }
                    break;

                case EasyScriptState.CardData:
                    {
                        currentString.Append(chr);

                        if (chr == this.cardProtocol.GetEndStream())
                        {
                            CardSwipe swipe = ParseCardSwipe(this.currentString.ToString());
                            foreach (IEasyScriptEventListener esl in this.listeners)
                            {
                                esl.CardSwipe(swipe);
                            }
                            this.currentState = EasyScriptState.Unknown;
                        }
                    }
                    break;


                case EasyScriptState.SignatureSentinel:
                    {
                        // Pen-up ends the sentinel: after a start character, the sentinel
                        // characters and a pen-up, currentString holds just those sentinel
                        // characters. The comparison is exact and case-sensitive.
                        if (chr == this.signatureProtocol.GetPenUp())
                        {
                            if (this.currentString.ToString() == this.signatureProtocol.GetSentinel())
                            {
                                this.currentState = EasyScriptState.ProtocolVersion;
                                this.currentMetaData = new SignatureMetaData();
                            }
                            else
                            {
                                this.currentState = EasyScriptState.Unknown;
                                // State is reset before throwing, so the caller can keep feeding
                                // characters after catching.
                                throw new SignatureInvalidException("Signature sentinel doesn't appear to be correct: " + this.currentString, this.currentPosition);
                            }
                        }
                        else
                        {
                            this.currentString.Append(chr);
                        }
                    }
                    break;

                // Each of the three header fields is built one character at a time and ended by a
                // pen-up character. If a field starts out null, += treats it as an empty string.
                case EasyScriptState.ProtocolVersion:
                    if (chr != this.signatureProtocol.GetPenUp())
                    {
                        this.currentMetaData.ProtocolVersion += chr;
                    }
                    else
                    {
                        this.currentState = EasyScriptState.Model;
                    }
                    break;

                case EasyScriptState.Model:
                    if (chr != this.signatureProtocol.GetPenUp())
                    {
                        this.currentMetaData.Model += chr;
                    }
                    else
                    {
                        this.currentState = EasyScriptState.FirmwareVersion;
                    }
                    break;

                case EasyScriptState.FirmwareVersion:
                    if (chr != this.signatureProtocol.GetPenUp())
                    {
                        this.currentMetaData.Version += chr;
                    }
                    else
                    {
                        // Only the first character of the protocol version is kept to choose the
                        // decoder. For example, "C2" becomes "C" and selects the uncompressed
                        // decoder, while "E" selects the compressed one. An empty version is left
                        // as it is and falls through to the unknown-protocol error.
                        if (!String.IsNullOrEmpty(currentMetaData.ProtocolVersion))
                        {
                            this.currentMetaData.ProtocolVersion = this.currentMetaData.ProtocolVersion.Substring(0, 1);
                        }

                        // Listeners receive the metadata before the decoder is chosen, so they see
                        // it even when the version is rejected below.
                        foreach (IEasyScriptEventListener esl in this.listeners)
                        {
                            esl.SignatureMetaData(this.currentMetaData);
                        }


                        if (this.currentMetaData.ProtocolVersion == "A" || this.currentMetaData.ProtocolVersion == "B" || this.currentMetaData.ProtocolVersion == "C")
                        {
                            this.currentState = EasyScriptState.UncompressedStrokes;
                            // The decoder receives the current position and the listener list, and
                            // reports strokes to those listeners.
                            this.decoder = new EasyScriptUncompressedDecoder(this.signatureProtocol, this.currentPosition, this.listeners);
                        }
                        else if (this.currentMetaData.ProtocolVersion == "D" || this.currentMetaData.ProtocolVersion == "E")
                        {
                            this.currentState = EasyScriptState.CompressedStrokes;
                            this.decoder = new EasyScriptCompressedDecoder(this.signatureProtocol, this.currentPosition, this.listeners);
                        }
                        else
                        {
                            this.currentState = EasyScriptState.Unknown;
                            throw new SignatureInvalidException("Unknown signature protocol " + this.currentMetaData.ProtocolVersion, this.currentPosition);
                        }
                    }
                    break;

                case EasyScriptState.CompressedStrokes:
                case EasyScriptState.UncompressedStrokes:
                    {
                        // A new signature start character in the middle of strokes cancels the
                        // current signature through every listener. The character is then parsed
                        // again from idle, so it begins the new signature; the explicit reset here
                        // also clears currentString.
                        if (chr == this.signatureProtocol.GetStartStream())
                        {
                            //cancels any existing signature to start the new one
                            foreach (IEasyScriptEventListener esl in this.listeners)
                            {
                                esl.Cancel();
                            }
                            this.currentState = EasyScriptState.Unknown;
                            this.currentString.Length = 0;
                            Parse(chr);
                        }
                        else if (chr == this.cardProtocol.GetStartStream() && cardState != EasyScriptCardState.NotACard)
                        {
                            this.currentState = currentState == EasyScriptState.UncompressedStrokes ? EasyScriptState.CardInterruptingUncompressed : EasyScriptState.CardInterruptingCompressed;
                            this.cardState = EasyScriptCardState.Unknown;
                            this.cardBuffer.Length = 0;
                            this.cardBuffer.Append(chr);
                        }
                        else
                        {
                            this.decoder.ParseSignature(chr);
                        }
                    }
                    break;

                case EasyScriptState.CardInterruptingUncompressed:
                case EasyScriptState.CardInterruptingCompressed:
                    {
                        // A matched first sentinel character makes ParseCard return CardData, and
                        // later characters return Unknown; both leave the state unchanged until
                        // the swipe ends or is rejected.
                        EasyScriptCardState parsedState = ParseCard(chr);
                        if (parsedState == EasyScriptCardState.NotACard)
                        {
                            this.currentState = this.currentState == EasyScriptState.CardInterruptingUncompressed ? EasyScriptState.UncompressedStrokes : EasyScriptState.CompressedStrokes;
                            // Replay parses the buffered card start character and the mismatched
                            // character again in the stroke state. cardState is still NotACard
                            // during the loop, so the card start character goes to the decoder;
                            // cardState is cleared only afterwards.
                            for (int x = 0; x < this.cardBuffer.Length; x++)
                            {
                                this.Parse(this.cardBuffer[x]);
                            }
                            this.cardState = EasyScriptCardState.Unknown;
                            this.cardBuffer.Length = 0;
                        }
                        else if (parsedState == EasyScriptCardState.CardProcessed)
                        {
                            // After a completed swipe, the signature resumes where it paused.
                            // cardState stays CardProcessed until the next card start character
                            // sets it back to Unknown.
                            this.currentState = this.currentState == EasyScriptState.CardInterruptingUncompressed ? EasyScriptState.UncompressedStrokes : EasyScriptState.CompressedStrokes;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Advances the card sub-state by one character and returns the result for the caller to
        /// act on. The character is appended first, so the buffer holds everything seen since the
        /// card start character.
        /// </summary>
        private EasyScriptCardState ParseCard(char chr)
        {
            cardBuffer.Append(chr);

            switch (cardState)
            {
                case EasyScriptCardState.CardData:
                    {
                        if (chr == this.cardProtocol.GetEndStream())
                        {
                            // Only the first sentinel character was checked on the way in.
                            // ParseCardSwipe checks the whole sentinel here and may throw out of
                            // Parse. The states are reset before it leaves, so the caller can keep
                            // feeding characters after catching.
                            CardSwipe swipe;
                            try
                            {
                                swipe = ParseCardSwipe(this.cardBuffer.ToString());
                            }
                            catch
                            {
                                cardState = EasyScriptCardState.Unknown;
                                this.currentState = EasyScriptState.Unknown;
                                throw;
                            }
                            // Listeners hear of the swipe only after the whole buffer has parsed
                            // without throwing.
                            foreach (IEasyScriptEventListener esl in this.listeners)
                            {
                                esl.CardSwipe(swipe);
                            }
                            cardState = EasyScriptCardState.CardProcessed;
                            return EasyScriptCardState.CardProcessed;
                        }
                        else
                        {
                            return EasyScriptCardState.Unknown;
                        }
                    }

                case EasyScriptCardState.Unknown:
                    {
                        // With the start character and this character in the buffer, its length is
                        // 2, so index 0 is read: only the first sentinel character is compared
                        // before the state moves to CardData.
                        if (chr != this.cardProtocol.GetSentinel()[cardBuffer.Length - 2])
                        {
                            this.cardState = EasyScriptCardState.NotACard;
                            return EasyScriptCardState.NotACard;
                        }

                        this.cardState = EasyScriptCardState.CardData;
                        return EasyScriptCardState.CardData;
                    }

                // CardProcessed and NotACard have no further transitions here and just report
                // Unknown.
                default:
                    return EasyScriptCardState.Unknown;
            }
        }

        /// <summary>
        /// Adds a listener to be informed of signature protocol events
        /// </summary>
        /// <param name="recv"></param>
        public void AddListener(IEasyScriptEventListener recv)
        {
            // Duplicates are allowed, and each copy receives every event. Adding or removing a
            // listener from inside an event handler changes the list while it is being enumerated,
            // which List<T> rejects with InvalidOperationException.
            this.listeners.Add(recv);
        }

        /// <summary>
        /// Removes a listener from this instance
        /// </summary>
        /// <param name="recv"></param>
        public void RemoveListener(IEasyScriptEventListener recv)
        {
            // List.Remove removes only the first matching entry and does nothing if the listener
            // is absent.
            this.listeners.Remove(recv);
        }

        /// <summary>
        /// Gets the signature protocol that this instance of EasyScript handles
        /// </summary>
        /// <returns></returns>
        public ISignatureProtocol GetSignatureProtocol()
        {
            return this.signatureProtocol;
        }

        /// <summary>
        /// Gets the card protocol that this instance of EasyScript handles
        /// </summary>
        /// <returns></returns>
        public ICardSwipeProtocol GetCardProtocol()
        {
            return this.cardProtocol;
        }

        /// <summary>
        /// Helper function to generate a character from a KeyEventArgs object, useful for testing.
        /// 
        /// This method is only valid when used with STN protocol string encoding.
        /// </summary>
        /// <param name="e">Event from an KeyDown event</param>
        /// <returns>Character representing the e, or null if the input value is a modifier key or other non-printable object</returns>
        public static char? KeyboardEventToChar(KeyEventArgs e)
        {
            // Shift counts only when it is the sole modifier, so Shift+Ctrl gives the unshifted
            // character; Caps Lock is not consulted.
            bool isShift = e.Modifiers == Keys.Shift;
            // The mapping is a fixed table of main-keyboard keys and does not follow the system
            // keyboard layout; numeric keypad and function keys return null.
            switch (e.KeyCode)
            {
                case Keys.Oemtilde:
                    return isShift ? '~' : '`';
                case Keys.D1:
                    return isShift ? '!' : '1';
                case Keys.D2:
                    return isShift ? '@' : '2';
                case Keys.D3:
                    return isShift ? '#' : '3';
                case Keys.D4:
                    return isShift ? '$' : '4';
                case Keys.D5:
                    return isShift ? '%' : '5';
                case Keys.D6:
                    return isShift ? '^' : '6';
                case Keys.D7:
                    return isShift ? '&' : '7';
                case Keys.D8:
                    return isShift ? '*' : '8';
                case Keys.D9:
                    return isShift ? '(' : '9';
                case Keys.D0:
                    return isShift ? ')' : '0';
                case Keys.OemMinus:
                    return isShift ? '_' : '-';
                case Keys.Oemplus:
                    return isShift ? '+' : '=';
                case Keys.Q:
                    return isShift ? 'Q' : 'q';
                case Keys.W:
                    return isShift ? 'W' : 'w';
                case Keys.E:
                    return isShift ? 'E' : 'e';
                case Keys.R:
                    return isShift ? 'R' : 'r';
                case Keys.T:
                    return isShift ? 'T' : 't';
                case Keys.Y:
                    return isShift ? 'Y' : 'y';
                case Keys.U:
                    return isShift ? 'U' : 'u';
                case Keys.I:
                    return isShift ? 'I' : 'i';
                case Keys.O:
                    return isShift ? 'O' : 'o';
                case Keys.P:
                    return isShift ? 'P' : 'p';
                case Keys.OemOpenBrackets:
                    return isShift ? '{' : '[';
                case Keys.OemCloseBrackets:
                    return isShift ? '}' : ']';
                case Keys.OemPipe:
                    return isShift ? '|' : '\\';
                case Keys.A:
                    return isShift ? 'A' : 'a';
                case Keys.S:
                    return isShift ? 'S' : 's';
                case Keys.D:
                    return isShift ? 'D' : 'd';
                case Keys.F:
                    return isShift ? 'F' : 'f';
                case Keys.G:
                    return isShift ? 'G' : 'g';
                case Keys.H:
                    return isShift ? 'H' : 'h';
                case Keys.J:
                    return isShift ? 'J' : 'j';
                case Keys.K:
                    return isShift ? 'K' : 'k';
                case Keys.L:
                    return isShift ? 'L' : 'l';
                case Keys.OemSemicolon:
                    return isShift ? ':' : ';';
                case Keys.OemQuotes:
                    return isShift ? '\"' : '\'';
                case Keys.Z:
                    return isShift ? 'Z' : 'z';
                case Keys.X:
                    return isShift ? 'X' : 'x';
                case Keys.C:
                    return isShift ? 'C' : 'c';
                case Keys.V:
                    return isShift ? 'V' : 'v';
                case Keys.B:
                    return isShift ? 'B' : 'b';
                case Keys.N:
                    return isShift ? 'N' : 'n';
                case Keys.M:
                    return isShift ? 'M' : 'm';
                case Keys.Oemcomma:
                    return isShift ? '<' : ',';
                case Keys.OemPeriod:
                    return isShift ? '>' : '.';
                case Keys.OemQuestion:
                    return isShift ? '?' : '/';
                // Space and Return ignore Shift, and Return maps to a carriage return.
                case Keys.Space:
                    return ' ';
                case Keys.Return:
                    return '\r';
                default:
                    return null;
            }
        }
    }
}
