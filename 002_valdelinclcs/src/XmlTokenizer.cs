/*
 * Splits an XML byte stream into tokens incrementally, finishing at most one token per Parse call
 * and never building a document. Parse decodes one byte at a time through a stateful Decoder,
 * appends the characters to a buffer, and drives a stack of states. When a token ends, Parse sets
 * Value and ValueType and returns the offset just past that byte, so the caller calls Parse again
 * from there with the remaining count. Element depth carries across calls, and Completed turns
 * true when a top-level element closes. Reset clears all of this state.
 */
using System;
using System.Text;
using System.Collections;

namespace valdelin.clcs
{
    class XmlTokenizerException : Exception
    {
        private string m_Message;

        internal XmlTokenizerException(string sMessage, int nLine, int nPos)
        {
            m_Message = String.Format(
                "Parsing error [{0},{1}]: {2}",
                nLine + 1,
                nPos + 1,
                sMessage);
        }

        public override string Message
        {
            get { return m_Message; }
        }
    }

    class XmlTokenizer
    {
        /// <summary>
        /// Token kinds reported through ValueType; kTypeUndefined is set at the start of every
        /// Parse call.
        /// </summary>
        public enum kType
        {
            kTypeUndefined,
            kTypeText,
            kTypeComment,
            kTypeCData,
            kTypeQBlock,
            kTypeControlBlock,
            kTypeElement,
            kTypeEmptyElement,
            kTypeEndElement,
        }
        /// <summary>
        /// The bottom entry of the state stack is kStateText; each construct pushes states that are
        /// popped together when it closes.
        /// </summary>
        internal enum kState
        {
            kStateText,
            kStateOpenBracket,
            kStateExclamation,
            kStateQuestion,
            kStateElement,
            kStateEndElement,
            kStateComment,
            kStateCData,
            kStateControlBlock,
            kStateSingleQuotes,
            kStateDoubleQuotes,
        }
        private const string kCommentStart = "<!--";
        private const string kCommentEnd = "-->";
        private const string kCDataStart = "<![CDATA[";
        private const string kCDataEnd = "]]>";
        private const string kDocType = "<!DOCTYPE";
        private const string kNotation = "<!NOTATION";
        private const string kXmlHeader = "<?xml";
        private const string kPiInstruction = "<?pi";
        private const string kInstruction = "<?";
        private const string kInstructionEnd = "?>";

        /// <summary>
        /// m_lineNum and m_linePos are 0-based; m_offset counts every byte consumed since Reset,
        /// across all Parse calls, and is exposed as Position.
        /// </summary>
        private int m_lineNum = 0;
        private int m_linePos = 0;
        private int m_offset = 0;
        /// <summary>
        /// Count of open start elements; it carries across Parse calls.
        /// </summary>
        private int m_depth = 0;
        private bool m_completed = false;
        private Encoding m_encoding = new UTF8Encoding();
        /// <summary>
        /// Holds the bytes of a partly decoded character between calls, so a character split across
        /// two buffers still decodes.
        /// </summary>
        private Decoder m_decoder = null;
        /// <summary>
        /// Characters of the token being scanned; cleared when a token ends, except that text
        /// ending at '&lt;' leaves the '&lt;' behind.
        /// </summary>
        private StringBuilder m_buffer = new StringBuilder();
        private string m_value = string.Empty;
        private kType m_valueType = kType.kTypeUndefined;
        /// <summary>
        /// m_currentState always mirrors the top of this stack, because pushState and popState both
        /// update it.
        /// </summary>
        private Stack m_states = new Stack();
        private kState m_currentState = kState.kStateText;

        internal XmlTokenizer()
        {
            Reset();
        }

