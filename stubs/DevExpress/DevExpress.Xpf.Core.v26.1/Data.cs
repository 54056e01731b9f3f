// Stand-in for DevExpress.Data and DevExpress.Utils (not served by any package registry): filter
// criteria (built, combined, parsed and written back as text) and the shared enums, with only the
// members the project uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
}

namespace DevExpress.XtraEditors
{
    /// <summary>Keeps the editors' UI automation setting; the stand-in has no WinForms editors that read it.</summary>
    public static class WindowsFormsSettings
    {
        public static DevExpress.Utils.DefaultBoolean UseUIAutomation { get; set; }
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ErrorType { None, Default, Information, Warning, Critical }
}

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }
    public enum ColumnSortMode { Default, Value, DisplayText, Custom, Auto }
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
}

namespace DevExpress.Data.TreeList
{
    public enum NodeChangeType { Add, Remove, Content, Expand, Collapse, CheckBox, IsCheckBoxEnabled }

    public abstract class TreeListNodeBase
    {
        public object Content { get; set; }
        public bool IsExpanded { get; set; }
    }
}

namespace DevExpress.Data.Filtering
{
    /// <summary>
    /// Only the six comparisons are kept; the DevExpress enum also has arithmetic, bitwise and Like
    /// members, which neither the stub nor its parser knows.
    /// </summary>
    public enum BinaryOperatorType { Equal, NotEqual, Greater, Less, LessOrEqual, GreaterOrEqual }
    public enum GroupOperatorType { And, Or }
    /// <summary>
    /// Only Not exists here; the DevExpress enum also has IsNull, Minus, Plus and BitwiseNot.
    /// </summary>
    public enum UnaryOperatorType { Not }
    /// <summary>
    /// A small subset of the DevExpress enum, which also has functions such as Iif, IsNull, Upper
    /// and Lower; the parser turns only these names into calls.
    /// </summary>
    public enum FunctionOperatorType { Contains, StartsWith, EndsWith, Custom }

    /// <summary>A filter condition tree. Combine with <c>&amp;</c>, <c>|</c>, <c>!</c> or <see cref="And"/>/<see cref="Or"/>
    /// (a null operand is left out), read from text with <see cref="Parse"/>, write back with ToString.</summary>
    public abstract class CriteriaOperator
    {
        public static CriteriaOperator And(params CriteriaOperator[] operands) => GroupOperator.Combine(GroupOperatorType.And, operands);
        public static CriteriaOperator Or(params CriteriaOperator[] operands) => GroupOperator.Combine(GroupOperatorType.Or, operands);

        public static CriteriaOperator operator &(CriteriaOperator left, CriteriaOperator right) => And(left, right);
        public static CriteriaOperator operator |(CriteriaOperator left, CriteriaOperator right) => Or(left, right);
        public static CriteriaOperator operator !(CriteriaOperator operand) => operand == null ? null : new UnaryOperator(UnaryOperatorType.Not, operand);

        // Neither true nor false, so that && and || combine both operands as & and | do.
        public static bool operator true(CriteriaOperator operand) => false;
        public static bool operator false(CriteriaOperator operand) => false;

        /// <summary>Reads criteria text such as <c>[Name] = 'x' And [Tick] &gt;= ?</c>; each <c>?</c> takes the next parameter.</summary>
        public static CriteriaOperator Parse(string criteria, params object[] parameters)
            => string.IsNullOrWhiteSpace(criteria) ? null : new CriteriaParser(criteria, parameters).ParseAll();

        public static string ToString(CriteriaOperator criteria) => criteria?.ToString();

        internal static string Wrap(CriteriaOperator op) => op is GroupOperator || op is BinaryOperator ? "(" + op + ")" : op?.ToString();
    }

    public class CriteriaOperatorCollection : List<CriteriaOperator>
    {
    }

    public class OperandProperty : CriteriaOperator
    {
        public OperandProperty(string propertyName) { PropertyName = propertyName; }
        public string PropertyName { get; set; }
        public override string ToString() => "[" + PropertyName + "]";
    }

    public class OperandValue : CriteriaOperator
    {
        public OperandValue(object value) { Value = value; }
        public object Value { get; set; }

        public override string ToString() => Value switch
        {
            null => "null",
            string s => "'" + s.Replace("'", "''") + "'",
            bool b => b ? "True" : "False",
            DateTime d => "#" + d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "#",
            IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
            _ => "'" + Value + "'",
        };
    }

    public class BinaryOperator : CriteriaOperator
    {
        public BinaryOperator(CriteriaOperator leftOperand, CriteriaOperator rightOperand, BinaryOperatorType type)
        {
            LeftOperand = leftOperand; RightOperand = rightOperand; OperatorType = type;
        }

        public BinaryOperator(string propertyName, object value, BinaryOperatorType type = BinaryOperatorType.Equal)
            : this(new OperandProperty(propertyName), new OperandValue(value), type) { }

