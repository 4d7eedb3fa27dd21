// Stand-in for the product's message catalogue WMsg.MsgManager: texts come from Messages.txt shipped with the program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace WMsg
{
    public static class MsgManager
    {
        private static Dictionary<string, string> moMessages;
        private static readonly object moLock = new object();

        /// <summary>Text of message sCode ("M_nnnn"); the code itself when the catalogue has no entry.</summary>
        public static string GetMessage(string sCode)
        {
            lock (moLock)
            {
                if (moMessages == null) moMessages = Load();
            }
            string s;
            if (sCode != null && moMessages.TryGetValue(sCode.Trim(), out s)) return s;
            return sCode ?? string.Empty;
        }

        private static Dictionary<string, string> Load()
        {
            Dictionary<string, string> o = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            string sText = null;
            try
            {
                string sFile = Path.Combine(Path.GetDirectoryName(typeof(MsgManager).Assembly.Location) ?? ".", "Messages.txt");
                if (File.Exists(sFile)) sText = File.ReadAllText(sFile);
            }
            catch (Exception) { }
            if (sText == null)
            {
                using (Stream s = typeof(MsgManager).Assembly.GetManifestResourceStream("WMsg.Messages.txt"))
                    if (s != null) using (StreamReader r = new StreamReader(s)) sText = r.ReadToEnd();
            }
            foreach (string sLine in (sText ?? string.Empty).Split('\n'))
            {
                string l = sLine.TrimEnd('\r');
                int i = l.IndexOf('=');
                if (l.StartsWith("#") || i <= 0) continue;
                o[l.Substring(0, i).Trim()] = l.Substring(i + 1).Replace("\\n", "\n");
            }
            return o;
        }
    }
}