        public int Parse(byte[] i_buffer,
         int i_offset,
         int i_count)
        {
            bool done = true;
            // Two slots because one byte can finish a sequence that decodes to a surrogate pair;
            // both chars are appended, but only the first drives the state checks.
            char[] ch = new char[2];

            // Value, ValueType and Completed describe only the token finished by this call.
            m_value = string.Empty;
            m_valueType = kType.kTypeUndefined;
            m_completed = false;
            // When the body clears done, the increments still run before the test, so the returned
            // i_offset is one past the byte that ended the token. It is the end of the range when
            // no token ended.
            for (int e = i_count + i_offset; done && i_offset < e;
             i_offset++, m_offset++)
            {
                // GetChars returns 0 while a multibyte sequence is incomplete, so such bytes
                // change neither the buffer nor the line position.
                int n = m_decoder.GetChars(i_buffer, i_offset, 1, ch, 0);
                if (n != 0)
                {
                    char c = ch[0];
                    m_buffer.Append(ch, 0, n);
                    // '\r' is not counted, so CRLF advances one line and leaves the column at 0.
                    if (c == '\n')
                    {
                        m_lineNum++;
                        m_linePos = 0;
                    }
                    else if (c != '\r')
                    {
                        m_linePos++;
                    }
                    switch (m_currentState)
                    {
                        case kState.kStateText:
                            // Everything before '<' becomes the text token, and only '<' stays in
                            // the buffer. For "ab<x/>", the first call returns 3 with Value "ab",
                            // and the next call from offset 3 returns "<x/>". Empty text, as
                            // between two tags, does not stop the loop.
                            if (c == '<')
                            {
                                m_value = m_buffer.ToString(
                                 0, m_buffer.Length - 1);
                                m_buffer.Remove(0,
                                 m_buffer.Length - 1);
                                m_valueType = kType.kTypeText;
                                done = m_value.Length == 0;
                                pushState(kState.kStateOpenBracket);
                                if (m_value == "values are \"kFrame\" or \"kCell\"")
                                {
                                    done = false;
                                }
                            }
                            break;
                        case kState.kStateOpenBracket:
                            if (c == '!')
                            {
                                pushState(kState.kStateExclamation);
                            }
                            else if (c == '?')
                            {
                                pushState(kState.kStateQuestion);
                            }
                            else if (c == '/')
                            {
                                pushState(kState.kStateEndElement);
                            }
                            else
                            {
                                // Whitespace right after '<', as in "< a>", is rejected; any other
                                // character starts an element tag.
                                if (Char.IsWhiteSpace(c))
                                {
                                    throw new XmlTokenizerException(
                                     "Invalid space after <",
                                     m_lineNum, m_linePos);
                                }
                                pushState(kState.kStateElement);
                            }
                            break;
                        case kState.kStateExclamation:
                            {
                                // The buffer begins with '<', so the prefix tests match only once
                                // enough characters have arrived: "<!--" after four, "<![CDATA["
                                // after nine. Whitespace before either match, as after
                                // "<!DOCTYPE", makes the construct a declaration block.
                                string s = m_buffer.ToString();
                                if (s.StartsWith(kCommentStart))
                                {
                                    pushState(kState.kStateComment);
                                }
                                else if (s.StartsWith(kCDataStart))
                                {
                                    pushState(kState.kStateCData);
                                }
                                else if (Char.IsWhiteSpace(c))
                                {
                                    pushState(kState.kStateControlBlock);
                                }
                            }
                            break;
                        case kState.kStateQuestion:
                            if (c == '"')
                            {
                                pushState(kState.kStateDoubleQuotes);
                            }
                            else if (c == '\'')
                            {
                                pushState(kState.kStateSingleQuotes);
                            }
                            else if (c == '>' && m_buffer[m_buffer.Length - 2] == '?')
                            {
                                m_value = m_buffer.ToString();
                                m_buffer.Remove(0, m_buffer.Length);
                                m_valueType = kType.kTypeQBlock;
                                done = false;
                                popState();
                                popState();
                            }
                            break;
                        case kState.kStateElement:
                            // Quote states keep a '>' inside an attribute value, as in <a t=">">,
                            // from ending the tag.
                            if (c == '"')
                                pushState(kState.kStateDoubleQuotes);
                            else if (c == '\'')
                                pushState(kState.kStateSingleQuotes);
                            else if (c == '>')
                            {
                                m_value = m_buffer.ToString();
                                m_buffer.Remove(0, m_buffer.Length);
                                // A '/' just before '>' marks an empty element such as "<b/>". It
                                // leaves depth unchanged and completes the document only at depth
                                // 0.
                                if (m_value[m_value.Length - 2] == '/')
                                {
                                    m_valueType = kType.kTypeEmptyElement;
                                    if (m_depth == 0)
                                        m_completed = true;
                                }
                                else
                                {
                                    m_valueType = kType.kTypeElement;
                                    // For "<a><b/></a>", "<a>" raises depth to 1, "<b/>" keeps it
                                    // at 1, and "</a>" drops it to 0 and sets Completed.
                                    m_depth++;
                                }
                                done = false;
                                popState();
                                popState();
                            }
                            break;
                        case kState.kStateEndElement:
                            if (c == '>')
                            {
                                m_value = m_buffer.ToString();
                                m_buffer.Remove(0, m_buffer.Length);
                                m_valueType = kType.kTypeEndElement;
                                if (--m_depth == 0)
                                    m_completed = true;
                                done = false;
                                popState();
                                popState();
                            }
                            break;
                        case kState.kStateComment:
                            // Only a '>' that completes "-->" ends the comment; the three pops
                            // undo Comment, Exclamation and OpenBracket.
                            if (c == '>' && m_buffer.ToString().EndsWith(kCommentEnd))
                            {
                                m_value = m_buffer.ToString();
                                m_buffer.Remove(0, m_buffer.Length);
                                m_valueType = kType.kTypeComment;
                                done = false;
                                popState();
                                popState();
                                popState();
                            }
                            break;
                        case kState.kStateCData:
                            // Likewise, CDATA ends only at a '>' that completes "]]>".
                            if (c == '>' && m_buffer.ToString().EndsWith(kCDataEnd))
                            {
                                m_value = m_buffer.ToString();
                                m_buffer.Remove(0, m_buffer.Length);
                                m_valueType = kType.kTypeCData;
                                done = false;
                                popState();
                                popState();
                                popState();
                            }
                            break;
                        case kState.kStateControlBlock:
                            if (c == '"')
                            {
                                pushState(kState.kStateDoubleQuotes);
                            }
                            else if (c == '\'')
                            {
                                pushState(kState.kStateSingleQuotes);
                            }
                            else if (c == '>')
                            {
                                // A declaration block ends at the first '>' outside quotes.
                                m_value = m_buffer.ToString();
                                m_buffer.Remove(0, m_buffer.Length);
                                m_valueType = kType.kTypeControlBlock;
                                done = false;
                                popState();
                                popState();
                                popState();
                            }
                            break;
                        case kState.kStateDoubleQuotes:
                            if (c == '"')
                            {
                                // The closing quote returns to the state that pushed it: element,
                                // instruction or declaration.
                                popState();
                            }
                            break;
                        case kState.kStateSingleQuotes:
                            if (c == '\'')
                            {
                                popState();
                            }
                            break;
                    }
                }
            }
            return i_offset;
        }

