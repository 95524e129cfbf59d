/*
 * Holds named on/off flags as a string-to-bool dictionary and converts them to and from a single
 * text line. ToString writes key:value pairs joined by commas and GetDict reads that form back, so
 * the two must stay in step. Keys missing from the dictionary read as true.
 */
using System;
using System.Collections.Generic;
using System.Text;
using NLog;

namespace Ixvivel.RdpManager.Controller
{
    public class PluginContextConfig : Dictionary<string, bool>
    {
        private static Logger _log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Scans the entries linearly. An absent key yields true, so calling Switch on a new key
        /// stores false.
        /// </summary>
        public bool GetValue(string key)
        {
            foreach (var item in this)
            {
                if (item.Key == key)
                    return item.Value;
            }
            return true;
        }

        public void Update(string key, bool value)
        {
            // Removing first means Add never throws on a key that already exists.
            Remove(key);
            Add(key, value);
        }

        public void Switch(string key)
        {
            var value = GetValue(key);
            Update(key, !value);
        }

        public override string ToString()
        {
            var result = new StringBuilder();
            foreach (var entry in this)
                result.Append(entry.Key).Append(":").Append(entry.Value).Append(',');
            return result.ToString().TrimEnd(',');
        }

        public static PluginContextConfig GetDict(string value)
        {
            var result = new PluginContextConfig();
            try
            {
                // Splitting on both separators gives alternating key and value tokens, e.g.
                // "a:True,b:False" becomes a, True, b, False.
                var flags = value.Split(new[] {':', ','}, StringSplitOptions.RemoveEmptyEntries);
                for (var i = 0; i < flags.Length; i += 2)
                {
                    var key = flags[i];
                    // An odd token count or a value that is not a boolean throws here, and the
                    // catch below then returns the pairs parsed so far.
                    var flag = Boolean.Parse(flags[i + 1]);
                    if (result.ContainsKey(key))
                        result[key] = flag;
                    else
                        result.Add(key, flag);                    
                }                
            }
            catch (Exception ex)
            {
                _log.Error(ex, "Restore Plugin Toolbar settings failed");
            }

            return result;
        }
    }
}