        public CriteriaOperator LeftOperand { get; set; }
        public CriteriaOperator RightOperand { get; set; }
        public BinaryOperatorType OperatorType { get; set; }

        internal static readonly Dictionary<BinaryOperatorType, string> Symbols = new Dictionary<BinaryOperatorType, string>
        {
            [BinaryOperatorType.Equal] = "=", [BinaryOperatorType.NotEqual] = "<>", [BinaryOperatorType.Greater] = ">",
            [BinaryOperatorType.Less] = "<", [BinaryOperatorType.LessOrEqual] = "<=", [BinaryOperatorType.GreaterOrEqual] = ">=",
        };

        public override string ToString() => LeftOperand + " " + Symbols[OperatorType] + " " + RightOperand;
    }

    public class UnaryOperator : CriteriaOperator
    {
        public UnaryOperator(UnaryOperatorType type, CriteriaOperator operand) { OperatorType = type; Operand = operand; }
        public UnaryOperatorType OperatorType { get; set; }
        public CriteriaOperator Operand { get; set; }
        public override string ToString() => "Not " + Wrap(Operand);
    }

    public class GroupOperator : CriteriaOperator
    {
        public GroupOperator(GroupOperatorType type, params CriteriaOperator[] operands)
        {
            OperatorType = type;
            Operands.AddRange(operands);
        }

        public GroupOperatorType OperatorType { get; set; }
        public CriteriaOperatorCollection Operands { get; } = new CriteriaOperatorCollection();

        /// <summary>Joins the operands that are not null: none gives null, one gives itself.</summary>
        internal static CriteriaOperator Combine(GroupOperatorType type, CriteriaOperator[] operands)
        {
            var list = new List<CriteriaOperator>();
            foreach (var op in operands ?? Array.Empty<CriteriaOperator>())
            {
                if (op == null) continue;
                if (op is GroupOperator g && g.OperatorType == type) list.AddRange(g.Operands);
                else list.Add(op);
            }
            return list.Count == 0 ? null : list.Count == 1 ? list[0] : new GroupOperator(type, list.ToArray());
        }

        public override string ToString() => string.Join(" " + OperatorType + " ", Operands.Select(Wrap));
    }

    public class FunctionOperator : CriteriaOperator
    {
        public FunctionOperator(FunctionOperatorType type, params CriteriaOperator[] operands)
        {
            OperatorType = type;
            Operands.AddRange(operands);
        }

        /// <summary>Values that are not criteria become <see cref="OperandValue"/>s.</summary>
        public FunctionOperator(FunctionOperatorType type, params object[] operands)
            : this(type, operands.Select(o => o as CriteriaOperator ?? new OperandValue(o)).ToArray()) { }

        /// <summary>A function the criteria language knows by name, such as Like.</summary>
        public FunctionOperator(string functionName, params CriteriaOperator[] operands)
            : this(FunctionOperatorType.Custom, operands) { FunctionName = functionName; }

        public FunctionOperatorType OperatorType { get; set; }
        public string FunctionName { get; set; }
        public CriteriaOperatorCollection Operands { get; } = new CriteriaOperatorCollection();
        public override string ToString() => (FunctionName ?? OperatorType.ToString()) + "(" + string.Join(", ", Operands) + ")";
    }

    /// <summary>True when the property's value is one of <see cref="Operands"/>.</summary>
    public class InOperator : CriteriaOperator
    {
        public InOperator(CriteriaOperator leftOperand, IEnumerable<CriteriaOperator> operands)
        {
            LeftOperand = leftOperand;
            Operands.AddRange(operands);
        }

        public InOperator(string propertyName, IEnumerable values)
            : this(new OperandProperty(propertyName), values.Cast<object>().Select(v => (CriteriaOperator)new OperandValue(v))) { }

        public CriteriaOperator LeftOperand { get; set; }
        public CriteriaOperatorCollection Operands { get; } = new CriteriaOperatorCollection();
        public override string ToString() => LeftOperand + " In (" + string.Join(", ", Operands) + ")";
    }

    /// <summary>Reads the criteria language: Or, And, Not, comparisons, In lists, function calls,
    /// [properties], values and ? parameters.</summary>
    sealed class CriteriaParser
    {
        readonly string text;
        readonly object[] parameters;
        int pos, parameterIndex;

        public CriteriaParser(string text, object[] parameters) { this.text = text; this.parameters = parameters ?? Array.Empty<object>(); }

        public CriteriaOperator ParseAll()
        {
            var result = ParseOr();
            SkipSpaces();
            if (pos < text.Length) throw Error("unexpected text");
            return result;
        }

        CriteriaOperator ParseOr()
        {
            var left = ParseAnd();
            while (TakeWord("Or") || Take("||")) left = CriteriaOperator.Or(left, ParseAnd());
            return left;
        }

        CriteriaOperator ParseAnd()
        {
            var left = ParseNot();
            while (TakeWord("And") || Take("&&")) left = CriteriaOperator.And(left, ParseNot());
            return left;
        }

