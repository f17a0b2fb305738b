/*
 * Fails strings shorter than the minimum: with 3, "ab" fails. Null and empty always pass, so
 * emptiness has to be caught by a separate rule such as RequiredRule.
 */
using System;

namespace NEnsure.Rules {
	public class MinLengthRule : BaseBusinessRule<string>, IBusinessRule<string> {
		private readonly int _minLength;

		public override string RuleKey {
			get { return "Min-Length Rule"; }
		}

		public MinLengthRule(int minLength) : base("Property {key} can be no less than " + minLength + " characters long. You entered: {value}") {
			if (minLength < 0) {
				throw new ArgumentException("Min length can't be less than 0.", "minLength");
			}
			_minLength = minLength;
		}

		public bool IsBrokenBy(string value) {
			if (string.IsNullOrEmpty(value)) {
				return false;
			}
			return value.Length < _minLength;
		}
	}
}
