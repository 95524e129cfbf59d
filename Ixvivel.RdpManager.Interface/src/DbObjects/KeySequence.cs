/*
 * Turns a stored key-sequence string into an ordered list of pieces ready for keyboard input.
 * SplitSequence cuts the string into alternating text pieces and brace tokens, then hands the
 * whole list to ConvertKeywords. ConvertKeywords changes each token in place: key tokens get a
 * single scan-code INPUT, credential and custom tokens get their Text replaced from the passed
 * CredentialBase or ConnectionBase, and wait tokens get a WaitTime. KeySequence carries a
 * sequence's identity and its optional connection-type restriction, and KeySequenceList stores
 * sequences and finds or removes them by Id.
 */
using System;
using System.Collections.Generic;
using Ixvivel.RdpManager.RdpCommon;

namespace Ixvivel.RdpManager.Interface.DbObjects
{
    /// <summary>
    /// User-defined sequence of literal text and {placeholder} tokens that is turned into keyboard
    /// input for a session.
    /// </summary>
    public class KeySequence
    {
        /// <summary>
        /// Set to a fresh Guid by the constructor. KeySequenceList matches on it with Equals, so if
        /// two entries share an Id, only the first one can be found or removed.
        /// </summary>
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Sequence { get; set; }
        /// <summary>
        /// Compared against Guid.Empty by ConnectionRestricted, so any non-empty value limits the
        /// sequence to that one connection type.
        /// </summary>
        public Guid ConnectionType { get; set; }

        /// <summary>
        /// An empty ConnectionType means the sequence applies to every connection type.
        /// </summary>
        public bool ConnectionRestricted
        {
            // A newly constructed sequence returns false here until ConnectionType is given a
            // non-empty Guid.
            get { return ConnectionType != Guid.Empty; }
        }

        #region Construction

        /// <summary>
        /// Each new instance gets its own Id, so sequences built one after another can be told
        /// apart by the Id lookups in KeySequenceList.
        /// </summary>
        public KeySequence()
        {
            Id = Guid.NewGuid();
            // Set explicitly so that a new sequence starts out unrestricted.
            ConnectionType = Guid.Empty;
        }

        #endregion

        #region Methods

        public static List<SequenceObject> ParseSequence(string keySequence)
        {
            return new List<SequenceObject>();
        }

        /// <summary>
        /// Splits on brace pairs so that text and placeholders alternate. For example "a{TAB}b"
        /// gives "a", "{TAB}" (IsVar) and "b". Empty text entries are kept, so "{TAB}" alone gives
        /// "", "{TAB}" and "".
        /// </summary>
        public static List<SequenceObject> SplitSequence(string sSequence, ConnectionBase connInfo, CredentialBase credInfo)
        {
            // Each loop pass adds one text piece and one token, and the leftover text is always
            // added last. The list therefore has an odd count of at least one: an empty input
            // gives a single item whose Text is "".
            var list = new List<SequenceObject>();

            // The loop keeps going while both braces exist anywhere in the string. The closing
            // brace is searched from the opening brace on, so a "}" before the first "{" stays in
            // the text.
            while (sSequence.Contains("{") && sSequence.Contains("}"))
            {
                // Example "x}y{A}": the first "{" is at 3 and the closing search from 3 finds 5,
                // giving the text "x}y" and the token "{A}".
                var startIndex = sSequence.IndexOf("{", StringComparison.Ordinal);
                var stopIndex = sSequence.IndexOf("}", startIndex, StringComparison.Ordinal);
                // Example "}a{": both characters are present, but no "}" follows the "{" at 2.
                // stopIndex is then -1, and the whole string falls through to the final text item.
                if (stopIndex < 0) break;

                var text = sSequence.Substring(0, startIndex);
                // The length stop - start + 1 keeps both braces. For "a{{X}}" the start is 1 and
                // the stop is 4, so the token is "{{X}". The leftover "}" has no "{" before it, so
                // it ends up as trailing text.
                var keyword = sSequence.Substring(startIndex, stopIndex - startIndex + 1);
                // The consumed prefix is dropped, so the next pass finds the next pair. A "{" with
                // no closing brace stays in the trailing text.
                sSequence = sSequence.Remove(0, stopIndex + 1);

                // The text piece is added even when it is empty. For example "{TAB}{TAB}" gives
                // "", "{TAB}", "", "{TAB}" and "".
                list.Add(new SequenceObject { Text = text });
                list.Add(new SequenceObject { IsVar = true, Text = keyword, });
            }

            // Whatever follows the last brace pair, including any unmatched braces, becomes the
            // last item.
            list.Add(new SequenceObject { Text = sSequence });
            // Placeholder resolution runs once, after splitting, over the whole list.
            ConvertKeywords(ref list, connInfo, credInfo);
            // ConvertKeywords changes the items themselves, so the returned list already holds the
            // resolved Text, InputArray and WaitTime values.
            return list;
        }