        CriteriaOperator ParseNot()
            => TakeWord("Not") || Take("!") ? new UnaryOperator(UnaryOperatorType.Not, ParseNot()) : ParseComparison();

        /// <summary>
        /// Only the comparison symbols below and In are read; arithmetic, Between and Like, which
        /// the DevExpress parser accepts, leave text behind that ParseAll rejects with a
        /// FormatException.
        /// </summary>
        CriteriaOperator ParseComparison()
        {
            var left = ParseOperand();
            if (TakeWord("In"))
            {
                Expect("(");
                var items = new List<CriteriaOperator>();
                if (!Take(")")) { do items.Add(ParseOperand()); while (Take(",")); Expect(")"); }
                return new InOperator(left, items);
            }
            foreach (var (symbol, type) in new[] { (">=", BinaryOperatorType.GreaterOrEqual), ("<=", BinaryOperatorType.LessOrEqual),
                ("<>", BinaryOperatorType.NotEqual), ("!=", BinaryOperatorType.NotEqual), ("==", BinaryOperatorType.Equal),
                ("=", BinaryOperatorType.Equal), (">", BinaryOperatorType.Greater), ("<", BinaryOperatorType.Less) })
                if (Take(symbol)) return new BinaryOperator(left, ParseOperand(), type);
            return left;
        }

        CriteriaOperator ParseOperand()
        {
            SkipSpaces();
            if (Take("("))
            {
                var inner = ParseOr();
                Expect(")");
                return inner;
            }
            if (Take("?"))
            {
                if (parameterIndex >= parameters.Length) throw Error("too few parameters");
                return new OperandValue(parameters[parameterIndex++]);
            }
            if (Take("["))
            {
                int end = text.IndexOf(']', pos);
                if (end < 0) throw Error("']' expected");
                var name = text.Substring(pos, end - pos);
                pos = end + 1;
                return new OperandProperty(name);
            }
            if (Take("'"))
            {
                var sb = new StringBuilder();
                while (true)
                {
                    if (pos >= text.Length) throw Error("closing quote expected");
                    if (text[pos] == '\'') { if (pos + 1 < text.Length && text[pos + 1] == '\'') { sb.Append('\''); pos += 2; continue; } pos++; break; }
                    sb.Append(text[pos++]);
                }
                return new OperandValue(sb.ToString());
            }
            int start = pos;
            if (pos < text.Length && (char.IsDigit(text[pos]) || text[pos] == '-'))
            {
                pos++;
                while (pos < text.Length && (char.IsDigit(text[pos]) || text[pos] == '.')) pos++;
                var number = text.Substring(start, pos - start);
                return new OperandValue(number.Contains('.') ? double.Parse(number, CultureInfo.InvariantCulture) : long.Parse(number, CultureInfo.InvariantCulture) is long l && l >= int.MinValue && l <= int.MaxValue ? (object)(int)l : l);
            }
            while (pos < text.Length && char.IsLetterOrDigit(text[pos])) pos++;
            // An unbracketed name stops at the first character that is not a letter or digit, so a
            // dotted path such as Order.Id leaves ".Id" unread and ParseAll throws, where
            // DevExpress reads the whole path; here such names need brackets.
            var word = text.Substring(start, pos - start);
            if (word.Length == 0) throw Error("operand expected");
            if (word.Equals("True", StringComparison.OrdinalIgnoreCase)) return new OperandValue(true);
            if (word.Equals("False", StringComparison.OrdinalIgnoreCase)) return new OperandValue(false);
            if (word.Equals("null", StringComparison.OrdinalIgnoreCase)) return new OperandValue(null);
            // A call is read only when the word names a FunctionOperatorType member, so Upper(...)
            // or Iif(...) becomes a property followed by unread text and fails, though DevExpress
            // parses them.
            if (Enum.TryParse<FunctionOperatorType>(word, true, out var function) && Take("("))
            {
                var args = new List<CriteriaOperator>();
                if (!Take(")")) { do args.Add(ParseOperand()); while (Take(",")); Expect(")"); }
                return new FunctionOperator(function, args.ToArray());
            }
            return new OperandProperty(word);
        }

        void SkipSpaces() { while (pos < text.Length && char.IsWhiteSpace(text[pos])) pos++; }

        bool Take(string token)
        {
            SkipSpaces();
            if (string.CompareOrdinal(text, pos, token, 0, token.Length) != 0) return false;
            pos += token.Length;
            return true;
        }

        bool TakeWord(string word)
        {
            SkipSpaces();
            if (pos + word.Length > text.Length || string.Compare(text, pos, word, 0, word.Length, StringComparison.OrdinalIgnoreCase) != 0) return false;
            if (pos + word.Length < text.Length && char.IsLetterOrDigit(text[pos + word.Length])) return false;
            pos += word.Length;
            return true;
        }

        void Expect(string token) { if (!Take(token)) throw Error("'" + token + "' expected"); }

        FormatException Error(string what) => new FormatException($"Criteria '{text}': {what} at {pos}.");
    }
}