        public int Position
        {
            get { return m_offset; }
        }

        public Encoding Encoding
        {
            get { return m_encoding; }
            set
            {
                m_encoding = value;
                // A fresh decoder drops the bytes of any partly received character.
                m_decoder = m_encoding.GetDecoder();
            }
        }

        public string Value
        {
            get { return m_value; }
        }

        public kType ValueType
        {
            get { return m_valueType; }
        }

        public int Depth
        {
            get { return m_depth; }
        }

        public int LineNumber
        {
            get { return m_lineNum; }
        }

        public int LinePosition
        {
            get { return m_linePos; }
        }

        public bool Completed
        {
            get { return m_completed; }
        }

        internal kState State
        {
            get { return m_currentState; }
        }

        public void Reset()
        {
            m_lineNum = 0;
            m_linePos = 0;
            m_offset = 0;
            m_completed = false;
            m_depth = 0;
            // The decoder is made from the current Encoding, so an Encoding set before Reset stays
            // in effect.
            m_decoder = m_encoding.GetDecoder();
            m_buffer = new StringBuilder();
            m_value = string.Empty;
            m_valueType = kType.kTypeUndefined;
            m_states = new Stack();
            // Text is the bottom state, which popState refuses to remove.
            pushState(kState.kStateText);
        }

        private void pushState(kState i_st)
        {
            m_states.Push(m_currentState = i_st);
        }

        private kState popState()
        {
            // Throws if the pop left the stack empty, so the bottom text state is never lost;
            // otherwise the new top becomes current.
            m_states.Pop();
            if (m_states.Count == 0)
                throw new Exception("Invalid State m_states.Count==0;");
            m_currentState = (kState)m_states.Peek();
            return m_currentState;
        }
    }
}
