// Small working replacement for the SimpleJson library, written for this client (not the original).
using System;
using System.Globalization;
using System.Text;

namespace SimpleJson
{
    /// <summary>
    /// JSON text reader. Besides standard JSON it accepts single-quoted strings, which the client
    /// itself sends (for example "[{'e':'usr.png'}]").
    /// </summary>
    public static class JSON
    {
        /// <summary>
        /// Parses the text; null, empty or blank text gives null. Malformed text throws
        /// FormatException.
        /// </summary>
        public static JSONNode Parse(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return null;
            }

            Reader reader = new Reader(text);
            JSONNode result = reader.ReadValue();
            reader.SkipWhitespace();
            if (!reader.AtEnd)
            {
                throw reader.Error("unexpected text after the value");
            }
            return result;
        }

        private sealed class Reader
        {
            private readonly string _text;
            private int _position;

            public Reader(string text)
            {
                _text = text;
            }

            public bool AtEnd
            {
                get
                {
                    return _position >= _text.Length;
                }
            }

            /// <summary>
            /// Errors here are FormatException carrying the reader position; the SimpleJSON library
            /// throws plain Exception with a "JSON Parse:" message instead.
            /// </summary>
            public FormatException Error(string message)
            {
                return new FormatException("JSON: " + message + " at position " + _position.ToString(CultureInfo.InvariantCulture) + ".");
            }

            public void SkipWhitespace()
            {
                while (!AtEnd && char.IsWhiteSpace(_text[_position]))
                {
                    _position++;
                }
            }

            public JSONNode ReadValue()
            {
                SkipWhitespace();
                if (AtEnd)
                {
                    throw Error("value expected");
                }

                char c = _text[_position];
                switch (c)
                {
                    case '{':
                        return ReadObject();
                    case '[':
                        return ReadArray();
                    case '"':
                    case '\'':
                        return new JSONData(ReadString());
                    case 't':
                        ReadWord("true");
                        return JSONData.CreateBool(true);
                    case 'f':
                        ReadWord("false");
                        return JSONData.CreateBool(false);
                    case 'n':
                        ReadWord("null");
                        return JSONData.CreateNull();
                    default:
                        if (c == '-' || (c >= '0' && c <= '9'))
                        {
                            return ReadNumber();
                        }
                        throw Error("unexpected character '" + c + "'");
                }
            }

            private JSONClass ReadObject()
            {
                JSONClass result = new JSONClass();
                _position++;
                SkipWhitespace();
                if (TryConsume('}'))
                {
                    return result;
                }

                while (true)
                {
                    SkipWhitespace();
                    if (AtEnd || (_text[_position] != '"' && _text[_position] != '\''))
                    {
                        throw Error("quoted key expected");
                    }
                    string key = ReadString();
                    SkipWhitespace();
                    if (!TryConsume(':'))
                    {
                        throw Error("':' expected");
                    }
                    result.Add(key, ReadValue());
                    SkipWhitespace();
                    if (TryConsume(','))
                    {
                        continue;
                    }
                    if (TryConsume('}'))
                    {
                        return result;
                    }
                    throw Error("',' or '}' expected");
                }
            }

            private JSONArray ReadArray()
            {
                JSONArray result = new JSONArray();
                _position++;
                SkipWhitespace();
                if (TryConsume(']'))
                {
                    return result;
                }

                while (true)
                {
                    result.Add(ReadValue());
                    SkipWhitespace();
                    if (TryConsume(','))
                    {
                        continue;
                    }
                    if (TryConsume(']'))
                    {
                        return result;
                    }
                    throw Error("',' or ']' expected");
                }
            }

            private string ReadString()
            {
                char quote = _text[_position];
                _position++;
                StringBuilder builder = new StringBuilder();
                while (true)
                {
                    if (AtEnd)
                    {
                        throw Error("unterminated string");
                    }

                    char c = _text[_position++];
                    if (c == quote)
                    {
                        return builder.ToString();
                    }
                    if (c != '\\')
                    {
                        builder.Append(c);
                        continue;
                    }
                    if (AtEnd)
                    {
                        throw Error("unterminated escape");
                    }

                    char escape = _text[_position++];
                    switch (escape)
                    {
                        case '"':
                        case '\'':
                        case '\\':
                        case '/':
                            builder.Append(escape);
                            break;
                        case 'b':
                            builder.Append('\b');
                            break;
                        case 'f':
                            builder.Append('\f');
                            break;
                        case 'n':
                            builder.Append('\n');
                            break;
                        case 'r':
                            builder.Append('\r');
                            break;
                        case 't':
                            builder.Append('\t');
                            break;
                        case 'u':
                            int code;
                            if (_position + 4 > _text.Length
                                || !int.TryParse(_text.AsSpan(_position, 4), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out code))
                            {
                                throw Error("bad \\u escape");
                            }
                            builder.Append((char)code);
                            _position += 4;
                            break;
                        default:
                            // An unknown escape is an error here, whereas the SimpleJSON library
                            // appends the escaped character and goes on.
                            throw Error("unknown escape '\\" + escape + "'");
                    }
                }
            }

            private JSONData ReadNumber()
            {
                int start = _position;
                TryConsume('-');
                int digits = SkipDigits();
                if (TryConsume('.'))
                {
                    digits += SkipDigits();
                }
                if (digits > 0 && (TryConsume('e') || TryConsume('E')))
                {
                    if (!TryConsume('+'))
                    {
                        TryConsume('-');
                    }
                    if (SkipDigits() == 0)
                    {
                        throw Error("exponent digits expected");
                    }
                }
                if (digits == 0)
                {
                    throw Error("digits expected");
                }
                return JSONData.CreateNumber(_text.Substring(start, _position - start));
            }

            private int SkipDigits()
            {
                int count = 0;
                while (!AtEnd && _text[_position] >= '0' && _text[_position] <= '9')
                {
                    _position++;
                    count++;
                }
                return count;
            }

            private void ReadWord(string word)
            {
                if (string.CompareOrdinal(_text, _position, word, 0, word.Length) != 0)
                {
                    throw Error("'" + word + "' expected");
                }
                _position += word.Length;
            }

            private bool TryConsume(char c)
            {
                if (!AtEnd && _text[_position] == c)
                {
                    _position++;
                    return true;
                }
                return false;
            }
        }
    }
}
