// Stand-in for the product's formula evaluator (Evaluator.Evaluator): arithmetic expressions evaluated with the DataTable expression engine.
using System;
using System.Data;
using System.Globalization;

namespace Evaluator
{
    public static class Evaluator
    {
        /// <summary>The value of an arithmetic expression such as "2*(3+4)/7" as text (invariant culture); throws when it cannot be evaluated.</summary>
        public static string EvalToString(string sExpression)
        {
            using (DataTable dt = new DataTable())
            {
                dt.Locale = CultureInfo.InvariantCulture;
                object o = dt.Compute(sExpression, string.Empty);
                return Convert.ToString(o is DBNull ? "" : o, CultureInfo.InvariantCulture);
            }
        }
    }
}
