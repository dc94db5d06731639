using System.Collections.Generic;
using System.Text;

namespace DorbeRio
{
    public static class SqlScriptRunner
    {
        /// <summary>
        /// Splits a .sql script on lines that contain only "GO" (case-insensitive).
        /// Each batch must be executed separately via SqlCommand.
        /// </summary>
        public static string[] SplitBatches(string script)
        {
            var parts = script.Replace("\r\n", "\n").Split('\n');
            var batches = new List<string>();
            var sb = new StringBuilder();
            foreach (var raw in parts)
            {
                var t = raw.Trim();
                // Trim lets "  go  " count as a separator. "GO 5" and GO followed by a comment are
                // not recognised and stay in the batch.
                if (t.Equals("GO", System.StringComparison.OrdinalIgnoreCase))
                {
                    // Consecutive GO lines add no empty batch, but blank lines between them still
                    // form a whitespace-only batch.
                    if (sb.Length > 0) { batches.Add(sb.ToString()); sb.Clear(); }
                }
                else sb.AppendLine(raw);
            }
            if (sb.Length > 0) batches.Add(sb.ToString());
            return batches.ToArray();
        }
    }
}
