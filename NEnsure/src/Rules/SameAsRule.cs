/*
 * Checks that a value equals another property's value, which is captured when the rule is built.
 * The generic form uses CompareTo; the string form uses string.Compare, optionally ignoring case.
 */
using System;

namespace NEnsure.Rules {
	public class SameAsRule<T> : BaseBusinessRule<T>, IBusinessRule<T> where T : IComparable<T> {
		protected readonly string _otherPropertyName;
		protected readonly T _otherPropertyValue;

		public override string RuleKey {
			get { return "Same-As Rule"; }
		}

		public SameAsRule(string otherPropertyName, T otherPropertyValue)
			: base("{key}'s value ('{value}') needs to be the same as " + otherPropertyName + "'s value ('" + otherPropertyValue + "')") {
			_otherPropertyName = otherPropertyName;
			_otherPropertyValue = otherPropertyValue;
		}

		public virtual bool IsBrokenBy(T value) {
			// Two nulls count as equal; a null value against a non-null one breaks the rule.
			if (object.Equals(value, null)) {
				if (object.Equals(_otherPropertyValue, null)) {
					return false;
				}
				return true;
			}
			return !(value.CompareTo(_otherPropertyValue) == 0);
		}
	}

	/// <summary>
	/// Compares two strings, with or without regard to case.
	/// </summary>
	public class SameAsRule : SameAsRule<string> {
		private readonly bool _ignoreCase;

		public SameAsRule(string otherPropertyName, string otherPropertyValue, bool ignoreCase)
			: base(otherPropertyName, otherPropertyValue) {
			_ignoreCase = ignoreCase;
		}

		/// <summary>
		/// string.Compare accepts nulls, so no null check is needed here. With ignoreCase set,
		/// "Abc" matches "abc".
		/// </summary>
		public override bool IsBrokenBy(string value) {
			return string.Compare(value, _otherPropertyValue, _ignoreCase) != 0;
		}
	}
}
