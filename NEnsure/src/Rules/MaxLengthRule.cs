/*
 * Fails strings longer than the limit: with a limit of 5, "abcdef" (6 characters) fails, while
 * null and empty always pass.
 */
using System;

namespace NEnsure.Rules {
	public class MaxLengthRule : BaseBusinessRule<string>, IBusinessRule<string> {
		private readonly int _maxLength;

		public override string RuleKey {
			get { return "Max-Length Rule"; }
		}

		public MaxLengthRule(int maxLength) : base("Property {key} can be no more than " + maxLength + " characters long. You entered: {value}") {
			// Zero is allowed as a limit; only negative limits throw.
			if (maxLength < 0) {
				throw new ArgumentException("Max length can't be less than 0.", "maxLength");
			}
			_maxLength = maxLength;
		}

		public bool IsBrokenBy(string value) {
			if (string.IsNullOrEmpty(value)) {
				return false;
			}
			return value.Length > _maxLength;
		}
	}
}
