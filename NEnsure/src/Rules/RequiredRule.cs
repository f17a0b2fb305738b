/*
 * Breaks on missing values: null, empty or whitespace-only strings, IEmptyEquatable values
 * reporting empty, and anything else equal to default(T), so an int of 0 fails.
 */
namespace NEnsure.Rules {
	public class RequiredRule<T> : BaseBusinessRule<T>, IBusinessRule<T> {
		public override string RuleKey {
			get { return "Required Rule"; }
		}

		public RequiredRule() : base("{key} is required.") {}

		public bool IsBrokenBy(T value) {
			if (object.Equals(value, null)) {
				return true;
			}
			if (typeof(T) == typeof(string)) {
				return isBrokenBy(value as string);
			}
			if (value is IEmptyEquatable) {
				return (value as IEmptyEquatable).AmIEmpty();
			}
			return value.Equals(default(T));
		}

		private static bool isBrokenBy(string value) {
			if (string.IsNullOrEmpty(value)) {
				return true;
			}
			// Catches whitespace-only input such as "   ".
			if (string.IsNullOrEmpty(value.Trim())) {
				return true;
			}
			return false;
		}
	}
}
