/*
 * Pattern-based string rule: a value breaks it when Regex.IsMatch finds no match. Subclasses fix
 * the pattern, message and key.
 */
using System;
using System.Text.RegularExpressions;

namespace NEnsure.Rules {
	public class RegexRule : BaseBusinessRule<string>, IBusinessRule<string> {
		private readonly string _pattern;

		public override string RuleKey {
			get { return "Regex Rule"; }
		}

		#region Constructor(s)

		public RegexRule(string pattern) : this(pattern, "Property '{key}' with value '{value}' does not match pattern: " + pattern) {}

		public RegexRule(string pattern, string defaultErrorFormat) : base(defaultErrorFormat) {
			if (string.IsNullOrEmpty(pattern)) {
				throw new ArgumentNullException("pattern");
			}

			_pattern = pattern;
		}

		#endregion
		
		public bool IsBrokenBy(string value) {
			// Null is tested as empty, so whether it passes depends on whether the pattern matches
			// an empty string.
			if (value == null) {
				value = string.Empty;
			}
			return !Regex.IsMatch(value, _pattern);
		}
	}
}
