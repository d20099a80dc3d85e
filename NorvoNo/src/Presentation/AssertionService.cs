/*
 * Decides whether a set of named field values satisfies a Filter. Assert checks every FilterField
 * against the value stored under its FIELD_NAME and records each outcome as the string "True" or
 * "False" under its 1-based position. It substitutes those strings into the filter's logic text,
 * or into an AND of all positions when that text is empty. The expression is tokenized, reordered
 * into postfix form by a shunting-yard pass in which AND binds tighter than OR, and evaluated on a
 * stack. Field checks are routed by type to text, numeric, checkbox, date or dropdown comparers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using NorvoNo.BL;
using NorvoNo.Utility;
using static NorvoNo.AlrivanServices;

namespace NorvoNo.Presentation
{
    public class AssertionService
    {
		/// <summary>
		/// Operator and bracket tokens as TokenizeFilterLogic emits them after rewriting the words
		/// AND and OR; the evaluator compares tokens to these exact strings, so they must match the
		/// literals used in that rewrite.
		/// </summary>
		private const string AND = "&";
		private const string OR = "|";
		private const string OPEN_BRACKET = "(";
		private const string CLOSE_BRACKET = ")";

		/// <summary>
		/// Field outcomes move through the logic evaluator as these strings instead of bools, so
		/// operands and operators share one string token stream; only an exact "True" counts as
		/// true at the end.
		/// </summary>
		private const string TRUE = "True";
		private const string FALSE = "False";

        /// <summary>
        /// Returns whether fieldValues satisfy filter: per-field outcomes are computed first, then
        /// combined by the filter's logic expression. A malformed expression that leaves an
        /// operator with fewer than two operands yields false rather than throwing.
        /// </summary>
        public static bool Assert(Filter filter, Dictionary<string, string> fieldValues)
        {
            var filterFields = filter.FILTER_FIELDS;
            // A filter with no fields imposes no condition, so every value set passes whatever
            // FILTER_LOGIC says.
            if (filterFields.Count == 0)
            {
                return true;
            }
            
            //First, we have to determine the truth of each filter in the list
            var fieldResults = new Dictionary<string, string>();
            
            for (int i = 0; i < filterFields.Count; i++)
            {
                // A field with no entry in fieldValues counts as False whatever its operator, so
                // even an Isempty condition fails when the key is absent rather than empty.
                var value = fieldValues.TryGetValue(filterFields[i].FIELD_NAME, out var _value) ? AssertField(filterFields[i], _value) : FALSE;
                // Outcomes are keyed "1", "2", ... in list order, which is how numbers in
                // FILTER_LOGIC refer to fields; with three fields the keys are "1" to "3".
                fieldResults.Add((i + 1).ToString(), value);
            }
            
            //if the logic is empty, we need to generate default logic, i.e. all predicates are to be in an AND statement
            var logic = filter.FILTER_LOGIC;
            // Empty logic becomes an AND of every position: three fields give "1 AND 2 AND 3", the
            // last number written without a trailing AND.
            if (string.IsNullOrEmpty(logic))
            {
                var builder = new StringBuilder();

                for (int i = 0; i < filterFields.Count; i++)
                {
                    var number = i + 1;

                    if (i == filterFields.Count - 1)
                    {
                        builder.Append(number);
                    }
                    else
                    {
                        builder.Append($"{number} AND ");
                    }
                }
                logic = builder.ToString();
            }

            // Operators and brackets pass through unchanged and every other token is replaced by
            // its field outcome, so a number outside 1 to the field count, or a leftover word such
            // as a lowercase "and", makes the dictionary indexer throw KeyNotFoundException.
            var logicTokens = TokenizeFilterLogic(logic, x => x == AND || x == OR || x == OPEN_BRACKET || x == CLOSE_BRACKET ? x : fieldResults[x]);
            
            //now we have to execute a truth table on our logic
            var stack = new Stack<string>();
            var queue = new Queue<string>();
            
            // Shunting-yard pass: outcomes go straight to the output queue, while operators wait
            // on the stack until precedence or a closing bracket releases them. ToList forces the
            // lazy token query, which is when the field-outcome lookups actually run.
            foreach (var token in logicTokens.ToList())
            {
                switch (token)
                {
                    // AND is pushed without releasing earlier operators: it has the higher
                    // precedence, and consecutive ANDs give the same result in any order.
                    case AND:
                        stack.Push(AND);
                        break;
                    case OR:
                    {
                        // Before an OR is stacked, pending ANDs are released so they bind tighter:
                        // "1 OR 2 AND 3" becomes postfix 1 2 3 AND OR, while "1 AND 2 OR 3"
                        // becomes 1 2 AND 3 OR. The loop stops at an opening bracket or an OR,
                        // leaving it in place.
                        while (stack.Count > 0 && stack.Peek() == AND)
                        {
                            queue.Enqueue(stack.Pop());
                        }

                        stack.Push(OR);
                        break;
                    }
                    case OPEN_BRACKET:
                        stack.Push(OPEN_BRACKET);
                        break;
                    case CLOSE_BRACKET:
                    {
                        // Releases operators up to the matching opening bracket, which is
                        // discarded rather than queued; operators outside the bracket stay on the
                        // stack. A closing bracket with no opener simply empties the stack into
                        // the queue.
                        while (stack.Count > 0)
                        {
                            if (stack.Peek() == OPEN_BRACKET)
                            {
                                stack.Pop();
                                break;
                            }

                            queue.Enqueue(stack.Pop());
                        }

                        break;
                    }
                    default:
                        queue.Enqueue(token);
                        break;
                }
            }

            // Stack enumeration runs from top to bottom, the same order as popping, so leftover
            // operators are queued as if popped; the stack is not cleared but is not used again.
            foreach (var operation in stack)
            {
                queue.Enqueue(operation);
            }
            
            // Evaluates the postfix queue: outcomes are pushed, and each operator replaces the top
            // two entries with its result.
            var result = new Stack<string>();

            // For "1 AND (2 OR 3)" with outcomes True, False, True the queue is True False True OR
            // AND: OR turns False and True into True, then AND combines True and True, so the
            // filter passes.
            foreach (var token in queue)
            {
                if (token == AND)
                {
                    // An operator with fewer than two operands below it, as in logic "1 AND", ends
                    // the whole evaluation with false.
                    if (result.Count > 1)
                    {
                        var first = result.Pop();
                        var second = result.Pop();

                        // The order of first and second does not matter, since AND and OR are both
                        // symmetric here.
                        if (first == TRUE && second == TRUE)
                        {
                            result.Push(TRUE);
                        }
                        else
                        {
                            result.Push(FALSE);
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else if (token == OR)
                {
                    if (result.Count > 1)
                    {
                        var first = result.Pop();
                        var second = result.Pop();

                        if (first == TRUE || second == TRUE)
                        {
                            result.Push(TRUE);
                        }
                        else
                        {
                            result.Push(FALSE);
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    result.Push(token);
                }
            }

            // If more than one operand remains, as with logic "1 2", only the topmost one, the
            // last field named, decides; an expression with no operands, such as "()", ends with
            // false.
            if (result.Count > 0)
            {
                return result.Pop() == TRUE;
            }

            return false;
        }

        //we have to assert whether the field value passes the filter condition
        private static string AssertField(FilterField field, string inputValue)
        {
            bool passedAssertion;

            // Routes the check by field type and converts the bool to the token string the logic
            // evaluator uses. Number and Double share the decimal comparer, DateTime and Time the
            // date comparer, Dropdown and MultiCheckBox the comma-split list comparer, and Text
            // and any unlisted type fall to text comparison.
            switch (field.FieldType)
            {
                case FilterFieldType.Number:
                case FilterFieldType.Double:
                    passedAssertion = AssertNumericField(field.FIELD_VALUE, inputValue, field.Operator);
                    break;
                case FilterFieldType.CheckBox:
                    passedAssertion = AssertBitField(inputValue, field.Operator);
                    break;
                case FilterFieldType.DateTime:
                case FilterFieldType.Time:
                    passedAssertion = AssertDateField(field.FIELD_VALUE, inputValue, field.Operator);
                    break;
                case FilterFieldType.Dropdown:
                case FilterFieldType.MultiCheckBox:
                    passedAssertion = AssertDropdownField(field.FIELD_VALUE, inputValue, field.Operator);
                    break;
                case FilterFieldType.Text:
                default:
                    passedAssertion = AssertTextField(field.FIELD_VALUE, inputValue, field.Operator);
                    break;
            }
            
            if (!passedAssertion)
            {
                return FALSE;
            }
            
            return TRUE;
        }

        /// <summary>
        /// Wraps one raw value in a list so text fields share the multi-value comparer.
        /// </summary>
        private static bool AssertTextField(string comparisonValue, string inputValue, FilterFieldOperator fieldOperator)
        {
            return AssertTextField(comparisonValue, new System.Collections.Generic.List<string>{inputValue}, fieldOperator);
        }
        
        /// <summary>
        /// Every operator here receives the same pre-filtered list; comparisonValue is used only by
        /// the matching and ordering operators.
        /// </summary>
        private static bool AssertTextField(string comparisonValue, IEnumerable<string> inputValues, FilterFieldOperator fieldOperator)
        {
            // Null and empty entries are dropped before any operator runs, so an input of ""
            // behaves as no value at all: Isempty passes, while Notempty and Contains fail.
            inputValues = inputValues?.Where(v => !string.IsNullOrEmpty(v)).ToList();
            
            switch (fieldOperator)
            {
                // Contains, Startswith, Endswith and Equals each pass as soon as one remaining
                // value matches, comparing ordinally and ignoring case, so "Report" contains
                // "rep".
                case FilterFieldOperator.Contains:
                    if (inputValues != null)
                    {
                        foreach (var value in inputValues)
                        {
                            if (value.Contains(comparisonValue, StringComparison.OrdinalIgnoreCase))
                            {
                                return true;
                            }
                        }
                    }
                    return false;
                
				//unary
                case FilterFieldOperator.Notempty:
                // Notempty, Hasselections and IncludesAnyOf all reduce to whether a non-empty
                // value remains; the comparison value is ignored.
                case FilterFieldOperator.Hasselections:
                case FilterFieldOperator.IncludesAnyOf:
                    return inputValues != null && inputValues.Any();
                
                // True for null input or when every value was empty.
                case FilterFieldOperator.Isempty:
                    return inputValues == null || !inputValues.Any();
                
                case FilterFieldOperator.Startswith:
                    if (inputValues != null)
                    {
                        foreach (var value in inputValues)
                        {
                            if (value.StartsWith(comparisonValue, StringComparison.OrdinalIgnoreCase))
                            {
                                return true;
                            }
                        }
                    }
                    return false;
                
                case FilterFieldOperator.Endswith:
                    if (inputValues != null)
                    {
                        foreach (var value in inputValues)
                        {
                            if (value.EndsWith(comparisonValue, StringComparison.OrdinalIgnoreCase))
                            {
                                return true;
                            }
                        }
                    }
                    return false;

                // DoesNotContain and NotEqual are the negations: they fail as soon as one value
                // matches and pass when no value is left to check.
                case FilterFieldOperator.DoesNotContain:
                    if (inputValues != null)
                    {
                        foreach (var value in inputValues)
                        {
                            if (value.Contains(comparisonValue, StringComparison.OrdinalIgnoreCase))
                            {
                                return false;
                            }
                        }
                    }
                    return true;
                
                case FilterFieldOperator.Equals:
                    if (inputValues != null)
                    {
                        foreach (var value in inputValues)
                        {
                            if (value.Equals(comparisonValue, StringComparison.OrdinalIgnoreCase))
                            {
                                return true;
                            }
                        }
                    }
                    return false;
                
				case FilterFieldOperator.NotEqual:
					if (inputValues != null)
					{
						foreach (var value in inputValues)
						{
							if (value.Equals(comparisonValue, StringComparison.OrdinalIgnoreCase))
							{
								return false;
							}
						}
                        return true;
					}
                    return true;
                
                // Ordering uses string.CompareTo, a culture-aware text comparison rather than a
                // numeric one, so "10" sorts before "9" and GreaterThan with comparison "9" fails
                // for input "10".
                case FilterFieldOperator.GreaterThan:
                    if (inputValues != null)
                    {
                        foreach (var value in inputValues)
                        {
                            if (value.CompareTo(comparisonValue) > 0)
                            {
                                return true;
                            }          
                        }
                    }
                    return false;

                case FilterFieldOperator.LessThan:
                    if (inputValues != null)
                    {
                        foreach (var value in inputValues)
                        {
                            if (value.CompareTo(comparisonValue) < 0)
                            {
                                return true;
                            }          
                        }
                    }
                    return false;

				case FilterFieldOperator.GreaterThanOrEquals:
                    if (inputValues != null)
                    {
                        foreach (var value in inputValues)
                        {
                            if (value.CompareTo(comparisonValue) >= 0)
                            {
                                return true;
                            }
                        }
                    }
                    return false;

				case FilterFieldOperator.LessThanOrEquals:
                    if (inputValues != null)
                    {
                        foreach (var value in inputValues)
                        {
                            if (value.CompareTo(comparisonValue) <= 0)
                            {
                                return true;
                            }
                        }
                    }
                    return false;
                // Operators with no text meaning, such as IsTrue, fail.
                default:
                    return false;
            }
        }
        
        /// <summary>
        /// Wraps one raw value so numeric fields share the list comparer.
        /// </summary>
        private static bool AssertNumericField(string comparisonValue, string inputValue, FilterFieldOperator fieldOperator)
        {
            return AssertNumericField(comparisonValue, new List<string>{inputValue}, fieldOperator);
        }

        /// <summary>
        /// Unlike the text comparer, raw values are not pre-filtered; each operator simply skips
        /// the ones that do not parse.
        /// </summary>
        private static bool AssertNumericField(string comparisonValue, IEnumerable<string> inputValues, FilterFieldOperator fieldOperator)
        {
            // The comparison value is parsed with decimal.TryParse under the current culture; when
            // that fails, compare stays null and every ordering and Equals check below fails.
            decimal? compare = null;
            if (decimal.TryParse(comparisonValue, out var _compare))
            {
                compare = _compare;
            }

            switch (fieldOperator)
            {
                // Ordering operators skip input values that are not decimals and pass on the first
                // value that satisfies the bound: comparison "5" with input "7.5" passes
                // GreaterThan, while input "abc" fails it.
                case FilterFieldOperator.GreaterThan:
                    if (compare != null)
                    {
                        foreach (var value in inputValues)
                        {
                            if (decimal.TryParse(value, out var _value))
                            {
                                if (_value > compare)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                    return false;
                
                case FilterFieldOperator.LessThan:
                    if (compare != null)
                    {
                        foreach (var value in inputValues)
                        {
                            if (decimal.TryParse(value, out var _value))
                            {
                                if (_value < compare)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                    return false;
                
                case FilterFieldOperator.GreaterThanOrEquals:
                    if (compare != null)
                    {
                        foreach (var value in inputValues)
                        {
                            if (decimal.TryParse(value, out var _value))
                            {
                                if (_value >= compare)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                    return false;
                
                case FilterFieldOperator.LessThanOrEquals:
                    if (compare != null)
                    {
                        foreach (var value in inputValues)
                        {
                            if (decimal.TryParse(value, out var _value))
                            {
                                if (_value <= compare)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                    return false;
                
                // Decimal equality ignores trailing zeros, so input "2.50" equals comparison
                // "2.5".
                case FilterFieldOperator.Equals:
                    if (compare != null)
                    {
                        foreach (var value in inputValues)
                        {
                            if (decimal.TryParse(value, out var _value))
                            {
                                if (_value.Equals(compare))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                    return false;

                // NotEqual fails only when some parseable value equals the comparison; it passes
                // with no values, with no parseable values, or with an unparseable comparison,
                // because Equals against null is false.
                case FilterFieldOperator.NotEqual:
                    if (inputValues != null && inputValues.Count() > 0)
                    {
                        foreach (var value in inputValues)
                        {
                            if (decimal.TryParse(value, out var _value))
                            {
                                if (_value.Equals(compare))
                                {
                                    return false;
                                }
                            }
                        }
                        return true;
                    }
                    return true;
                
                //unary
                case FilterFieldOperator.Notempty:
                    // Notempty tests only that some raw string is non-empty, so a non-numeric
                    // value such as "n/a" still counts. The loop needs inputValues to be non-null,
                    // which the single-value overload always supplies.
                    foreach (var value in inputValues)
                    {
                        if (!string.IsNullOrEmpty(value))
                        {
                            return true;
                        }
                    }
                    return false;
                
                // Isempty passes when every raw string is null or empty, including when the single
                // wrapped value is null.
                case FilterFieldOperator.Isempty:
                    foreach (var value in inputValues)
                    {
                        if (!string.IsNullOrEmpty(value))
                        {
                            return false;
                        }
                    }
                    return true;
                default:
                    return false;
            }
        }
        
        /// <summary>
        /// Checkbox checks take no comparison value; only the operator and the stored value matter.
        /// </summary>
        private static bool AssertBitField(string inputValue, FilterFieldOperator fieldOperator)
        {
            return AssertBitField(new List<string>{inputValue}, fieldOperator);
        }
        
        private static bool AssertBitField(IEnumerable<string> inputValues, FilterFieldOperator fieldOperator)
        {
            switch (fieldOperator)
            {
				//assume value is a string-parsed bool
                case FilterFieldOperator.IsTrue:
                    // IsTrue is decided by the first value bool.TryParse accepts, "true" in any
                    // case; values that fail to parse, including null, are skipped, and if none
                    // parse the result is false.
                    if (inputValues != null)
                    {
                        foreach (var value in inputValues)
                        {
                            if (bool.TryParse(value, out var _value))
                            {
                                return _value;
                            }
                        }
                    }
                    return false;

				//assume value is a string-parsed bool
                case FilterFieldOperator.IsFalse:
                    // IsFalse mirrors IsTrue except that no parseable value gives true, so an
                    // unset checkbox counts as false.
                    if (inputValues != null)
                    {
                        foreach (var value in inputValues)
                        {
                            if (bool.TryParse(value, out var _value))
                            {
                                return _value == false;
                            }
                        }
                    }
                    return true;
                // Any operator other than IsTrue and IsFalse fails.
                default:
                    return false;
            }
        }
        
        /// <summary>
        /// Unparseable input becomes DateTime.MinValue, which callers treat as no date; a genuine
        /// MinValue input is therefore indistinguishable from a missing one.
        /// </summary>
        private static DateTime ParseInputDateValue(string inputValue)
        {
            if (!DateTime.TryParse(inputValue, out var result))
            {
                result = DateTime.MinValue;
            }
            return result;
        }

        /// <summary>
        /// Wraps one raw value for the range comparer below.
        /// </summary>
        private static bool AssertRelativeDate(Range<DateTime> range, string inputValue, FilterFieldOperator fieldOperator)
        {
            return AssertRelativeDate(range, new List<string> {inputValue}, fieldOperator);
        }

        /// <summary>
        /// Compares input dates against the period AssertDateField derived from a relative
        /// comparison value, treating it as the half-open span from Start's date up to but
        /// excluding End's date. With Start on day D and End on day D+7, days D to D+6 are Equals,
        /// D+7 already counts as GreaterThan, and D-1 counts as LessThan.
        /// </summary>
        private static bool AssertRelativeDate(Range<DateTime> range, IEnumerable<string> inputValues, FilterFieldOperator fieldOperator)
        {
            switch (fieldOperator)
            {
                //eq(comparisonValue;value)
                case FilterFieldOperator.Equals:
                {
                    // Each input is compared by date only; unparseable inputs never match.
                    if (inputValues != null)
                    {
                        foreach (var inputValue in inputValues)
                        {
                            var inputDate = ParseInputDateValue(inputValue);

                            if (inputDate != DateTime.MinValue && inputDate.Date >= range.Start.Date && inputDate.Date < range.End.Date)
                            {
                                return true;
                            }
                        }
                    }

                    return false;
                }
                
                //ne(comparisonValue;value)
                case FilterFieldOperator.NotEqual:
                {
                    // NotEqual passes when no input falls in the period, and also when there are
                    // no inputs at all.
                    if (inputValues != null && inputValues.Count() > 0)
                    {
                        foreach (var inputValue in inputValues)
                        {
                            var inputDate = ParseInputDateValue(inputValue);

                            if (inputDate != DateTime.MinValue && inputDate.Date >= range.Start.Date && inputDate.Date < range.End.Date)
                            {
                                return false;
                            }
                        }
                        return true;
                    }
                    return true;
                }
                    
                //lt(comparisonValue;value), lt(today())
                case FilterFieldOperator.LessThan:
                {
                    if (inputValues != null)
                    {
                        foreach (var inputValue in inputValues)
                        {
                            var inputDate = ParseInputDateValue(inputValue);

                            if (inputDate != DateTime.MinValue && inputDate.Date < range.Start.Date)
                            {
                                return true;
                            }
                        }
                    }
                    return false;
                }
                    
                // LessThanOrEquals and NotGreaterThan accept any date before End's date, that is,
                // before or inside the period.
                case FilterFieldOperator.LessThanOrEquals:
                case FilterFieldOperator.NotGreaterThan:
                {
                    if (inputValues != null)
                    {
                        foreach (var inputValue in inputValues)
                        {
                            var inputDate = ParseInputDateValue(inputValue);

                            if (inputDate != DateTime.MinValue && inputDate.Date < range.End.Date)
                            {
                                return true;
                            }
                        }
                    }
                    return false;
                }
                    
                //gt(comparisonValue;value), gt(today())
                case FilterFieldOperator.GreaterThan:
                {
                    // GreaterThan needs a date on or after End's date, the first day past the
                    // period.
                    if (inputValues != null)
                    {
                        foreach (var inputValue in inputValues)
                        {
                            var inputDate = ParseInputDateValue(inputValue);

                            if (inputDate != DateTime.MinValue && inputDate.Date >= range.End.Date)
                            {
                                return true;
                            }
                        }
                    }
                    return false;
                }
                    
                // GreaterThanOrEquals and NotLessThan accept any date from Start's date on, inside
                // or after the period.
                case FilterFieldOperator.GreaterThanOrEquals:
                case FilterFieldOperator.NotLessThan:
                {
                    if (inputValues != null)
                    {
                        foreach (var inputValue in inputValues)
                        {
                            var inputDate = ParseInputDateValue(inputValue);

                            if (inputDate != DateTime.MinValue && inputDate.Date >= range.Start.Date)
                            {
                                return true;
                            }
                        }
                    }
                    return false;
                }
                    
                // Notempty passes when some input parses as a date; MinValue.Date equals MinValue,
                // so the sentinel is detected here too.
                case FilterFieldOperator.Notempty:
                {
                    if (inputValues != null)
                    {
                        //ignore if time is invalid
                        foreach (var value in inputValues)
                        {
                            var inputDate = ParseInputDateValue(value);

                            if (inputDate.Date != DateTime.MinValue)
                            {
                                return true;
                            }
                        }
                    }
                    return false;
                }
                //isempty()
                case FilterFieldOperator.Isempty:
                {
                    // Isempty passes only when no input parses as a date; null input counts as
                    // empty.
                    if (inputValues != null)
                    {
                        //ignore if time is invalid
                        foreach (var value in inputValues)
                        {
                            var inputDate = ParseInputDateValue(value);

                            if (inputDate.Date != DateTime.MinValue)
                            {
                                return false;
                            }
                        }
                    }
                    return true;
                }
                // Operators not listed, such as Contains, fail against a relative period.
                default:
                    return false;
            }
        }
        /// <summary>
        /// Wraps one raw value for the date comparer below.
        /// </summary>
        private static bool AssertDateField(string comparisonValue, string inputValue, FilterFieldOperator fieldOperator)
        {
            return AssertDateField(comparisonValue, new List<string> {inputValue}, fieldOperator);
        }
        
        /// <summary>
        /// Resolves the comparison value to either one day or a period, then checks inputs by whole
        /// days.
        /// </summary>
        private static bool AssertDateField(string comparisonValue, IEnumerable<string>inputValues, FilterFieldOperator fieldOperator)
        {
            // A comparison value that is not a literal date is treated as a relative expression,
            // resolved against local time and the user's task week start; if RelativeDateHelper
            // yields a range, the range comparer decides instead.
            if (!DateTime.TryParse(comparisonValue, out var result))
            {
                var now = DateTime.Now;
                var rangeToCheck = RelativeDateHelper.DateRangeFromRelativeDate(comparisonValue, UserSettings.User.TASK_WEEK_START, now);
                if (rangeToCheck != null)
                {
                    return AssertRelativeDate(rangeToCheck, inputValues, fieldOperator);
                }

                // When the comparison value is neither a date nor a relative expression,
                // comparisons fall back to the current UTC date.
                result = DateTime.UtcNow;
            }

            switch (fieldOperator)
            {
                //eq(comparisonValue;value)
                case FilterFieldOperator.Equals:
                {
                    // Dates are compared without time; an unparseable input becomes MinValue and
                    // matches only if the comparison date is also MinValue.
                    if (inputValues != null)
                    {
                        foreach (var inputValue in inputValues)
                        {
                            var inputDate = ParseInputDateValue(inputValue).Date;

                            if (inputDate.Equals(result.Date))
                            {
                                return true;
                            }   
                        }
                    }
                    return false;
                }
                
                //ne(comparisonValue;value)
                case FilterFieldOperator.NotEqual:
                {
                    // Only the first input decides, since both branches return inside the loop; an
                    // unparseable first input is unequal and passes, and a null or empty list
                    // passes too.
                    if (inputValues != null && inputValues.Count() > 0)
                    {
                        foreach (var inputValue in inputValues)
                        {
                            var inputDate = ParseInputDateValue(inputValue).Date;

                            if (inputDate.Equals(result.Date))
                            {
                                return false;
                            }
                            else
                            {
                                return true;
                            }
                        }
                        return false;
                    }
                    return true;
                }
                    
                //lt(comparisonValue;value), lt(today())
                case FilterFieldOperator.LessThan:
                {
                    // Both dates are at midnight, so Subtract(...).Days is the whole-day
                    // difference: an input three days before the comparison date gives -3, passing
                    // LessThan and LessThanOrEquals but failing the greater-than operators.
                    if (inputValues != null)
                    {
                        foreach (var inputValue in inputValues)
                        {
                            var inputDate = ParseInputDateValue(inputValue);

                            if (inputDate != DateTime.MinValue && inputDate.Date.Subtract(result.Date).Days < 0)
                            {
                                return true;
                            }
                        }
                    }
                    return false;
                }
                    
                // LessThanOrEquals and NotGreaterThan include the comparison day itself, where the
                // difference is 0.
                case FilterFieldOperator.LessThanOrEquals:
                case FilterFieldOperator.NotGreaterThan:
                {
                    if (inputValues != null)
                    {
                        foreach (var inputValue in inputValues)
                        {
                            var inputDate = ParseInputDateValue(inputValue);

                            if (inputDate != DateTime.MinValue && inputDate.Date.Subtract(result.Date).Days <= 0)
                            {
                                return true;
                            }
                        }
                    }
                    return false;
                }
                    
                //gt(comparisonValue;value), gt(today())
                case FilterFieldOperator.GreaterThan:
                {
                    if (inputValues != null)
                    {
                        foreach (var inputValue in inputValues)
                        {
                            var inputDate = ParseInputDateValue(inputValue);

                            if (inputDate != DateTime.MinValue && inputDate.Date.Subtract(result.Date).Days > 0)
                            {
                                return true;
                            }
                        }
                    }
                    return false;
                }
                    
                // GreaterThanOrEquals and NotLessThan also include the comparison day itself.
                case FilterFieldOperator.GreaterThanOrEquals:
                case FilterFieldOperator.NotLessThan:
                {
                    if (inputValues != null)
                    {
                        foreach (var inputValue in inputValues)
                        {
                            var inputDate = ParseInputDateValue(inputValue);

                            if (inputDate != DateTime.MinValue && inputDate.Date.Subtract(result.Date).Days >= 0)
                            {
                                return true;
                            }
                        }
                    }
                    return false;
                }
                    
                // Notempty and Isempty ignore the comparison date and test only whether any input
                // parses; inputValues must be non-null here, which the single-value overload
                // guarantees.
                case FilterFieldOperator.Notempty:
                {
                    //ignore if time is invalid
                    foreach (var value in inputValues)
                    {
                        var inputDate = ParseInputDateValue(value);

                        if (inputDate != DateTime.MinValue)
                        {
                            return true;
                        }
                    }
                    return false;
                }
                //isempty()
                case FilterFieldOperator.Isempty:
                {
                    //ignore if time is invalid
                    foreach (var value in inputValues)
                    {
                        var inputDate = ParseInputDateValue(value);

                        if (inputDate != DateTime.MinValue)
                        {
                            return false;
                        }
                    }
                    return true;
                }
                // Operators not listed, such as Contains, fail for dates.
                default:
                    return false;
            }
        }

        /// <summary>
        /// Dropdown and multi-checkbox values arrive as one comma-separated string; empty pieces
        /// are dropped, so "a,,b" gives [a, b], and a null input stays a null list.
        /// </summary>
        private static bool AssertDropdownField(string comparisonValue, string inputValue, FilterFieldOperator fieldOperator)
        {
            var inputValues = inputValue?.Split(new []{ "," }, StringSplitOptions.RemoveEmptyEntries).ToList();
            return AssertDropdownField(comparisonValue, inputValues, fieldOperator);
        }
        
        private static bool AssertDropdownField(string comparisonValue, IEnumerable<string> inputValues, FilterFieldOperator fieldOperator)
        {
            // Hasselections and IncludesAnyOf ignore the comparison value and pass whenever at
            // least one selection exists.
            if (fieldOperator == FilterFieldOperator.Hasselections || fieldOperator == FilterFieldOperator.IncludesAnyOf)
            {
                return !string.IsNullOrEmpty(inputValues?.FirstOrDefault());
            }

            //if comparionSValue is null, we have to run null comparison
            if (inputValues == null || !inputValues.Any())
            {
                // With no selections and no comparison value, every remaining operator passes,
                // even Equals; with a comparison value but no selections, the operators below
                // decide.
                if (comparisonValue == null)
                {
                    return true;
                }
            }

            // A null comparison with selections present fails every operator, including NotEqual
            // and Isempty.
            if (comparisonValue == null)
            {
                return false;
            }

            // Multiple expected values are joined by ";;": "Red;;Blue" becomes [Red, Blue] and
            // switches to list matching. A single entry replaces comparisonValue, so "Red;;" still
            // compares against "Red"; zero entries leave the raw string in place.
            var comparisonValues = comparisonValue.Split(new []{ ";;" }, StringSplitOptions.RemoveEmptyEntries).ToList();
            var supplementaryAssert = false;

            if (comparisonValues.Count == 1)
            {
                comparisonValue = comparisonValues.First();
            }
            //there was a supplementary value
            else if (comparisonValues.Count > 1)
            {
                supplementaryAssert = true;
            }
            
            switch (fieldOperator)
            {
                //since 2018.8 this is used to assert exact matching for custom field dropdown comparisons
                case FilterFieldOperator.Equals:
                {
                    // Equals is an exact, case-insensitive match of a selection against the
                    // expected value or any entry of the expected list: selections "blue,Green"
                    // match "Red;;Blue".
                    if (inputValues != null && inputValues.Any())
                    {
                        if (!supplementaryAssert)
                        {
                            return inputValues.Where(v => !string.IsNullOrEmpty(v))
                                .Any(v => v.Equals(comparisonValue, StringComparison.OrdinalIgnoreCase));
                        }

                        return inputValues.Where(v => !string.IsNullOrEmpty(v))
                            .Any(v => comparisonValues.Contains(v, StringComparer.OrdinalIgnoreCase));
                    }
                    return false;
                }

                //since 2018.8 this is used to assert exact matching for custom field dropdown comparisons
                case FilterFieldOperator.NotEqual:
                {
                    // NotEqual passes when no selection matches; no selections at all also passes.
                    if (inputValues != null && inputValues.Any())
                    {
                        if (!supplementaryAssert)
                        {
                            return inputValues.Where(v => !string.IsNullOrEmpty(v)).All(v => !v.Equals(comparisonValue, StringComparison.OrdinalIgnoreCase));
                        }
                        return inputValues.Where(v => !string.IsNullOrEmpty(v)).All(v => !comparisonValues.Contains(v, StringComparer.OrdinalIgnoreCase));
                    }
                    return true;
                }
                
                case FilterFieldOperator.Contains:
                    //same as before
                {
                    // Contains matches whole selections exactly, the same as Equals, not
                    // substrings.
                    if (inputValues != null && inputValues.Any())
                    {
                        if (!supplementaryAssert)
                        {
                            return inputValues.Where(v => !string.IsNullOrEmpty(v))
                                .Any(v => v.Equals(comparisonValue, StringComparison.OrdinalIgnoreCase));
                        }

                        return inputValues.Where(v => !string.IsNullOrEmpty(v))
                            .Any(v => comparisonValues.Contains(v, StringComparer.OrdinalIgnoreCase));
                    }
                    return false;
                }

                //same as before
                case FilterFieldOperator.DoesNotContain:
                    {
                        // DoesNotContain is the negation of Contains and passes when there are no
                        // selections.
                        if (inputValues != null && inputValues.Any())
                        {
                            if (!supplementaryAssert)
                            {
                                return !inputValues.Where(v => !string.IsNullOrEmpty(v))
                                    .Any(v => v.Equals(comparisonValue, StringComparison.OrdinalIgnoreCase));
                            }
                            else
                            {
                                return inputValues.Where(v => !string.IsNullOrEmpty(v))
                                    .All(v => !comparisonValues.Contains(v, StringComparer.OrdinalIgnoreCase));
                            }
                        }
                        return true;
                    }

				//unary
                case FilterFieldOperator.Notempty:
                    // Notempty and Isempty look only at whether any selection exists.
                    return inputValues != null && inputValues.Any();

                case FilterFieldOperator.Isempty:
                    return inputValues == null || !inputValues.Any();

                // Ordering and checkbox operators have no dropdown meaning and fail.
                default:
                    return false;
            }
        }
        
        /// <summary>
        /// Rewrites the words AND and OR, uppercase only and anywhere in the text, to &amp; and |.
        /// It then splits with a capturing pattern so numbers, operators and brackets are kept as
        /// tokens and whitespace fragments are dropped: "1 AND (2 OR 3)" yields 1, &amp;, (, 2, |,
        /// 3, ).
        /// </summary>
        private static IEnumerable<string> TokenizeFilterLogic(string filterLogic, Func<string, string> tokenFunc = null)
        {
            // Regex.Split keeps captured delimiters in its output, and \d+ keeps a multi-digit
            // position such as "12" as one token.
            var result = Regex
                .Split(filterLogic.Replace("AND", "&").Replace("OR", "|"), "(\\d+|&|\\||\\(|\\))")
                .Where(x => !string.IsNullOrEmpty(x.Trim()))
                .Select(x => x.Trim());

            // The Where and Select stages are lazy, so tokenFunc runs only when the caller
            // enumerates; without it the raw tokens are returned.
            if (tokenFunc != null)
            {
                result = result.Select(tokenFunc);
            }

            return result;
        }
    }
}