        /// <summary>
        /// Key tokens set InputArray to a single scan-code key event. Credential, custom and wait
        /// tokens instead rewrite Text or set WaitTime. Unknown tokens stay unchanged, with IsVar
        /// still set.
        /// </summary>
        private static void ConvertKeywords(ref List<SequenceObject> listSequence, ConnectionBase connInfo, CredentialBase credInfo)
        {
            // The loop changes only properties of existing items and never adds or removes
            // entries, so the count and order set by SplitSequence stay the same.
            for (var i = 0; i < listSequence.Count; i++)
            {
                // Plain text items are skipped, so their Text is kept as is, InputArray stays null
                // and WaitTime stays 0.
                if (listSequence[i].IsVar)
                {
                    // Matching uses Contains, so a token only has to include the keyword. Later
                    // key checks overwrite InputArray from earlier ones.
                    if (listSequence[i].Text.Contains("{RETURN}"))
                    {
                        // Each key branch builds a one-element array holding a keyboard INPUT that
                        // sets only wScan and the SCANCODE flag. The INPUT's other fields keep
                        // their default values.
                        listSequence[i].InputArray = new[]
                        {
                            new SendInputApi.INPUT
                            {
                                type = SendInputApi.INPUTType.Keyboard,
                                Event =
                                {
                                    ki =
                                    {
                                        wScan = Convert.ToUInt16(0x1C),
                                        dwFlags = SendInputApi.KEYEVENTF.SCANCODE
                                    }
                                }
                            }
                        };
                    }

                    // A key token has the same shape as every other key token here and differs
                    // from them only in its wScan value.
                    if (listSequence[i].Text.Contains("{TAB}"))
                    {
                        listSequence[i].InputArray = new[]
                        {
                            new SendInputApi.INPUT
                            {
                                type = SendInputApi.INPUTType.Keyboard,
                                Event =
                                {
                                    ki =
                                    {
                                        wScan = 0x0f,
                                        dwFlags = SendInputApi.KEYEVENTF.SCANCODE
                                    }
                                }
                            }
                        };
                    }

                    // A token from SplitSequence holds exactly one "}", at its end, so it can
                    // fully contain at most one of these brace-terminated keywords.
                    if (listSequence[i].Text.Contains("{CTRL}"))
                    {
                        listSequence[i].InputArray = new[]
                        {
                            new SendInputApi.INPUT
                            {
                                type = SendInputApi.INPUTType.Keyboard,
                                Event =
                                {
                                    ki =
                                    {
                                        wScan = 0x1d,
                                        dwFlags = SendInputApi.KEYEVENTF.SCANCODE
                                    }
                                }
                            }
                        };
                    }

                    if (listSequence[i].Text.Contains("{ALT}"))
                    {
                        listSequence[i].InputArray = new[]
                        {
                            new SendInputApi.INPUT
                            {
                                type = SendInputApi.INPUTType.Keyboard,
                                Event =
                                {
                                    ki =
                                    {
                                        wScan = 0x38,
                                        dwFlags = SendInputApi.KEYEVENTF.SCANCODE
                                    }
                                }
                            }
                        };
                    }

                    if (listSequence[i].Text.Contains("{DEL}"))
                    {
                        listSequence[i].InputArray = new[]
                        {
                            new SendInputApi.INPUT
                            {
                                type = SendInputApi.INPUTType.Keyboard,
                                Event =
                                {
                                    ki =
                                    {
                                        wScan = 0x53,
                                        dwFlags = SendInputApi.KEYEVENTF.SCANCODE
                                    }
                                }
                            }
                        };
                    }

                    if (listSequence[i].Text.Contains("{WIN}"))
                    {
                        listSequence[i].InputArray = new[]
                        {
                            new SendInputApi.INPUT
                            {
                                type = SendInputApi.INPUTType.Keyboard,
                                Event =
                                {
                                    ki =
                                    {
                                        wScan = 0x5b,
                                        dwFlags = SendInputApi.KEYEVENTF.SCANCODE
                                    }
                                }
                            }
                        };
                    }

                    if (listSequence[i].Text.Contains("{END}"))
                    {
                        listSequence[i].InputArray = new[]
                        {
                            new SendInputApi.INPUT
                            {
                                type = SendInputApi.INPUTType.Keyboard,
                                Event =
                                {
                                    ki =
                                    {
                                        wScan = 0x4f,
                                        dwFlags = SendInputApi.KEYEVENTF.SCANCODE
                                    }
                                }
                            }
                        };
                    }

                    if (listSequence[i].Text.Contains("{INSERT}"))
                    {
                        listSequence[i].InputArray = new[]
                        {
                            new SendInputApi.INPUT
                            {
                                type = SendInputApi.INPUTType.Keyboard,
                                Event =
                                {
                                    ki =
                                    {
                                        wScan = 0x52,
                                        dwFlags = SendInputApi.KEYEVENTF.SCANCODE
                                    }
                                }
                            }
                        };
                    }

                    // Each of the four arrow branches sets its own wScan, and each works the same
                    // way as the other key branches.
                    if (listSequence[i].Text.Contains("{ARROWLEFT}"))
                    {
                        listSequence[i].InputArray = new[]
                        {
                            new SendInputApi.INPUT
                            {
                                type = SendInputApi.INPUTType.Keyboard,
                                Event =
                                {
                                    ki =
                                    {
                                        wScan = 0x4b,
                                        dwFlags = SendInputApi.KEYEVENTF.SCANCODE
                                    }
                                }
                            }
                        };
                    }

                    if (listSequence[i].Text.Contains("{ARROWRIGHT}"))
                    {
                        listSequence[i].InputArray = new[]
                        {
                            new SendInputApi.INPUT
                            {
                                type = SendInputApi.INPUTType.Keyboard,
                                Event =
                                {
                                    ki =
                                    {
                                        wScan = 0x4d,
                                        dwFlags = SendInputApi.KEYEVENTF.SCANCODE
                                    }
                                }
                            }
                        };
                    }

                    if (listSequence[i].Text.Contains("{ARROWUP}"))
                    {
                        listSequence[i].InputArray = new[]
                        {
                            new SendInputApi.INPUT
                            {
                                type = SendInputApi.INPUTType.Keyboard,
                                Event =
                                {
                                    ki =
                                    {
                                        wScan = 0x48,
                                        dwFlags = SendInputApi.KEYEVENTF.SCANCODE
                                    }
                                }
                            }
                        };
                    }

                    if (listSequence[i].Text.Contains("{ARROWDOWN}"))
                    {
                        listSequence[i].InputArray = new[]
                        {
                            new SendInputApi.INPUT
                            {
                                type = SendInputApi.INPUTType.Keyboard,
                                Event =
                                {
                                    ki =
                                    {
                                        wScan = 0x50,
                                        dwFlags = SendInputApi.KEYEVENTF.SCANCODE
                                    }
                                }
                            }
                        };
                    }

                    // This else chain belongs only to the POS1 check. The credential, custom and
                    // wait branches are reached only when the token does not contain {POS1}.
                    if (listSequence[i].Text.Contains("{POS1}"))
                    {
                        // A match here fills InputArray and skips the whole else chain below.
                        // Every other key token still walks through the credential, custom and
                        // wait tests, but none of those match it.
                        listSequence[i].InputArray = new[]
                        {
                            new SendInputApi.INPUT
                            {
                                type = SendInputApi.INPUTType.Keyboard,
                                Event =
                                {
                                    ki =
                                    {
                                        wScan = 0x47,
                                        dwFlags = SendInputApi.KEYEVENTF.SCANCODE
                                    }
                                }
                            }
                        };
                    }

                    else if (listSequence[i].Text.Contains("{PASSWORD}"))
                    {
                        // Without credentials the placeholder text itself stays in the list.
                        if (credInfo != null)
                        {
                            // Text now holds the password itself, while IsVar stays true and
                            // InputArray stays null. The item differs from a plain text item only
                            // by that flag.
                            listSequence[i].Text = credInfo.Password;
                        }
                    }

                    else if (listSequence[i].Text.Contains("{DOMAIN}"))
                    {
                        if (credInfo != null)
                        {
                            // Works the same way as the password branch, but the Text is taken
                            // from the credential's Domain.
                            listSequence[i].Text = credInfo.Domain;
                        }
                    }

                    else if (listSequence[i].Text.Contains("{USERNAME}"))
                    {
                        if (credInfo != null)
                        {
                            // Works the same way as the password branch, but the Text is taken
                            // from the credential's Username.
                            listSequence[i].Text = credInfo.Username;
                        }
                    }

                    else if (listSequence[i].Text.StartsWith("{CUSTOM:"))
                    {
                        // Without connection data, the "{CUSTOM:...}" text stays as it was. The
                        // StartsWith test also means that "{{CUSTOM:x}" is never treated as a
                        // custom token.
                        if (connInfo != null)
                        {
                            // The name between ':' and '}' is compared case-insensitively. For
                            // example "{CUSTOM:Port}" matches a field named "PORT". The first
                            // match wins, and with no match the token text remains.
                            var dCustomKey = listSequence[i].Text
                                .Substring(listSequence[i].Text.IndexOf(":") + 1,
                                    listSequence[i].Text.IndexOf("}") - (listSequence[i].Text.IndexOf(":") + 1));

                            // DefaultAdditional is walked in its own order, so if several fields
                            // differ only in letter case, the earliest one supplies the value.
                            foreach (var additional in connInfo.DefaultAdditional)
                            {
                                // Both names are upper-cased with the current culture before they
                                // are compared.
                                if (additional.Name.ToUpper().Equals(dCustomKey.ToUpper()))
                                {
                                    listSequence[i].Text = additional.Value;
                                    break;
                                }
                            }
                        }
                    }

                    else if (listSequence[i].Text.StartsWith("{WAIT:"))
                    {
                        // A value that is not a number leaves WaitTime at 0. For example
                        // "{WAIT:500}" sets 500.
                        var waitTime = 0;

                        // The value runs from the first ":" up to the first "}". For "{WAIT:500}"
                        // the colon is at 5 and the brace at 9, so Substring(6, 3) gives "500".
                        // "{WAIT:-5}" also parses and yields -5.
                        if (int.TryParse(
                            listSequence[i].Text.Substring(listSequence[i].Text.IndexOf(":") + 1,
                                listSequence[i].Text.IndexOf("}") - (listSequence[i].Text.IndexOf(":") + 1)), out waitTime))
                        {
                            // Text keeps its "{WAIT:500}" form, IsVar stays true and InputArray
                            // stays null, so only WaitTime tells this item apart.
                            listSequence[i].WaitTime = waitTime;
                        }
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// A single split piece. IsVar marks a brace token, and Text becomes the resolved value for
        /// credential and custom tokens.
        /// </summary>
        public class SequenceObject
        {
            /// <summary>
            /// Stays 0 unless a wait token parses successfully.
            /// </summary>
            public int WaitTime { get; set; }
            public string Text { get; set; }
            public bool IsVar { get; set; }
            /// <summary>
            /// Null for text items and for credential, custom and wait tokens. For each matched key
            /// token it holds a one-element array.
            /// </summary>
            public SendInputApi.INPUT[] InputArray { get; set; }
        }
    }

    /// <summary>
    /// Sequences can still be added through List&lt;KeySequence&gt;'s own methods, which do no
    /// duplicate-Id check, so the Id lookups below always return the first entry in list order.
    /// </summary>
    [Serializable]
    public class KeySequenceList : List<KeySequence>
    {
        public ConnectionBase Target { get; set; }

        public bool Execute(int id)
        {
            return true;
        }

        /// <summary>
        /// Linear search by Id; returns null when nothing matches.
        /// </summary>
        public KeySequence GetById(Guid id)
        {
            foreach (var keySequence in this)
            {
                // If Ids repeat, the entry that comes earliest in the list is returned.
                if (keySequence.Id.Equals(id)) return keySequence;
            }
            return null;
        }

        /// <summary>
        /// Returns right after Remove, so changing the list during the foreach causes no
        /// enumeration error. Only the first match is removed.
        /// </summary>
        public bool RemoveById(Guid sequenceId)
        {
            foreach (var keySequence in this)
            {
                if (keySequence.Id.Equals(sequenceId))
                {
                    // Remove finds the first element equal to this instance. KeySequence does not
                    // override Equals, so that element is this same object.
                    Remove(keySequence);
                    return true;
                }
            }
            return false;
        }
    }
}
